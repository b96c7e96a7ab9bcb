/*
 * Runs a local HTTP bridge server on port 47821 from a tray-resident window and keeps its settings
 * under the current user's registry key. The constructor loads or creates the access key and the
 * tray icon. OnLoaded then restores the auto-start choice and picks the data folder: the saved
 * one, or else one found by a background search. It then starts the server. Start and Stop share
 * the server and cancel fields, and a non-null server means running. Closing the window only hides
 * it until ExitBridge sets allowExit.
 */
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZendeRa;

public partial class MainWindow : System.Windows.Window
{
    /// <summary>
    /// A non-null server is the running state: Start returns early while it is set, and
    /// Toggle_Click uses it to choose between Start and Stop.
    /// </summary>
    BridgeServer? server;
    CancellationTokenSource? cancel;
    string? folder;
    /// <summary>
    /// Stays true while OnLoaded sets the checkbox from the registry, so AutoStart_Changed does not
    /// write that value straight back.
    /// </summary>
    bool loadingSettings = true;
    /// <summary>
    /// Sixteen hex characters, handed to BridgeServer and shown and copied for the user.
    /// </summary>
    private readonly string accessKey;
    private readonly System.Windows.Forms.NotifyIcon trayIcon;
    private readonly bool startHidden;
    /// <summary>
    /// Set only by ExitBridge, so OnClosing lets that close go through instead of hiding.
    /// </summary>
    private bool allowExit;
    const string SettingsPath = @"Software\Lakeside Apps\WinFTM Bridge";
    const string RunPath = @"Software\Microsoft\Windows\CurrentVersion\Run";
    const string RunValue = "Lakeside WinFTM Bridge";

