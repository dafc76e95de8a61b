/*
 * Checks the typed name, e-mail and password, then posts them with the optional WhatsApp number to
 * the signup route through LicenseClient.PostRequest. On a reply without "Error" in its title, it
 * writes the account into Settings.Default, and LoginDialog then finishes its own sign-in. The
 * closed flag, set in Window_Closed, lets a post that is still awaited end quietly if the window
 * has gone in the meantime.
 */
using System;
using System.Windows;
using Newtonsoft.Json.Linq;
using ObsaTra.Models;
using ObsaTra.Properties;

namespace ObsaTra.Dialogs
{
    /// <summary>
    /// Creates an account; shown modal. A successful sign-up saves the account in the settings
    /// and returns true from ShowDialog(); cancelling or closing returns false.
    /// </summary>
    public partial class SignupDialog : Window
    {
        /// <summary>
        /// Set when the window closes; btnSignup_Click checks it after the await, so it shows no
        /// message and sets no DialogResult on a window that is gone.
        /// </summary>
        private bool closed;

        /// <summary>The owner is taken for symmetry with the other account windows; callers set Owner themselves.</summary>
        public SignupDialog(MainWindow owner)
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtName.Text = Settings.Default.UserName;
            txtEmail.Text = Settings.Default.UserEmail;
            txtWhatsapp.Text = Settings.Default.UserWhatsapp;
            txtName.Focus();
        }

        private async void btnSignup_Click(object sender, RoutedEventArgs e)
        {
            var name = txtName.Text.Trim();
            var email = txtEmail.Text.Trim();
            var password = txtPassword.Password;
            var whatsapp = txtWhatsapp.Text.Trim();
            // The e-mail test is only that it contains "@"; the WhatsApp number may stay empty.
            if (name.Length == 0 || password.Length == 0 || !email.Contains("@"))
            {
                Fun.Alert("Oops!", "Please enter your name, a valid e-mail and a password.").ShowDialog();
                return;
            }

            // SetBusy disables the button, so a second click cannot post again while the request
            // runs.
            SetBusy(true, "Creating your account...");
            var body = new { Name = name, Email = email, Password = password, Whatsapp = whatsapp };
            var resp = await LicenseClient.PostRequest(body, $"{AppsVariables.ApiBase}signup", Settings.Default.ApiServer);
            SetBusy(false, null);
            if (closed)
            {
                return;
            }

            // PostRequest never throws; a failure comes back titled "Error", and the dialog stays
            // open for another try.
            if (resp.title.Contains("Error"))
            {
                Fun.Alert(resp.title, resp.content).ShowDialog();
                return;
            }

            // The server's user name wins; when the reply has none, as with an empty object, the
            // typed name is stored instead.
            var userName = (resp.response as JObject)?["UserName"]?.ToString();
            Settings.Default.UserName = string.IsNullOrEmpty(userName) ? name : userName;
            Settings.Default.UserEmail = email;
            Settings.Default.Password = password;
            Settings.Default.UserWhatsapp = whatsapp;
            Settings.Default.UserRegistered = 1;
            Settings.Default.Save();
            // Setting DialogResult closes the modal window and makes ShowDialog() return true.
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            closed = true;
        }

        private void SetBusy(bool busy, string status)
        {
            btnSignup.IsEnabled = !busy;
            lblStatus.Text = status ?? "";
            lblStatus.Visibility = busy ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
