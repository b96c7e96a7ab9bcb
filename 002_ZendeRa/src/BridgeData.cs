using TunchReportApp;

namespace ZendeRa;

/// <summary>
/// The WinFTM data folder as the bridge serves it, read by the report's own readers.
/// </summary>
public static class BridgeData
{
    public static bool IsValidFolder(string? folder) => LocalWinFtmFolder.IsValid(folder);

    public static string? FindFolder() => LocalWinFtmFolder.Find();

    public static List<OldReportRecord> ReadRecords(string folder) => OldWinFtmReader.ReadRecords(folder);

    public static BridgeReportDetail? ReadDetail(string folder, string source, string formNo)
    {
        var record = ReadRecords(folder).FirstOrDefault(r => r.Source == source && r.FormNo == formNo);
        if (record is null) return null;
        // Both readers read the folder that LocalWinFtmFolder.Get gives.
        LocalWinFtmFolder.Set(folder);
        return new BridgeReportDetail(record with { Date = OldWinFtmReader.ReadDate(record) }, OldWinFtmReader.ReadMeans(record));
    }
}
