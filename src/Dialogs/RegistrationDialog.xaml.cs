using System;
using System.Windows;
using ObsaTra.Models;
using ObsaTra.Properties;

namespace ObsaTra.Dialogs
{
    /// <summary>
    /// Sends a licence key with the account e-mail and the machine id to the API. Opened modal by
    /// AppRegister and modeless, with the main window disabled, by AuthenticateApp(false); either
    /// way the main window is enabled again when it closes. Only a successful answer marks the
    /// app registered.
    /// </summary>
    public partial class RegistrationDialog : Window
    {
        private readonly MainWindow owner;
        private bool closed;

        public RegistrationDialog(MainWindow owner)
        {
            InitializeComponent();
            this.owner = owner;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtEmail.Text = Settings.Default.UserEmail;
            txtMachineId.Text = MachineId();
            lblLicenseState.Text = Settings.Default.Registered
                ? "This copy of " + AppsVariables.App_Name + " is registered."
                : "Enter your licence key to register " + AppsVariables.App_Name + " on this machine.";
            txtLicenseKey.Focus();
        }

        /// <summary>The stored machine id, or one made from the hardware when none is stored.</summary>
        private static string MachineId()
        {
            var id = Settings.Default.MachineId;
            if (string.IsNullOrEmpty(id))
            {
                id = HardwareInfo.GenerateUID(AppsVariables.App_Code);
            }
            return id;
        }

        private async void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            var key = txtLicenseKey.Text.Trim();
            if (key.Length == 0)
            {
                Fun.Alert("Oops!", "Please enter your licence key.").ShowDialog();
                return;
            }

            SetBusy(true, "Registering...");
            var body = new
            {
                Email = Settings.Default.UserEmail,
                MachineId = txtMachineId.Text,
                LicenseKey = key,
                AppId = AppsVariables.App_Id
            };
            var resp = await LicenseClient.PostRequest(body, $"{AppsVariables.ApiBase}register", Settings.Default.ApiServer);
            SetBusy(false, null);
            if (closed)
            {
                return;
            }

            if (!resp.title.Contains("Error"))
            {
                Settings.Default.Registered = true;
                Settings.Default.Save();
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
            if (owner != null)
            {
                owner.IsEnabled = true;
            }
        }

        private void SetBusy(bool busy, string status)
        {
            btnRegister.IsEnabled = !busy;
            lblStatus.Text = status ?? "";
            lblStatus.Visibility = busy ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
