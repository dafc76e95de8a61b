/*
 * Runs the start and end of an extraction run on the main window and handles its settings.
 * StartProgress resets the counters, lists, timer and controls before a run. EndProgress then
 * totals the leads, can remove duplicates by LeadId, rewrites some email addresses, refreshes the
 * list view and may auto-save to CSV. The option handlers set ExtractCommand and the regex boxes,
 * SaveSettings copies control states into the application settings and saves them, and
 * LoadSettings reads them back, from defaults when asked. Shared fields such as ctrSno, list_dupes
 * and the lead lists tie StartProgress to EndProgress, so the two bracket each run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Net.WebSockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

using ArrayToExcel;

using Code7248.word_reader;

using LINQtoCSV;

using Microsoft.WindowsAPICodePack.Dialogs;

using ObsaTra.Models;
using ObsaTra.Properties;

using Newtonsoft.Json;

namespace ObsaTra
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Returns true only for a pattern that is not blank, is not the box's placeholder prompt,
        /// and compiles as a .NET regular expression.
        /// </summary>
        internal static bool IsValidRegexPattern(string pattern)
        {
            if (string.IsNullOrWhiteSpace(pattern))
            {
                return false;
            }

            if (string.IsNullOrEmpty(pattern))
            {
                return false;
            }

            if (pattern.Equals("Enter your regular expression here."))
            {
                return false;
            }

            try
            {
                // Matching against an empty string makes Regex parse the pattern, and a malformed
                // pattern throws ArgumentException. For example, "[a-" fails here while "a+"
                // passes.
                Regex.Match("", pattern);
            }
            catch (ArgumentException)
            {
                return false;
            }

            return true;
        }

        private void StartProgress()
        {
            // Restarts the stopwatch from zero, so elapsed time covers only this run.
            Stop_Watch.Restart();
            IsProcessing = true;
            TaskCancellingOrPausing = false;
            // Creates a new one-second DispatcherTimer each run and hooks Timer_Tick before
            // starting it.
            timer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 1) };
            timer.Stop();
            timer.Tick += Timer_Tick;
            timer.Start();
            ShowProgressBar();
            // Reads the duplicate choice once at start, so EndProgress uses the value that was in
            // force when the run began.
            list_dupes = ChkListDuplicate.IsChecked.Value;
            lblProcessTime.Content = "";

            // Earlier results and their filter lists are wiped only when Clear_List is set.
            // Otherwise new leads are added to the existing EmailList.
            if (Clear_List)
            {
                EmailList.Clear();
                EmailsHolder.Clear();
                UrlList.Clear();

                EmailDomainFilter.Clear();
                EmailUserFilter.Clear();
                EmailNumberFilter.Clear();
                EmailHolder.Clear();

                EmailView = CollectionViewSource.GetDefaultView(EmailList);
                EmailView.Refresh();
            }

            // The finished URL list is always emptied, whatever Clear_List says.
            FinishedUrlList.Clear();
            UrlView = CollectionViewSource.GetDefaultView(FinishedUrlList);
            UrlView.Refresh();
            grpFiles.IsEnabled = false;
            grpSave.IsEnabled = false;
            btnStop.IsEnabled = true;
            grpExtract.IsEnabled = false;
            btnUniqueItems.Visibility = Visibility.Hidden;
            btnDupesItems.Visibility = Visibility.Hidden;
            lblEmailListCount.Text = "0";
            // The serial counter starts at 1, and EndProgress subtracts that starting 1 to get the
            // number of leads counted in the run.
            ctrSno = 1;
            stopProcess = false;
            BtnStartOffStopOn();
            BtnFilterTinyEmail.Visibility = Visibility.Hidden;
            btnClearMultiFilter.Visibility = Visibility.Hidden;
        }

        private void EndProgress()
        {
            IsProcessing = false;
            Stop_Watch.Stop();
            BtnStartOnStopOff();
            HideProgressBar();
            grpFiles.IsEnabled = true;
            grpSave.IsEnabled = true;
            grpExtract.IsEnabled = true;
            btnStop.IsEnabled = false;
            EmailsHolder.Clear();
            lblProcessTime.Content = "";

            // With duplicates not listed, EmailList itself is cut down to the first lead for each
            // LeadId. The full list is kept in EmailAllList.
            if (list_dupes.Equals(false))
            {
                EmailAllList = EmailList;
                // Keeps the first occurrence of each LeadId in its original order. Leads A, B, A
                // become A, B.
                EmailList = EmailList.GroupBy(x => x.LeadId).Select(x => x.First()).ToList();

                // Turns the counter back into a count. If it reached 4 during the run, 3 leads
                // were counted.
                ctrSno = ctrSno - 1;

                // An empty result forces the total to 0, so the labels never show a stale count.
                if (EmailList.Count == 0)
                {
                    ctrSno = 0;
                }

                lblTotalEmails.Content = ctrSno.ToString();
                lblEmailListCount.Text = EmailList.Count().ToString();
                lblUniqueEmail.Content = EmailList.Count().ToString();
                // Duplicates are the total minus the unique count. With a total of 3 and leads A,
                // B, A, this shows 1.
                lblDuplicateEmails.Content = (ctrSno - EmailList.Count()).ToString();

                btnUniqueItems.Visibility = Visibility.Hidden;
                btnDupesItems.Visibility = Visibility.Hidden;
            }
            else
            {
                // With duplicates listed, EmailList keeps every lead and the unique set goes to
                // EmailUniqueList. This is why the unique and duplicate view buttons are shown
                // only on this branch.
                EmailAllList = EmailList;
                EmailUniqueList = EmailList.GroupBy(x => x.LeadId).Select(x => x.First()).ToList();

                ctrSno = ctrSno - 1;

                if (EmailList.Count == 0)
                {
                    ctrSno = 0;
                }

                lblTotalEmails.Content = ctrSno.ToString();

                // On this branch the list count label shows the total, including duplicates.
                lblEmailListCount.Text = ctrSno.ToString();

                lblUniqueEmail.Content = EmailUniqueList.Count().ToString();
                lblDuplicateEmails.Content = (ctrSno - EmailUniqueList.Count()).ToString();

                btnUniqueItems.Visibility = Visibility.Visible;
                btnDupesItems.Visibility = Visibility.Visible;
            }

            try
            {
                // Only leads whose SourcePath contains this host string are rewritten. Every other
                // lead is left as found.
                var EmailListNew = EmailList.Where(E => E.SourcePath.Contains("emiratesdiary.com"));

                List<LeadDetail> LogsList = EmailListNew.ToList();

                if (LogsList.Count > 0)
                {
                    Regex reg = new Regex(@"\d+");

                    foreach (LeadDetail logs in EmailListNew)
                    {
                        // Rewrites a fixed set of trailing character runs into plain domain
                        // endings before the address is cut.
                        var data = logs.EmailId.Replace(".comw", ".com").Replace(".netw", ".net").Replace(".aewe", ".ae").Replace(".aeno", ".ae").Replace(".comn", ".com").Replace(".comb", ".com").Replace(".netb", ".net").Replace(".aebo", ".ae"); ;
                        Match match = reg.Match(data);

                        if (match.Success)
                        {
                            int total = match.Index;
                            int leftLength = 7;

                            int StartIndex = total + leftLength;

                            // A lead whose cut point is past the end, or that has no '@' after it,
                            // is left as it is.
                            if (StartIndex > data.Length || data.IndexOf('@', StartIndex) < 0) continue;
                            var newEmail = data.Substring(StartIndex);

                            logs.EmailId = newEmail;

                            // The text after the first '@' becomes the domain and the text before
                            // it the user, both lowercased. In the example the domain is
                            // "site.com" and the user is "jo".
                            var split = newEmail.Split('@');

                            logs.Domain = split[1].ToLower();
                            logs.User = split[0].ToLower();
                        }
                    }
                }
            }
            catch { }

            lstEmailList.ItemsSource = EmailList;

            EmailView = CollectionViewSource.GetDefaultView(EmailList);
            EmailView.Refresh();

            // EmailHolder takes a fresh copy of the final list, so it can act as the base for
            // later filtering.
            EmailHolder.Clear();
            EmailHolder.AddRange(EmailList);

            // The filter and view controls are enabled only when there are more than two leads.
            if (EmailList.Count > 2)
            {
                btnFilterMenu.IsEnabled = true;
                mnuFilterMenu.IsEnabled = true;
                btnFilterEmailContent.IsEnabled = true;
                mnuFilterEmailContent.IsEnabled = true;
                BtnFilterTinyEmail.Visibility = Visibility.Visible;
                btnDupesItems.IsEnabled = true;
                btnUniqueItems.IsEnabled = true;
            }

            // Auto-save writes the final EmailList to the CSV path in TxtSaveFile.
            if (ChkAutoSave.IsChecked == true)
            {
                SaveToCsv(EmailList, TxtSaveFile.Text);
            }

            btnClearFilesMenu.IsEnabled = true;

            if (UrlList.Count > 2)
            {
                btnClearFilesFinished.IsEnabled = true;
            }

            // UrlList is replaced by the URLs finished in this run, and the label shows that
            // count.
            UrlList.Clear();
            UrlList.AddRange(FinishedUrlList);
            lblFileListCount.Text = "URL LIST : " + FinishedUrlList.Count;
            TaskCancellingOrPausing = false;
        }

        private void BtnStartOffStopOn()
        {
            // Dispatcher.Invoke runs the changes on the UI thread and waits for them, so the
            // method also works when called from a worker thread.
            this.Dispatcher.Invoke(() =>
            {
                btnStop.IsEnabled = true;
                btnPauseResume.IsEnabled = true;
                // Every run starts unpaused, so the toggle's label is reset to "Pause".
                btnPauseResume.Label = "Pause";

                btnStart.IsEnabled = false;
                mnuStart.IsEnabled = false;

                grpExtract.IsEnabled = false;
                mnuFilterEmailContent.IsEnabled = false;
                mnuSettings.IsEnabled = false;
                grpExtractFrom.IsEnabled = false;
                // Menus and panels that could change settings or start another run are locked
                // while the run is going on.
                mainTopMenu.IsEnabled = false;
                rbnSettings.IsEnabled = false;
                mnuUserPanel.IsEnabled = false;
                mnuAlertPanel.IsEnabled = false;
            });
        }

        private void BtnStartOnStopOff()
        {
            this.Dispatcher.Invoke(() =>
            {
                btnStop.IsEnabled = false;
                btnPauseResume.IsEnabled = false;
                // Unchecks the pause toggle, so the next run does not start in a paused state.
                btnPauseResume.IsChecked = false;

                btnStart.IsEnabled = true;
                mnuFilterEmailContent.IsEnabled = true;
                mnuStart.IsEnabled = true;

                grpExtract.IsEnabled = true;
                mnuSettings.IsEnabled = true;
                grpExtractFrom.IsEnabled = true;
                mainTopMenu.IsEnabled = true;
                rbnSettings.IsEnabled = true;
                mnuUserPanel.IsEnabled = true;
                mnuAlertPanel.IsEnabled = true;
            });
        }

        private void ChkAutoStart_Click(object sender, RoutedEventArgs e)
        {
            // Only updates the field. The choice is saved to settings only when SaveSettings runs.
            auto_start = ChkAutoStart.IsChecked.Value;
        }

        private void ChkListDuplicate_Click(object sender, RoutedEventArgs e)
        {
            list_dupes = ChkListDuplicate.IsChecked.Value;
        }

        public void OptEmail_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Returns early while OptDefaultPattern is still null, as it is before all of the
                // window's controls exist. This avoids a NullReferenceException.
                if (OptDefaultPattern == null)
                {
                    return;
                }

                ExtractCommand = "Email";
                OptDefaultPattern.Content = "Email";
                grpRegEx.Header = "Email Regular Expression";
                // Puts the built-in email pattern into the box and disables the box, so the
                // default pattern cannot be edited.
                TxtRegExPattern.Text = @"[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,6}";
                OptDefaultPattern.IsChecked = true;
                TxtRegExPattern.IsEnabled = false;
            }
            catch (Exception)
            {
            }
        }

        private void OptPhone_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same early return as the email handler, for the case where the controls do not
                // exist yet.
                if (OptDefaultPattern == null)
                {
                    return;
                }

                ExtractCommand = "Phone";

                OptDefaultPattern.Content = "Phone";
                grpRegEx.Header = "Phone Regular Expression";
                // Unlike the email option, the phone pattern comes from RegExPatternPhone and is
                // not written inline.
                TxtRegExPattern.Text = RegExPatternPhone;
                OptDefaultPattern.IsChecked = true;
                TxtRegExPattern.IsEnabled = false;
            }
            catch (Exception)
            {
            }
        }

        private void OptItem_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // ExtractCommand is set before the null check, so "Data" is recorded even when the
                // controls are not ready.
                ExtractCommand = "Data";
                if (OptDefaultPattern == null)
                {
                    return;
                }
                ((GridView)lstEmailList.View).Columns[0].Header = "Custom Data";
                OptCustomPattern.Content = "Custom";
                grpRegEx.Header = "Custom RegEx - Url";
                OptCustomPattern.IsChecked = true;
                OptDefaultPattern.IsChecked = false;
                // Enables the custom box and fills it with RegExPatternUrl. The text is then
                // selected, so typing replaces it.
                TxtRegExPatternCustom.IsEnabled = true;
                TxtRegExPatternCustom.Text = RegExPatternUrl;
                TxtRegExPatternCustom.Focus();
                TxtRegExPatternCustom.SelectAll();
            }
            catch (Exception)
            {
            }
        }

        private void btnSaveSetting_Click(object sender, RoutedEventArgs e)
        {
            SaveSettings();
        }

        private void SaveSettings()
        {
            // The checks run in this order, so if more than one option were checked the last would
            // win. If none is checked, the stored ExtractCommand stays as it was.
            if (OptEmail.IsChecked == true)
            {
                Settings.Default.ExtractCommand = "Email";
            }
            if (OptPhone.IsChecked == true)
            {
                Settings.Default.ExtractCommand = "Phone";
            }
            if (OptItem.IsChecked == true)
            {
                Settings.Default.ExtractCommand = "Data";
            }

            Settings.Default.ListDupes = ChkListDuplicate.IsChecked.Value;
            Settings.Default.AutoStart = ChkAutoStart.IsChecked.Value;
            Settings.Default.AutoSave = ChkAutoSave.IsChecked.Value;
            // SaveAllColumns is stored from the ChkSaveAllColumns box.
            Settings.Default.SaveAllColumns = ChkSaveAllColumns.IsChecked.Value;
            Settings.Default.FilterData = ChkFilteredData.IsChecked.Value;
            Settings.Default.AutoSaveFolder = TxtSaveFile.Text;
            Settings.Default.InitialFolder = TxtInitialDir.Text;
            Settings.Default.CustomRegEx = TxtRegExPatternCustom.Text;
            Settings.Default.InitialFileTypes = cmbFileFilter.SelectedIndex;
            // Environment.NewLine is replaced first, so a "\r\n" pair becomes a single comma, and
            // then lone "\n" breaks are replaced. For example, "a\r\nb\nc" is stored as "a,b,c".
            Settings.Default.SkipEmailTerms = lstSkipEmails.Text.Replace(Environment.NewLine, ",").Replace("\n", ",");
            Settings.Default.SkipUrlTerms = lstSkipUrls.Text.Replace(Environment.NewLine, ",").Replace("\n", ",");
            // The numeric inputs are converted to int for storage, and LoadSettings converts them
            // back to double.
            Settings.Default.ScanLevel = Convert.ToInt32(txtScanDepth.Value);
            Settings.Default.ScanPage = Convert.ToInt32(txtScanPage.Value);
            // Writes the settings to the user's store. Everything before this line changes only
            // the in-memory values.
            Settings.Default.Save();

            Fun.Alert("Success!", "Your settings successfully stored.", "OK").ShowDialog();
        }

        private void LoadSettings(bool reset)
        {
            // Selects the saved extraction mode, which runs that option's Checked handler. An
            // unknown value leaves every option as it is.
            switch (Settings.Default.ExtractCommand)
            {
                case "Email":
                    OptEmail.IsChecked = true;
                    break;

                case "Phone":
                    OptPhone.IsChecked = true;
                    break;

                case "Data":
                    OptItem.IsChecked = true;
                    break;
            }

            // A reset sets each listed setting to its declared default in memory only. Nothing is
            // saved unless SaveSettings runs later. ExtractCommand and SaveAllColumns are not
            // reset here.
            if (reset)
            {
                Settings.Default.ListDupes = Convert.ToBoolean(Settings.Default.Properties["ListDupes"].DefaultValue);
                Settings.Default.AutoStart = Convert.ToBoolean(Settings.Default.Properties["AutoStart"].DefaultValue);
                Settings.Default.AutoSave = Convert.ToBoolean(Settings.Default.Properties["AutoSave"].DefaultValue);
                Settings.Default.FilterData = Convert.ToBoolean(Settings.Default.Properties["FilterData"].DefaultValue);
                Settings.Default.AutoSaveFolder = Settings.Default.Properties["AutoSaveFolder"].DefaultValue.ToString();
                Settings.Default.InitialFolder = Settings.Default.Properties["InitialFolder"].DefaultValue.ToString();
                Settings.Default.CustomRegEx = Settings.Default.Properties["CustomRegEx"].DefaultValue.ToString();
                Settings.Default.InitialFileTypes = Convert.ToInt32(Settings.Default.Properties["InitialFileTypes"].DefaultValue);
                Settings.Default.SkipEmailTerms = Settings.Default.Properties["SkipEmailTerms"].DefaultValue.ToString();
                Settings.Default.SkipUrlTerms = Settings.Default.Properties["SkipUrlTerms"].DefaultValue.ToString();
                Settings.Default.ScanLevel = Convert.ToInt32(Settings.Default.Properties["ScanLevel"].DefaultValue);
                Settings.Default.ScanPage = Convert.ToInt32(Settings.Default.Properties["ScanPage"].DefaultValue);
            }

            AppsVariables.ApiMainServer = Settings.Default.ApiServer;
            AppsVariables.ApiFallbackServer = Settings.Default.ApiFallServer;

            // Reverses the comma form used in storage, putting one skip term on each line of the
            // text box.
            lstSkipUrls.Text = Settings.Default.SkipUrlTerms.Replace(",", Environment.NewLine);
            lstSkipEmails.Text = Settings.Default.SkipEmailTerms.Replace(",", Environment.NewLine);
            txtScanDepth.Value = Convert.ToDouble(Settings.Default.ScanLevel);
            txtScanPage.Value = Convert.ToDouble(Settings.Default.ScanPage);
            ChkListDuplicate.IsChecked = Settings.Default.ListDupes;
            ChkAutoStart.IsChecked = Settings.Default.AutoStart;
            ChkSaveAllColumns.IsChecked = Settings.Default.SaveAllColumns;
            ChkFilteredData.IsChecked = Settings.Default.FilterData;

            // An empty auto-save path falls back to AutoSaveDir plus a file name that includes
            // AppsVariables.App_Id. The settings value itself is updated, so later code sees the
            // same path.
            if (string.IsNullOrEmpty(Settings.Default.AutoSaveFolder))
            {
                Settings.Default.AutoSaveFolder = AutoSaveDir + "\\temp_ms_result_" + AppsVariables.App_Id + ".csv";
            }

            TxtSaveFile.Text = Settings.Default.AutoSaveFolder;
            TxtInitialDir.Text = Settings.Default.InitialFolder;
            TxtRegExPatternCustom.Text = Settings.Default.CustomRegEx;
            cmbFileFilter.SelectedIndex = Settings.Default.InitialFileTypes;

            // The auto-save box is checked only for a registered install. The stored AutoSave
            // value is not applied to the box here.
            if (Settings.Default.Registered)
            {
                ChkAutoSave.IsChecked = true;
            }

            try
            {
                // The manage button is shown only when OnUserPanel is 1. Any error while reading
                // it is ignored, so loading carries on.
                if (AppsVariables.OnUserPanel == 1)
                {
                    btnManage.Visibility = Visibility.Visible;
                }
            }
            catch { }
        }

        private void LoadDefaultSettings()
        {
            // Resets settings to their defaults and then applies them to the controls. Both happen
            // through the same LoadSettings path.
            LoadSettings(true);
        }

        private void btnResetSetting_Click(object sender, RoutedEventArgs e)
        {
            LoadDefaultSettings();
        }

        private void btnInitialDir_Click(object sender, RoutedEventArgs e)
        {
            // Opens a folder picker that starts at InitialDir. Cancelling leaves TxtInitialDir
            // unchanged, and the choice is stored only by SaveSettings.
            var dialog = new CommonOpenFileDialog
            {
                InitialDirectory = InitialDir,
                IsFolderPicker = true
            };

            if (dialog.ShowDialog() != CommonFileDialogResult.Ok)
            {
                return;
            }

            TxtInitialDir.Text = dialog.FileName;
        }

        private void OptCustomPattern_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Returns early before the custom box exists. Otherwise it checks OptItem, which
                // runs OptItem_Checked when that option was not already checked.
                if (TxtRegExPatternCustom == null)
                {
                    return;
                }

                OptItem.IsChecked = true;
            }
            catch (Exception)
            {
            }
        }

        private bool SaveToXLS(List<LeadDetail> lst, string filePath)
        {
            try
            {
                // Nothing is written unless the app is registered, and any error returns false,
                // so the caller knows that nothing was saved.
                if (Settings.Default.Registered == false)
                    return false;

                // The SaveAllColumns field chooses between two row shapes. Without it, each row
                // has only the lead and its type. With it, each row adds email, phone, source and
                // origin.
                if (SaveAllColumns == false)
                {
                    byte[] xlsFile = lst.Select(p => new { Lead = p.LeadId, LeadType = p.DataType })
                               .ToExcel();

                    // File.WriteAllBytes creates the file or overwrites an existing one at
                    // filePath.
                    File.WriteAllBytes(filePath, xlsFile);
                }
                else
                {
                    byte[] xlsFile = lst.Select(p => new
                    {
                        Lead = p.LeadId,
                        LeadType = p.DataType,
                        Email = p.EmailId,
                        Phone = p.PhoneId,
                        SourceUrl = p.SourceFile,
                        Origin = p.Keyword
                    }).ToExcel();

                    File.WriteAllBytes(filePath, xlsFile);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
