/*
 * Runs a small HTTP-style JSON service over raw TCP that exposes a folder of report records, lists
 * local printers and prints a posted PNG image on Windows. RunAsync accepts connections and hands
 * each one to HandleClient, which parses one request, picks a route, builds a payload object and
 * sends it through WriteJson. The health route is open, and every other route first passes
 * Authorized against the key header. The print route passes the request body to Print, which
 * decodes the image and sizes the page with ToHundredths.
 */
using System.Text;
using System.Text.Json;
using System.Net;
using System.Net.Sockets;
using System.Drawing.Printing;
using System.Drawing;
using System.Security.Cryptography;
using Localization;

namespace ZendeRa;

public sealed class BridgeServer : IDisposable
{
    private string _folder;
    private int _port;
    private string _accessKey;
    private readonly TcpListener _listener;

    public BridgeServer(string folder, int port, string accessKey)
    {
        _folder = folder;
        _port = port;
        _accessKey = accessKey;
        _listener = new TcpListener(IPAddress.Any, _port);
    }

    public async Task RunAsync(CancellationToken token)
    {
        _listener.Start();
        try {
            while (!token.IsCancellationRequested) {
                // Cancelling the token makes this accept throw OperationCanceledException, which
                // ends the loop, and the finally block then stops the listener.
                var client = await _listener.AcceptTcpClientAsync(token);
                // Each connection runs unawaited, so one slow client never blocks the next accept.
                _ = HandleClient(client, token);
            }
        }
        catch (OperationCanceledException) { }
        finally { _listener.Stop(); }
    }

    private async Task HandleClient(TcpClient client, CancellationToken token)
    {
        // Disposing the client when the handler returns closes the connection, which matches the
        // Connection: close header that WriteJson sends.
        using var _ = client;
        try {
            var stream = client.GetStream();
            using var reader = new StreamReader(stream, Encoding.UTF8, false, 8192, leaveOpen: true);
            string? line = await reader.ReadLineAsync(token);
            if (string.IsNullOrWhiteSpace(line)) return;
            int contentLength = 0;
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            while (true) {
                string? header = await reader.ReadLineAsync(token);
                // A blank line or end of stream ends the headers, and if a header name repeats,
                // the last value wins.
                if (string.IsNullOrEmpty(header)) break;
                int colon = header.IndexOf(':');
                if (colon > 0) {
                    headers[header[..colon].Trim()] = header[(colon + 1)..].Trim();
                    if (header[..colon].Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                        int.TryParse(header[(colon + 1)..].Trim(), out contentLength);
                }
            }
            string body = "";
            if (contentLength > 0) {
                // The throw is caught below and returned to the client as an error payload.
                if (contentLength > 15_000_000) throw new InvalidOperationException("页面内容过大。");
                var buffer = new char[contentLength];
                int filled = 0;
                int bytesRead = 0;
                // Content-Length counts bytes but the reader returns chars, so the loop re-encodes
                // each chunk to count bytes. For example, Content-Length 6 holding two 3-byte
                // characters stops after 2 chars, leaving the rest of the char buffer unused.
                while (filled < buffer.Length && bytesRead < contentLength) {
                    int read = await reader.ReadAsync(buffer.AsMemory(filled, buffer.Length - filled), token);
                    if (read == 0) break;
                    bytesRead += Encoding.UTF8.GetByteCount(buffer, filled, read);
                    filled += read;
                }
                body = new string(buffer, 0, filled);
            }

            string[] requestParts = line.Split(' ');
            string method = requestParts.Length > 0 ? requestParts[0] : "GET";
            // A request line without a target falls back to "/"; with port 8080 and target "/x",
            // the route becomes ":8080/x".
            string target = requestParts.Length > 1 ? requestParts[1] : "/";
            // ReportWindow's routes begin with the port.
            string route = ":" + _port + target;
            object payload;
            if (route.Equals(StringTable.GetString193(), StringComparison.OrdinalIgnoreCase)) {
                payload = new Dictionary<string, object?> {
                    ["ok"] = true, ["service"] = "示例诊所检验报告 Windows 打印桥", ["folder"] = _folder, ["port"] = _port
                };
            }
            // Every route but the health check wants the access key.
            else if (!Authorized(headers, _accessKey)) {
                payload = new Dictionary<string, object?> { ["ok"] = false, ["error"] = "打印访问密钥不正确。" };
            }
            else if (route.StartsWith(StringTable.GetString165(), StringComparison.OrdinalIgnoreCase)) {
                string key = Uri.UnescapeDataString(route[StringTable.GetString165().Length..]);
                // The text after the route prefix is URL-decoded and used as a filter, and at most
                // 500 matching records are returned.
                payload = BridgeData.ReadRecords(_folder).Where(r => r.Matches(key)).Take(500).ToList();
            }
            else if (route.StartsWith(StringTable.GetString175(), StringComparison.OrdinalIgnoreCase)) {
                // The rest of the route is split at the first separator only, so the second part
                // may itself contain the separator. Both parts are URL-decoded, and the second
                // defaults to empty.
                string[] query = route[StringTable.GetString175().Length..].Split(StringTable.GetString176(), 2);
                var detail = BridgeData.ReadDetail(_folder, Uri.UnescapeDataString(query[0]), query.Length > 1 ? Uri.UnescapeDataString(query[1]) : "");
                payload = detail ?? (object)new Dictionary<string, object?> { ["error"] = "报告不存在。" };
            }
            else if (route.Equals(StringTable.GetString167(), StringComparison.OrdinalIgnoreCase)) {
                payload = new Dictionary<string, object?> { ["ok"] = true, ["printers"] = PrinterSettings.InstalledPrinters.Cast<string>().OrderBy(x => x).ToArray() };
            }
            else if (route.Equals(StringTable.GetString186(), StringComparison.OrdinalIgnoreCase) && method.Equals("POST", StringComparison.OrdinalIgnoreCase)) {
                Print(body); payload = new Dictionary<string, object?> { ["ok"] = true, ["message"] = "已发送到 Windows 打印队列。" };
            }
            else {
                payload = new Dictionary<string, object?> { ["error"] = "不支持的请求。" };
            }
            await WriteJson(stream, payload, token);
        }
        catch (Exception ex) {
            // Failures are still sent as a 200 response with ok false. Any error while writing
            // that reply is swallowed because the connection may already be broken.
            try { await WriteJson(client.GetStream(), new Dictionary<string, object?> { ["ok"] = false, ["error"] = ex.Message }, token); } catch { }
        }
    }

    private static async Task WriteJson(NetworkStream stream, object payload, CancellationToken token)
    {
        byte[] body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(payload));
        // The header's Content-Length is the UTF-8 byte count of the JSON, not its character
        // count.
        byte[] head = Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
        await stream.WriteAsync(head, token); await stream.WriteAsync(body, token);
    }

