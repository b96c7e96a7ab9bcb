using System;

namespace TunchReportApp
{
    /// <summary>
    /// Equality compares all six values, including Date, so null differs from any date.
    /// </summary>
    public record OldReportRecord(
        string FormNo,
        string Customer,
        string Sample,
        string Weight,
        string Source,
        DateTime? Date = null
    );
}
