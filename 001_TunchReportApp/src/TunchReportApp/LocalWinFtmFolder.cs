using System.IO;
using System.Linq;
using Localization;

namespace TunchReportApp
{
    /// <summary>
    /// WinFTM's data folder on this computer: the one chosen by hand while it stays valid,
    /// otherwise the usual folder on the first ready drive that holds one.
    /// </summary>
    public static class LocalWinFtmFolder
    {
        static string? chosen;

        public static bool IsValid(string? folder) => Directory.Exists(folder) &&
            new[] { StringTable.GetString28(), StringTable.GetString29(), StringTable.GetString30() }.Any(pattern => Directory.EnumerateFiles(folder, pattern).Any());

        public static string? Find() => DriveInfo.GetDrives().Where(d => d.IsReady)
            .Select(d => Path.Combine(d.RootDirectory.FullName, StringTable.GetString33(), StringTable.GetString34(), StringTable.GetString35(), StringTable.GetString36()))
            .FirstOrDefault(IsValid);

        public static string? Get() => IsValid(chosen) ? chosen : Find();

        public static void Set(string folder) => chosen = folder;
    }
}
