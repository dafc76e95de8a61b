using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using ObsaTra.Models;

namespace ObsaTra
{
    public partial class MainWindow : Window
    {
    }
}
