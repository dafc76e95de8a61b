using System;
using System.Reflection;
using System.Windows;
using ObsaTra.Models;

namespace ObsaTra.Dialogs
{
    /// <summary>
    /// The app's name and version. Shown modeless while the main window is disabled; closing it
    /// enables the main window again.
    /// </summary>
    public partial class AboutDialog : Window
    {
        public AboutDialog()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            lblAppName.Text = AppsVariables.App_Name;
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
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
