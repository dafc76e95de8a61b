/*
 * Manages the window's list of extraction tasks: it opens the URL or keyword dialog to add or edit
 * a task, deletes tasks after a confirmation prompt, and handles help, update, sign-out and ribbon
 * actions. After a dialog returns true and EmailAccounts is not empty, the list is rebound to
 * EmailAccounts and its default view and counters are refreshed. Editing depends on the static
 * CurrentTask, which is set from a hyperlink's Tag or from the first selected item before
 * UpdateTask opens a dialog. Most handlers return early while IsProcessing is true.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;
using ObsaTra.Dialogs;
using System.Net.NetworkInformation;
using System.Windows.Interop;
using System.Windows.Controls.Ribbon;
using ObsaTra.Models;
using System.Runtime.CompilerServices;
using ObsaTra.Properties;
using System.IO.Packaging;
using Point = System.Windows.Point;

namespace ObsaTra
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Task chosen for editing; set by LnkEditTask_Click or UpdateTask, and when it is null
        /// UpdateTask opens no dialog.
        /// </summary>
        internal static ExtractionTask CurrentTask { get; set; }

        #region Keywords
        private void AddNewTaskKeywords()
        {
            // Set to false before the dialog opens, whereas UpdateTask sets it to true.
            EditAccount = false;
            bool? Result = new AddKeywords()
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = this
            }.ShowDialog();
            // Brings the main window back to the front once the modal dialog closes.
            Activate();

            // A cancelled dialog, or an empty task list, leaves the list binding and the counters
            // unchanged.
            if (Result == true && EmailAccounts.Count > 0)
            {
                lstAccounts.ItemsSource = EmailAccounts;
                AccountView = CollectionViewSource.GetDefaultView(EmailAccounts);
                AccountView.Refresh();
                // This label uses the prefix "EXTRACTION TASKS", while the delete and edit paths
                // write "TASK LIST".
                lblConnectedMails.Text = "EXTRACTION TASKS : " + EmailAccounts.Count.ToString();
                lblTotalFiles.Content = EmailAccounts.Count.ToString();
                if (ChkAutoStart.IsChecked == true)
                {
                    // Raises the Click event on the Start button, so its handler runs just as if
                    // the user had clicked it.
                    btnStart.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
                }
            }
        }
        #endregion

        #region Urls
        private void btnAddUrls_Click(object sender, RoutedEventArgs e)
        {
            AddNewTaskUrl();
        }

        /// <summary>
        /// Follows the same flow as AddNewTaskKeywords but shows the URL dialog.
        /// </summary>
        private void AddNewTaskUrl()
        {
            EditAccount = false;
            bool? Result = new AddUrls()
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = this
            }.ShowDialog();
            Activate();

            if (Result == true && EmailAccounts.Count > 0)
            {
                lstAccounts.ItemsSource = EmailAccounts;
                AccountView = CollectionViewSource.GetDefaultView(EmailAccounts);
                AccountView.Refresh();
                lblConnectedMails.Text = "EXTRACTION TASKS : " + EmailAccounts.Count.ToString();
                lblTotalFiles.Content = EmailAccounts.Count.ToString();
                if (ChkAutoStart.IsChecked == true)
                {
                    btnStart.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
                }
            }
        }

        #endregion

        #region Help/Download
        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            // An empty SupportUrl setting is first restored from the default value in the settings
            // property metadata.
            if (string.IsNullOrEmpty(Settings.Default.SupportUrl)) Settings.Default.SupportUrl = Settings.Default.Properties["SupportUrl"].DefaultValue.ToString();
            this.WindowState = WindowState.Minimized;
            // Process.Start with a URL hands it to the shell, which opens it in the default
            // handler.
            Process.Start(Settings.Default.SupportUrl);
        }

        private void btnUpdates_Click(object sender, RoutedEventArgs e)
        {
            AppUpdate();
        }

        #endregion

        #region Handlers

        private void LnkEditTask_Click(object sender, RoutedEventArgs e)
        {
            var Link = sender as Hyperlink;
            // The hyperlink's Tag holds the task id; a link without a Tag does nothing.
            if (Link.Tag == null) return;

            string CurrentUId = Link.Tag.ToString();
            // The id is matched as a string against TaskId.ToString(). SingleOrDefault gives null
            // when nothing matches, and UpdateTask then returns; it throws if two tasks share the
            // id.
            CurrentTask = EmailAccounts.SingleOrDefault(x => x.TaskId.ToString() == CurrentUId);

            // Passing true makes UpdateTask use CurrentTask as set here and ignore the list
            // selection.
            UpdateTask(true);
        }

        private void lstAccounts_KeyDown(object sender, KeyEventArgs e)
        {
            if (IsProcessing) return;

            if (e.Key == Key.Delete)
            {
                // Selecting every item, for example 3 of 3, leads to the delete-all prompt
                // instead. Zero items with zero selected also takes this path.
                if (lstAccounts.SelectedItems.Count == lstAccounts.Items.Count)
                {
                    DeleteAllAccounts();
                    return;
                }
                DeleteSelectedAccounts();
            }
        }

        private void DeleteAllAccounts()
        {
            // The task list is cleared only when the confirmation dialog returns true.
            if (Models.Fun.Alert("Confirm!", "Do you want to delete all tasks?", "YES", "user-del.png").ShowDialog() == true)
            {
                EmailAccounts.Clear();
                AccountView = CollectionViewSource.GetDefaultView(EmailAccounts);
                AccountView.Refresh();
                lblConnectedMails.Text = "TASK LIST : " + EmailAccounts.Count;
                lblTotalFiles.Content = EmailAccounts.Count;
            }
        }

        private void DeleteSelectedAccounts()
        {
            if (IsProcessing) return;

            if (EmailAccounts.Count == 0 || lstAccounts.SelectedItems.Count == 0) return;
            // The first selected item is only checked as a guard; every selected ExtractionTask is
            // removed below.
            var selectedTask = lstAccounts.SelectedItems[0] as ExtractionTask;

            if (selectedTask == null) return;

            if (Models.Fun.Alert("Confirm!", "Do you want to delete selected tasks?", "YES", "user-del.png").ShowDialog() == true)
            {
                if (selectedTask == null) return;

                // ToList copies the selection first, because removing items from EmailAccounts
                // changes SelectedItems during the loop.
                foreach (var selected in lstAccounts.SelectedItems.OfType<ExtractionTask>().ToList()) EmailAccounts.Remove(selected);

                AccountView = CollectionViewSource.GetDefaultView(EmailAccounts);
                AccountView.Refresh();
                lblConnectedMails.Text = "TASK LIST : " + EmailAccounts.Count;
                lblTotalFiles.Content = EmailAccounts.Count;
            }
        }
        #endregion

        private void lstAccounts_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (IsProcessing) return;
            UpdateTask(false);
        }

        private void btnClearSelected_Click(object sender, RoutedEventArgs e)
        {
            DeleteSelectedAccounts();
        }

        /// <summary>
        /// With IsHyperlink set to false, the first selected item becomes CurrentTask. With true,
        /// the CurrentTask already set by the hyperlink handler is used.
        /// </summary>
        private void UpdateTask(bool IsHyperlink)
        {
            if (IsProcessing) return;

            if (IsHyperlink == false)
            {
                if (EmailAccounts.Count == 0 || lstAccounts.SelectedItems.Count == 0) return;

                var selectedTask = lstAccounts.SelectedItems[0] as ExtractionTask;
                if (selectedTask == null) return;
                CurrentTask = selectedTask;
            }

            if (CurrentTask == null) return;
            EditAccount = true;

            // Declared dynamic so that either dialog type can be held and ShowDialog resolved at
            // run time.
            dynamic editDialog = null;
            // Tasks that do not extract keywords are edited in the URL dialog, and keyword tasks
            // in the keyword dialog.
            if (!CurrentTask.ExtractKeyword)
            {
                editDialog = new AddUrls()
                {
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    Owner = Application.Current.MainWindow,
                    Title = "Edit Task",
                    Icon = BitmapFrame.Create(Application.GetResourceStream(new Uri("Assets\\web\\urls.png", UriKind.RelativeOrAbsolute)).Stream)
                };
            }
            else
            {
                editDialog = new AddKeywords()
                {
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    Owner = Application.Current.MainWindow,
                    Title = "Edit Task",
                    Icon = BitmapFrame.Create(Application.GetResourceStream(new Uri("Assets\\web\\keywords.png", UriKind.RelativeOrAbsolute)).Stream)
                };
            }

            if (editDialog == null) return;
            bool? Result = editDialog.ShowDialog();
            Activate();

            // Unlike the add paths, an edit does not update lblTotalFiles or trigger auto-start.
            if (Result == true && EmailAccounts.Count > 0)
            {
                lstAccounts.ItemsSource = EmailAccounts;
                AccountView = CollectionViewSource.GetDefaultView(EmailAccounts);
                AccountView.Refresh();
                lblConnectedMails.Text = "TASK LIST : " + EmailAccounts.Count.ToString();
            }
        }

        private void btnClearAll_Click(object sender, RoutedEventArgs e)
        {
            DeleteAllAccounts();
        }

        private void btnSignOut_Click(object sender, RoutedEventArgs e)
        {
            // The main window is disabled while the login dialog is shown modelessly with Show;
            // the dialog receives this window.
            this.IsEnabled = false;
            var Login = new LoginDialog(this)
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = Application.Current.MainWindow
            };
            // The guest login button is shown only when UserRegistered equals 0.
            if (Settings.Default.UserRegistered == 0) Login.btnGuestLogin.Visibility = Visibility.Visible;
            Login.Show();
        }

        /// <summary>
        /// Command binding that runs the same add flow as btnAddUrls_Click.
        /// </summary>
        private void AddUrl_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            AddNewTaskUrl();
        }

        /// <summary>
        /// Command binding that opens the keyword add flow.
        /// </summary>
        private void AddKey_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            AddNewTaskKeywords();
        }

        private void btnCloseSetting_Click(object sender, RoutedEventArgs e)
        {
            // Switches the ribbon back to its first tab.
            RibbonMain.SelectedIndex = 0;
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {

        }

        private void ChkFilteredData_Click(object sender, RoutedEventArgs e)
        {

        }

        private void pbCalculationProgress_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking the progress bar only sets OpenProDialog to true; nothing else
            // happens in this handler.
            OpenProDialog = true;
        }
    }
}
