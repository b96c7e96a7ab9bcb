/*
 * Reads fixed-layout binary files into report records, then looks up averaged values and a date
 * for a chosen record from files in the folder returned by LocalWinFtmFolder.Get. ReadRecords
 * keeps each record's file name as Source, and ReadMeans and ReadDate use that name and FormNo to
 * find the matching data. Both lookups return an empty array or null on any failure instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Localization;

namespace TunchReportApp
{
    public static class OldWinFtmReader
    {
        public static List<OldReportRecord> ReadRecords(string folder)
        {
            var records = new List<OldReportRecord>();
            foreach (string file in Directory.GetFiles(folder, StringTable.GetString30()))
            {
                byte[] bytes = File.ReadAllBytes(file);
                // A 16-byte header, then 356-byte records; a partial trailing record is ignored.
                // ASCII fields of 60 bytes: Customer at 0, Sample at 60, Weight at 120 and FormNo
                // at 208. The date at 336 is left to ReadDate.
                for (int i = 16; i + 356 <= bytes.Length; i += 356)
                {
                    // Reads a 60-byte field at the given offset within the current record and
                    // trims NUL and space padding.
                    string Field(int offset) => Encoding.ASCII.GetString(bytes, i + offset, 60).Trim('\0', ' ');
                    string form = Field(208);
                    // Records with a blank FormNo are skipped.
                    if (form.Length > 0) records.Add(new OldReportRecord(form, Field(0), Field(60), Field(120), Path.GetFileName(file)));
                }
            }
            return records;
        }

        public static double[] ReadMeans(OldReportRecord record)
        {
            // Any exception, such as a missing file or a read past the end of an array, yields an
            // empty result.
            try
            {
                string ftmFolder = LocalWinFtmFolder.Get();
                if (ftmFolder == null) return Array.Empty<double>();
                // The serial is every digit of the source file name in order, so a name of "A12B3"
                // gives "123".
                string serial = new string(record.Source.Where(char.IsDigit).ToArray());
                if (string.IsNullOrEmpty(serial) || !int.TryParse(record.FormNo, out var form)) return Array.Empty<double>();

                byte[] pack = File.ReadAllBytes(Path.Combine(ftmFolder, "TotalR" + serial + ".ams"));
                byte[] avg = File.ReadAllBytes(Path.Combine(ftmFolder, "TrialResultA" + serial + ".ams"));
                const int packSize = 108, avgSize = 28;
                int packs = (pack.Length - 16) / packSize;
                int averages = (avg.Length - 16) / avgSize;
                // Each pack needs the same number of 28-byte averages, so 2 packs with 10 averages
                // gives dim 5, while 2 packs with 9 averages gives an empty result.
                if (packs <= 0 || averages <= 0 || averages % packs != 0) return Array.Empty<double>();
                int dim = averages / packs;

                var sum = new double[dim];
                int count = 0;
                for (int i = 0; i < packs; i++)
                {
                    int p = 16 + i * packSize;
                    // Only packs whose 32-bit integer at offset 8 equals the form number are
                    // averaged.
                    if (BitConverter.ToInt32(pack, p + 8) != form) continue;
                    for (int d = 0; d < dim; d++)
                    {
                        // The averages of pack i are contiguous, so with dim 5, i = 1 and d = 2
                        // the entry starts at byte 16 + 7 × 28 = 212, and its float is read at
                        // 228.
                        int a = 16 + (i * dim + d) * avgSize;
                        sum[d] += BitConverter.ToSingle(avg, a + 16);
                    }
                    count++;
                }
                if (count == 0) return Array.Empty<double>();
                // Divides each sum by the number of matching packs to give the mean for each
                // dimension.
                for (int d = 0; d < sum.Length; d++) sum[d] /= count;
                return sum;
            }
            catch { return Array.Empty<double>(); }
        }

        public static DateTime? ReadDate(OldReportRecord record)
        {
            try
            {
                string ftmFolder = LocalWinFtmFolder.Get();
                if (ftmFolder == null) return null;
                byte[] bytes = File.ReadAllBytes(Path.Combine(ftmFolder, record.Source));
                // Rescans the source file for the record whose FormNo matches.
                for (int i = 16; i + 356 <= bytes.Length; i += 356)
                {
                    string form = Encoding.ASCII.GetString(bytes, i + 208, 60).Trim('\0', ' ');
                    if (form != record.FormNo) continue;
                    double d = BitConverter.ToDouble(bytes, i + 336);
                    // The double at offset 336 is read as an OLE Automation date and accepted only
                    // between 20000 and 80000; the first match in range is returned.
                    if (d > 20000 && d < 80000) return DateTime.FromOADate(d);
                }
            }
            catch { }
            return null;
        }
    }
}
