namespace TunchReportApp
{
    /// <summary>
    /// The bridge's reply for one old report: the record with its saved date, and its means.
    /// </summary>
    public record BridgeReportDetail(OldReportRecord Report, double[] Means);
}
