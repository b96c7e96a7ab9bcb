using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Localization;
using TunchReportApp;
using Xunit;
using ZendeRa;

/// <summary>
/// One bridge on ReportWindow's port over a data folder that it writes, shared by all its tests.
/// </summary>
public class BridgeFixture : IDisposable
{
    public const string Key = "bridge-test-key";
    /// <summary>
    /// Folder digit 3 holds form 21 (with the saved date and one 75/25 pack) and form 22 (with
    /// neither).
    /// </summary>
    public readonly string Folder = Directory.CreateTempSubdirectory().FullName;
    public static readonly DateTime Saved = new(2024, 3, 5, 14, 30, 0);
    readonly CancellationTokenSource cancel = new();
    readonly BridgeServer server;

    public BridgeFixture()
    {
        WinFtmFiles.AddReport(Folder, "3", "21", "Acme Gold", date: Saved.ToOADate());
        WinFtmFiles.AddPack(Folder, "3", 21, 75, 25);
        WinFtmFiles.AddReport(Folder, "3", "22", "Bright Jewels");
        server = new BridgeServer(Folder, 47821, Key);
        // RunAsync is not awaited. The server keeps serving until Dispose cancels the token.
        _ = server.RunAsync(cancel.Token);
    }

    /// <summary>
    /// The token is cancelled before the server is disposed, and only then is the folder deleted.
    /// </summary>
    public void Dispose() { cancel.Cancel(); server.Dispose(); Directory.Delete(Folder, true); }
}

/// <summary>
/// Each request is built as ReportWindow builds it, and each reply read as it reads it.
/// </summary>
public class BridgeServerTests : IClassFixture<BridgeFixture>, IDisposable
{
    readonly BridgeFixture bridge;
    /// <summary>
    /// Each test instance gets its own client, which Dispose releases.
    /// </summary>
    readonly HttpClient client = new();

    public BridgeServerTests(BridgeFixture bridge) => this.bridge = bridge;

    public void Dispose() => client.Dispose();

    static string Url(string route) => $"{StringTable.GetString164()}127.0.0.1{route}";

    /// <summary>
    /// Escaping carries spaces in queries such as "acme gold" into the URL intact.
    /// </summary>
    static string ReportsRoute(string query) => StringTable.GetString165() + Uri.EscapeDataString(query);

    static string ReportRoute(string source, string formNo) => $"{StringTable.GetString175()}{Uri.EscapeDataString(source)}{StringTable.GetString176()}{Uri.EscapeDataString(formNo)}";

    async Task<List<OldReportRecord>> GetReports(string query) =>
        (await Send(HttpMethod.Get, ReportsRoute(query), BridgeFixture.Key)).Deserialize<List<OldReportRecord>>() ?? new();

    async Task<BridgeReportDetail?> GetReport(string source, string formNo) =>
        (await Send(HttpMethod.Get, ReportRoute(source, formNo), BridgeFixture.Key)).Deserialize<BridgeReportDetail>();

    async Task<JsonElement> Send(HttpMethod method, string route, string key, object? job = null)
    {
        using var request = new HttpRequestMessage(method, Url(route));
        if (job is not null) request.Content = new StringContent(JsonSerializer.Serialize(job), Encoding.UTF8, StringTable.GetString185());
        // The key header is sent even when the key is empty. This lets tests check how an empty
        // key is refused.
        request.Headers.Add(StringTable.GetString168(), key);
        using var response = await client.SendAsync(request);
        using var document = JsonDocument.Parse(await response.Content.ReadAsStringAsync());
        // The clone stays valid after the using statement disposes the document.
        return document.RootElement.Clone();
    }

    /// <summary>
    /// A reply without the ok property counts as not ok.
    /// </summary>
    static bool Ok(JsonElement reply) => reply.TryGetProperty(StringTable.GetString169(), out var ok) && ok.GetBoolean();

