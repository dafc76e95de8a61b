using System.ComponentModel;
using System.Windows;

namespace ObsaTra
{
    /// <summary>
    /// The progress window: a status line, a bar and a close button that is shown only when a
    /// run asks for it. Closing only hides the window, so callers may show it again after
    /// Close(). When the app shuts down, or the owner closes, WPF ignores the cancel and the
    /// window really closes.
    /// </summary>
    public partial class ProgressDialog : Window
    {
        public ProgressDialog()
        {
            InitializeComponent();
        }

        private void btnProg_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }
    }
}
