/*
 * Part of the main window class: it handles start-up login and license checks, loads the
 * search-engine and location lists, routes keyboard and ribbon commands, and pulls URLs and email
 * leads out of a chosen document. Window_Loaded opens the login dialog. AppAllowed, which is
 * public, loads settings, awaits AppVerification, updates the ribbon from the Registered setting
 * and then starts LoadSE. Registration state lives in Properties.Settings.Default and is shared by
 * AppVerification, AuthenticateApp, AppSignup and the save commands. BtnAddFilesUrls_Click reads a
 * file on a worker task, appends to UrlList and EmailList, and marshals each UI change back
 * through the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Diagnostics;
using System.Windows.Controls;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.IO;
using ObsaTra.Models;
using ObsaTra.Dialogs;
using Newtonsoft.Json;
using ArrayToExcel;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.ComponentModel;
using ObsaTra.Properties;
using MoreLinq;

namespace ObsaTra
{
    public partial class MainWindow : Window
    {
        private ICollectionView UrlView, EmailView, LocationView;
        private const string RegExPatternUrl = @"(https?://|www\.)([\w-]+\.)+[\w-]+([\w\-\.\/\?\%\&\=\+\;\#\,\!\?]*)";
        /// <summary>
        /// Uses upper-case character classes, so lower-case addresses only match when the pattern
        /// runs with RegexOptions.IgnoreCase, as it does in BtnAddFilesUrls_Click; the top-level
        /// part must be two to four letters.
        /// </summary>
        private const string RegExPatternEmail = @"[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,4}";
        /// <summary>
        /// Optional leading 0 or 1, an area code starting with 2-9 (parentheses optional), then
        /// three and four digits with optional dash, space or dot separators; for example "(415)
        /// 555-0123" matches.
        /// </summary>
        private const string RegExPatternPhone = @"[01]?[- .]?(\([2-9]\d{2}\)|[2-9]\d{2})[- .]?\d{3}[- .]?\d{4}";

        /// <summary>
        /// Filled by LoadSE and bound to lstSeList, one checked entry per search engine.
        /// </summary>
        private List<SeViewList> lstSeView { get; set; }
        /// <summary>
        /// Filled by LoadSE and bound to cmbLocations; the first entry is always the "www"
        /// current-location item.
        /// </summary>
        private List<LocationViewList> lstLocationView { get; set; }
        /// <summary>
        /// Copied from ChkAutoStart when a file is picked; in the email branch it decides whether
        /// crawling starts straight after extraction.
        /// </summary>
        private bool auto_start;
        private bool stopProcess;
        private Regex regex;
        private Regex RegExEmail;
        private Regex RegExPhone;
        private Regex RegExCustom;
        private Regex RegExUrl;
        private Regex RegExUrlWeb;
        /// <summary>
        /// Root object deserialized by LoadSE, from the download or the embedded fallback.
        /// </summary>
        private Root se { get; set; }
        /// <summary>
        /// Static, so it is shared by every instance; rebuilt from the whole EmailList, one entry
        /// per distinct Email, after each file load.
        /// </summary>
        private static List<LeadDetail> EmailUniqueList { get; set; }
        /// <summary>
        /// Chooses the branch in BtnAddFilesUrls_Click: true extracts emails and URLs, false
        /// extracts URLs and always crawls.
        /// </summary>
        private bool ScanOnlyUrls;
        private PauseOrCancelTokenSource cts;
        private int uniqueEmails;
        private int urlsQ;
        private int resetScroll;
        private DispatcherTimer timer;
        /// <summary>
        /// When true, UpdateProgress shows proDialog instead of the inline progress bar.
        /// </summary>
        private bool TaskCancellingOrPausing;
        private bool SaveAllColumns;
        int resetApp;
        private ICollectionView AccountView;
        /// <summary>
        /// Reads the assembly revision, opens the login dialog, and blocks Paste on txtMaxUrl. The
        /// empty catch lets the window finish loading if the version cannot be read.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            taskCtr = 1;
            // Revision is the fourth part of the assembly version; AppVerification sends it as
            // AppRelease.
            try { AppsVariables.App_Revision = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision; } catch { }
            AppLogin(true);
            // The Paste binding marks the command handled without inserting anything, so pasting
            // into txtMaxUrl does nothing while typing still works.
            txtMaxUrl.CommandBindings.Add(
                            new CommandBinding(ApplicationCommands.Paste,
                                        new ExecutedRoutedEventHandler(BlockPaste_Executed)));
        }

        private void BlockPaste_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Downloads the engine/location JSON and rebuilds both bound lists. It is async void, so
        /// callers cannot await it, and the lists appear whenever the request finishes or fails.
        /// </summary>
        private async void LoadSE(string url)
        {
            string json = "";
            try
            {
                    using (HttpClient client = new HttpClient())
                    {
                        // ServicePointManager is process-wide, so this TLS 1.2 setting also
                        // applies to every later connection the app makes.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (compatible; MonoWebLinkAnalyzer/1.0; MonoInc/1.0)");
                        // TimeOutSpan is taken as seconds; a timeout throws and is logged by the
                        // catch below.
                        client.Timeout = TimeSpan.FromSeconds(this.TimeOutSpan);
                        using (HttpResponseMessage response = await client.GetAsync(url))
                        using (HttpContent content = response.Content)
                        {
                            // The body is read even on an error status but kept only when the
                            // status is a success.
                            string result = await content.ReadAsStringAsync();
                            if (response.IsSuccessStatusCode) json = result;
                        }
                    }
            }
            catch (Exception ex)
            {
                ErrorLog err_log = new ErrorLog { Err_Brief = ex.Message, Err_Detail = ex.ToString(), Err_Func = "On LoadSE at " + DateTime.Now };
                err_logs.Add(err_log);
            }
            // A failed request (logged above), an error status or an empty body falls back to the
            // embedded se resource, so the engine and location lists always get data to parse.
            if (string.IsNullOrEmpty(json))
            {
                json = Properties.Resources.se;
            }
                // Each engine in SE becomes a checked entry named by its id.
                se = JsonConvert.DeserializeObject<Root>(json);

                var seViews = new List<SeViewList>();
                foreach (var item in se.SearchEngines.SE)
                {
                    seViews.Add(new SeViewList() { Name = item.id, IsChecked = true });
                }
                lstSeView = seViews;
                lstSeList.ItemsSource = lstSeView;
                // Locations start with the "www" current-location entry checked; each SL entry
                // after it is added unchecked.
                var locationViews = new List<LocationViewList>(){
                new LocationViewList(){ Code = "www", Name = "Current Location", IsChecked = true }};
                foreach (var item in se.SearchEngines.SL)
                {
                    locationViews.Add(new LocationViewList() { Code = item.Code, Name = item.Name, IsChecked = false });
                }
                lstLocationView = locationViews;
                cmbLocations.ItemsSource = lstLocationView;
        }
        
        /// <summary>
        /// ShowDialog returns a nullable bool, so any result other than false (true or null) shuts
        /// the app down; only false cancels the close.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Fun.Alert("Confirm!", "Do you want to exit app?", "YES").ShowDialog() != false)
            {
                System.Windows.Application.Current.Shutdown();
                return;
            }
            e.Cancel = true;
        }

        public Response<Object> licenseInfo { get; set; }
        public LicenseInfo li { get; set; }
        /// <summary>
        /// Verifies the stored credentials and machine id with the license API and applies the
        /// result to settings and the UI. The stored MachineId is used when present; otherwise one
        /// is generated from App_Code for this request.
        /// </summary>
        private async Task AppVerification()
        {
            licenseInfo = null;
            var MachineId = Properties.Settings.Default.MachineId;

            if (string.IsNullOrEmpty(MachineId))
            {
                MachineId = HardwareInfo.GenerateUID(AppsVariables.App_Code);
            }

            Json CustLogin = new Json()
            {
                Password = Properties.Settings.Default.Password,
                AppId = AppsVariables.App_Id,
                AppCode = AppsVariables.App_Code,
                AppName = AppsVariables.App_Name,
                MachineId = MachineId,
                AppRelease = AppsVariables.App_Revision,
                Email = Properties.Settings.Default.UserEmail
            };

            var resp = await LicenseClient.PostRequest(CustLogin, $"{ AppsVariables.ApiBase }verify", Properties.Settings.Default.ApiServer);
            // When the title from the primary server contains "Error", the same payload is posted
            // once to ApiFallServer, and that second response is what the rest of the method uses.
            if (resp.title.Contains("Error"))
            {
                resp = await LicenseClient.PostRequest(CustLogin, $"{ AppsVariables.ApiBase }verify", Properties.Settings.Default.ApiFallServer);
            }

            // The result touches settings, labels and dialogs, so it is applied on the UI thread.
            await Dispatcher.BeginInvoke(new Action(() =>
            {
                Models.License Lic = Newtonsoft.Json.JsonConvert.DeserializeObject<Models.License>(resp.response.ToString());
                // The dashboard URL is built from User_Api before the error check, so it is set on
                // either branch.
                AppsVariables.UserDashboardUrl = $"{ AppsVariables.ApiBase }dashboard/?api="+ Lic.User_Api;

                if (resp.title.Contains("Error"))
                {
                    Properties.Settings.Default.Registered = false;
                    AppsVariables.ErrorState = 1;
                    AppsVariables.Custom_Message = "";

                    // Stored password, email and WhatsApp are wiped and saved unless the error
                    // content contains "BIND"; with "BIND" the saved login survives for the next
                    // attempt.
                    if (!resp.content.Contains("BIND"))
                    {
                        Properties.Settings.Default.Password = "";
                        Properties.Settings.Default.UserEmail = "";
                        Properties.Settings.Default.UserWhatsapp = "";
                        Properties.Settings.Default.Save();
                    }
                    Fun.Alert(resp.title, resp.content).ShowDialog();
                }
                else
                {
                    AppsVariables.ErrorState = 0;
                    // Registered follows License_Enabled, but an "evaluation" type then forces it
                    // to false. Evaluation is checked first, so a type naming both evaluation and
                    // pro counts as evaluation. Only the evaluation branch saves settings here.
                    Properties.Settings.Default.Registered = Lic.License_Enabled;
                    if (Lic.License_Type.ToLower().Contains("evaluation"))
                    {
                        Properties.Settings.Default.Registered = false;
                        Properties.Settings.Default.Save();
                        Fun.Alert("Message!", "You need to register app.", "Ok").ShowDialog();
                    }
                    else if (Lic.License_Type.ToLower().Contains("pro"))
                    {
                        AppsVariables.Custom_Message = Lic.Custom_Message;
                        lblAppName.Text = "";
                    }
                    else if (Lic.License_Type.ToLower().Contains("standard"))
                    {
                        AppsVariables.Custom_Message = Lic.Custom_Message;
                        lblAppName.Text = "";
                    }

                }
            }));

        }

        /// <summary>
        /// Returns whether the app ends up registered, prompting when it is not. Example:
        /// Registered false with UserRegistered 0 opens the signup dialog, and Registered false
        /// with UserRegistered 1 opens registration. When already registered and saveCommand is
        /// false, the window is disabled and the registration dialog opens modelessly, so true
        /// comes back at once. Any exception is swallowed and the Registered setting is still
        /// returned.
        /// </summary>
        private bool AuthenticateApp(bool saveCommand = true)
        {
            try
            {
                if (!Properties.Settings.Default.Registered && Properties.Settings.Default.UserRegistered == 0)
                {
                    AppSignup();
                    return Properties.Settings.Default.Registered;
                }
                else if (!Properties.Settings.Default.Registered)
                {
                    AppRegister();
                    return Properties.Settings.Default.Registered;
                }
                else if (Properties.Settings.Default.Registered && !saveCommand)
                {
                    IsEnabled = false;
                    new RegistrationDialog(this) { WindowStartupLocation = WindowStartupLocation.CenterOwner, Owner = Application.Current.MainWindow }.Show();
                }
            }
            catch { }
            return Properties.Settings.Default.Registered;
        }

        /// <summary>
        /// Disables the main window and shows the login dialog modelessly, so Window_Loaded returns
        /// right away. The guest button is shown only when guests are allowed and UserRegistered is
        /// 0.
        /// </summary>
        private void AppLogin(bool GuestLoginAllowed = true)
        {
            IsEnabled = false;
            var Login = new LoginDialog(this) { WindowStartupLocation = WindowStartupLocation.CenterOwner, Owner = Application.Current.MainWindow };
            if (GuestLoginAllowed && Properties.Settings.Default.UserRegistered == 0)
            {
                Login.btnGuestLogin.Visibility = Visibility.Visible;
            }
            Login.Show();
        }

        /// <summary>
        /// Post-login start-up. The register controls stay disabled while AppVerification runs so
        /// they cannot be used against a half-applied license state.
        /// </summary>
        public async Task AppAllowed()
        {
            LoadSettings(false);

            btnRegister.IsEnabled = false;
            mnuActivate.IsEnabled = false;
            btnRegister.Header = "Getting License Info...";
            mnuUserPanel.Label = Properties.Settings.Default.UserName;
            await AppVerification();

            await Dispatcher.BeginInvoke(new Action(() =>
            {
                if (Properties.Settings.Default.Registered)
                {
                    btnRegister.Header = "License Info";
                    btnManage.Visibility = Visibility.Visible;
                }
                else
                {
                    btnRegister.Header = "Register App";
                    btnManage.Visibility = Visibility.Collapsed;
                }
                btnRegister.IsEnabled = true;
                mnuActivate.IsEnabled = true;

                if (!Directory.Exists(AutoSaveDir))
                { Directory.CreateDirectory(AutoSaveDir); }

                try
                {
                    // AutoLoad is a one-shot flag: it is cleared and saved after AddNewTaskUrl
                    // runs, so the next start does not repeat it. Failures are swallowed so
                    // start-up continues.
                    if (Properties.Settings.Default.AutoLoad)
                    {
                        AddNewTaskUrl();
                        Properties.Settings.Default.AutoLoad = false;
                        Properties.Settings.Default.Save();
                    }
                }
                catch { }
            }
             ));

            // LoadSE is not awaited, so AppAllowed finishes before the engine and location lists
            // are filled.
            this.LoadSE(Properties.Settings.Default.SeUrl);
        }

        /// <summary>
        /// Shows signup modally. On success it updates the user label and, if the app is not yet
        /// registered and the last verification failed (ErrorState 1), goes straight on to the
        /// registration dialog.
        /// </summary>
        private void AppSignup()
        {
            Window AccountSignup = new SignupDialog(this) { WindowStartupLocation = WindowStartupLocation.CenterOwner, Owner = Application.Current.MainWindow };
            var ToReg = AccountSignup.ShowDialog();

            if (ToReg == true)
            {
                mnuUserPanel.Label = Properties.Settings.Default.UserName;
                if (Properties.Settings.Default.AppRegistered == 0 && AppsVariables.ErrorState == 1)
                {
                    AppRegister();
                }
                return;
            }
        }

        private void AppRegister()
        {
            Window AccountRegistration = new RegistrationDialog(this) { WindowStartupLocation = WindowStartupLocation.CenterOwner, Owner = Application.Current.MainWindow };
            AccountRegistration.ShowDialog();
        }

        /// <summary>
        /// On confirmation, minimizes the window and opens OfferUrl, falling back to that setting's
        /// default value when it is empty.
        /// </summary>
        private void btnCustomAlert_Click(object sender, RoutedEventArgs e)
        {
            if (Fun.Alert("Notification!", AppsVariables.Custom_Message, "YES").ShowDialog().Value)
            {
                if (string.IsNullOrEmpty(Properties.Settings.Default.OfferUrl))
                { Properties.Settings.Default.OfferUrl = Properties.Settings.Default.Properties["OfferUrl"].DefaultValue.ToString(); }
                WindowState = WindowState.Minimized;
                Process.Start(Properties.Settings.Default.OfferUrl);
            }
            return;
        }

        private void mnuCheckUpdate_Click(object sender, RoutedEventArgs e)
        {
            AppUpdate();
            return;
        }

        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            AuthenticateApp(false);
            return;
        }

        private void mnuActivate_Click(object sender, RoutedEventArgs e)
        {
            AuthenticateApp(false);
            return;
        }

        private void AppAbout()
        {
            IsEnabled = false;
            Window AppAbout = new AboutDialog { WindowStartupLocation= WindowStartupLocation.CenterOwner, Owner = Application.Current.MainWindow };
            AppAbout.Show();
        }

        /// <summary>
        /// Static, so it works through Application.Current.MainWindow. "Issue" keeps only the issue
        /// tab, "Feature" only the feature tab, and any other value only the enquiry tab; the
        /// comparison is case-sensitive.
        /// </summary>
        internal static void AppContact(string feed)
        {
            System.Windows.Application.Current.MainWindow.IsEnabled = false;
            var contactForm = new ContactDialog() { WindowStartupLocation = WindowStartupLocation.CenterOwner, Owner = System.Windows.Application.Current.MainWindow };
            if (feed.Equals("Issue"))
            {
                contactForm.tabEnquiry.Visibility = Visibility.Collapsed;
                contactForm.tabFeature.Visibility = Visibility.Collapsed;
            }
            else if (feed.Equals("Feature"))
            {
                contactForm.tabEnquiry.Visibility = Visibility.Collapsed;
                contactForm.tabIssue.Visibility = Visibility.Collapsed;
            }
            else
            {
                contactForm.tabIssue.Visibility = Visibility.Collapsed;
                contactForm.tabFeature.Visibility = Visibility.Collapsed;
            }
            contactForm.Show();
        }

        private void AppUpdate()
        {
            IsEnabled = false;
            Window updateDialog = new UpdateDialog() { WindowStartupLocation = WindowStartupLocation.CenterOwner, Owner = System.Windows.Application.Current.MainWindow };
            updateDialog.Show();
        }

        private void btnManage_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(AppsVariables.UserDashboardUrl);
        }

        /// <summary>
        /// Like the other command handlers, it returns early while IsProcessing is true. Saving
        /// needs a non-empty EmailList and then AuthenticateApp(true), which may open signup or
        /// registration; a false result aborts the save.
        /// </summary>
        private void SaveCsv_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsProcessing == true) { return; }
            if (EmailList.Count == 0)
            {
                Fun.Alert("Oops!", "There is no data in DATA LIST to save.", "OK").ShowDialog();
                return;
            }
            if (!AuthenticateApp(true)) { return; }
            SaveCsvNow();
        }

        private void ExitApp_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsProcessing == true) { return; }
            if (Fun.Alert("Confirm!", "Do you want to exit app?", "YES").ShowDialog().Value)
            {
                System.Windows.Application.Current.Shutdown();
            }
            return;
        }

        private void RunApp_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsProcessing == true) { return; }
            // Raising Click runs the shortcut through the same handler as the Start button.
            btnStart.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Button.ClickEvent));
            return;
        }

        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsProcessing == true) { return; }
            if (string.IsNullOrEmpty(Properties.Settings.Default.SupportUrl))
            { Properties.Settings.Default.SupportUrl = Properties.Settings.Default.Properties["SupportUrl"].DefaultValue.ToString(); }
            Process.Start(Properties.Settings.Default.SupportUrl);
            return;
        }

        /// <summary>
        /// Toggles the ribbon between tabs 0 and 1; any other selected tab goes to tab 0.
        /// </summary>
        private void Settings_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsProcessing == true) { return; }
            if (RibbonMain.SelectedIndex == 0)
            {
                RibbonMain.SelectedIndex = 1;
                return;
            }
            RibbonMain.SelectedIndex = 0;
        }
        private void Filters_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsProcessing == true) { return; }
            OpenEmailFilterDialog(true);
        }

        private void Undo_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsProcessing == true) { return; }
            RestoreFileList();
        }

        /// <summary>
        /// Normally the inline progress bar is shown and proDialog is hidden; cancelling, pausing
        /// or OpenProDialog flip that. OpenProgButton then replaces proDialog's bar with btnProg,
        /// overriding the visibility set at the top.
        /// </summary>
        private void UpdateProgress(string message, string title, bool OpenProgButton = false)
        {
            proDialog.Title = title;
            proDialog.lblProStatus.Text = message;
            proDialog.pbStatus.Visibility=Visibility.Visible;
            if (TaskCancellingOrPausing || OpenProDialog)
            {
                proDialog.Visibility = Visibility.Visible;
                pbCalculationProgress.Visibility = Visibility.Collapsed;
            }
            else
            {
                proDialog.Visibility = Visibility.Hidden;
                pbCalculationProgress.Visibility = Visibility.Visible;
            }
            if(OpenProgButton)
            {
                proDialog.btnProg.Visibility = Visibility.Visible;
                proDialog.pbStatus.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Ignored in keyword mode. The picked file is read on a background task, and its URLs
        /// (and, in the email mode, emails) are appended to the shared lists.
        /// </summary>
        private void BtnAddFilesUrls_Click(object sender, RoutedEventArgs e)
        {
            if (OptKeywords.IsChecked.Value) { return; }
            var openFileDlg = new OpenFileDialog
            {
                Multiselect = false,
                DefaultExt = ".docx",
                Filter = "All Supported Files |*.doc;*.docx;*.rtf;*.xml;*.txt;*.ini;*.log;*.csv;*.sql;*.html;*.html|Word Files (97-2003)[*.doc]|*.doc|Word Files (2007 or later)[*.docx]|*.docx|Rich Text File (*.rtf)|*.rtf",
            };

            if (openFileDlg.ShowDialog() == false) return;

            this.auto_start = ChkAutoStart.IsChecked.Value;
            var fileUrl = openFileDlg.FileName;
            if (!string.IsNullOrEmpty(fileUrl)) { GenerateRestrictedUrls(); }

            string urlrawlist = "";

            StartProgress();
            // The check boxes belong to the UI thread, so the worker below reads these copies.
            bool autoSave = ChkAutoSave.IsChecked == true, filteredData = ChkFilteredData.IsChecked == true;
            // Work runs on the thread pool; each UI change goes through Dispatcher.Invoke.
            Task.Factory.StartNew(() =>
            {
                return Task.Factory.StartNew(delegate
                {
                    string FELog = "Read File Url::\n";
                    if (!File.Exists(fileUrl))
                    {
                        Application.Current.Dispatcher.Invoke(() => { Fun.Alert("Oops!", "File Url not Exists", "OK").ShowDialog(); EndProgress(); });
                        return;
                    }
                    if (File.Exists(fileUrl))
                    {
                        // The extension picks the reader: .doc and .docx go through the Word text
                        // extractor, the listed text formats are read raw, and any other extension
                        // leaves urlrawlist empty.
                        var ext = Path.GetExtension(fileUrl).ToLower();
                        if (ext == ".docx" || ext == ".doc")
                        {
                            Code7248.word_reader.TextExtractor doc = new Code7248.word_reader.TextExtractor(fileUrl);
                            urlrawlist = doc.ExtractText();
                        }
                        else if (ext == ".rtf" || ext == ".txt" || ext == ".xml" || ext == ".ini" || ext == ".log" || ext == ".csv" || ext == ".sql" || ext == ".html" || ext == ".htm")
                        {
                            urlrawlist = File.ReadAllText(fileUrl);
                        }
                    }

                    // FELog collects the raw text that lstRawUrls shows at the end.
                    FELog += urlrawlist;

                    if (ScanOnlyUrls)
                    {
                        // Every email match becomes a lead dated dd/MM/yyyy. RawUrl is the first
                        // RegExUrl match in the whole text, so all leads from one file share the
                        // same RawUrl.
                        var emailLeads = Regex.Matches(urlrawlist, RegExPatternEmail, RegexOptions.IgnoreCase).Cast<Match>().Select(m => new LeadDetail() { Email = m.Value, DateOn = DateTime.Now.ToString("dd/MM/yyyy"), RawUrl = this.RegExUrl.Match(urlrawlist).Value }).ToList();
                        var urls = Regex.Matches(urlrawlist, RegExPatternUrl, RegexOptions.IgnoreCase).Cast<Match>().Select(m => m.Value).Where(m => Regex.IsMatch(m, @"(https?://)", RegexOptions.IgnoreCase)).Distinct().Select(m => m.TrimEnd('/')).Select(m => m.TrimEnd('\\')).ToList().DistinctBy(m => m.WebsiteName()).ToList();

                        // With auto-save on and "custom" in the file name (case-insensitive), only
                        // the distinct emails are written out and the method stops; nothing is
                        // added to the lists and no crawl starts. Names use unpadded time, e.g.
                        // 9:05:07 gives AutoSaveFE_9-5-7.txt.
                        if (autoSave && Path.GetFileName(fileUrl).ToLower().Contains("custom"))
                        {
                            File.WriteAllLines($"{AutoSaveDir}AutoSaveFE_{DateTime.Now.Hour}-{DateTime.Now.Minute}-{DateTime.Now.Second}.txt", emailLeads.Select(m => m.Email).Distinct());
                            Application.Current.Dispatcher.Invoke(() => EndProgress());
                            return;
                        }

                        UrlList.AddRange(urls.Select(m => new UrlDetail { UrlFull = m }));
                        if (filteredData)
                        {
                            // Loops over a copy so that removing from emailLeads does not break
                            // the enumeration.
                            foreach (var lds in emailLeads.ToList())
                            {
                                // Drops an email when it contains any Block_Emails entry or fails
                                // the looser address pattern.
                                if (AppsVariables.Block_Emails.Any(x => lds.Email.Contains(x)) || !Regex.IsMatch(lds.Email, @"((((.*)[-.\w])+[\w])|((.*)[\w]))@(((([-\w])+[.])+[\w][-\w][\w])|([-\w])+)"))
                                    emailLeads.Remove(lds);
                            }
                        }
                        // EmailUniqueList is rebuilt from the whole EmailList, so emails from
                        // earlier loads also count toward uniqueness.
                        EmailList.AddRange(emailLeads); EmailUniqueList = EmailList.DistinctBy(m => m.Email).ToList();
                        // Progress is ended here only when no crawl is started.
                        if (auto_start) { StartCrawling(); }
                        else
                        {
                            Application.Current.Dispatcher.Invoke(() => EndProgress());
                        }
                        RefreshLists();

                        if (autoSave)
                        {
                            File.WriteAllLines($"{AutoSaveDir}AutoSaveFE_{DateTime.Now.Hour}-{DateTime.Now.Minute}-{DateTime.Now.Second}.txt", emailLeads.Select(m => m.Email).Distinct());
                        }
                    }
                    else if (!ScanOnlyUrls)
                    {
                        // Uses the RegExUrl field rather than RegExPatternUrl, with the same
                        // filtering and per-site dedupe, and always starts crawling. Auto-save
                        // here also requires ErrorState 0, meaning the last license check did not
                        // fail.
                        var urls = this.RegExUrl.Matches(urlrawlist).Cast<Match>().Select(m => m.Value).Where(m => Regex.IsMatch(m, @"(https?://)", RegexOptions.IgnoreCase)).Distinct().Select(m => m.TrimEnd('/')).Select(m => m.TrimEnd('\\')).ToList().DistinctBy(m => m.WebsiteName()).ToList();
                        UrlList.AddRange(urls.Select(m => new UrlDetail { UrlFull = m }));
                        StartCrawling();

                        if (autoSave && AppsVariables.ErrorState ==0)
                        {
                            File.WriteAllLines($"{AutoSaveDir}AutoSave_{DateTime.Now.Hour}-{DateTime.Now.Minute}-{DateTime.Now.Second}.txt", urls.Distinct());
                        }
                    }

                    // Shows the raw text and hides the search-engine tab once extraction is done.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        lstRawUrls.Text = FELog;
                        tabSE.Visibility = Visibility.Hidden;
                    });
                    // Collects generations 0 and 1 and waits for finalizers so the large extracted
                    // text can be freed after each load.
                    GC.Collect(1);
                    GC.WaitForPendingFinalizers();
                });
            });
            return;
        }
    }
}
