using System.Windows;

namespace TunchReportApp
{
    public partial class App : Application
    {
        /// <summary>
        /// Nothing else opens either window, and each carries its own jobs, so both are shown.
        /// </summary>
        void App_Startup(object sender, StartupEventArgs e)
        {
            new MainWindow().Show();
            new ReportWindow().Show();
        }
    }
}
