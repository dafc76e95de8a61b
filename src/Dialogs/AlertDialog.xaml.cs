using System.Windows;
using System.Windows.Input;

namespace ObsaTra.Dialogs
{
    /// <summary>
    /// The message window behind Fun.Alert, which fills in the title, the text, the buttons and
    /// the icon. ShowDialog() returns true for Yes or the single button, false for No, Escape or
    /// closing.
    /// </summary>
    public partial class AlertDialog : Window
    {
        public AlertDialog()
        {
            InitializeComponent();
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            Finish(true);
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            Finish(false);
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Finish(true);
        }

        private void Finish(bool result)
        {
            DialogResult = result;
        }

        /// <summary>Escape closes the message; ShowDialog() then returns false.</summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }
    }
}
