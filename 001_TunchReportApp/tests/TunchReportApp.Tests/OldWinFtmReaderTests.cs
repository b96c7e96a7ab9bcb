/*
 * Builds throwaway data folders with WinFtmFiles and checks how OldWinFtmReader parses report and
 * pack files and how LocalWinFtmFolder validates and keeps a chosen folder. ReadMeans and ReadDate
 * locate files through the folder stored by LocalWinFtmFolder.Set. That is why those tests set it
 * before calling them.
 */
using System;
using System.IO;
using TunchReportApp;
using Xunit;

/// <summary>
/// One class, so that the tests never share LocalWinFtmFolder's chosen folder at once.
/// </summary>
public class OldWinFtmReaderTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own temporary folder.
    /// </summary>
    readonly string folder = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// Deletes the folder recursively along with everything the test wrote.
    /// </summary>
    public void Dispose() => Directory.Delete(folder, true);

    [Fact]
    public void ReadRecordsListsEveryRecordWithAFormNo()
    {
        WinFtmFiles.AddReport(folder, "7", "12", "Acme", "Ring", "3.5");
        WinFtmFiles.AddReport(folder, "7", "", "No form");
        WinFtmFiles.AddReport(folder, "7", "13", "Partial");
        string path = Path.Combine(folder, WinFtmFiles.ReportFile("7"));
        // Cutting one byte leaves the last record in file 7 ("13", "Partial") incomplete. The
        // expected count of 2 shows that it and the record without a form number are both skipped.
        using (var file = File.OpenWrite(path)) file.SetLength(file.Length - 1);
        WinFtmFiles.AddReport(folder, "8", "14", "Other");
        // A pack file adds no record to the list.
        WinFtmFiles.AddPack(folder, "7", 12, 90, 10);

        var records = OldWinFtmReader.ReadRecords(folder);

        Assert.Equal(2, records.Count);
        Assert.Contains(new OldReportRecord("12", "Acme", "Ring", "3.5", WinFtmFiles.ReportFile("7")), records);
        Assert.Contains(new OldReportRecord("14", "Other", "", "", WinFtmFiles.ReportFile("8")), records);
    }

    [Fact]
    public void ReadMeansAveragesThePacksOfTheForm()
    {
        WinFtmFiles.AddReport(folder, "7", "12", "Acme");
        WinFtmFiles.AddPack(folder, "7", 12, 90, 10);
        WinFtmFiles.AddPack(folder, "7", 5, 50, 50);
        // Only the two packs for form 12 count: (90 + 80) / 2 = 85 and (10 + 20) / 2 = 15. The
        // form 5 pack is ignored.
        WinFtmFiles.AddPack(folder, "7", 12, 80, 20);
        LocalWinFtmFolder.Set(folder);

        Assert.Equal(new[] { 85.0, 15.0 }, OldWinFtmReader.ReadMeans(OldWinFtmReader.ReadRecords(folder)[0]));
    }

    [Fact]
    public void ReadMeansIsEmptyWithoutFolderDigitsMatchingPackOrEvenCount()
    {
        WinFtmFiles.AddReport(folder, "7", "12", "Acme");
        WinFtmFiles.AddPack(folder, "7", 12, 90, 10);
        var record = OldWinFtmReader.ReadRecords(folder)[0];
        // The record is read directly from the folder, but ReadMeans still depends on the stored
        // folder. It gives nothing while that folder is missing.
        LocalWinFtmFolder.Set(Path.Combine(folder, "missing"));
        Assert.Empty(OldWinFtmReader.ReadMeans(record));
        LocalWinFtmFolder.Set(folder);
        Assert.NotEmpty(OldWinFtmReader.ReadMeans(record));

        // A source name without the folder digits, or a form with no packs, yields nothing.
        Assert.Empty(OldWinFtmReader.ReadMeans(record with { Source = "report" }));
        Assert.Empty(OldWinFtmReader.ReadMeans(record with { FormNo = "5" }));
        // A pack holding a single value leaves ReadMeans empty again.
        WinFtmFiles.AddPack(folder, "7", 12, 80);
        Assert.Empty(OldWinFtmReader.ReadMeans(record));
    }

    [Fact]
    public void ReadDateTakesTheFirstMatchingRecordWithADateInRange()
    {
        var saved = new DateTime(2024, 3, 5, 14, 30, 0);
        // Form 12's first record has date 90000. The result shows it is passed over for the next
        // form 12 record, which is dated at the saved time. The form 13 record never matches, and
        // the later form 12 record is not reached.
        WinFtmFiles.AddReport(folder, "7", "12", "Acme", date: 90000);
        WinFtmFiles.AddReport(folder, "7", "13", "Other", date: saved.AddDays(-1).ToOADate());
        WinFtmFiles.AddReport(folder, "7", "12", "Acme", date: saved.ToOADate());
        WinFtmFiles.AddReport(folder, "7", "12", "Acme", date: saved.AddDays(1).ToOADate());
        LocalWinFtmFolder.Set(folder);

        Assert.Equal(saved, OldWinFtmReader.ReadDate(OldWinFtmReader.ReadRecords(folder)[0]));
    }

    [Fact]
    public void LocalFolderIsValidWithADataFileAndGetKeepsTheSetOneWhileValid()
    {
        string empty = Directory.CreateDirectory(Path.Combine(folder, "empty")).FullName;
        Assert.False(LocalWinFtmFolder.IsValid(empty));
        Assert.False(LocalWinFtmFolder.IsValid(Path.Combine(folder, "missing")));
        WinFtmFiles.AddReport(folder, "7", "12", "Acme");
        Assert.True(LocalWinFtmFolder.IsValid(folder));

        LocalWinFtmFolder.Set(folder);
        Assert.Equal(folder, LocalWinFtmFolder.Get());
        LocalWinFtmFolder.Set(empty);
        // Setting a folder with no data file does not replace the valid one already kept.
        Assert.NotEqual(empty, LocalWinFtmFolder.Get());
    }
}
