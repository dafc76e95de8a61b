using System;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Media.Imaging;
using ObsaTra.Dialogs;

namespace ObsaTra.Models
{
    /// <summary>Small helpers the windows share: message boxes and the network check.</summary>
    public static class Fun
    {
        /// <summary>
        /// Builds a modal message window without showing it; the caller calls ShowDialog(). With
        /// button "YES" (any case) it asks: Yes returns true, No or closing returns false. With
        /// any other text it tells: one button with that text, which returns true. The icon is a
        /// file name under the app's Assets folder, for example "exit.png".
        /// </summary>
        public static Window Alert(string title, string message, string button = "OK", string icon = null)
        {
            var dialog = new AlertDialog();
            dialog.Title = title;
            dialog.lblMessage.Text = message;

            if (string.Equals(button, "YES", StringComparison.OrdinalIgnoreCase))
            {
                dialog.btnYes.Visibility = Visibility.Visible;
                dialog.btnNo.Visibility = Visibility.Visible;
                dialog.btnOk.Visibility = Visibility.Collapsed;
                dialog.btnYes.IsDefault = true;
            }
            else
            {
                dialog.btnOk.Content = button;
                dialog.btnOk.IsDefault = true;
            }

            if (!string.IsNullOrEmpty(icon))
            {
                dialog.imgIcon.Source = new BitmapImage(new Uri("pack://application:,,,/Assets/" + icon));
                dialog.imgIcon.Visibility = Visibility.Visible;
            }

            // The main window owns the message once it is on screen.
            var main = Application.Current.MainWindow;
            if (main != null && main.IsLoaded)
            {
                dialog.Owner = main;
                dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            return dialog;
        }

        /// <summary>Whether any network connection is up. It does not prove the internet can be reached.</summary>
        public static bool CheckInternetAvailability()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
