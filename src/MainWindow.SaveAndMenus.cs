/*
 * Handles saving, filtering, sorting and menu commands for the lead list in EmailList. The save
 * buttons check for data and registration and go through AuthenticateApp. They then ask for a file
 * name, hand EmailList to SaveToCsv or SaveToXLS and report each step through UpdateProgress. The
 * filter dialog rebuilds EmailList on a background task from EmailHolder and the domain, user and
 * content filter lists, then rebinds the list view on the UI thread; the clear handlers restore
 * EmailList from EmailHolder. Pause, resume and stop drive cts, the timers and the shared flags
 * stopProcess, IsProcessing and TaskCancellingOrPausing.
 */
using Microsoft.Win32;
using ObsaTra.Models;
using ObsaTra.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace ObsaTra
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns true only when the file was written, and false when the copy is unregistered or
        /// writing throws.
        /// </summary>
        bool SaveToCsv(List<LeadDetail> lst, string filePath)
        {
            try
            {
                // Nothing is written unless the copy is registered. Exceptions raised while
                // writing stop in the catch below, which tells the caller that nothing was saved.
                if (!Settings.Default.Registered) { return false; }
                // LINQtoCSV writes the rows using a default file description; the anonymous type
                // projected below sets which LeadDetail properties become columns and in what
                // order.
                var cd = new LINQtoCSV.CsvFileDescription();
                var csv = new LINQtoCSV.CsvContext();
                // SaveAllColumns is true while ChkSaveAllColumns is checked. In that case six
                // columns are written; otherwise only the lead and its type.
                if (!SaveAllColumns)
                {
                    var op = lst
                                   .Select(p => new { Lead = p.LeadId, LeadType = p.DataType });
                    csv.Write(op, filePath, cd);
                }
                else
                {
                    // Full form: lead, data type, email, phone, source file and keyword, with the
                    // last two written under the names Url and Origin.
                    var op = lst
                                   .Select(p => new { Lead = p.LeadId, Type = p.DataType, Email = p.EmailId, Phone = p.PhoneId, Url = p.SourceFile, Origin = p.Keyword });

                    csv.Write(op, filePath, cd);
                }
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// An empty list stops here with an alert. An unregistered copy only gets a notice and
        /// still goes on into SaveTxtNow, where AuthenticateApp and SaveToCsv decide whether
        /// anything is written.
        /// </summary>
        private void BtnSaveTxt_Click(object sender, RoutedEventArgs e)
        {
            if (EmailList.Count == 0)
            {
                Fun.Alert("Oops!", "There is no data in list to save.", "OK").ShowDialog();
                return;
            }
            if (!Settings.Default.Registered)
            {
                Fun.Alert("Register!", "Please register app to unlock save option.", "OK").ShowDialog();
            }
            SaveTxtNow();
        }
        /// <summary>
        /// Writes through SaveToCsv, so the .txt file holds the same comma-separated content as a
        /// .csv save; only the dialog's default extension and filter differ.
        /// </summary>
        void SaveTxtNow()
        {
            // AuthenticateApp(true) must succeed before the dialog opens; on false nothing is
            // shown.
            if (!AuthenticateApp(true)) { return; }

            // The suggested name is "Result_" plus DateTime.Now in the current culture's format
            // with colons, slashes and spaces stripped; other separators a culture may use, such
            // as dots or dashes, stay in the name.
            var save_file_dialog = new Microsoft.Win32.SaveFileDialog
            {
                FileName = "Result_" + DateTime.Now.ToString().Replace(":", "").Replace("/", "").Replace(" ", ""),
                DefaultExt = ".txt",
                Filter = "Text File (.txt)|*.txt"
            };

            // Show save file dialog box
            bool? result = save_file_dialog.ShowDialog();
            // Process save file dialog box results
            if (result == true)
            {
                // OpenProDialog is set before the first UpdateProgress call, which passes false
                // while the save runs; the final message passes true.
                OpenProDialog = true;
                UpdateProgress("Saving data list...", "Please wait...", false);
                string fileName = save_file_dialog.FileName;
                // On failure SavedFileName is not touched, so it keeps the last path that saved
                // successfully.
                if (!SaveToCsv(EmailList, fileName)) { UpdateProgress("Data could not be saved.", "Oops!", true); return; }
                AppsVariables.SavedFileName = (fileName);
                UpdateProgress("Data saved successfully.", "Success", true);
            }
        }
        /// <summary>
        /// Same flow as SaveTxtNow with a .csv default; both share SaveToCsv, and SavedFileName
        /// ends up holding the last successful path from any format.
        /// </summary>
        void SaveCsvNow()
        {
            if (!AuthenticateApp(true)) { return; }

            var save_file_dialog = new Microsoft.Win32.SaveFileDialog
            {
                FileName = "Result_" + DateTime.Now.ToString().Replace(":", "").Replace("/", "").Replace(" ", ""),
                DefaultExt = ".csv",
                Filter = "Csv File (.csv)|*.csv"
            };

            // Show save file dialog box
            bool? result = save_file_dialog.ShowDialog();
            // Process save file dialog box results
            if (result == true)
            {
                OpenProDialog = true;
                UpdateProgress("Saving data list...", "Please wait...", false);
                string fileName = save_file_dialog.FileName;
                if (!SaveToCsv(EmailList, fileName)) { UpdateProgress("Data could not be saved.", "Oops!", true); return; }
                AppsVariables.SavedFileName = (fileName);
                UpdateProgress("Data saved successfully.", "Success", true);
            }
        }

        private void BtnSaveCsv_Click(object sender, RoutedEventArgs e)
        {
            if (EmailList.Count == 0)
            {
                Fun.Alert("Oops!", "There is no data in list to save.", "OK").ShowDialog();
                return;
            }
            if (!Settings.Default.Registered)
            {
                Fun.Alert("Register!", "Please register app to unlock save option.", "OK").ShowDialog();
            }
            SaveCsvNow();
        }        

        /// <summary>
        /// The Excel save runs inline with the same empty-list, registration and AuthenticateApp
        /// checks and the same timestamped name, but the list goes to SaveToXLS.
        /// </summary>
        private void btnSaveXlsx_Click(object sender, RoutedEventArgs e)
        {
            if (EmailList.Count == 0)
            {
                Fun.Alert("Oops!", "There is no data in list to save.", "OK").ShowDialog();
                return;
            }
            if (!Settings.Default.Registered)
            {
                Fun.Alert("Register!", "Please register app to unlock save option.", "OK").ShowDialog();
            }
            if (!AuthenticateApp(true)) { return; }

            var save_file_dialog = new Microsoft.Win32.SaveFileDialog
            {
                FileName = "Result_" + DateTime.Now.ToString().Replace(":", "").Replace("/", "").Replace(" ", ""),
                DefaultExt = ".xlsx",
                Filter = "Excel File (.xlsx)|*.xlsx"
            };

            // Show save file dialog box
            bool? result = save_file_dialog.ShowDialog();
            // Process save file dialog box results
            if (result == true)
            {
                OpenProDialog = true;
                UpdateProgress("Saving data list...", "Please wait...", false);
                string fileName = save_file_dialog.FileName;
                if (!SaveToXLS(EmailList, fileName)) { UpdateProgress("Data could not be saved.", "Oops!", true); return; }
                AppsVariables.SavedFileName = (fileName);
                UpdateProgress("Data saved successfully.", "Success!", true);
            }
        }


        /// <summary>
        /// Menu items reuse the button handlers by raising ButtonBase.ClickEvent on the buttons, so
        /// the empty-list and registration checks run exactly as for a button click.
        /// </summary>
        private void mnuSaveCsv_Click(object sender, RoutedEventArgs e)
        {
            btnSaveCsv.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
        }

        private void mnuSaveTx_Click(object sender, RoutedEventArgs e)
        {
            btnSaveTxt.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
        }
        private void BtnFilterTinyEmail_Click(object sender, RoutedEventArgs e)
        {
            OpenEmailFilterDialog(true);
        }
        /// <summary>
        /// Shows the email filter dialog when emailFilter is true and the number filter dialog
        /// otherwise. It then rebuilds EmailList from the state the dialog leaves in FilterApplied,
        /// the AppsVariables flags and the filter collections.
        /// </summary>
        void OpenEmailFilterDialog(bool emailFilter)
        {
            // stopProcess is cleared first so a stop from an earlier run does not cut the filter
            // loops below short.
            stopProcess = false;
            if (EmailList.Count == 0) return;

            // FilterCount wraps back to 0 once it has reached 2.
            if (FilterCount == 2)
                FilterCount = 0;
            
            Window dialog = null;

            if (emailFilter)
                dialog = new Dialogs.EmailFilterDialog
                {
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };            
            else
                 dialog = new Dialogs.NumberFilterDialog
                     {
                         Owner = Application.Current.MainWindow,
                         WindowStartupLocation = WindowStartupLocation.CenterOwner
                     };
            // Only an explicit false returns here; a true result goes on to apply or reset the
            // filter.
            var res = dialog.ShowDialog();
            if (res == false) return;

            // With no filter applied, the dialog acts as a reset: EmailList is refilled from
            // EmailHolder and the clear and undo controls are turned off.
            if (!FilterApplied)
            {
                EmailList.Clear();
                EmailList.AddRange(EmailHolder);
                lstEmailList.ItemsSource = EmailList;
                EmailView = CollectionViewSource.GetDefaultView(EmailList);
                EmailView.Refresh();
                lblEmailListCount.Text = EmailList.Count().ToString();

                btnFilterClear.IsEnabled = false;
                mnuFilterClear.IsEnabled = false;
                btnClearMultiFilter.Visibility = Visibility.Collapsed;
                mnuClearUndo.IsEnabled = false;
                return;
            }
            btnClearMultiFilter.Visibility = Visibility.Visible;
            btnFilterClear.IsEnabled = true;
            mnuFilterClear.IsEnabled = true;
            mnuClearUndo.IsEnabled = true;
            // The start button is turned off and stop on while the task runs, so a stop can set
            // stopProcess, which the loops below check.
            BtnStartOffStopOn();
            ShowProgressBar();
            // Filtering runs on a thread-pool task; EmailList is changed there, and only the
            // control updates are sent back through Dispatcher.Invoke.
            Task.Factory.StartNew(() =>
            {
                var filterEmail = new List<LeadDetail>();
                // Each active filter narrows the output of the one before: domain first, then
                // user. Each copies the matches for checked entries into filterEmail and replaces
                // EmailList with them. Example: of 10 leads, 4 are on checked domains, so the user
                // filter then picks only from those 4.
                if (AppsVariables.filterDomain)
                {
                    filterEmail.Clear();
                    foreach (var item in EmailDomainFilter)
                    {
                        // A stop breaks the loop, and the matches gathered so far still replace
                        // EmailList.
                        if (stopProcess) break;
                        if (!item.Checked) continue;
                        filterEmail.AddRange(EmailList.Where(X => X.Domain.Equals(item.Domain)));                        
                    }
                    EmailList.Clear();
                    EmailList.AddRange(filterEmail);
                }
                if (AppsVariables.filterUser)
                {
                    // filterEmail is reused from the domain step, so it is cleared before the user
                    // matches are collected.
                    filterEmail.Clear();
                    foreach (var item in EmailUserFilter)
                    {
                        if (stopProcess) break;
                        if (!item.Checked) continue;
                        filterEmail.AddRange(EmailList.Where(X => X.User.Equals(item.User)));                        
                    }
                    EmailList.Clear();
                    EmailList.AddRange(filterEmail);
                }
                // The content filter does not narrow; it replaces EmailList with whatever
                // EmailNumberFilter holds, discarding the domain and user results above.
                if (AppsVariables.filterContent)
                {
                    EmailList.Clear();
                    EmailList.AddRange(EmailNumberFilter);
                }
                
                // ItemsSource is set again and a new default view is refreshed, because a plain
                // List raises no change notifications for the ListView.
                this.Dispatcher.Invoke(() =>
                {
                    lstEmailList.ItemsSource = EmailList;
                    EmailView = CollectionViewSource.GetDefaultView(EmailList);
                    EmailView.Refresh();
                    lblEmailListCount.Text = EmailList.Count().ToString();
                    HideProgressBar();
                    BtnStartOnStopOff();
                });
            });
        }
        /// <summary>
        /// Undoes filtering by copying EmailHolder back into EmailList and disabling the clear and
        /// undo controls; unlike btnClearMultiFilter_Click, it leaves lblTotalEmails as it is.
        /// </summary>
        private void btnFilterClear_Click(object sender, RoutedEventArgs e)
        {
            EmailList.Clear();
            EmailList.AddRange(EmailHolder);
            lstEmailList.ItemsSource = EmailList;
            EmailView = CollectionViewSource.GetDefaultView(EmailList);
            EmailView.Refresh();
            lblEmailListCount.Text = EmailList.Count().ToString();

            btnFilterClear.IsEnabled = false;
            mnuFilterClear.IsEnabled = false;
            btnClearMultiFilter.Visibility = Visibility.Collapsed;
            mnuClearUndo.IsEnabled = false;
        }
        /// <summary>
        /// After confirmation, a paused cts is first resumed and its button relabelled, then
        /// cancelled. The flags are set afterwards so that loops checking stopProcess end and the
        /// window no longer counts as processing.
        /// </summary>
        private void BtnStop_Click(object sender, RoutedEventArgs e)
        {
            var Result = Fun.Alert("Confirm!", "Do you want to stop extractor ?", "YES").ShowDialog();
            if (Result == true)
            {
                if (cts != null)
                {
                    if (cts.IsPaused())
                    {
                        btnPauseResume.Label = "Pause";
                        cts.Resume();
                    }
                    cts.Cancel();
                }
                stopProcess = true;
                IsProcessing = false;
                TaskCancellingOrPausing = true;

                UpdateProgress("Stoping all open processes...", "Please wait...", false);
            }
        }

        /// <summary>
        /// The button label holds the state, and "Resume" means the run is paused. Resuming
        /// restarts cts, the timer and the stopwatch and locks grpSave. Pausing needs confirmation,
        /// stops them and unlocks grpSave so results can be saved while paused; IsProcessing stays
        /// true in both branches.
        /// </summary>
        private void btnPauseResume_Click(object sender, RoutedEventArgs e)
        {
            if (btnPauseResume.Label == "Resume")
            {
                cts.Resume();
                timer.Start();
                Stop_Watch.Start();
                btnPauseResume.Label = "Pause";
                grpSave.IsEnabled = false;
                TaskCancellingOrPausing = false;
                IsProcessing = true;
                // While running, the progress bar is indeterminate and the progress dialog's
                // button is hidden.
                proDialog.pbStatus.IsIndeterminate = true;
                proDialog.btnProg.Visibility = Visibility.Hidden;
                UpdateProgress("Resuming all paused processes...", "Please wait...", false);
            }
            else
            {
                var Result = Fun.Alert("Confirm!", "Do you want to pause extractor ?", "YES").ShowDialog();
                if (Result == true)
                {
                    cts.Pause();
                    timer.Stop();
                    Stop_Watch.Stop();
                    btnPauseResume.Label = "Resume";
                    grpSave.IsEnabled = true;
                    btnPauseResume.IsChecked = true;
                    IsProcessing = true;
                    stopProcess = false;
                    TaskCancellingOrPausing = true;
                    proDialog.pbStatus.IsIndeterminate = false;
                    UpdateProgress("Process is paused...", "Please wait...", false);
                }
            }
        }

        /// <summary>
        /// Raises the button's click event so the menu and the button share one start path.
        /// </summary>
        private void mnuStart_Click(object sender, RoutedEventArgs e)
        {
            btnStart.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
        }

        private void mnuSettings_Click(object sender, RoutedEventArgs e)
        {
            rbnSettings.IsSelected = true;
        }
        private void BtnSettings_Click(object sender, RoutedEventArgs e)
        {
            rbnSettings.IsSelected = true;
        }
        private void mnuExit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void mnuAbout_Click(object sender, RoutedEventArgs e)
        {
            AppAbout();
        }

        private void mnuContactSupport_Click(object sender, RoutedEventArgs e)
        {
            AppContact("Enquiry");
        }

        private void mnuSendSuggestion_Click(object sender, RoutedEventArgs e)
        {
            AppContact("Feature");
        }

        /// <summary>
        /// An empty ProfileUrl is replaced by the setting's declared default value before
        /// Process.Start opens it; the replacement is not saved here.
        /// </summary>
        private void btnProfile_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(Settings.Default.ProfileUrl))
            {
                Settings.Default.ProfileUrl = Settings.Default.
                                Properties["ProfileUrl"].DefaultValue.ToString();
            }
            Process.Start(Settings.Default.ProfileUrl);
        }

        /// <summary>
        /// Auto save is only for registered copies: an unregistered user gets an alert and the
        /// registration flow, and then the box is unchecked again.
        /// </summary>
        private void ChkAutoSave_Checked(object sender, RoutedEventArgs e)
        {
            if (!Settings.Default.Registered)
            {
                Fun.Alert("Register!", "To unlock auto save option register app.", "OK").ShowDialog();
                AppRegister();
                ChkAutoSave.IsChecked = false;
            }
        }

        private void mnuSendProblem_Click(object sender, RoutedEventArgs e)
        {
            AppContact("Issue");
        }

        /// <summary>
        /// Same fallback as btnProfile_Click: an empty SupportUrl takes the setting's default value
        /// before it is opened.
        /// </summary>
        private void mnuHelp_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(Settings.Default.SupportUrl))
            {
                Settings.Default.SupportUrl = Settings.Default.
                                Properties["SupportUrl"].DefaultValue.ToString();
            }
            Process.Start(Settings.Default.SupportUrl);
        }        
        /// <summary>
        /// Checked can fire while the window is still being built, before tabUrlsSE is assigned;
        /// the null check skips that case.
        /// </summary>
        private void OptUrls_Checked(object sender, RoutedEventArgs e)
        {
            if (tabUrlsSE == null)
                return;
            // URL mode shows the URL tab, turns off scanning all URLs, turns on domain scanning
            // and enables both URL scan options.
            tabUrlsSE.SelectedItem = tabUrls;
            ChkScanAllUrls.IsChecked = false;
            ChkScanDomain.IsChecked = true;
            ChkScanDomain.IsEnabled = true;
            ChkScanOnlyUrls.IsEnabled = true;
        }
        private void OptKeywords_Checked(object sender, RoutedEventArgs e)
        {
            if (tabUrlsSE == null)
                return;
            // Keyword mode forces scanning all URLs and disables the domain and URL-only options.
            tabUrlsSE.SelectedItem = tabSE;
            ChkScanAllUrls.IsChecked = true;
            ChkScanDomain.IsEnabled = false;
            ChkScanOnlyUrls.IsEnabled = false;
        }
        private void cmbLocations_LostFocus(object sender, RoutedEventArgs e)
        {
            // OrderByDescending on the bool IsChecked puts checked locations first. Example: with
            // locations A (unchecked) and B (checked), the order becomes B, A, and index 0 selects
            // B.
            var data = lstLocationView.OrderByDescending(L => L.IsChecked);
            cmbLocations.ItemsSource = data;

            // always select the first item
            cmbLocations.SelectedIndex = 0;
            LocationView = CollectionViewSource.GetDefaultView(data);
            LocationView.Refresh();
        }
        /// <summary>
        /// The full list behind the unique and duplicate views: btnUniqueItems_Click builds a
        /// deduplicated copy from it, and btnDupesItems_Click shows it unchanged.
        /// </summary>
        private static List<LeadDetail> EmailAllList { get; set; }
        /// <summary>
        /// Same reset as btnFilterClear_Click, and it also writes the restored count to
        /// lblTotalEmails.
        /// </summary>
        private void btnClearMultiFilter_Click(object sender, RoutedEventArgs e)
        {
            EmailList.Clear();
            EmailList.AddRange(EmailHolder);
            lstEmailList.ItemsSource = EmailList;
            EmailView = CollectionViewSource.GetDefaultView(EmailList);
            EmailView.Refresh();
            lblEmailListCount.Text = EmailList.Count().ToString();
            lblTotalEmails.Content = EmailList.Count().ToString();
            btnFilterClear.IsEnabled = false;
            mnuFilterClear.IsEnabled = false;
            btnClearMultiFilter.Visibility = Visibility.Collapsed;
            mnuClearUndo.IsEnabled = false;
        }      

        /// <summary>
        /// SaveAllColumns selects the six-column form in SaveToCsv.
        /// </summary>
        private void ChkSaveAllColumns_Checked(object sender, RoutedEventArgs e)
        {
            SaveAllColumns = true;
        }

        private void ChkSaveAllColumns_Unchecked(object sender, RoutedEventArgs e)
        {
            SaveAllColumns = false;
        }

        /// <summary>
        /// The label text decides the state: "Hide" in it means the log is showing, so the third
        /// column collapses to width 0. Otherwise the column opens at 350 and the err_logs view is
        /// refreshed.
        /// </summary>
        private void BtnShowLog_Click(object sender, RoutedEventArgs e)
        {
            if (lblShowLog.Text.Contains("Hide"))
            {
                mainGrid.ColumnDefinitions[2].Width = new GridLength(0);
                lblShowLog.Text = "« Show Log";
            }
            else
            {
                mainGrid.ColumnDefinitions[2].Width = new GridLength(350);
                CollectionViewSource.GetDefaultView(err_logs).Refresh();
                lblShowLog.Text = "Hide Log »";
            }
        }

        private void btnUniqueItems_Click(object sender, RoutedEventArgs e)
        {
            // Keeps the first lead for each LeadId in EmailAllList's order. Example: leads A, B, A
            // give A, B, and the count shows 2.
            EmailList = EmailAllList.GroupBy(x => x.LeadId).Select(x => x.First()).ToList();
            lstEmailList.ItemsSource = EmailList;
            EmailView = CollectionViewSource.GetDefaultView(EmailList);
            EmailView.Refresh();
            lblEmailListCount.Text = EmailList.Count.ToString();
        }

        private void lstEmailList_KeyDown(object sender, KeyEventArgs e)
        {
            // Deleting is blocked while processing runs, and every Delete needs confirmation.
            if (IsProcessing) return;
            if (e.Key == Key.Delete)
            {
                if (!Fun.Alert("Confirm!", "Do you want to delete selected data from list?", "YES").ShowDialog().Value)
                    return;

                // When every row is selected, the list is cleared outright, the filter buttons are
                // hidden and the undo items are enabled.
                if (lstEmailList.SelectedItems.Count == lstEmailList.Items.Count)
                {
                    EmailList.Clear();
                    EmailView.Refresh();
                    BtnFilterTinyEmail.Visibility = Visibility.Collapsed;
                    btnClearMultiFilter.Visibility = Visibility.Collapsed;
                    btnClearFilesUndo.IsEnabled = true;
                    mnuClearUndo.IsEnabled = true;

                }
                else
                {
                    // Removal works on a copy of the selection, and one Refresh afterwards updates
                    // the view.
                    var lstLeads = new List<LeadDetail>();
                    foreach (var item in lstEmailList.SelectedItems)
                    {
                        lstLeads.Add(item as LeadDetail);
                    }

                    foreach (var item in lstLeads)
                    {
                        EmailList.Remove(item);
                    }

                    EmailView.Refresh();
                }
            }
        }

        private void TxtSaveFile_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Opens AutoSaveDir in the shell only when the box shows a path and the folder exists.
            if (string.IsNullOrEmpty(TxtSaveFile.Text)) return;
            if (!Directory.Exists(AutoSaveDir)) return;
            Process.Start(AutoSaveDir);
        }

        private void btnDupesItems_Click(object sender, RoutedEventArgs e)
        {
            // Shows the full EmailAllList, duplicates included. EmailList then refers to the same
            // list object as EmailAllList, so later removals from EmailList also change
            // EmailAllList.
            EmailList = EmailAllList;
            lstEmailList.ItemsSource = EmailList;
            EmailView = CollectionViewSource.GetDefaultView(EmailList);
            EmailView.Refresh();
            lblEmailListCount.Text = EmailList.Count().ToString();
        }

        private void ResetProcessing_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A hidden reset counted in resetApp. Starting from 0, the first three double-clicks
            // only count up to 3, and the fourth closes every window titled "Processing...",
            // restores the start and stop buttons and leaves the counter at 1.
            if (resetApp > 2)
            {
                foreach (Window item in Application.Current.Windows)
                {
                    if (item.Title.Equals("Processing..."))
                    {
                        item.Close();
                    }
                }
                BtnStartOnStopOff();
                resetApp = 0;
            }
            resetApp++;
        }

        private void lstEmailList_Click(object sender, RoutedEventArgs e)
        {
            // Sorting by header is ignored while processing runs or when the list is empty, and
            // also for clicks outside a real column header.
            if (IsProcessing) return;
            if (EmailList.Count == 0) return;
            GridViewColumnHeader head = e.OriginalSource as GridViewColumnHeader;
            if (head == null)
                return;
            if (head.Role == GridViewColumnHeaderRole.Padding) return;
            // The column's binding path names the sort property; a column without a
            // DisplayMemberBinding falls back to EmailId.
            var propName = (((head.Column.DisplayMemberBinding as Binding)?.Path)?.Path);
            if (propName == null)
            {
                propName = "EmailId";
            }
            // Every header is reset to the plain template so that only the clicked column shows an
            // arrow.
            foreach (var column in ((GridView)lstEmailList.View).Columns)
            {
                column.HeaderTemplate = Resources["HeaderTemplateDefault"] as DataTemplate;
            }

            if (ApplySort(EmailView, propName) == ListSortDirection.Ascending)
            {
                head.Column.HeaderTemplate = this.Resources["HeaderTemplateArrowUp"] as DataTemplate;
            }
            else
            {
                head.Column.HeaderTemplate = this.Resources["HeaderTemplateArrowDown"] as DataTemplate;
            }
        }
        /// <summary>
        /// Returns the direction it applied. Clicking the column that is already sorted flips its
        /// direction, and any other column starts ascending. Example: the view is sorted EmailId
        /// ascending, so EmailId gives descending and Domain gives ascending. A null view returns
        /// ascending and changes nothing.
        /// </summary>
        internal static ListSortDirection ApplySort(ICollectionView view, string propertyName)
        {
            ListSortDirection direction = ListSortDirection.Ascending;
            if (view == null)
            {
                return direction;
            }

            if (view.SortDescriptions.Count > 0)
            {
                SortDescription currentSort = view.SortDescriptions[0];
                if (currentSort.PropertyName == propertyName)
                {
                    if (currentSort.Direction == ListSortDirection.Ascending)
                    {
                        direction = ListSortDirection.Descending;
                    }
                    else
                    {
                        direction = ListSortDirection.Ascending;
                    }
                }
                // All sort descriptions are cleared so the view sorts by one column at a time.
                view.SortDescriptions.Clear();
            }
            
            // A null or empty name leaves the view unsorted but still returns the computed
            // direction.
            if (!string.IsNullOrEmpty(propertyName))
            {
                view.SortDescriptions.Add(new SortDescription(propertyName, direction));
            }
            return direction;
        }

        private void btnAddKeyords_Click(object sender, RoutedEventArgs e)
        {
            // The keyword button passes straight to AddNewTaskKeywords.
            AddNewTaskKeywords();
        }
    }
}