    public MainWindow(bool startHidden = false)
    {
        this.startHidden = startHidden;
        InitializeComponent();
        accessKey = LoadOrCreateAccessKey();
        AccessKeyLabel.Text = accessKey;
        trayIcon = CreateTrayIcon();
        Loaded += OnLoaded; Closing += OnClosing;
    }
    async void OnLoaded(object s, RoutedEventArgs e)
    {
        AutoStartCheckBox.IsChecked = IsAutoStartEnabled();
        loadingSettings = false;
        // Auto-start is switched on at the first launch only; once set, the user's choice stays.
        if (AutoStartCheckBox.IsChecked != true && !IsAutoStartChosen()) SetAutoStart(true);
        if (startHidden) Hide();
        IpLabel.Text = LocalIp();
        UrlLabel.Text = "http://" + IpLabel.Text + ":47821/";
        MessageLabel.Text = "You can close this window; Bridge stays in the tray.";
        folder = LoadSavedFolder();
        // The search runs on the thread pool so the window stays responsive, and it runs only when
        // the saved folder is missing or fails IsValidFolder.
        if (!BridgeData.IsValidFolder(folder)) folder = await Task.Run(BridgeData.FindFolder);
        // With no folder found, a window started hidden is shown so the user can browse for one.
        if (folder is not null) { SetFolder(folder); Start(); } else { MessageLabel.Text = "Choose your FileMaker folder."; SetRunning(false); if(startHidden) ShowWindow(); }
    }
    void Browse_Click(object s, RoutedEventArgs e)
    {
        var d = new Microsoft.Win32.OpenFolderDialog { Title = "Select your FileMaker folder", Multiselect = false };
        if (d.ShowDialog() != true) return;
        if (!BridgeData.IsValidFolder(d.FolderName)) { System.Windows.MessageBox.Show("Bridge could not find a FileMaker databases file in that folder.", Localization.StringTable.GetString46()); return; }
        SetFolder(d.FolderName); Start();
    }
    void Toggle_Click(object s, RoutedEventArgs e) { if (server is null) Start(); else Stop(); }
    void CopyKey_Click(object s, RoutedEventArgs e) { System.Windows.Clipboard.SetText(accessKey); MessageLabel.Text = "Access key copied."; }
    void AutoStart_Changed(object s, RoutedEventArgs e) { if (!loadingSettings) SetAutoStart(AutoStartCheckBox.IsChecked == true); }
    void SetFolder(string value)
    {
        folder = value; FolderBox.Text = value;
        using var key = Registry.CurrentUser.CreateSubKey(SettingsPath);
        key!.SetValue("FileMakerFolder", value);
        // Reads the records once to show their count; the server reads the folder itself.
        CountLabel.Text = BridgeData.ReadRecords(value).Count.ToString();
    }
    async void Start()
    {
        // Does nothing without a folder or while a server exists, so repeated clicks never start a
        // second listener.
        if (folder is null || server is not null) return;
        try
        {
            // RunAsync is awaited after the window shows it running, so the catch also sees a server
            // that fails, such as one whose port is in use.
            cancel = new CancellationTokenSource(); server = new BridgeServer(folder, 47821, accessKey); var run = server.RunAsync(cancel.Token);
            SetRunning(true); MessageLabel.Text = "Bridge is running. Keep this window open to stay connected.";
            await run;
        }
        catch (Exception error) { server = null; SetRunning(false); MessageLabel.Text = error.Message; }
    }
    void Stop()
    {
        // Cancels the token before disposing the server, then clears both fields so a later Start
        // is allowed again.
        cancel?.Cancel(); server?.Dispose(); cancel?.Dispose(); cancel = null; server = null; SetRunning(false);
    }
    void SetRunning(bool running)
    {
        StatusDot.Fill = running ? System.Windows.Media.Brushes.SeaGreen : System.Windows.Media.Brushes.IndianRed;
        StatusLabel.Text = running ? "Running" : "Stopped";
        ToggleButton.Content = running ? "Stop Bridge" : "Start Bridge";
        trayIcon.Text = running ? "Lakeside WinFTM Bridge (running)" : "Lakeside WinFTM Bridge (stopped)";
    }
    System.Windows.Forms.NotifyIcon CreateTrayIcon()
    {
        var menu = new ContextMenuStrip();
        // Menu handlers go through the window's Dispatcher so ShowWindow and ExitBridge run on the
        // window's thread.
        menu.Items.Add("Open Bridge", null, (_, _) => Dispatcher.Invoke(ShowWindow));
        menu.Items.Add("Exit", null, (_, _) => Dispatcher.Invoke(ExitBridge));
        var icon = new System.Windows.Forms.NotifyIcon { Text = "Lakeside WinFTM Bridge", Visible = true, ContextMenuStrip = menu };
        // Uses the executable's own icon; if extraction throws, the tray icon is left without an
        // image.
        try { icon.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Environment.ProcessPath!); } catch { }
        icon.DoubleClick += (_, _) => Dispatcher.Invoke(ShowWindow);
        return icon;
    }
    void OnClosing(object? s, System.ComponentModel.CancelEventArgs e)
    {
        if (allowExit) return;
        // Cancelling the close only hides the window, so the server keeps serving.
        e.Cancel = true; Hide();
        trayIcon.ShowBalloonTip(1500, "Lakeside WinFTM Bridge", "Bridge is still running in the tray.", ToolTipIcon.Info);
    }
    void ShowWindow()
    {
        // Setting Topmost on and then off brings the window to the front without leaving it always
        // on top.
        Show(); WindowState = WindowState.Normal; Activate(); Topmost = true; Topmost = false;
    }
    void ExitBridge()
    {
        // allowExit must be set before Close, or OnClosing would cancel it; the tray icon is
        // hidden and disposed so it does not linger after shutdown.
        allowExit = true; Stop(); trayIcon.Visible = false; trayIcon.Dispose(); Close(); System.Windows.Application.Current.Shutdown();
    }
    /// <summary>
    /// Checks only that the Run value exists, not what command it holds.
    /// </summary>
    static bool IsAutoStartEnabled() { using var key = Registry.CurrentUser.OpenSubKey(RunPath); return key?.GetValue(RunValue) is not null; }
    /// <summary>
    /// SetAutoStart writes 1 or 0 here, so any stored value, even 0, counts as a choice already
    /// made.
    /// </summary>
    static bool IsAutoStartChosen() { using var key = Registry.CurrentUser.OpenSubKey(SettingsPath); return key?.GetValue("AutoStart") is not null; }
    void SetAutoStart(bool enabled)
    {
        try
        {
            using var key = Registry.CurrentUser.CreateSubKey(RunPath);
            // The path is quoted so a folder with spaces still parses, and --start-hidden is
            // appended to the command.
            if (enabled) { var path = Environment.ProcessPath ?? Process.GetCurrentProcess().MainModule?.FileName; if (!string.IsNullOrWhiteSpace(path)) key!.SetValue(RunValue, "\"" + path + "\" --start-hidden"); AutoStartCheckBox.IsChecked = true; }
            else key!.DeleteValue(RunValue, false);
            using var settings = Registry.CurrentUser.CreateSubKey(SettingsPath);
            settings!.SetValue("AutoStart", enabled ? 1 : 0);
        }
        catch (Exception error) { MessageLabel.Text = "Could not change startup setting: " + error.Message; }
    }
    static string? LoadSavedFolder() { using var key = Registry.CurrentUser.OpenSubKey(SettingsPath); return key?.GetValue("FileMakerFolder")?.ToString(); }
    static string LoadOrCreateAccessKey()
    {
        using var key = Registry.CurrentUser.CreateSubKey(SettingsPath);
        var existing = key!.GetValue("AccessKey")?.ToString();
        // A missing or whitespace-only stored key is replaced with a new one.
        if (!string.IsNullOrWhiteSpace(existing)) return existing;
        // Eight random bytes become sixteen uppercase hex characters; for example, the bytes 0A FF
        // begin the string "0AFF".
        var value = Convert.ToHexString(RandomNumberGenerator.GetBytes(8));
        key.SetValue("AccessKey", value, RegistryValueKind.String);
        return value;
    }
    static string LocalIp()
    {
        try
        {
            // Picks the first IPv4 address that is not loopback. When none exists, First throws,
            // and the placeholder ends up in both the IP label and the URL.
            return Dns.GetHostEntry(Dns.GetHostName()).AddressList.First(b => b.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(b)).ToString();
        }
        catch { return "<this-PC-IP>"; }
    }
}
