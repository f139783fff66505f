namespace TFSRequestManager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Reads the server settings and copies the listed requests.
    /// </summary>
    internal static class Utility
    {
        #region <Fields>

        private const char ENTRY_SEPARATOR = ';';

        private const char HOST_SEPARATOR = '=';

        private const char HOST_ID_SEPARATOR = ',';

        #endregion
        #region <Methods>

        /// <summary>
        /// The RemoteAddresses setting split on ';', trimmed, with empty entries dropped. The array
        /// is empty when the setting is unset.
        /// </summary>
        public static string[] GetRemoteAddresses()
        {
            return SplitAndTrim(TFSRequestManager.Properties.Settings.Default.RemoteAddresses, ENTRY_SEPARATOR);
        }

        public static string GetTfsHostNameFromServiceUri(string url)
        {
            return new Uri(url).Host;
        }

        public static string GetTfsHostNamesForDisplay(string[] urls)
        {
            return String.Join(", ", urls.Select(url => GetTfsHostNameFromServiceUri(url)));
        }

        /// <summary>
        /// The host ids that the HostIds setting ("hostname=guid[,guid...];...") lists for the host
        /// name, compared without regard to case. Null when it lists none, so that the server
        /// reports all its hosts.
        /// </summary>
        public static Guid[] GetHostIdFromUri(string hostName)
        {
            Guid[] hostIds = SplitAndTrim(TFSRequestManager.Properties.Settings.Default.HostIds, ENTRY_SEPARATOR)
                .Select(entry => entry.Split(HOST_SEPARATOR))
                .Where(parts => parts.Length == 2 && String.Equals(parts[0].Trim(), hostName, StringComparison.OrdinalIgnoreCase))
                .SelectMany(parts => SplitAndTrim(parts[1], HOST_ID_SEPARATOR))
                .Select(Guid.Parse)
                .ToArray();

            return (hostIds.Length > 0) ? hostIds : null;
        }

        /// <summary>
        /// Puts a header line of the grid's column names and one tab-separated line per request on
        /// the clipboard. Nothing is copied when there are no requests yet.
        /// </summary>
        public static void CopyActiveRequestsToClipboard(IEnumerable<ActiveRequest> requests)
        {
            if (requests == null)
            {
                return;
            }

            PropertyInfo[] columns = typeof(ActiveRequest).GetProperties().Where(property => property.Name != "RequestInformation").ToArray();

            IEnumerable<string> lines = new[] { String.Join("\t", columns.Select(column => column.Name)) }
                .Concat(requests.Select(request => String.Join("\t", columns.Select(column => column.GetValue(request, null)))));

            Clipboard.SetText(String.Join(Environment.NewLine, lines));
        }

        private static string[] SplitAndTrim(string value, char separator)
        {
            return (value ?? String.Empty).Split(separator).Select(part => part.Trim()).Where(part => part.Length > 0).ToArray();
        }

        #endregion
    }
}
