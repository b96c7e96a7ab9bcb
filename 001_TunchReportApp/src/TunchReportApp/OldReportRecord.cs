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
    )
    {
        /// <summary>
        /// The old reports' search, here and on the bridge: a blank text matches every record,
        /// otherwise the customer or the form number must hold it, in any case.
        /// </summary>
        public bool Matches(string search) => string.IsNullOrWhiteSpace(search) ||
            Customer.Contains(search, StringComparison.OrdinalIgnoreCase) || FormNo.Contains(search, StringComparison.OrdinalIgnoreCase);
    }
}
