using System.Windows;

namespace SolvoTix
{
    /// <summary>The window the start opens.</summary>
    public class MainWindow : Window
    {
        public MainWindow()
        {
            Title = AppSettings.ProductName;
            Width = 900;
            Height = 1000;
        }
    }
}
