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
            // A window belongs to the thread that creates it, and pool threads cannot create one,
            // so a call from a worker thread builds the window on the UI thread.
            var app = Application.Current;
            if (app != null && !app.Dispatcher.CheckAccess())
            {
                return app.Dispatcher.Invoke(() => Alert(title, message, button, icon));
            }

            var dialog = new AlertDialog();
            dialog.Title = title ?? "";
            dialog.lblMessage.Text = message ?? "";

            if (string.Equals(button, "YES", StringComparison.OrdinalIgnoreCase))
            {
                dialog.btnYes.Visibility = Visibility.Visible;
                dialog.btnNo.Visibility = Visibility.Visible;
                dialog.btnOk.Visibility = Visibility.Collapsed;
                dialog.btnYes.IsDefault = true;
            }
            else
            {
                dialog.btnOk.Content = string.IsNullOrEmpty(button) ? "OK" : button;
                dialog.btnOk.IsDefault = true;
            }

            if (!string.IsNullOrEmpty(icon))
            {
                try
                {
                    dialog.imgIcon.Source = new BitmapImage(new Uri("pack://application:,,,/Assets/" + icon));
                    dialog.imgIcon.Visibility = Visibility.Visible;
                }
                catch
                {
                    // A missing picture leaves the message without an icon.
                }
            }

            // The main window owns the message only once it is on screen: while it is still
            // loading, or when it is the message itself, there is no owner.
            var main = app?.MainWindow;
            if (main != null && main != dialog && main.IsLoaded)
            {
                try
                {
                    dialog.Owner = main;
                    dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
                catch (InvalidOperationException)
                {
                    dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }
            }
            return dialog;
        }

        /// <summary>Whether any network connection is up. It does not prove the internet can be reached.</summary>
        public static bool CheckInternetAvailability()
        {
            try
            {
                return NetworkInterface.GetIsNetworkAvailable();
            }
            catch
            {
                return false;
            }
        }
    }
}
