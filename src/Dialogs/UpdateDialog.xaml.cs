/*
 * On load it posts the app id and revision to the update route and hides the progress bar. It then
 * shows either the error text or the revision, DownloadUrl and UpdateAvailable values read from
 * the reply. The download button opens the downloadUrl saved there, and it appears only when the
 * reply reports an update.
 */
using System;
using System.Diagnostics;
using System.Windows;
using Newtonsoft.Json.Linq;
using ObsaTra.Models;
using ObsaTra.Properties;

namespace ObsaTra.Dialogs
{
    /// <summary>
    /// Asks the API whether a newer release exists and, when one does, offers its download.
    /// Shown modeless while the main window is disabled; closing it enables the main window
    /// again. Errors are shown as text.
    /// </summary>
    public partial class UpdateDialog : Window
    {
        /// <summary>
        /// Null until a successful check; the download button is shown only after it has been set.
        /// </summary>
        private string downloadUrl;

        public UpdateDialog()
        {
            InitializeComponent();
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            lblRevision.Text = "Installed: " + AppsVariables.App_Name + " revision " + AppsVariables.App_Revision;

            var body = new { AppId = AppsVariables.App_Id, AppRevision = AppsVariables.App_Revision };
            var resp = await LicenseClient.PostRequest(body, $"{AppsVariables.ApiBase}update", Settings.Default.ApiServer);
            pbChecking.Visibility = Visibility.Collapsed;

            // PostRequest reports failures with an "Error" title instead of throwing, so this is
            // the only failure path; content carries the reason.
            if (resp.title.Contains("Error"))
            {
                lblStatus.Text = "Could not check for updates. " + resp.content;
                return;
            }

            var info = (JObject)resp.response;
            lblRevision.Text += ", latest: revision " + info["Revision"];
            downloadUrl = (string)info["DownloadUrl"];
            lblStatus.Text = resp.content;
            // Making it the default button lets Enter start the download.
            if ((bool)info["UpdateAvailable"])
            {
                btnDownload.Visibility = Visibility.Visible;
                btnDownload.IsDefault = true;
            }
        }

        private void btnDownload_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(downloadUrl);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            Application.Current.MainWindow.IsEnabled = true;
        }
    }
}
