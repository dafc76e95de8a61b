using System.Windows.Input;

namespace ObsaTra
{
    /// <summary>
    /// The main window's routed commands. MainWindow.xaml binds each one in Window.CommandBindings
    /// to its *_Executed handler, and the menu items invoke them through Command=.
    /// </summary>
    public static class AppCommands
    {
        public static readonly RoutedUICommand AddKey =
            new RoutedUICommand("Add Keywords Task...", nameof(AddKey), typeof(AppCommands));

        public static readonly RoutedUICommand AddUrl =
            new RoutedUICommand("Add URLs Task...", nameof(AddUrl), typeof(AppCommands));

        public static readonly RoutedUICommand ExitApp =
            new RoutedUICommand("Exit", nameof(ExitApp), typeof(AppCommands));

        public static readonly RoutedUICommand SaveCsv =
            new RoutedUICommand("Save as CSV...", nameof(SaveCsv), typeof(AppCommands));

        /// <summary>Starts the extraction. Ctrl+R, as the new tasks' status text tells the user.</summary>
        public static readonly RoutedUICommand RunApp =
            new RoutedUICommand("Start Extraction", nameof(RunApp), typeof(AppCommands),
                new InputGestureCollection { new KeyGesture(Key.R, ModifierKeys.Control) });

        public static readonly RoutedUICommand Help =
            new RoutedUICommand("Help", nameof(Help), typeof(AppCommands));

        public static readonly RoutedUICommand Settings =
            new RoutedUICommand("Settings", nameof(Settings), typeof(AppCommands));

        public static readonly RoutedUICommand Filters =
            new RoutedUICommand("Filter Data...", nameof(Filters), typeof(AppCommands));

        public static readonly RoutedUICommand Undo =
            new RoutedUICommand("Undo Clear", nameof(Undo), typeof(AppCommands));
    }
}
