using System;
using System.Windows;

namespace SolvoTix
{
    /// <summary>
    /// The program's start: the start-up sequence (AppSettings.PrepareStartup, with the licence
    /// check), then the main window. A start-up that fails, the licence check included, reports
    /// its error and exits.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            App app = new App();
            try
            {
                AppSettings.PrepareStartup();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, AppSettings.ProductName);
                return;
            }
            // A refused licence has shown its message and stopped the start-up: no window opens.
            if (!AppSettings.IsKnownLicense())
                return;
            app.Run(new MainWindow());
            AppSettings.PrepareShutdown();
        }
    }
}