    static Dictionary<string, object> PrintJob(bool withImage)
    {
        var job = new Dictionary<string, object> { [StringTable.GetString180()] = StringTable.GetString139(), [StringTable.GetString181()] = 80.0, [StringTable.GetString182()] = 120.0, [StringTable.GetString183()] = 10.0 };
        // The image is a three-byte base64 payload, added only when asked for.
        if (withImage) job[StringTable.GetString184()] = Convert.ToBase64String(new byte[] { 1, 2, 3 });
        return job;
    }

    [Fact]
    public async Task HealthAnswersOk()
    {
        // The health request goes through GetStringAsync, so it carries no key header.
        using var document = JsonDocument.Parse(await client.GetStringAsync(Url(StringTable.GetString193())));
        Assert.True(Ok(document.RootElement));
    }

    [Fact]
    public async Task ReportsAreFilteredByCustomerOrFormNo()
    {
        // The lower-case "acme gold" still matches "Acme Gold", so the customer filter ignores
        // case.
        var byCustomer = Assert.Single(await GetReports("acme gold"));
        Assert.Equal(new OldReportRecord("21", "Acme Gold", "", "", WinFtmFiles.ReportFile("3")), byCustomer);
        Assert.Equal("Bright Jewels", Assert.Single(await GetReports("22")).Customer);
        // An empty query returns both reports.
        Assert.Equal(2, (await GetReports("")).Count);
    }

    [Fact]
    public async Task ReportGivesItsMeansAndSavedDate()
    {
        var detail = await GetReport(WinFtmFiles.ReportFile("3"), "21");
        Assert.Equal(new[] { 75.0, 25.0 }, detail!.Means);
        Assert.Equal(BridgeFixture.Saved, detail.Report.Date);
        // A form with no record yields no means, whether the detail itself is null or only its
        // Means.
        Assert.Null((await GetReport(WinFtmFiles.ReportFile("3"), "99"))?.Means);
    }

    [Fact]
    public async Task ReportsPrintersAndPrintRefuseAMissingOrWrongKey()
    {
        foreach (var route in new[] { ReportsRoute(""), ReportRoute(WinFtmFiles.ReportFile("3"), "21") })
            Assert.True((await Send(HttpMethod.Get, route, "wrong-key")).TryGetProperty(StringTable.GetString170(), out _));
        // An empty key on the printers route is refused with ok false plus an error.
        var printers = await Send(HttpMethod.Get, StringTable.GetString167(), "");
        Assert.False(Ok(printers));
        Assert.True(printers.TryGetProperty(StringTable.GetString170(), out _));
        Assert.False(Ok(await Send(HttpMethod.Post, StringTable.GetString186(), "wrong-key", PrintJob(true))));
    }

    [Fact]
    public async Task PrintWithoutAnImageAnswersTheError()
    {
        // The right key but no image still fails, and the error text is not empty.
        var reply = await Send(HttpMethod.Post, StringTable.GetString186(), BridgeFixture.Key, PrintJob(false));
        Assert.False(Ok(reply));
        Assert.False(string.IsNullOrEmpty(reply.GetProperty(StringTable.GetString170()).GetString()));
    }

    [Fact]
    public async Task ARequestNotServedAnswersAnError()
    {
        // Appending "x" to the health route gives a route the server does not serve. It still
        // answers with JSON.
        var reply = await Send(HttpMethod.Get, StringTable.GetString193() + "x", BridgeFixture.Key);
        Assert.True(reply.TryGetProperty(StringTable.GetString170(), out _));
        Assert.False(Ok(reply));
    }

    [Fact]
    public void IsValidFolderNeedsADataFile()
    {
        Assert.True(BridgeData.IsValidFolder(bridge.Folder));
        // The fixture folder holds report files and passes. A new empty subfolder fails.
        Assert.False(BridgeData.IsValidFolder(Directory.CreateDirectory(Path.Combine(bridge.Folder, "empty")).FullName));
    }
}
