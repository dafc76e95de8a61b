using System;
using System.Windows;
using Newtonsoft.Json.Linq;
using ObsaTra.Models;
using ObsaTra.Properties;

namespace ObsaTra.Dialogs
{
    /// <summary>
    /// Shown modeless while the main window is disabled. Signing in, signing up or going on as
    /// guest closes it, enables the main window and runs AppAllowed. Closing it any other way
    /// ends the program, because the main window would stay disabled.
    /// </summary>
    public partial class LoginDialog : Window
    {
        private readonly MainWindow owner;
        private bool finished;
        private bool closed;

        public LoginDialog(MainWindow owner)
        {
            InitializeComponent();
            this.owner = owner;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtEmail.Text = Settings.Default.UserEmail;
            txtPassword.Password = Settings.Default.Password;
            if (string.IsNullOrEmpty(txtEmail.Text))
            {
                txtEmail.Focus();
            }
            else
            {
                txtPassword.Focus();
            }
        }

        private async void btnSignIn_Click(object sender, RoutedEventArgs e)
        {
            var email = txtEmail.Text.Trim();
            var password = txtPassword.Password;
            if (email.Length == 0 || password.Length == 0)
            {
                Fun.Alert("Oops!", "Please enter your e-mail and password.").ShowDialog();
                return;
            }

            SetBusy(true, "Signing in...");
            var resp = await LicenseClient.PostRequest(new { Email = email, Password = password }, $"{AppsVariables.ApiBase}login", Settings.Default.ApiServer);
            SetBusy(false, null);
            if (closed)
            {
                return;
            }

            if (resp.title.Contains("Error"))
            {
                Fun.Alert(resp.title, resp.content).ShowDialog();
                return;
            }

            Settings.Default.UserEmail = email;
            Settings.Default.Password = password;
            Settings.Default.UserName = (resp.response as JObject)?["UserName"]?.ToString() ?? "";
            Settings.Default.UserRegistered = 1;
            Settings.Default.Save();
            Finish();
        }

        private void btnSignup_Click(object sender, RoutedEventArgs e)
        {
            var signup = new SignupDialog(owner) { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            if (signup.ShowDialog() == true)
            {
                Finish();
            }
        }

        private void btnGuestLogin_Click(object sender, RoutedEventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// The main window is enabled before this one closes, so that it gets the focus back.
        /// AppAllowed is started, not awaited.
        /// </summary>
        private void Finish()
        {
            finished = true;
            owner.IsEnabled = true;
            Close();
            _ = owner.AppAllowed();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            closed = true;
            if (!finished)
            {
                Application.Current?.Shutdown();
            }
        }

        private void SetBusy(bool busy, string status)
        {
            btnSignIn.IsEnabled = !busy;
            btnSignup.IsEnabled = !busy;
            btnGuestLogin.IsEnabled = !busy;
            lblStatus.Text = status ?? "";
            lblStatus.Visibility = busy ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
