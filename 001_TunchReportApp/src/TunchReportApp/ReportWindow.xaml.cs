/*
 * Runs a report window that fills a grid of 21 metal boxes, keeps the karat value and a running
 * total in step with the Gold box, and prints the report. A background loop started on load
 * reaches the measuring source in one of two ways. It can read tab-separated export lines straight
 * from TCP port 2500, pairing each header line with the next matching data line. Or it can poll an
 * HTTP bridge that also serves saved reports, printers and printing. The connection mode, host and
 * access key are kept in a settings file and restored on load. The updating flag stops
 * MetalChanged from recomputing while code sets many boxes at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Printing;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Localization;

namespace TunchReportApp
{
    public partial class ReportWindow
    {
        /// <summary>
        /// Display names of the metal boxes in grid order, which are also the keys of values. Index
        /// i lands in column pair i/7 and row i%7, so these 21 names fill exactly three label/box
        /// pairs of seven rows.
        /// </summary>
        static readonly string[] Names = { StringTable.GetString51(), StringTable.GetString52(), StringTable.GetString55(), StringTable.GetString53(), StringTable.GetString54(), StringTable.GetString102(), StringTable.GetString104(), StringTable.GetString106(), StringTable.GetString108(), StringTable.GetString110(), StringTable.GetString112(), StringTable.GetString114(), StringTable.GetString116(), StringTable.GetString118(), StringTable.GetString120(), StringTable.GetString122(), StringTable.GetString124(), StringTable.GetString126(), StringTable.GetString128(), StringTable.GetString130(), StringTable.GetString132() };
        /// <summary>
        /// Recomputed on every access, under LocalApplicationData with three sub-path segments.
        /// </summary>
        string SettingsFile => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), StringTable.GetString77(), StringTable.GetString78(), StringTable.GetString79());
        /// <summary>
        /// updating suppresses MetalChanged during bulk edits. ftmCancel is cancelled only in
        /// Closed, which ends WinFtmLoop.
        /// </summary>
        readonly Dictionary<string, TextBox> values = new(); bool updating; CancellationTokenSource ftmCancel = new();
        /// <summary>
        /// ftmHost and bridgeMode are read by WinFtmLoop at the start of each attempt, so a change
        /// takes effect on the next attempt. exportHeader holds the last header line until one
        /// matching data line uses it.
        /// </summary>
        TcpClient? ftmClient; string? exportHeader; string ftmHost = StringTable.GetString80(); bool bridgeMode;
        /// <summary>
        /// Shared by bridge polling, report and printer fetches and print uploads, with a 30 second
        /// limit per request.
        /// </summary>
        readonly HttpClient bridgeClient = new() { Timeout = TimeSpan.FromSeconds(30) };
        /// <summary>
        /// True while Print_Click waits for a print, so F2 or a second click cannot start another.
        /// </summary>
        bool printing;
        public ReportWindow()
        {
            // Must run first so the named controls used below exist.
            InitializeComponent();
            // BuildMetals styles every metal box with this key.
            Resources[StringTable.GetString81()] = new Style(typeof(TextBox));
            // Item order is what LoadConnectionSettings selects by index: local, network, bridge.
            foreach (var tag in new[] { StringTable.GetString84(), StringTable.GetString92(), StringTable.GetString85() }) ConnectionMode.Items.Add(new ComboBoxItem { Content = tag, Tag = tag });
            // Printing has only two destinations. Code elsewhere compares the Tag with GetString85
            // to choose bridge printing.
            foreach (var tag in new[] { StringTable.GetString84(), StringTable.GetString85() }) PrintDestination.Items.Add(new ComboBoxItem { Content = tag, Tag = tag });
            // If these selections raise ConnectionMode_Changed or PrintDestination_Changed, both
            // return early because IsLoaded is still false.
            ConnectionMode.SelectedIndex = 0; PrintDestination.SelectedIndex = 0;
            // The order matters. BuildMetals fills values before NewReport writes the boxes and
            // calls MetalChanged. LoadConnectionSettings sets ftmHost and bridgeMode before the
            // loop's first attempt reads them. The loop task is discarded because it catches its
            // own errors.
            Loaded += (_, _) => { BuildMetals(); NewReport(); LoadPrinters(); LoadConnectionSettings(); _ = WinFtmLoop(); };
            // Cancelling ends the loop at its next await, and disposing the client breaks a
            // pending read.
            Closed += (_, _) => { ftmCancel.Cancel(); ftmClient?.Dispose(); };
        }
        /// <summary>
        /// Parses with the invariant culture and clamps at 0, so empty, unparseable or negative
        /// text gives 0. For example "12.5" gives 12.5, "-3" gives 0, and "12,5" gives 0 because
        /// Float does not allow a thousands separator.
        /// </summary>
        static double ParseDouble(string s) => double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var n) ? Math.Max(0, n) : 0;
        void BuildMetals()
        {
            MetalsGrid.Children.Clear();
            // Six columns hold three label/box pairs, and seven rows hold the entries of each
            // pair.
            for (int c = 0; c < 6; c++) MetalsGrid.ColumnDefinitions.Add(new());
            for (int r = 0; r < 7; r++) MetalsGrid.RowDefinitions.Add(new());
            for (int i = 0; i < Names.Length; i++)
            {
                // For example, i = 9 gives pair 1 and row 2, so the label goes in column 2 and the
                // box in column 3.
                int pair = i / 7, row = i % 7, visualColumn = pair * 2;
                var label = new Border { BorderBrush = Brushes.Gray, BorderThickness = new(.5), Padding = new(7), Child = new TextBlock { Text = Names[i], FontSize = 12, FontWeight = FontWeights.Normal, VerticalAlignment = VerticalAlignment.Center } };
                var input = new TextBox { Text = StringTable.GetString42(), FontSize = 12, FontWeight = FontWeights.Normal, Style = (Style)FindResource(StringTable.GetString81()), Tag = Names[i] };
                input.TextChanged += MetalChanged;
                // This box is filled by MetalChanged as the remainder, so the user cannot type in
                // it.
                if (Names[i] == StringTable.GetString52()) { input.IsReadOnly = true; input.Background = Brushes.Transparent; }
                // A repeated name would replace the earlier box in values, although both would
                // still be shown.
                values[Names[i]] = input;
                var inputBorder = new Border { BorderBrush = Brushes.Gray, BorderThickness = new(.5), Child = input };
                Grid.SetRow(label, row); Grid.SetColumn(label, visualColumn);
                Grid.SetRow(inputBorder, row); Grid.SetColumn(inputBorder, visualColumn + 1);
                MetalsGrid.Children.Add(label); MetalsGrid.Children.Add(inputBorder);
            }
        }
        /// <summary>
        /// Recomputes karat, the remainder box and the total. It is also called directly with null
        /// arguments after bulk updates, so it must not use sender or e. The updating guard stops
        /// its own write to the remainder box from re-entering.
        /// </summary>
        void MetalChanged(object sender, TextChangedEventArgs e)
        {
            if (updating || !IsLoaded || values.Count == 0) return;
            updating = true;
            // Gold above 100 is treated as 100. Karat is gold × 0.24, so 75 gives 18.
            double gold = Math.Min(100, ParseDouble(Gold.Text));
            Karat.Text = (gold * .24).ToString(StringTable.GetString41());
            // The remainder box is left out so its previous value does not feed back into the new
            // remainder.
            double total = values.Where(p => p.Key != StringTable.GetString52()).Sum(p => ParseDouble(p.Value.Text));
            // The GetString52 box absorbs whatever brings the total to 100 and never goes below 0. With
            // gold 75 and others 20 it shows 5. With others 30 it shows 0, the sum is 105 and the
            // total turns red.
            double remaining = Math.Max(0, 100 - gold - total);
            values[StringTable.GetString52()].Text = remaining.ToString(StringTable.GetString42());
            // Because remaining fills any gap, sum is at least 100 whenever the other boxes add to
            // 100 or less. It exceeds 100 only when they overshoot.
            double sum = gold + total + remaining;
            TotalText.Text = $"{StringTable.GetString82()}{sum.ToString(StringTable.GetString42())}{StringTable.GetString83()}";
            // The 0.0001 tolerance absorbs floating-point rounding. A red total is what
            // Print_Click refuses to print.
            TotalText.Foreground = sum > 100.0001 ? Brushes.Red : Brushes.Black;
            updating = false;
        }
        /// <summary>
        /// Loops until cancelled. Each pass chooses bridge polling or a TCP session from bridgeMode
        /// at that moment. On a failure it shows the error and retries after 3 seconds.
        /// </summary>
        async Task WinFtmLoop()
        {
            while (!ftmCancel.IsCancellationRequested)
            {
                try
                {
                    string host = ftmHost;
                    if (bridgeMode)
                    {
                        SetConnection(false, $"{StringTable.GetString192()}{host}{StringTable.GetString91()}");
                        // The reply body is discarded, because only a successful response matters.
                        // The continue still runs the finally block and skips the lower delay, so
                        // bridge polls come every 3 seconds.
                        _ = await bridgeClient.GetStringAsync($"{StringTable.GetString164()}{host}{StringTable.GetString193()}", ftmCancel.Token);
                        SetConnection(true, $"{StringTable.GetString194()}{host}");
                        await Task.Delay(3000, ftmCancel.Token);
                        continue;
                    }
                    SetConnection(false, $"{StringTable.GetString90()}{host}{StringTable.GetString91()}");
                    // A fresh client is made for each attempt, and a disposed one is never reused.
                    ftmClient = new TcpClient(); await ftmClient.ConnectAsync(host, 2500, ftmCancel.Token);
                    SetConnection(true, $"{StringTable.GetString195()}{host}");
                    using var stream = ftmClient.GetStream(); var buffer = new byte[8192]; var pending = StringTable.GetString93();
                    // The session ends on cancellation, disconnect, a switch into bridge mode, or
                    // a read of 0 bytes, which means the remote side closed.
                    while (!ftmCancel.IsCancellationRequested && ftmClient.Connected && !bridgeMode)
                    {
                        int read = await stream.ReadAsync(buffer, ftmCancel.Token); if (read == 0) break;
                        pending += System.Text.Encoding.Default.GetString(buffer, 0, read);
                        // Empty pieces are dropped, so blank lines never reach ProcessExportLine.
                        var lines = pending.Replace(StringTable.GetString196(), StringTable.GetString197()).Split('\n', StringSplitOptions.RemoveEmptyEntries);
                        // If the buffer ends with a newline, every piece is complete and pending
                        // is cleared. Otherwise the last piece is kept as pending. For example,
                        // "A\nB" processes A and keeps "B". The next read "C\n" then makes "BC\n",
                        // which processes "BC".
                        pending = pending.EndsWith('\n') || pending.EndsWith('\r') ? StringTable.GetString93() : lines.Length > 0 ? lines[^1] : pending;
                        // The final piece is skipped while it is still held as incomplete pending
                        // text.
                        for (int i = 0; i < lines.Length - (pending.Length > 0 ? 1 : 0); i++) ProcessExportLine(lines[i]);
                    }
                }
                catch (OperationCanceledException) { break; }
                catch (Exception ex) { SetConnection(false, bridgeMode ? $"{StringTable.GetString199()}{ex.Message}" : $"{StringTable.GetString198()}{ex.Message}"); }
                finally { ftmClient?.Dispose(); }
                // Task.Delay throws here only on cancellation, so the catch ends the loop.
                try { await Task.Delay(3000, ftmCancel.Token); } catch { break; }
            }
        }
        /// <summary>
        /// Updates bridgeMode, field enablement and the port label at once. ftmHost changes only in
        /// Reconnect_Click.
        /// </summary>
        void ConnectionMode_Changed(object sender, SelectionChangedEventArgs e)
        {
            if (!IsLoaded) return;
            string mode = (ConnectionMode.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? StringTable.GetString84();
            bridgeMode = mode == StringTable.GetString85();
            // The host box is editable in every mode except local.
            FtmIpAddress.IsEnabled = mode != StringTable.GetString84();
            BridgeAccessKey.IsEnabled = bridgeMode;
            PortLabel.Text = bridgeMode ? StringTable.GetString87() : StringTable.GetString86();
            // Local mode always pins the host to GetString80.
            if (mode == StringTable.GetString84()) FtmIpAddress.Text = StringTable.GetString80();
        }
        /// <summary>
        /// Checks and stores the host, saves the settings, and disposes the TCP client. Disposing
        /// breaks a pending read, so the loop reconnects to the new host after its retry delay.
        /// </summary>
        void Reconnect_Click(object sender, RoutedEventArgs e)
        {
            string mode = (ConnectionMode.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? StringTable.GetString84();
            bridgeMode = mode == StringTable.GetString85();
            // Local mode ignores the text box and uses GetString80.
            string host = mode == StringTable.GetString84() ? StringTable.GetString80() : FtmIpAddress.Text.Trim();
            // A blank host is rejected without changing any state.
            if (string.IsNullOrWhiteSpace(host)) { MessageBox.Show(StringTable.GetString88(), StringTable.GetString89()); return; }
            ftmHost = host;
            SaveConnectionSettings(mode, host, BridgeAccessKey.Text.Trim());
            PortLabel.Text = bridgeMode ? StringTable.GetString87() : StringTable.GetString86();
            SetConnection(false, $"{StringTable.GetString90()}{ftmHost}{StringTable.GetString91()}");
            ftmClient?.Dispose();
            // The bridge printer list depends on the host and key, so it is reloaded when printing
            // goes through the bridge.
            if ((PrintDestination.SelectedItem as ComboBoxItem)?.Tag?.ToString() == StringTable.GetString85()) _ = LoadBridgePrinters();
        }
        /// <summary>
        /// Reads mode, address and access key split on '|'. A file with fewer than two fields, or
        /// any read error, leaves the defaults in place.
        /// </summary>
        void LoadConnectionSettings()
        {
            try
            {
                if (!File.Exists(SettingsFile)) return;
                var parts = File.ReadAllText(SettingsFile).Split('|');
                if (parts.Length < 2) return;
                string mode = parts[0];
                // The indexes follow the item order built in the constructor. An unknown mode
                // falls back to index 0.
                ConnectionMode.SelectedIndex = mode == StringTable.GetString85() ? 2 : mode == StringTable.GetString92() ? 1 : 0;
                bridgeMode = mode == StringTable.GetString85();
                FtmIpAddress.IsEnabled = mode != StringTable.GetString84();
                BridgeAccessKey.IsEnabled = bridgeMode;
                FtmIpAddress.Text = mode == StringTable.GetString84() ? StringTable.GetString80() : parts[1];
                // A file written without the third field yields GetString93 as the key.
                BridgeAccessKey.Text = parts.Length > 2 ? parts[2] : StringTable.GetString93();
                ftmHost = FtmIpAddress.Text;
                PortLabel.Text = bridgeMode ? StringTable.GetString87() : StringTable.GetString86();
            }
            catch { }
        }
        /// <summary>
        /// Creates the folder if needed. Write failures are ignored, so the settings are simply not
        /// kept.
        /// </summary>
        void SaveConnectionSettings(string mode, string address, string accessKey)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile)!);
                File.WriteAllText(SettingsFile, $"{mode}{StringTable.GetString6()}{address}{StringTable.GetString6()}{accessKey}");
            }
            catch { }
        }
        /// <summary>
        /// Uses Dispatcher.Invoke so any thread can call it. The call blocks until the UI has been
        /// updated.
        /// </summary>
        void SetConnection(bool connected, string text)
        {
            Dispatcher.Invoke(() => { ConnectionStatus.Text = text; ConnectionDot.Fill = connected ? Brushes.SeaGreen : Brushes.IndianRed; });
        }
        /// <summary>
        /// A line with fewer than 5 tab fields is ignored. A line counts as a header when any field
        /// equals GetString160 or starts with GetString161, ignoring case, and it is stored without
        /// applying anything. A data line is applied only when a header is held with the same field
        /// count. The header is then cleared, so each header serves one data line, while a
        /// mismatched line leaves it in place.
        /// </summary>
        void ProcessExportLine(string line)
        {
            var parts = line.Trim().Split('\t');
            if (parts.Length < 5) return;
            if (parts.Any(p => p.Equals(StringTable.GetString160(), StringComparison.OrdinalIgnoreCase)) || parts.Any(p => p.StartsWith(StringTable.GetString161(), StringComparison.OrdinalIgnoreCase))) { exportHeader = line; return; }
            if (exportHeader == null) return;
            var columns = exportHeader.Split('\t'); if (columns.Length != parts.Length) return;
            // Field names and values are paired by position.
            var result = columns.Zip(parts, (f, v) => (Field: f.Trim(), Value: v.Trim())).ToArray();
            Dispatcher.Invoke(() => ApplyFtmResult(result));
            exportHeader = null;
        }
        /// <summary>
        /// Columns before index 4 are never written to metal boxes. Date and time are looked up by
        /// name across all columns.
        /// </summary>
        void ApplyFtmResult((string Field, string Value)[] result)
        {
            updating = true;
            var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { [StringTable.GetString94()] = StringTable.GetString95(), [StringTable.GetString96()] = StringTable.GetString51(), [StringTable.GetString97()] = StringTable.GetString52(), [StringTable.GetString98()] = StringTable.GetString55(), [StringTable.GetString99()] = StringTable.GetString53(), [StringTable.GetString100()] = StringTable.GetString54(), [StringTable.GetString101()] = StringTable.GetString102(), [StringTable.GetString103()] = StringTable.GetString104(), [StringTable.GetString105()] = StringTable.GetString106(), [StringTable.GetString107()] = StringTable.GetString108(), [StringTable.GetString109()] = StringTable.GetString110(), [StringTable.GetString111()] = StringTable.GetString112(), [StringTable.GetString113()] = StringTable.GetString114(), [StringTable.GetString115()] = StringTable.GetString116(), [StringTable.GetString117()] = StringTable.GetString118(), [StringTable.GetString119()] = StringTable.GetString120(), [StringTable.GetString121()] = StringTable.GetString122(), [StringTable.GetString123()] = StringTable.GetString124(), [StringTable.GetString125()] = StringTable.GetString126(), [StringTable.GetString127()] = StringTable.GetString128(), [StringTable.GetString129()] = StringTable.GetString130(), [StringTable.GetString131()] = StringTable.GetString132() };
            for (int i = 4; i < result.Length; i++)
            {
                // Field names are upper-cased and stripped of GetString83 before mapping. A name that
                // maps to GetString95 goes to the Gold box, and unknown names are ignored.
                string key = result[i].Field.Trim().ToUpperInvariant().Replace(StringTable.GetString83(), StringTable.GetString93()); if (map.TryGetValue(key, out var mapped)) key = mapped;
                // A name with no map entry can still reach a box whose name it already equals.
                // Values are clamped by ParseDouble and reformatted with GetString42.
                if (key == StringTable.GetString95()) Gold.Text = ParseDouble(result[i].Value).ToString(StringTable.GetString42()); else if (values.TryGetValue(key, out var box)) box.Text = ParseDouble(result[i].Value).ToString(StringTable.GetString42());
            }
            // When a field is absent, FirstOrDefault on the tuple array gives a default tuple
            // whose Value is null, and IsNullOrWhiteSpace handles that.
            string date = result.FirstOrDefault(x => x.Field.Equals(StringTable.GetString162(), StringComparison.OrdinalIgnoreCase)).Value, time = result.FirstOrDefault(x => x.Field.Equals(StringTable.GetString163(), StringComparison.OrdinalIgnoreCase)).Value;
            if (!string.IsNullOrWhiteSpace(date)) ReportDate.Text = date; if (!string.IsNullOrWhiteSpace(time)) ReportTime.Text = time;
            // updating is cleared before MetalChanged runs, so karat, the remainder box and the
            // total are recomputed once over all the new values.
            updating = false; MetalChanged(null!, null!); SetConnection(true, StringTable.GetString133());
        }

        void New_Click(object sender, RoutedEventArgs e) => NewReport();

        /// <summary>
        /// Modal dialog that receives this window so it can call the open and fetch methods back.
        /// </summary>
        void OldReports_Click(object sender, RoutedEventArgs e) => new OldReportsWindow(this) { Owner = this }.ShowDialog();

        public bool IsBridgeMode => bridgeMode;
        /// <summary>
        /// The query is URL-escaped. A JSON null body gives an empty list.
        /// </summary>
        public async Task<List<OldReportRecord>> GetBridgeReports(string query = "") => JsonSerializer.Deserialize<List<OldReportRecord>>(await GetFromBridge($"{StringTable.GetString165()}{Uri.EscapeDataString(query)}")) ?? new();
        public async Task OpenBridgeReport(OldReportRecord record)
        {
            // Source and FormNo are escaped separately into the route.
            var detail = JsonSerializer.Deserialize<BridgeReportDetail>(await GetFromBridge($"{StringTable.GetString175()}{Uri.EscapeDataString(record.Source)}{StringTable.GetString176()}{Uri.EscapeDataString(record.FormNo)}"));
            if (detail?.Means is null || detail.Means.Length == 0) throw new InvalidOperationException(StringTable.GetString177());
            ApplyOldMeans(record, detail.Means);
            // Runs after ApplyOldMeans so the saved date replaces the today date it sets.
            if (detail.Report.Date.HasValue) SetOldReportDate(detail.Report.Date);
        }
        /// <summary>
        /// Reports and printers, like printing, are served only with the bridge's access key.
        /// </summary>
        async Task<string> GetFromBridge(string route)
        {
            // The URL is GetString164, then ftmHost, then the route. EnsureSuccessStatusCode
            // throws on a non-success status, and callers catch or pass the error on.
            using var request = new HttpRequestMessage(HttpMethod.Get, $"{StringTable.GetString164()}{ftmHost}{route}"); request.Headers.Add(StringTable.GetString168(), BridgeAccessKey.Text.Trim());
            using var response = await bridgeClient.SendAsync(request); response.EnsureSuccessStatusCode(); return await response.Content.ReadAsStringAsync();
        }
        /// <summary>
        /// An empty result only updates the status and leaves the form untouched.
        /// </summary>
        public void OpenOldReport(OldReportRecord record)
        {
            var means = OldWinFtmReader.ReadMeans(record);
            if (means.Length == 0) { SetConnection(false, StringTable.GetString134()); return; }
            ApplyOldMeans(record, means);
        }
        /// <summary>
        /// means[0] is gold, and means[i] for i ≥ 1 goes to the box named fields[i]. fields[0] is a
        /// placeholder that keeps the indexes aligned, so at most 16 values are used and unlisted
        /// boxes are reset to GetString42.
        /// </summary>
        void ApplyOldMeans(OldReportRecord record, double[] means)
        {
            Customer.Text = record.Customer;
            Sample.Text = record.Sample; Weight.Text = record.Weight; FormNo.Text = record.FormNo;
            updating = true;
            // updating stays set throughout and MetalChanged is not called afterwards, so the
            // remainder box keeps the loaded value rather than a recomputed one.
            foreach (var box in values.Values) box.Text = StringTable.GetString42(); Gold.Text = means[0].ToString(StringTable.GetString41());
            string[] fields = { StringTable.GetString93(), StringTable.GetString51(), StringTable.GetString52(), StringTable.GetString55(), StringTable.GetString54(), StringTable.GetString53(), StringTable.GetString104(), StringTable.GetString108(), StringTable.GetString110(), StringTable.GetString132(), StringTable.GetString106(), StringTable.GetString116(), StringTable.GetString124(), StringTable.GetString122(), StringTable.GetString102(), StringTable.GetString114() };
            for (int i = 1; i < Math.Min(means.Length, fields.Length); i++) if (values.TryGetValue(fields[i], out var box)) box.Text = means[i].ToString(StringTable.GetString42());
            // The total is the sum of up to 16 means, gold included. For example, means 75, 20 and
            // 5 give 100.
            Karat.Text = (means[0] * .24).ToString(StringTable.GetString41()); double total = means.Take(Math.Min(16, means.Length)).Sum();
            // Orange marks a total 0.05 or more away from 100. Unlike red, it does not block
            // printing.
            TotalText.Text = $"{StringTable.GetString82()}{total.ToString(StringTable.GetString42())}{StringTable.GetString83()}"; TotalText.Foreground = Math.Abs(total - 100) < .05 ? Brushes.Black : Brushes.DarkOrange; ReportDate.Text = DateTime.Today.ToString(StringTable.GetString44());
            updating = false; SetConnection(true, $"{StringTable.GetString135()}{means.Length}{StringTable.GetString136()}");
        }
        /// <summary>
        /// Does nothing when no date is given.
        /// </summary>
        public void SetOldReportDate(DateTime? savedAt) { if (!savedAt.HasValue) return; ReportDate.Text = savedAt.Value.ToString(StringTable.GetString44()); ReportTime.Text = savedAt.Value.ToString(StringTable.GetString60()); }
        void NewReport()
        {
            updating = true;
            // Resets every header field of the form, using today's date and the current time.
            Customer.Text = StringTable.GetString93(); FormNo.Text = StringTable.GetString137(); Weight.Text = StringTable.GetString42(); Sample.Text = StringTable.GetString73(); ReportDate.Text = DateTime.Today.ToString(StringTable.GetString44()); ReportTime.Text = DateTime.Now.ToString(StringTable.GetString60());
            // Resets the boxes with updating set, then runs one MetalChanged pass so karat,
            // remainder and total match the cleared values.
            Gold.Text = StringTable.GetString138(); foreach (var box in values.Values) box.Text = StringTable.GetString42(); updating = false; MetalChanged(null!, null!);
        }
        void LoadPrinters()
        {
            // Item 0, GetString139, stands for the default queue in PrintLocally.
            PrinterSelector.Items.Clear(); PrinterSelector.Items.Add(StringTable.GetString139());
            // If the queues cannot be listed, the error is ignored and only the placeholder
            // remains.
            try { using var server = new LocalPrintServer(); foreach (var queue in server.GetPrintQueues().OrderBy(p => p.Name)) PrinterSelector.Items.Add(queue.Name); } catch { }
            PrinterSelector.SelectedIndex = 0;
        }
        async void PrintDestination_Changed(object sender, SelectionChangedEventArgs e)
        {
            if (!IsLoaded) return;
            // Both branches rebuild the list from scratch. LoadBridgePrinters catches its own
            // errors, so nothing escapes this async void handler.
            if ((PrintDestination.SelectedItem as ComboBoxItem)?.Tag?.ToString() == StringTable.GetString85()) await LoadBridgePrinters(); else LoadPrinters();
        }
        async Task LoadBridgePrinters()
        {
            // Item 0 is the GetString139 placeholder that selects the default printer, so the count
            // shown below excludes it.
            PrinterSelector.Items.Clear(); PrinterSelector.Items.Add(StringTable.GetString139()); PrinterSelector.SelectedIndex = 0;
            // Outside bridge mode, only the placeholder is offered.
            if (!bridgeMode) { SetConnection(false, StringTable.GetString166()); return; }
            try
            {
                using var document = JsonDocument.Parse(await GetFromBridge(StringTable.GetString167()));
                // The reply must hold GetString169 as a true boolean. Otherwise the GetString170 message, if
                // any, becomes the error.
                if (!document.RootElement.TryGetProperty(StringTable.GetString169(), out var ok) || !ok.GetBoolean()) throw new InvalidOperationException(document.RootElement.TryGetProperty(StringTable.GetString170(), out var error) ? error.GetString() : StringTable.GetString171());
                // JSON null entries are skipped. A non-string entry throws, and the catch below
                // reports it.
                foreach (var item in document.RootElement.GetProperty(StringTable.GetString172()).EnumerateArray()) { var text = item.GetString(); if (text is not null) PrinterSelector.Items.Add(text); }
                // For example, three bridge printers make four items, and the status shows 3.
                SetConnection(true, $"{StringTable.GetString173()}{PrinterSelector.Items.Count - 1}");
            }
            catch (Exception ex) { SetConnection(false, $"{StringTable.GetString174()}{ex.Message}"); }
        }
        /// <summary>
        /// Refuses to print over a red total. The printing flag blocks overlapping prints from F2
        /// or repeated clicks, and the finally block restores the paper's look even when printing
        /// fails.
        /// </summary>
        async void Print_Click(object sender, RoutedEventArgs e)
        {
            if (TotalText.Foreground == Brushes.Red) { MessageBox.Show(StringTable.GetString189(), StringTable.GetString190()); return; }
            if (printing) return; printing = true;
            var originalBackground = Paper.Background; var originalBorder = Paper.BorderThickness; var originalTotal = TotalText.Visibility;
            // Removes the background and border and hides the total while Paper is captured, so
            // they stay off the printout.
            try { Paper.Background = Brushes.Transparent; Paper.BorderThickness = new(0); TotalText.Visibility = Visibility.Hidden; if ((PrintDestination.SelectedItem as ComboBoxItem)?.Tag?.ToString() == StringTable.GetString85()) await PrintThroughBridge(); else PrintLocally(); }
            catch (Exception ex) { MessageBox.Show(ex.Message, StringTable.GetString191()); }
            finally { TotalText.Visibility = originalTotal; Paper.Background = originalBackground; Paper.BorderThickness = originalBorder; printing = false; }
        }
        void PrintLocally()
        {
            using var server = new LocalPrintServer();
            string selected = PrinterSelector.SelectedItem?.ToString() ?? StringTable.GetString139();
            // A blank selection or the placeholder selects the default queue.
            var queue = string.IsNullOrWhiteSpace(selected) || selected == StringTable.GetString139() ? LocalPrintServer.GetDefaultPrintQueue() : server.GetPrintQueue(selected);
            var dialog = new PrintDialog { PrintQueue = queue };
            // Converts millimetres to 96-per-inch WPF units. For example, 80 mm is 80 × 96 / 25.4
            // ≈ 302.4 units.
            double widthUnits = ParseDouble(PaperWidth.Text) * 96 / 25.4;
            double heightUnits = ParseDouble(PaperHeight.Text) * 96 / 25.4;
            dialog.PrintTicket.PageMediaSize = new PageMediaSize(widthUnits, heightUnits);
            dialog.PrintTicket.PageOrientation = PageOrientation.Portrait;
            // Merging with the queue defaults may change an unsupported size. PrintableAreaWidth
            // and PrintableAreaHeight are read only after the validated ticket is set.
            var validation = queue.MergeAndValidatePrintTicket(queue.DefaultPrintTicket, dialog.PrintTicket);
            dialog.PrintTicket = validation.ValidatedPrintTicket;
            dialog.PrintVisual(CreateFittedPrintVisual(dialog.PrintableAreaWidth, dialog.PrintableAreaHeight, ParseDouble(PrintTopMargin.Text)), StringTable.GetString57() + FormNo.Text);
            SetConnection(true, StringTable.GetString140() + queue.Name);
        }
        async Task PrintThroughBridge()
        {
            if (!bridgeMode) throw new InvalidOperationException(StringTable.GetString178());
            if (string.IsNullOrWhiteSpace(BridgeAccessKey.Text)) throw new InvalidOperationException(StringTable.GetString179());
            // Renders Paper at its current size, rounded up to whole pixels at 96 dpi, with a
            // minimum of 1×1. For example, 400.4 becomes 401.
            var bitmap = new RenderTargetBitmap(Math.Max(1, (int)Math.Ceiling(Paper.ActualWidth)), Math.Max(1, (int)Math.Ceiling(Paper.ActualHeight)), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(Paper);
            var encoder = new PngBitmapEncoder(); encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using var stream = new MemoryStream(); encoder.Save(stream);
            // Paper size and top margin are sent as raw millimetre numbers with the PNG as Base64,
            // and the bridge does the layout.
            var payload = new Dictionary<string, object> { [StringTable.GetString180()] = PrinterSelector.SelectedItem?.ToString() ?? StringTable.GetString139(), [StringTable.GetString181()] = ParseDouble(PaperWidth.Text), [StringTable.GetString182()] = ParseDouble(PaperHeight.Text), [StringTable.GetString183()] = ParseDouble(PrintTopMargin.Text), [StringTable.GetString184()] = Convert.ToBase64String(stream.ToArray()) };
            using var content = new StringContent(JsonSerializer.Serialize(payload), System.Text.Encoding.UTF8, StringTable.GetString185());
            using var request = new HttpRequestMessage(HttpMethod.Post, $"{StringTable.GetString164()}{ftmHost}{StringTable.GetString186()}"); request.Content = content; request.Headers.Add(StringTable.GetString168(), BridgeAccessKey.Text.Trim());
            // The status code is not checked. The reply body decides success, and a non-JSON body
            // makes Parse throw, which Print_Click then reports.
            using var response = await bridgeClient.SendAsync(request); using var document = JsonDocument.Parse(await response.Content.ReadAsStringAsync());
            if (!document.RootElement.TryGetProperty(StringTable.GetString169(), out var ok) || !ok.GetBoolean()) throw new InvalidOperationException(document.RootElement.TryGetProperty(StringTable.GetString170(), out var error) ? error.GetString() : StringTable.GetString187());
            SetConnection(true, StringTable.GetString188());
        }
        /// <summary>
        /// Keeps 12-unit side and bottom margins and a top margin from millimetres of at least 12.
        /// For example, a 300×500 printable area with a 10 mm top gives a top of 37.8, a width of
        /// 276 and a height of 500 − 37.8 − 12 = 450.2.
        /// </summary>
        DrawingVisual CreateFittedPrintVisual(double printableWidth, double printableHeight, double topMarginMm)
        {
            double topMargin = Math.Max(12, topMarginMm * 96 / 25.4);
            double paperWidth = Math.Max(1, printableWidth - 24);
            double paperHeight = Math.Max(1, printableHeight - topMargin - 12);
            var visual = new DrawingVisual();
            using (var drawing = visual.RenderOpen())
            {
                // VisualBrush draws Paper as it looks now, so the changes Print_Click makes for
                // printing appear. Uniform stretch keeps its proportions, centred and aligned to
                // the top.
                var brush = new VisualBrush(Paper) { Stretch = Stretch.Uniform, AlignmentX = AlignmentX.Center, AlignmentY = AlignmentY.Top };
                drawing.DrawRectangle(brush, null, new Rect(12, topMargin, paperWidth, paperHeight));
            }
            return visual;
        }

        void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // F2 prints the same way as the button, including the red-total and overlap checks.
            if (e.Key != Key.F2) return;
            e.Handled = true;
            Print_Click(this, new RoutedEventArgs());
        }
    }
}