    private static void Print(string json)
    {
        using var payloadDoc = JsonDocument.Parse(json);
        var root = payloadDoc.RootElement;
        // The image field is required and must be base64. Printer, width, height and margin are
        // optional and default to an A4 size of 210 by 297 with a margin of 20.
        byte[] png = Convert.FromBase64String(root.GetProperty(StringTable.GetString184()).GetString() ?? throw new InvalidOperationException("打印数据无效。"));
        string? printer = root.TryGetProperty(StringTable.GetString180(), out var p) ? p.GetString() : null;
        double width = root.TryGetProperty(StringTable.GetString181(), out var w) ? w.GetDouble() : 210;
        double height = root.TryGetProperty(StringTable.GetString182(), out var h) ? h.GetDouble() : 297;
        double margin = root.TryGetProperty(StringTable.GetString183(), out var m) ? m.GetDouble() : 20;
        using var ms = new MemoryStream(png);
        using Image img = Image.FromStream(ms);
        // StandardPrintController prints without showing a progress dialog.
        using var doc = new PrintDocument { PrintController = new StandardPrintController() };
        // A blank printer name, or one equal to the reserved name, keeps the default printer. A
        // named printer that is not valid stops printing with an error.
        if (!string.IsNullOrWhiteSpace(printer) && !printer.Equals(StringTable.GetString139(), StringComparison.OrdinalIgnoreCase)) { doc.PrinterSettings.PrinterName = printer; if (!doc.PrinterSettings.IsValid) throw new InvalidOperationException("指定打印机不可用。"); }
        doc.DefaultPageSettings.Landscape = false;
        doc.DefaultPageSettings.PaperSize = new PaperSize("FTM-A4", ToHundredths(width), ToHundredths(height));
        doc.PrintPage += (_, e) => {
            int sideMargin = ToHundredths(4);
            int topMargin = ToHundredths(margin);
            // Math.Max keeps the usable area at least one unit, so the scale stays positive on
            // tiny pages.
            int usableWidth = Math.Max(1, e.PageBounds.Width - sideMargin * 2);
            int usableHeight = Math.Max(1, e.PageBounds.Height - topMargin - sideMargin);
            // The image keeps its aspect ratio and fits inside the usable area. On an 827 by 1169
            // page with margin 20 (79) and sides of 4 (16), a 1600 by 2000 image scales by about
            // 0.497 to 795 by 994 and sits at x 16.
            double scale = Math.Min((double)usableWidth / img.Width, (double)usableHeight / img.Height);
            int outputWidth = (int)Math.Round(img.Width * scale);
            int outputHeight = (int)Math.Round(img.Height * scale);
            int x = sideMargin + (usableWidth - outputWidth) / 2;
            e.Graphics?.DrawImage(img, x, topMargin, outputWidth, outputHeight);
            // Only one page is ever printed.
            e.HasMorePages = false;
        };
        doc.Print();
    }
    /// <summary>
    /// Converts millimetres to hundredths of an inch, clamping negatives to 0: 210 becomes 827 and
    /// 297 becomes 1169.
    /// </summary>
    private static int ToHundredths(double millimetres) => (int)Math.Round(Math.Max(0, millimetres) / 25.4 * 100);

    private static bool Authorized(Dictionary<string, string> headers, string key)
    {
        if (!headers.TryGetValue(StringTable.GetString168(), out string? actual)) return false;
        byte[] a = Encoding.UTF8.GetBytes(actual), b = Encoding.UTF8.GetBytes(key);
        // A missing header already returned false. Bytes of different lengths fail at once;
        // otherwise they are compared in fixed time.
        return a.Length == b.Length && CryptographicOperations.FixedTimeEquals(a, b);
    }

    public void Dispose() => _listener.Stop();
}
