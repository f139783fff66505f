namespace TFSRequestManager
{
    using System;

    /// <summary>
    /// One request running on a server host, as listed in the grid. The grid makes one column per
    /// public property.
    /// </summary>
    public class ActiveRequest
    {
        #region <Properties>

        public long RequestId { get; set; }

        public string MethodName { get; set; }

        public string UserName { get; set; }

        public DateTime StartTime { get; set; }

        /// <summary>
        /// In milliseconds.
        /// </summary>
        public long ExecutionTime { get; set; }

        public long QueuedTime { get; set; }

        public bool Queued { get; set; }

        public string RemoteComputer { get; set; }

        public string RemotePort { get; set; }

        public Guid HostId { get; set; }

        public string ServerActivityName { get; set; }

        public DateTime ServerActivityStartTime { get; set; }

        public int ServerActivityStatus { get; set; }

        public string ServerActivityStatusReason { get; set; }

        /// <summary>
        /// The administration service URL that reported the request.
        /// </summary>
        public string RemoteAddress { get; set; }

        public TfsAdministration.TeamFoundationRequestInformation RequestInformation { get; set; }

        #endregion
        #region <Methods>

        public override string ToString()
        {
            return String.Format("Request Id: {0}, Method: {1}, User: {2}, Remote Computer: {3}, Execution Time: {4} ms", this.RequestId, this.MethodName, this.UserName, this.RemoteComputer, this.ExecutionTime);
        }

        #endregion
    }
}
