using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ObsaTra.Models;
using ObsaTra.Properties;

namespace ObsaTra.Dialogs
{
    /// <summary>
    /// Sends an enquiry, a feature request or an issue to the API; the kind is the header of the
    /// selected tab. AppContact hides the tabs that do not apply. Shown modeless while the main
    /// window is disabled; closing it enables the main window again.
    /// </summary>
    public partial class ContactDialog : Window
    {
        private bool closed;

        public ContactDialog()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // A TabControl selects its first tab even when that tab is collapsed.
            var visible = new[] { tabEnquiry, tabFeature, tabIssue }.FirstOrDefault(t => t.Visibility == Visibility.Visible);
            if (visible != null)
            {
                tabKind.SelectedItem = visible;
            }

            txtName.Text = Settings.Default.UserName;
            txtEmail.Text = Settings.Default.UserEmail;
            if (string.IsNullOrEmpty(txtName.Text))
            {
                txtName.Focus();
            }
            else
            {
                txtMessage.Focus();
            }
        }

        private async void btnSend_Click(object sender, RoutedEventArgs e)
        {
            var name = txtName.Text.Trim();
            var email = txtEmail.Text.Trim();
            var message = txtMessage.Text.Trim();
            if (name.Length == 0 || !email.Contains("@") || message.Length == 0)
            {
                Fun.Alert("Oops!", "Please enter your name, a valid e-mail and a message.").ShowDialog();
                return;
            }

            var kind = (tabKind.SelectedItem as TabItem)?.Header?.ToString() ?? "Enquiry";
            SetBusy(true, "Sending...");
            var body = new { Name = name, Email = email, Message = message, Kind = kind };
            var resp = await LicenseClient.PostRequest(body, $"{AppsVariables.ApiBase}contact", Settings.Default.ApiServer);
            SetBusy(false, null);
            if (closed)
            {
                return;
            }

            Fun.Alert(resp.title, resp.content).ShowDialog();
            if (!resp.title.Contains("Error"))
            {
                Close();
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            closed = true;
            Application.Current.MainWindow.IsEnabled = true;
        }

        private void SetBusy(bool busy, string status)
        {
            btnSend.IsEnabled = !busy;
            lblStatus.Text = status ?? "";
            lblStatus.Visibility = busy ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
