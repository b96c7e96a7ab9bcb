// Part of the stand-in for the WinFTM measuring software (see Program.cs): it writes WinFTM's data
// files in the layout that OldWinFtmReader reads. The tests write their data folders with it too.
using System;
using System.IO;
using System.Text;
using Localization;

/// <summary>
/// Appends to WinFTM's data files; each file starts with a 16-byte header when it is new.
/// </summary>
static class WinFtmFiles
{
    public static string ReportFile(string serial) => StringTable.GetString71() + serial + StringTable.GetString72();

    /// <summary>
    /// One 356-byte record of ASCII fields of 60 bytes: Customer at 0, Sample at 60, Weight at
    /// 120 and FormNo at 208; the OLE Automation date at 336.
    /// </summary>
    public static void AddReport(string folder, string serial, string form, string customer, string sample = "", string weight = "", double date = 0)
    {
        var record = new byte[356];
        Put(record, 0, customer); Put(record, 60, sample); Put(record, 120, weight); Put(record, 208, form);
        BitConverter.GetBytes(date).CopyTo(record, 336);
        Append(Path.Combine(folder, ReportFile(serial)), record);
    }

    /// <summary>
    /// One 108-byte pack with the form as an int at 8, and one 28-byte average per mean with its
    /// float at 16.
    /// </summary>
    public static void AddPack(string folder, string serial, int form, params float[] means)
    {
        var pack = new byte[108];
        BitConverter.GetBytes(form).CopyTo(pack, 8);
        Append(Path.Combine(folder, "TotalR" + serial + ".ams"), pack);
        foreach (float mean in means)
        {
            var average = new byte[28];
            BitConverter.GetBytes(mean).CopyTo(average, 16);
            Append(Path.Combine(folder, "TrialResultA" + serial + ".ams"), average);
        }
    }

    static void Put(byte[] record, int offset, string text) => Encoding.ASCII.GetBytes(text.Length > 60 ? text[..60] : text).CopyTo(record, offset);

    static void Append(string path, byte[] bytes)
    {
        using var file = new FileStream(path, FileMode.Append);
        if (file.Length == 0) file.Write(new byte[16]);
        file.Write(bytes);
    }
}
