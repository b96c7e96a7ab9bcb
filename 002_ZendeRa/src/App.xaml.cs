namespace ZendeRa;

public partial class App : System.Windows.Application
{
    // --start-hidden is the flag that MainWindow.SetAutoStart writes into the sign-in Run entry.
    void App_Startup(object sender, System.Windows.StartupEventArgs e) => new MainWindow(e.Args.Contains("--start-hidden")).Show();
}
