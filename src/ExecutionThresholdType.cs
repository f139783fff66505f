namespace TFSRequestManager
{
    /// <summary>
    /// The statistic of the polled execution times that the chart plots.
    /// </summary>
    public enum ExecutionThresholdType
    {
        Max,
        Avg,
        Median,
        StdDev,
        PStdDev,
        Variance,
        PVariance
    }
}
