// Stand-in for the ToastNotifications library, which no package registry here serves: only the members ObsaTra calls.
// Each message is a small borderless WPF window at the bottom right of the work area that closes itself.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace ToastNotifications
{
    public class Notifier
    {
        private const double Margin = 10;
        /// <summary>
        /// Here the lifetime is fixed at four seconds. In ToastNotifications it comes from the
        /// lifetime supervisor set in the configuration passed to the Notifier constructor.
        /// </summary>
        private static readonly TimeSpan Lifetime = TimeSpan.FromSeconds(4);

        // Toasts still on screen, oldest first, so a new one is stacked above them.
        private readonly List<Window> open = new List<Window>();

        public void ShowSuccess(string message)
        {
            var dispatcher = System.Windows.Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;
            if (!dispatcher.CheckAccess())
            {
                dispatcher.BeginInvoke(new Action(() => ShowSuccess(message)));
                return;
            }

            var window = new Window
            {
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                SizeToContent = SizeToContent.WidthAndHeight,
                Topmost = true,
                ShowInTaskbar = false,
                ShowActivated = false,
                Background = new SolidColorBrush(Color.FromRgb(0x2E, 0x7D, 0x32)),
                Content = new TextBlock
                {
                    Text = message,
                    Foreground = Brushes.White,
                    FontSize = 13,
                    Margin = new Thickness(14, 10, 14, 10),
                    MaxWidth = 340,
                    TextWrapping = TextWrapping.Wrap,
                },
            };

            window.Loaded += (s, e) => Place(window);
            window.Closed += (s, e) => open.Remove(window);

            var timer = new DispatcherTimer { Interval = Lifetime };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                window.Close();
            };

            open.Add(window);
            window.Show();
            timer.Start();
        }

        private void Place(Window window)
        {
            var area = SystemParameters.WorkArea;
            double bottom = area.Bottom - Margin;
            foreach (var other in open)
            {
                if (other == window)
                {
                    break;
                }
                bottom -= other.ActualHeight + Margin;
            }
            window.Left = area.Right - window.ActualWidth - Margin;
            window.Top = Math.Max(area.Top, bottom - window.ActualHeight);
        }
    }
}
