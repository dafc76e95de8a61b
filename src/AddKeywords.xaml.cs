/*
 * Collects keywords and scan settings, then either creates a keyword extraction task or rewrites
 * the task being edited. When MainWindow.EditAccount is set, Window_Loaded fills the controls from
 * MainWindow.CurrentTask and changes the button label, and btnAddTask_Click reads that label to
 * choose between updating and adding. A new task takes its regex from the main window and is
 * appended to MainWindow.EmailAccounts. Both paths close the dialog with a true result and then
 * show a short-lived notice owned by the main window.
 */
using ObsaTra.Models;
using System;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Policy;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace ObsaTra
{
    /// <summary>
    /// Interaction logic for AddKeywords.xaml
    /// </summary>    

    public partial class AddKeywords : Window
    {
        public AddKeywords()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reuses ProgressDialog as a modeless notice with its progress bar hidden; a pool thread
        /// sleeps through 100 short random pauses, then closes the dialog through the Dispatcher
        /// because the dialog belongs to the UI thread.
        /// </summary>
        private void ShowSnackBar(string title, string msg)
        {
            var proDialog = new ProgressDialog
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = Application.Current.MainWindow
            };
            proDialog.pbStatus.Visibility = Visibility.Collapsed;
            proDialog.Title = title;
            proDialog.lblProStatus.Text = msg;
            proDialog.Show();
            Task.Factory.StartNew(() =>
            {
                for (int i = 1; i <= 100; i++)
                {
                    if (i > 50 || i < 75)
                    {
                        var rnd = new Random();
                        // Each pause is under 50 ms, and a first draw with a leading zero (0 to 9)
                        // is drawn again once.
                        var slpStart = rnd.Next(0, 50).ToString("D2");
                        if (slpStart.StartsWith("0"))
                            slpStart = rnd.Next(0, 50).ToString("D2");
                        Thread.Sleep(Convert.ToInt32(slpStart));
                    }
                }
                this.Dispatcher.Invoke(() =>
                {
                    proDialog.Close();
                });
            });
        }

        private void btnAddTask_Click(object sender, RoutedEventArgs e)
        {
            // Text made only of separators, such as ",\n", passes this check but splits to
            // nothing, so the check below catches it.
            if (string.IsNullOrEmpty(lstKeywords.Text))
            {
                Fun.Alert("Enter Keywords", "Please enter or paste keywords in Keyword Box.", "OK").ShowDialog();
                return;
            }
            // Line breaks and commas both separate keywords, and empty pieces are dropped, so
            // "a,\r\nb,," gives two keywords; pieces made only of spaces are kept.
            var words = lstKeywords.Text.Split(new[] { Environment.NewLine, "\n", "," },
                StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                Fun.Alert("Enter Keywords", "Please enter or paste keywords in Keyword Box.", "OK").ShowDialog();
                return;
            }
            // "apple,pear,fig" gives "Keywords : apple + 3", and a single keyword gives just
            // "Keywords : apple".
            var txt = " + " + words.Length;
            if (words.Length == 1)
                txt = "";

            panelProgress.Visibility = Visibility.Visible;

            // The label reads "UPDATE TASK" only after Window_Loaded opened the dialog for
            // editing; this branch leaves the task's Name, TaskId, Status, extract flags and
            // regexes unchanged.
            if (lblAddTask.Text.Contains("UPDATE"))
            {
                MainWindow.CurrentTask.SearchList = lstKeywords.Text;
                MainWindow.CurrentTask.Description = "Keywords : " + words[0] + txt;
                MainWindow.CurrentTask.ListDuplicates = ChkListDuplicate.IsChecked.Value;
                MainWindow.CurrentTask.MaxSearch = txtMaxUrl.Value;
                MainWindow.CurrentTask.ScanLevel = txtScanDepth.Value;
                MainWindow.CurrentTask.ScanOption = "Scan all urls/domains";
                MainWindow.CurrentTask.SePageFrom = txtScanPageFrom.Value;
                MainWindow.CurrentTask.SePageTo = txtScanPageTo.Value;
                MainWindow.CurrentTask.SeDescription = txtScanPageFrom.Value + " to " + txtScanPageTo.Value;
                MainWindow.CurrentTask.ScanOnlyUrls = false;
                MainWindow.CurrentTask.ScanDomainUrls = false;
                MainWindow.CurrentTask.ExtractKeyword = true;
                var priTitle = "Exrtraction Task!";
                var priBody = "Exrtraction task updated successfully!";
                // In WPF, setting DialogResult closes a window opened with ShowDialog and throws
                // if the window was not opened that way.
                DialogResult = true;
                Close();
                ShowSnackBar(priTitle, priBody);
                return;
            }

            // The task extracts what the main window's Extract group shows, with its pattern;
            // phone numbers take the length range the AddUrls dialog starts with.
            var main = (MainWindow)Application.Current.MainWindow;
            var pattern = MainWindow.CurrentExtractCommand == "Data" ? main.TxtRegExPatternCustom.Text : main.TxtRegExPattern.Text;
            // One regex built from the selected pattern fills all three regex slots, and the
            // Email, Phone and Custom flags decide which slot applies. An invalid pattern throws
            // here, before any task is created, and each match gives up after 15 seconds.
            var regex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(15000));

            var search = new ExtractionTask
            {
                SearchList = lstKeywords.Text,
                Description = "Keywords : " + words[0] + txt,
                Name = $"Task {MainWindow.taskCtr++}",
                ListDuplicates = ChkListDuplicate.IsChecked.Value,
                MaxSearch = txtMaxUrl.Value,
                ScanLevel = txtScanDepth.Value,
                ScanOption = "Scan all urls/domains",
                SePageFrom = txtScanPageFrom.Value,
                SePageTo = txtScanPageTo.Value,
                SeDescription = txtScanPageFrom.Value + " to " + txtScanPageTo.Value,
                Status = "Press 'Ctrl+R' to start extraction.",
                Type = "Assets/web/keywords.png",
                ScanOnlyUrls = false,
                ScanDomainUrls = false,
                ExtractKeyword = true,
                Email = MainWindow.CurrentExtractCommand == "Email",
                Phone = MainWindow.CurrentExtractCommand == "Phone",
                Custom = MainWindow.CurrentExtractCommand == "Data",
                EmailRegex = regex,
                PhoneRegex = regex,
                CustomRegex = regex,
                MinChar = 7,
                MaxChar = 15
            };
            // taskCtr is post-incremented inside Name, so if taskCtr is 3, the task is named "Task
            // 3" and gets TaskId 4.
            search.TaskId = MainWindow.taskCtr;
            MainWindow.EmailAccounts.Add(search);
            var title = "Exrtraction Task!";
            var msg = "Exrtraction task added successfully!";
            DialogResult = true;
            Close();
            ShowSnackBar(title, msg);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // MainWindow.EditAccount and MainWindow.CurrentTask must be set before this window
            // loads.
            if (MainWindow.EditAccount)
            {
                lstKeywords.Text = MainWindow.CurrentTask.SearchList;
                txtMaxUrl.Value = MainWindow.CurrentTask.MaxSearch;
                txtScanDepth.Value = MainWindow.CurrentTask.ScanLevel;
                txtScanPageFrom.Value = MainWindow.CurrentTask.SePageFrom;
                txtScanPageTo.Value = MainWindow.CurrentTask.SePageTo;
                ChkListDuplicate.IsChecked = MainWindow.CurrentTask.ListDuplicates;
                lblAddTask.Text = "UPDATE TASK";
            }
        }

        private void btnHideStatus_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Previews the split keywords and their count, using the same separators as
        /// btnAddTask_Click, without creating a task.
        /// </summary>
        private void btnAddToList_Click(object sender, RoutedEventArgs e)
        {
            var words = lstKeywords.Text.Split(new[] { Environment.NewLine, "\n", "," },
                StringSplitOptions.RemoveEmptyEntries);
            lstKeywordList.ItemsSource = words;
            lblFileListCount.Content = words.Length.ToString();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
