/*
 * Code-behind for a dialog that creates or edits one extraction task, either from a keyword list
 * (tab 0) or from a URL list (any other tab). Window_Loaded fills in default regex patterns. When
 * MainWindow.EditAccount is set, it also copies MainWindow.CurrentTask into the controls and sets
 * lblAddTask to "UPDATE TASK". The add methods check that label to choose between overwriting
 * CurrentTask in place and appending a new ExtractionTask to MainWindow.EmailAccounts.
 * btnLoadUrls_Click reads a file on a background task, collects URL matches in the shared
 * MainWindow.EmailsFetched and EmailsHolder lists, filters and normalizes them, and writes the
 * result into lstUrls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Code7248.word_reader;
using Microsoft.Win32;
using ObsaTra.Models;

namespace ObsaTra
{
    public partial class AddUrls
    {
        /// <summary>
        /// Cancellation flag for a file load. btnLoadUrls_Click clears it before starting and
        /// btnStop_Click sets it. Only the plain-text branch of ReadFileContentForUrls reads it,
        /// once per line.
        /// </summary>
        private bool stopProcess;
        private const string RegExPatternUrl = @"(https?://|www\.)([\w-]+\.)+[\w-]+([\w\-\.\/\?\%\&\=\+\;\#\,\!\?]*)";
        /// <summary>
        /// Rebuilt case-insensitively on each ReadFileContentForUrls call from RegExPatternUrl.
        /// </summary>
        Regex regex;

        public AddUrls()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows a non-modal ProgressDialog with its progress bar hidden as a short status message,
        /// then closes it from a background task. The main window owns it, not this window, because
        /// both callers close this window just before calling here.
        /// </summary>
        void ShowSnackBar(string title, string msg)
        {
            var proDialog = new ProgressDialog
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = Application.Current.MainWindow
            };
            proDialog.pbStatus.Visibility = Visibility.Hidden;
            proDialog.Title = title;
            proDialog.lblProStatus.Text = msg;
            proDialog.Show();

            Task.Factory.StartNew(() =>
            {
                for (var t = 1; t <= 100; t++)
                {
                    // The condition holds for every t from 1 to 100, so each of the 100 iterations
                    // sleeps.
                    if (t > 50 || t < 75)
                    {
                        var rnd = new Random();
                        // Next(0, 50) gives 0 to 49, padded to two digits. A value from 0 to 9
                        // (such as "07") is drawn again once, and the second draw is used whatever
                        // it is. So each sleep is 0 to 49 ms and the whole wait is at most about
                        // 4.9 s.
                        var a = rnd.Next(0, 50).ToString("D2");
                        if (a.StartsWith("0"))
                        {
                            a = rnd.Next(0, 50).ToString("D2");
                        }
                        Thread.Sleep(Convert.ToInt32(a));
                    }
                }
                // The loop runs off the UI thread, so closing the dialog has to go through the
                // Dispatcher.
                this.Dispatcher.Invoke(() =>
                {
                    proDialog.Close();
                });
            });
        }

        private void btnAddTask_Click(object sender, RoutedEventArgs e)
        {
            // The patterns are tried before a task is added or changed, so an invalid one leaves
            // the task as it was and the dialog open.
            try
            {
                // Constructing a Regex is only a syntax check here. The object is discarded, and
                // an invalid pattern throws ArgumentException, which the catch turns into an
                // alert.
                foreach (var pattern in new[] { TxtRegExPatternCustomEmail.Text, TxtRegExPatternCustomPhone.Text, TxtRegExPatternCustom.Text }) new Regex(pattern);
            }
            catch (ArgumentException ex)
            {
                Fun.Alert("Oops!", "Invalid pattern: " + ex.Message, "OK").ShowDialog();
                return;
            }

            // Tab index 0 is the keyword tab and every other index is the URL tab. This matches
            // the indices Window_Loaded selects when editing.
            if (tabSelection.SelectedIndex == 0)
            {
                AddTaskKeyords();
            }
            else
            {
                AddTaskUrl();
            }
        }

        /// <summary>
        /// Builds URL-task settings from the controls and either writes them onto
        /// MainWindow.CurrentTask (edit mode) or adds a new ExtractionTask. In both cases it then
        /// closes the dialog with DialogResult true and shows a status message.
        /// </summary>
        private void AddTaskUrl()
        {
            if (string.IsNullOrEmpty(lstUrls.Text))
            {
                var msbox = Fun.Alert("Oops!", "Please enter or paste urls in Url Box.", "OK");
                msbox.ShowDialog();
                return;
            }

            // Entries are split on line breaks and commas, and empty pieces are dropped. Text made
            // only of separators, such as ",\n,", passes the empty check above but yields zero
            // entries here. Whitespace-only pieces like " " are kept.
            var arr = lstUrls.Text.Split(new[] { Environment.NewLine, "\n", "," }, StringSplitOptions.RemoveEmptyEntries);
            if (arr.Length == 0)
            {
                var msbox = Fun.Alert("Oops!", "Please enter or paste urls in Url Box.", "OK");
                msbox.ShowDialog();
                return;
            }

            // SearchList and the count in Description come from the array MainWindow.FixUrls
            // returns, not from the raw split. So the stored list can differ from what was typed.
            var arrItems = MainWindow.FixUrls(arr);

            var pasteText = string.Join(Environment.NewLine, arrItems);

            // Later checks override earlier ones. With both boxes checked the domain option wins,
            // and with neither checked the text stays "Scan all urls/domains". Window_Loaded
            // matches these exact strings when restoring the checkboxes.
            var scanOptionText = "Scan all urls/domains";
            if (ChkScanOnlyUrls.IsChecked == true) scanOptionText = "Scan only listed urls";
            if (ChkScanDomain.IsChecked == true) scanOptionText = "Scan all Urls of same domain";

            panelProgress.Visibility = Visibility.Visible;
            string heading = "Success!";
            string message = "Exrtraction task added successfully!";

            // lblAddTask reads "UPDATE TASK" only when Window_Loaded ran in edit mode. In that
            // case the existing task is changed in place, and its Name, TaskId, Status, Type and
            // TaskType stay as they were.
            if (lblAddTask.Text.Contains("UPDATE"))
            {
                MainWindow.CurrentTask.SearchList = pasteText;
                MainWindow.CurrentTask.Description = "Urls : " + arrItems.Count + " listed";
                MainWindow.CurrentTask.ListDuplicates = ChkListDuplicate.IsChecked != null && (bool)ChkListDuplicate.IsChecked;
                MainWindow.CurrentTask.MaxSearch = txtMaxUrl.Value;
                MainWindow.CurrentTask.ScanLevel = txtScanDepth.Value;
                MainWindow.CurrentTask.ScanOption = scanOptionText;

                // URL tasks carry no page range, so the range fields are zeroed and the
                // description is set to "NA".
                MainWindow.CurrentTask.SePageFrom = 0;
                MainWindow.CurrentTask.SePageTo = 0;
                MainWindow.CurrentTask.SeDescription = "NA";

                MainWindow.CurrentTask.ScanOnlyUrls = ChkScanOnlyUrls.IsChecked != null && (bool)ChkScanOnlyUrls.IsChecked;
                MainWindow.CurrentTask.ScanDomainUrls = ChkScanDomain.IsChecked != null && (bool)ChkScanDomain.IsChecked;

                // Window_Loaded reads ExtractKeyword on the next edit to pick the URL tab and
                // restore lstUrls.
                MainWindow.CurrentTask.ExtractKeyword = false;

                MainWindow.CurrentTask.Email = chkEmail.IsChecked != null && (bool)chkEmail.IsChecked;
                MainWindow.CurrentTask.Phone = chkPhone.IsChecked != null && (bool)chkPhone.IsChecked;
                MainWindow.CurrentTask.Custom = chkCustom.IsChecked != null && (bool)chkCustom.IsChecked;
                MainWindow.CurrentTask.EmailRegexPattern = TxtRegExPatternCustomEmail.Text;
                MainWindow.CurrentTask.PhoneRegexPattern = TxtRegExPatternCustomPhone.Text;
                MainWindow.CurrentTask.CustomRegexPattern = TxtRegExPatternCustom.Text;

                // btnAddTask_Click has already tried the patterns. 15000 ms is the per-match
                // timeout.
                MainWindow.CurrentTask.EmailRegex = new Regex(TxtRegExPatternCustomEmail.Text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(15000));
                MainWindow.CurrentTask.PhoneRegex = new Regex(TxtRegExPatternCustomPhone.Text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(15000));
                MainWindow.CurrentTask.CustomRegex = new Regex(TxtRegExPatternCustom.Text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(15000));

                MainWindow.CurrentTask.MaxChar = txtMaxNumber.Value;
                MainWindow.CurrentTask.MinChar = txtMinNumber.Value;

                heading = "Success!";
                message = "Exrtraction task updated successfully!";

                // Setting DialogResult closes a window opened with ShowDialog. The status message
                // appears after this window is gone.
                DialogResult = true;
                Close();
                ShowSnackBar(heading, message);
                return;
            }

            // Name takes taskCtr before the increment and TaskId (set below) takes it after. For
            // example, with taskCtr at 3 the task is named "Task 3", the counter becomes 4, and
            // TaskId is 4.
            var extScan = new ExtractionTask
            {
                SearchList = pasteText,
                Description = "Urls : " + arrItems.Count + " listed",
                Name = "Task " + MainWindow.taskCtr++,
                ListDuplicates = ChkListDuplicate.IsChecked != null && (bool)ChkListDuplicate.IsChecked,
                MaxSearch = txtMaxUrl.Value,
                ScanLevel = txtScanDepth.Value,
                ScanOption = scanOptionText,
                SePageFrom = 0,
                SePageTo = 0,
                SeDescription = "NA",
                Status = "Press 'Ctrl+R' to start extraction.",
                Type = "Assets/web/urls.png",

                ScanOnlyUrls = ChkScanOnlyUrls.IsChecked != null && (bool)ChkScanOnlyUrls.IsChecked,
                ScanDomainUrls = ChkScanDomain.IsChecked != null && (bool)ChkScanDomain.IsChecked,

                ExtractKeyword = false,

                Email = chkEmail.IsChecked != null && (bool)chkEmail.IsChecked,
                Phone = chkPhone.IsChecked != null && (bool)chkPhone.IsChecked,
                Custom = chkCustom.IsChecked != null && (bool)chkCustom.IsChecked,
                EmailRegexPattern = TxtRegExPatternCustomEmail.Text,
                PhoneRegexPattern = TxtRegExPatternCustomPhone.Text,
                CustomRegexPattern = TxtRegExPatternCustom.Text,
                MinChar = txtMinNumber.Value,
                MaxChar = txtMaxNumber.Value,

                TaskType = "Urls",
            };

            // The compiled regex objects are set outside the initializer. They use IgnoreCase and
            // CultureInvariant and a 15 s per-match timeout, and they rely on the pattern check
            // done in btnAddTask_Click.
            extScan.EmailRegex = new Regex(TxtRegExPatternCustomEmail.Text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(15000));
            extScan.PhoneRegex = new Regex(TxtRegExPatternCustomPhone.Text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(15000));
            extScan.CustomRegex = new Regex(TxtRegExPatternCustom.Text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(15000));

            extScan.TaskId = MainWindow.taskCtr;
            // Adding to EmailAccounts is what puts the new task into the main window's task
            // collection.
            MainWindow.EmailAccounts.Add(extScan);

            heading = "Success!";
            message = "Exrtraction task added successfully!";

            DialogResult = true;
            Close();
            ShowSnackBar(heading, message);
        }

        /// <summary>
        /// Keyword counterpart of AddTaskUrl. It stores the raw keyword text rather than a
        /// normalized list, fixes the scan option to "Scan all urls/domains", and records the page
        /// range from txtScanPageFrom and txtScanPageTo.
        /// </summary>
        private void AddTaskKeyords()
        {
            if (string.IsNullOrEmpty(lstKeywords.Text))
            {
                var msbox = Fun.Alert("Oops!", "Please enter or paste keywords in Keyword Box.", "OK");
                msbox.ShowDialog();
                return;
            }

            // Same split rules as the URL path, but the array is used only for the emptiness test
            // and the description.
            var arr = lstKeywords.Text.Split(new[] { Environment.NewLine, "\n", "," }, StringSplitOptions.RemoveEmptyEntries);
            if (arr.Length == 0)
            {
                var msbox = Fun.Alert("Oops!", "Please enter or paste keywords in Keyword Box.", "OK");
                msbox.ShowDialog();
                return;
            }

            var pasteText = lstKeywords.Text;
            // The count covers every keyword, including the first one shown. For
            // "shoes,boots,hats" the description is "Keywords : shoes + 3"; a single keyword gives
            // just "Keywords : shoes".
            var desc = " + " + arr.Length;
            if (arr.Length == 1) { desc = ""; }

            panelProgress.Visibility = Visibility.Visible;
            string heading = "Success!";
            string message = "Exrtraction task added successfully!";

            if (lblAddTask.Text.Contains("UPDATE"))
            {
                MainWindow.CurrentTask.SearchList = lstKeywords.Text;
                MainWindow.CurrentTask.Description = "Keywords : " + arr[0] + desc;
                MainWindow.CurrentTask.ListDuplicates = ChkListDuplicate.IsChecked != null && (bool)ChkListDuplicate.IsChecked;
                MainWindow.CurrentTask.MaxSearch = txtMaxUrl.Value;
                MainWindow.CurrentTask.ScanLevel = txtScanDepth.Value;
                MainWindow.CurrentTask.ScanOption = "Scan all urls/domains";

                MainWindow.CurrentTask.SePageFrom = txtScanPageFrom.Value;
                MainWindow.CurrentTask.SePageTo = txtScanPageTo.Value;
                // Human-readable range built from the two values, for example "1 to 5".
                MainWindow.CurrentTask.SeDescription = txtScanPageFrom.Value + " to " + txtScanPageTo.Value;

                MainWindow.CurrentTask.ScanOnlyUrls = false;
                MainWindow.CurrentTask.ScanDomainUrls = false;

                // Marks the task as a keyword task, so the next edit reopens it on tab 0 with the
                // URL tab hidden.
                MainWindow.CurrentTask.ExtractKeyword = true;

                MainWindow.CurrentTask.Email = chkEmail.IsChecked != null && (bool)chkEmail.IsChecked;
                MainWindow.CurrentTask.Phone = chkPhone.IsChecked != null && (bool)chkPhone.IsChecked;
                MainWindow.CurrentTask.Custom = chkCustom.IsChecked != null && (bool)chkCustom.IsChecked;
                MainWindow.CurrentTask.EmailRegexPattern = TxtRegExPatternCustomEmail.Text;
                MainWindow.CurrentTask.PhoneRegexPattern = TxtRegExPatternCustomPhone.Text;
                MainWindow.CurrentTask.CustomRegexPattern = TxtRegExPatternCustom.Text;

                MainWindow.CurrentTask.EmailRegex = new Regex(TxtRegExPatternCustomEmail.Text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(15000));
                MainWindow.CurrentTask.PhoneRegex = new Regex(TxtRegExPatternCustomPhone.Text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(15000));
                MainWindow.CurrentTask.CustomRegex = new Regex(TxtRegExPatternCustom.Text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(15000));

                MainWindow.CurrentTask.MaxChar = txtMaxNumber.Value;
                MainWindow.CurrentTask.MinChar = txtMinNumber.Value;

                // heading keeps the "Success!" assigned above; only the message changes for an
                // update.
                message = "Exrtraction task updated successfully!";

                DialogResult = true;
                Close();
                ShowSnackBar(heading, message);
                return;
            }

            var ext = new ExtractionTask
            {
                SearchList = lstKeywords.Text,
                Description = "Keywords : " + arr[0] + desc,
                Name = "Task " + MainWindow.taskCtr++,
                ListDuplicates = ChkListDuplicate.IsChecked != null && (bool)ChkListDuplicate.IsChecked,
                MaxSearch = txtMaxUrl.Value,
                ScanLevel = txtScanDepth.Value,
                ScanOption = "Scan all urls/domains",

                SePageFrom = txtScanPageFrom.Value,
                SePageTo = txtScanPageTo.Value,
                SeDescription = txtScanPageFrom.Value + " to " + txtScanPageTo.Value,

                Status = "Press 'Ctrl+R' to start extraction.",
                Type = "Assets/web/keywords.png",

                TaskType = "Keywords",

                ScanOnlyUrls = false,
                ScanDomainUrls = false,

                ExtractKeyword = true,

                Email = chkEmail.IsChecked != null && (bool)chkEmail.IsChecked,
                Phone = chkPhone.IsChecked != null && (bool)chkPhone.IsChecked,
                Custom = chkCustom.IsChecked != null && (bool)chkCustom.IsChecked,
                EmailRegexPattern = TxtRegExPatternCustomEmail.Text,
                PhoneRegexPattern = TxtRegExPatternCustomPhone.Text,
                CustomRegexPattern = TxtRegExPatternCustom.Text,
                MinChar = txtMinNumber.Value,
                MaxChar = txtMaxNumber.Value,
            };

            ext.EmailRegex = new Regex(TxtRegExPatternCustomEmail.Text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(15000));
            ext.PhoneRegex = new Regex(TxtRegExPatternCustomPhone.Text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(15000));
            ext.CustomRegex = new Regex(TxtRegExPatternCustom.Text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant, TimeSpan.FromMilliseconds(15000));

            // As in AddTaskUrl, TaskId is the counter after the increment, one more than the
            // number in Name.
            ext.TaskId = MainWindow.taskCtr;
            MainWindow.EmailAccounts.Add(ext);

            DialogResult = true;
            Close();
            ShowSnackBar(heading, message);
        }

        /// <summary>
        /// Sets default patterns and keyword-tab defaults first. In edit mode it then overwrites
        /// them from MainWindow.CurrentTask, so the saved values win over the defaults.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            TxtRegExPatternCustomEmail.Text = @"[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,4}";
            TxtRegExPatternCustom.Text = RegExPatternUrl;
            TxtRegExPatternCustomPhone.Text = @"((\+|\+\s|\d{1}\s?|\()(\d\)?\s?[-\.\s\(]??){8,}\d{1}|\d{3}[-\.\s]??\d{3}[-\.\s]??\d{4}|\(\d{3}\)\s*\d{3}[-\.\s]??\d{4}|\d{3}[-\.\s]??\d{4})";

            ChkScanOnlyUrls.IsEnabled = false;
            ChkScanDomain.IsEnabled = false;

            panelSE.Visibility = Visibility.Visible;

            FocusManager.SetFocusedElement(this, lstKeywords);

            if (MainWindow.EditAccount)
            {
                if (MainWindow.CurrentTask.ExtractKeyword)
                {
                    lstKeywords.Text = MainWindow.CurrentTask.SearchList;
                    txtScanPageFrom.Value = MainWindow.CurrentTask.SePageFrom;
                    txtScanPageTo.Value = MainWindow.CurrentTask.SePageTo;
                    ChkScanOnlyUrls.IsEnabled = false;
                    ChkScanDomain.IsEnabled = false;

                    // Setting SelectedIndex can raise tabSelection_SelectionChanged, which checks
                    // a default scan option. Hiding the other tab keeps an edited task from
                    // switching between keyword and URL type.
                    tabSelection.SelectedIndex = 0;
                    tabUrls.Visibility = Visibility.Hidden;
                    tabKeywords.Visibility = Visibility.Visible;
                }
                else
                {
                    lstUrls.Text = MainWindow.CurrentTask.SearchList;
                    ChkScanOnlyUrls.IsEnabled = true;
                    ChkScanDomain.IsEnabled = true;

                    tabSelection.SelectedIndex = 1;
                    tabUrls.Visibility = Visibility.Visible;
                    tabKeywords.Visibility = Visibility.Hidden;
                }

                txtMaxUrl.Value = MainWindow.CurrentTask.MaxSearch;
                txtScanDepth.Value = MainWindow.CurrentTask.ScanLevel;
                ChkListDuplicate.IsChecked = MainWindow.CurrentTask.ListDuplicates;
                txtMinNumber.Value = MainWindow.CurrentTask.MinChar;
                txtMaxNumber.Value = MainWindow.CurrentTask.MaxChar;

                // This label text is the marker AddTaskUrl and AddTaskKeyords check to update
                // CurrentTask instead of adding a task.
                lblAddTask.Text = "UPDATE TASK";

                // These three strings are the exact ScanOption values the add methods write. The
                // restore runs after the tab change above, so it overrides the default the tab
                // handler checked.
                if (MainWindow.CurrentTask.ScanOption.Equals("Scan all urls/domains"))
                {
                    ChkScanAllUrls.IsChecked = true;
                }
                if (MainWindow.CurrentTask.ScanOption.Equals("Scan only listed urls"))
                {
                    ChkScanOnlyUrls.IsChecked = true;
                }
                if (MainWindow.CurrentTask.ScanOption.Equals("Scan all Urls of same domain"))
                {
                    ChkScanDomain.IsChecked = true;
                }

                // Saved patterns replace the defaults set at the top of this method. The pattern
                // combo boxes are not changed to match.
                TxtRegExPatternCustomEmail.Text = MainWindow.CurrentTask.EmailRegexPattern;
                TxtRegExPatternCustom.Text = MainWindow.CurrentTask.CustomRegexPattern;
                TxtRegExPatternCustomPhone.Text = MainWindow.CurrentTask.PhoneRegexPattern;

                chkEmail.IsChecked = MainWindow.CurrentTask.Email;
                chkPhone.IsChecked = MainWindow.CurrentTask.Phone;
                chkCustom.IsChecked = MainWindow.CurrentTask.Custom;
            }
        }

        private void btnHideStatus_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnAddToList_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Lets the user pick one file and loads URLs from it into lstUrls while the progress panel
        /// and loader image are shown.
        /// </summary>
        private void btnLoadUrls_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog
            {
                Multiselect = false,
                DefaultExt = ".docx",
                Filter = "All Supported Files |*.doc;*.docx;*.rtf;*.xml;*.txt;*.ini;*.log;*.csv;*.sql;*.html;*.html" +
                         "|Word Files (97-2003)[*.doc]|*.doc" +
                         "|Word Files (2007 or later)[*.docx]|*.docx" +
                         "|Rich Text File (*.rtf)|*.rtf"
            };

            var result = dlg.ShowDialog();
            // ShowDialog returns a nullable bool; only an explicit false (cancel) stops here.
            if (result == false) return;
            string fileUrl = dlg.FileName;

            string urlrawlist = "";

            panelProgress.Visibility = Visibility.Visible;
            imgLoader.Visibility = Visibility.Visible;
            // Reset so that a Stop pressed during an earlier load does not end this one at its
            // first line.
            stopProcess = false;

            // ReadFileContentForUrls does all its work before returning a completed task, so the
            // await does not yield and the whole read runs on the pool thread. Control updates go
            // back through the Dispatcher.
            Task.Factory.StartNew(async () =>
            {
                urlrawlist = await ReadFileContentForUrls(fileUrl);
                this.Dispatcher.Invoke(() =>
                {
                    lstUrls.Text = urlrawlist;
                    panelProgress.Visibility = Visibility.Collapsed;
                    imgLoader.Visibility = Visibility.Hidden;
                });
            });
        }

        /// <summary>
        /// Runs synchronously and returns an already completed task. As a side effect it replaces
        /// the contents of MainWindow.EmailsFetched and EmailsHolder. Any exception is shown to the
        /// user, and the text built so far is returned, "" if it failed before any assignment.
        /// </summary>
        private Task<string> ReadFileContentForUrls(string filePath)
        {
            var rawContents = "";
            // Case-insensitive and without a match timeout, unlike the task regexes built in the
            // add methods.
            regex = new Regex(RegExPatternUrl, RegexOptions.IgnoreCase);

            // These are shared MainWindow lists, emptied on each load so earlier results do not
            // carry over.
            MainWindow.EmailsFetched.Clear();
            MainWindow.EmailsHolder.Clear();

            try
            {
                // Word files go through TextExtractor, and every other extension is read as plain
                // text. The test is case-sensitive, so a name ending in ".DOCX" takes the
                // plain-text branch.
                if (filePath.EndsWith(".doc") || filePath.EndsWith(".docx") || filePath.EndsWith(".docm"))
                {
                    TextExtractor extractor = new TextExtractor(filePath);
                    rawContents = extractor.ExtractText();
                    // EmailsFetched is replaced here by a new list of the URL matches, and
                    // EmailsHolder receives the same values. This branch does not check
                    // stopProcess.
                    MainWindow.EmailsFetched = regex.Matches(rawContents).Cast<Match>().Select(m => m.Value).ToList();
                    MainWindow.EmailsHolder.AddRange(MainWindow.EmailsFetched);
                }
                else
                {
                    foreach (var line in File.ReadLines(filePath))
                    {
                        // A stop keeps the lines already read, and matching runs only on those.
                        if (stopProcess) break;
                        MainWindow.EmailsFetched.Add(line);
                    }
                    // Lines are joined with a space so a URL at the end of one line stops there
                    // instead of running into the next line's text.
                    rawContents = string.Join(" ", MainWindow.EmailsFetched);
                    MainWindow.EmailsHolder.AddRange(regex.Matches(rawContents).Cast<Match>().Select(m => m.Value));
                }

                // Drops any match that ends with an entry of AppsVariables.lstRestricted1, then
                // any that contains an entry of lstRestricted2. An empty list removes nothing.
                var filtered = MainWindow.EmailsHolder.Where(t => !AppsVariables.lstRestricted1.Any(d => t.EndsWith(d))).ToList();
                filtered = filtered.Where(t => !AppsVariables.lstRestricted2.Any(d => t.Contains(d))).ToList();
                rawContents = string.Join(Environment.NewLine, filtered);

                // The joined text is split again, so MainWindow.FixUrls gets an array of the
                // filtered matches. Its result, one per line, is what the caller puts into
                // lstUrls.
                var rawLines = rawContents.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                var arrItems = MainWindow.FixUrls(rawLines);
                rawContents = string.Join(Environment.NewLine, arrItems);

                return Task.FromResult(rawContents);
            }
            catch (Exception ex)
            {
                // This method runs on a pool thread when called from btnLoadUrls_Click, so the
                // alert is raised through the Dispatcher.
                this.Dispatcher.Invoke(() => Fun.Alert("Oops!", ex.Message, "OK").ShowDialog());
            }
            return Task.FromResult(rawContents);
        }

        private void btnStop_Click(object sender, RoutedEventArgs e)
        {
            // Takes effect only in the plain-text branch of ReadFileContentForUrls, before its
            // next line is read.
            stopProcess = true;
        }

        private void cmbCustomPhone_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectCustomRegExPhone();
        }

        /// <summary>
        /// Index 0 sets the built-in email pattern with the box disabled. Index 1 enables the box
        /// with a starter pattern and puts the caret at its end. Any other index disables the box
        /// and keeps its text. The null checks return early if this runs before the named controls
        /// exist, as can happen while InitializeComponent builds the window.
        /// </summary>
        void SelectCustomRegExEmail()
        {
            if (cmbEmail == null || TxtRegExPatternCustomEmail == null) return;
            TxtRegExPatternCustomEmail.IsEnabled = false;
            if (cmbEmail.SelectedIndex == 0)
            {
                TxtRegExPatternCustomEmail.Text = @"[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,4}";
            }

            if (cmbEmail.SelectedIndex == 1)
            {
                TxtRegExPatternCustomEmail.IsEnabled = true;
                TxtRegExPatternCustomEmail.Visibility = Visibility.Visible;
                TxtRegExPatternCustomEmail.Text = @"(\S+?@\S+?\.\S+)";

                FocusManager.SetFocusedElement(this, TxtRegExPatternCustomEmail);
                TxtRegExPatternCustomEmail.SelectionStart = TxtRegExPatternCustomEmail.Text.Length;
            }
        }

        /// <summary>
        /// Same scheme as the email selector, but index 1 clears the box. An empty pattern still
        /// passes the check in btnAddTask_Click, since an empty regex is valid and matches the
        /// empty string at every position.
        /// </summary>
        void SelectCustomRegExPhone()
        {
            if (cmbPhone == null || TxtRegExPatternCustomPhone == null) return;
            TxtRegExPatternCustomPhone.IsEnabled = false;
            if (cmbPhone.SelectedIndex == 0)
            {
                TxtRegExPatternCustomPhone.Text = @"((\+|\+\s|\d{1}\s?|\()(\d\)?\s?[-\.\s\(]??){8,}\d{1}|\d{3}[-\.\s]??\d{3}[-\.\s]??\d{4}|\(\d{3}\)\s*\d{3}[-\.\s]??\d{4}|\d{3}[-\.\s]??\d{4})";
            }

            if (cmbPhone.SelectedIndex == 1)
            {
                TxtRegExPatternCustomPhone.IsEnabled = true;
                TxtRegExPatternCustomPhone.Visibility = Visibility.Visible;
                TxtRegExPatternCustomPhone.Text = "";

                FocusManager.SetFocusedElement(this, TxtRegExPatternCustomPhone);
                TxtRegExPatternCustomPhone.SelectionStart = TxtRegExPatternCustomPhone.Text.Length;
            }
        }

        /// <summary>
        /// Indices 0 to 4 load a preset into a disabled box. Index 5 loads a preset and is the only
        /// choice that leaves the box editable, with the caret at the end. Any other index disables
        /// the box and keeps its text.
        /// </summary>
        void SelectCustomRegEx()
        {
            if (cmbCustom == null || TxtRegExPatternCustom == null) return;
            TxtRegExPatternCustom.IsEnabled = false;
            if (cmbCustom.SelectedIndex == 0)
            {
                TxtRegExPatternCustom.Text = RegExPatternUrl;
            }

            if (cmbCustom.SelectedIndex == 1)
            {
                TxtRegExPatternCustom.Text = @"(Date(...|....|...|.|..)([0-9]?[0-9]|[0-9])(-|\/|.)[0-9]{2}(-|\/|.)[0-9]{4})";
            }

            if (cmbCustom.SelectedIndex == 2)
            {
                TxtRegExPatternCustom.Text = @"(SSN(...|.|..)\d{3}-\d{2}-\d{4})";
            }
            if (cmbCustom.SelectedIndex == 3)
            {
                TxtRegExPatternCustom.Text = @"<meta[\s]+[^>]*?name[\s]?=[\s""']+(.*?)[\s""']+content[\s]?=[\s""']+(.*?)[""']+.*?>";
            }
            if (cmbCustom.SelectedIndex == 4)
            {
                TxtRegExPatternCustom.Text = @"(?i)<a\b[^>]*?>(?<text>.*?)</a>";
            }
            if (cmbCustom.SelectedIndex == 5)
            {
                TxtRegExPatternCustom.IsEnabled = true;
                TxtRegExPatternCustom.Text = @"(?i)<p\b[^>]*?>(?<text>.*?)</p>";
                FocusManager.SetFocusedElement(this, TxtRegExPatternCustom);
                TxtRegExPatternCustom.SelectionStart = TxtRegExPatternCustom.Text.Length;
            }
        }

        private void cmbCustom_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectCustomRegEx();
        }

        private void cmbCustomEmail_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectCustomRegExEmail();
        }

        /// <summary>
        /// panelSE is null while the window is still being built, so early events are ignored. On
        /// the keyword tab, scanning is fixed to ChkScanAllUrls to match the "Scan all
        /// urls/domains" that AddTaskKeyords stores. On the URL tab, ChkScanDomain is checked as
        /// the default.
        /// </summary>
        private void tabSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (panelSE == null) return;
            if (tabSelection.SelectedIndex == 0)
            {
                panelSE.Visibility = Visibility.Visible;
                ChkScanOnlyUrls.IsEnabled = false;
                ChkScanDomain.IsEnabled = false;
                ChkScanAllUrls.IsChecked = true;

                panelVR.Visibility = Visibility.Visible;
            }
            else
            {
                panelSE.Visibility = Visibility.Hidden;
                ChkScanOnlyUrls.IsEnabled = true;
                ChkScanDomain.IsEnabled = true;
                ChkScanDomain.IsChecked = true;

                panelVR.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Unchecking phone disables its options panel and rechecks email if email is off. Together
        /// with chkEmail_Unchecked, this keeps at least one of email and phone checked. For
        /// example, with only phone checked, unchecking it turns email back on.
        /// </summary>
        private void chkPhone_Unchecked(object sender, RoutedEventArgs e)
        {
            if (panelPhoneOption == null) return;
            panelPhoneOption.IsEnabled = false;
            if (chkEmail.IsChecked == false)
            {
                chkEmail.IsChecked = true;
            }
        } 
        private void chkPhone_Checked(object sender, RoutedEventArgs e)
        {
            if (panelPhoneOption == null) return;
            panelPhoneOption.IsEnabled = true;
        }

        /// <summary>
        /// Mirror of chkPhone_Unchecked: unchecking email while phone is off rechecks phone.
        /// </summary>
        private void chkEmail_Unchecked(object sender, RoutedEventArgs e)
        {
            if (panelPhoneOption == null) return;
            if (chkPhone.IsChecked == false)
            {
                chkPhone.IsChecked = true;
            }
        }
    }
}
