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

            if (resp.title.Contains("Error"))
            {
                lblStatus.Text = "Could not check for updates. " + resp.content;
                return;
            }

            var info = resp.response as JObject;
            bool available = false;
            try
            {
                available = info?["UpdateAvailable"]?.Value<bool>() ?? false;
                var latest = info?["Revision"]?.Value<int?>();
                if (latest != null)
                {
                    lblRevision.Text += ", latest: revision " + latest;
                }
            }
            catch (Exception)
            {
                // A field of the wrong type counts as no update.
            }
            downloadUrl = info?["DownloadUrl"]?.ToString();

            lblStatus.Text = string.IsNullOrEmpty(resp.content)
                ? (available ? "A newer release is available." : "You have the latest release.")
                : resp.content;
            if (available && !string.IsNullOrEmpty(downloadUrl))
            {
                btnDownload.Visibility = Visibility.Visible;
                btnDownload.IsDefault = true;
            }
        }

        private void btnDownload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(downloadUrl);
            }
            catch (Exception ex)
            {
                lblStatus.Text = "Could not open the download: " + ex.Message;
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            var main = Application.Current?.MainWindow;
            if (main != null)
            {
                main.IsEnabled = true;
            }
        }
    }
}
