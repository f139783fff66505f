namespace TFSRequestManager
{
    /// <summary>
    /// One point of the execution chart, bound by property name.
    /// </summary>
    public class PerfSample
    {
        public long SampleNumber { get; set; }

        /// <summary>
        /// The plotted statistic of the execution times, in seconds.
        /// </summary>
        public double AvgExecutionTime { get; set; }
    }
}
