/*
 * Polls the Team Foundation Server administration web service on one or more hosts for the
 * requests that are running now, lists them in a grid sorted by execution time, plots one
 * statistic of their execution times, and raises notifications when a request runs past a
 * threshold or a poll fails. InitializeForm reads and checks the settings. Checking auto-refresh
 * starts a one-second timer whose ticks either stretch the chart or, once per refresh interval,
 * call PopulateActiveRequests. That method queries every host, rebinds the grid, passes the
 * requests to AddPerfSample for the chart, and adds breaches and errors to a capped notifications
 * collection. The tray icon and a status-strip button show that collection.
 */
namespace TFSRequestManager
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    using Microsoft.TeamFoundation.Common;

    public partial class MainForm : Form
    {
        #region <Fields>

        /// <summary>
        /// Created by InitializeTimer and disposed and set to null by StopTimer, so it is null
        /// whenever auto-refresh is off.
        /// </summary>
        private Timer _pollingTimer;

        /// <summary>
        /// Number of one-second ticks between polls; 0 means auto-refresh is disabled, and the
        /// auto-refresh checkbox then unchecks itself.
        /// </summary>
        private int _refreshIntervalInSeconds;

        /// <summary>
        /// 0 disables threshold notifications; otherwise it is multiplied by 1000 and compared with
        /// each request's ExecutionTime.
        /// </summary>
        private int _executionThresholdInSeconds;

        /// <summary>
        /// InitializeForm resets a configured interval below this to 0, except 0 itself, which
        /// stays as the "disabled" value.
        /// </summary>
        private const int MINIMUM_REFRESH_INTERVAL_IN_SECONDS = 5;

        private const int MAXIMUM_REFRESH_INTERVAL_IN_SECONDS = Int32.MaxValue;

        /// <summary>
        /// As with the refresh interval, any configured threshold below this other than 0 is reset
        /// to 0.
        /// </summary>
        private const int MINIMUM_EXECUTION_THRESHOLD_IN_SECONDS = 1;

        private const int MAXIMUM_EXECUTION_THRESHOLD_IN_SECONDS = Int32.MaxValue;

        /// <summary>
        /// Used only until InitializeForm overwrites _maximumNotificationsListSize with the
        /// MaximumNotificationsListSize setting.
        /// </summary>
        private const int DEFAULT_MAXIMUM_NOTIFICATIONS_LIST_SIZE = 1000;

        private const string AUTOREFRESH_TEMPLATE = "Auto-refresh every {0} seconds";

        private const string NOTIFY_THRESHOLD_TEMPLATE = "Notify when execution exceeds {0} seconds";

        private const string LAST_UPDATED_TEMPLATE = "Last updated: {0} {1}";

        private const string THRESHOLD_EXCEEDED_TEMPLATE = "Threshold exceeded [{0}]: {1}";

        private const string WEB_SERVICE_ERROR_TEMPLATE = "Error Occurred: Message: {0} - Stack Trace: {1}";

        private const string TITLE_TEMPLATE = "TFS Request Manager [{0}]";

        /// <summary>
        /// Width of the chart window. The sample list holds this many plus one samples, because
        /// InitializeChart fills numbers 0 to 300 and trimming only starts once the count is above
        /// this value.
        /// </summary>
        private const int MAXIMUM_SAMPLES_DISPLAYED = 300;

        /// <summary>
        /// Taken around every change to _notifications.
        /// </summary>
        private readonly object _notificationsSyncLock = new object();

        private int _maximumNotificationsListSize = DEFAULT_MAXIMUM_NOTIFICATIONS_LIST_SIZE;

        /// <summary>
        /// Keyed by DateTime.Now.ToString(). Entries added within the same second share one key, so
        /// the size cap counts distinct keys rather than messages, and trimming drops all messages
        /// under the oldest key.
        /// </summary>
        private NameValueCollection _notifications = new NameValueCollection();

        /// <summary>
        /// Bound as the chart's data source by RepaintChart; replaced by InitializeChart and
        /// cleared when auto-refresh is turned off.
        /// </summary>
        private List<PerfSample> _perfSamples = new List<PerfSample>();

        private const string PLOT_MODE_FORMAT = "Plot Mode: {0}";

        /// <summary>
        /// Starts at MinValue so the first polling error always gets a balloon tip.
        /// </summary>
        private DateTime _lastErrorAddedDateTime = DateTime.MinValue;

        private readonly object _lastErrorAddedSyncLock = new object();

        /// <summary>
        /// Ticks counted since the last poll; reset by InitializeTimer and after each timed poll.
        /// </summary>
        private volatile int _currentIntervalValue;

        #endregion
        #region <Constructors>

        public MainForm()
        {
            InitializeComponent();
        }

        #endregion
        #region <EventHandlers>

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Setting the checkboxes here raises their CheckedChanged handlers, so the timer may
            // already be running by the next line.
            InitializeForm();

            if (AutoRefreshCheckBox.Checked)
            {
                // Polls at once instead of waiting a full interval for the first tick; passing
                // true makes any error show a message box.
                this.PopulateActiveRequests(true);
            }
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            this.PopulateActiveRequests(true);
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // F5 reaches this handler even when the grid has focus because KeyPreview is
                // enabled on the form.
                this.PopulateActiveRequests(true);
                e.Handled = true;
            }
        }

        private void AutoRefreshCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (AutoRefreshCheckBox.Checked)
            {
                // An interval of 0 means auto-refresh is disabled, so the box cannot stay checked.
                if (_refreshIntervalInSeconds > 0)
                {
                    // The timer has to start before the chart is shown, and InitializeChart
                    // replaces the sample list with 301 zero samples.
                    InitializeTimer();

                    InitializeChart();

                    this.GraphInstructionsLabel.Visible = false;

                    this.PerfChart.Visible = true;

                    this.SetStatTypeLabel();

                    this.PlotModeToolStripStatusLabel.Visible = true;
                }
                else
                {
                    // Setting Checked re-enters this handler through the else branch, which stops
                    // any timer and hides the chart.
                    AutoRefreshCheckBox.Checked = false;
                }
            }
            else
            {
                this.StopTimer();

                this.PerfChart.Visible = false;

                this.GraphInstructionsLabel.Visible = true;

                this.PlotModeToolStripStatusLabel.Visible = false;

                // Clearing the samples keeps a later manual refresh from plotting onto a stale
                // list; AddPerfSample adds nothing while the box is unchecked anyway.
                this._perfSamples.Clear();
            }
        }

        private void ShowNotificationsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (ShowNotificationsCheckBox.Checked)
            {
                // A threshold of 0 disables notifications, so the box is unchecked again, which
                // re-enters this handler and hides the tray icon.
                if (!(_executionThresholdInSeconds > 0))
                {
                    ShowNotificationsCheckBox.Checked = false;

                    this.notificationsToolStripSplitButton.Visible = false;
                }
            }
            else
            {
                // Hiding the indicators does not clear the notifications already collected.
                TrayNotifyIcon.Visible = false;

                this.notificationsToolStripSplitButton.Visible = false;
            }
        }

        private void TfsActiveRequestsDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a double-click on the column header, which opens nothing.
            if (e.RowIndex >= 0)
            {
                using (DetailsForm detailsForm = new DetailsForm())
                {
                    detailsForm.HostId = (Guid) this.TfsActiveRequestsDataGridView.Rows[e.RowIndex].Cells["HostId"].Value;
                    detailsForm.ServerActivityName = (string) this.TfsActiveRequestsDataGridView.Rows[e.RowIndex].Cells["ServerActivityName"].Value;
                    detailsForm.ServerActivityStartTime = (DateTime) this.TfsActiveRequestsDataGridView.Rows[e.RowIndex].Cells["ServerActivityStartTime"].Value;
                    detailsForm.ServerActivityStatus = (int) this.TfsActiveRequestsDataGridView.Rows[e.RowIndex].Cells["ServerActivityStatus"].Value;
                    detailsForm.ServerActivityStatusReason = (string) this.TfsActiveRequestsDataGridView.Rows[e.RowIndex].Cells["ServerActivityStatusReason"].Value;
					detailsForm.RemoteAddress = (string) this.TfsActiveRequestsDataGridView.Rows[e.RowIndex].Cells["RemoteAddress"].Value;
                    // DataBoundItem is an ActiveRequest because the binding source holds the
                    // List<ActiveRequest> built by PopulateActiveRequests.
                    detailsForm.ActiveRequest = ((ActiveRequest) this.TfsActiveRequestsDataGridView.Rows[e.RowIndex].DataBoundItem).RequestInformation;

                    detailsForm.ShowDialog();
                }
            }
        }

        private void TrayNotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.ShowNotifications();
        }

        private void showNotificationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowNotifications();
        }

        private void hideIconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TrayNotifyIcon.Visible = false;
        }

        private void NotifyIconContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Checked each time the menu opens, so the items follow the current notification
            // count.
            showNotificationsToolStripMenuItem.Enabled = (_notifications != null && _notifications.Count > 0);
            clearNotificationsToolStripMenuItem.Enabled = (_notifications != null && _notifications.Count > 0);
        }

        private void clearNotificationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lock (this._notificationsSyncLock)
            {
                this._notifications.Clear();
            }

            this.notificationsToolStripSplitButton.Visible = false;
            // Both indicators are hidden because nothing is left to show.
            TrayNotifyIcon.Visible = false;
        }

        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // DataSource is the sorted list from the last successful poll that found requests; it
            // is null when that poll found none or failed.
            Utility.CopyActiveRequestsToClipboard((IEnumerable<ActiveRequest>) this.TfsAdministrationBindingSource.DataSource);
        }

        private void showNotificationsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.ShowNotifications();
        }

        private void notificationsToolStripSplitButton_ButtonClick(object sender, EventArgs e)
        {
            this.ShowNotifications();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // No is the default button, so pressing Enter keeps the application open.
            if (MessageBox.Show("Are you sure you want to exit?", "Exit Program", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        #endregion
        #region <EventListeners>

        private void OnTimedEvent(object sender, EventArgs e)
        {
            try
            {
                // Stopping first keeps ticks from stacking while a slow poll or an error message
                // box is pumping messages.
                this._pollingTimer.Stop();

                // With a refresh interval of 5, ticks 1 to 4 stretch the chart and the fifth tick
                // polls and resets, so a poll happens every fifth tick.
                _currentIntervalValue++;
                if (_currentIntervalValue >= _refreshIntervalInSeconds)
                {
                    this.PopulateActiveRequests(false);
                    _currentIntervalValue = 0;
                }
                else
                {
                    this.StretchLastSample();
                }
            }
            finally
            {
                // StopTimer can run during the poll, for example if the user unchecks auto-refresh
                // while a message box is open, so a null timer is not restarted.
                if (_pollingTimer != null) _pollingTimer.Enabled = true;
            }
        }

		private void SettingsButton_Click(object sender, EventArgs e)
		{
			// The settings live in the executable's .config file next to it.
			string configPath = String.Format("{0}.config", Application.ExecutablePath);

			using (Process p = new Process())
			{
				ProcessStartInfo si = new ProcessStartInfo(); 
				si.CreateNoWindow = true;
				// Shell execution is needed for the "runas" verb, which asks for elevation so the
				// editor can save a file under a protected folder.
				si.UseShellExecute = true;
				si.WindowStyle = ProcessWindowStyle.Maximized;
				si.FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "notepad.exe");
				si.Arguments = configPath;
				si.Verb = "runas";
				p.StartInfo = si;
				
				try
				{
					if (p.Start())
					{
						// Blocks the UI thread until the editor is closed.
						p.WaitForExit();

						MessageBox.Show("You must exit the application and launch it again for some modifications to the settings to take effect.", "Edit Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);

						// Reload refreshes values read on demand, such as ExecutionThresholdType,
						// but the interval, threshold and list size were copied into fields by
						// InitializeForm and keep their old values.
						TFSRequestManager.Properties.Settings.Default.Reload();
					}
				}
				catch (Win32Exception ex)
				{
					// Start throws when the elevation prompt is declined or the editor is missing.
					MessageBox.Show(String.Format("The settings file could not be opened:\r\n{0}", ex.Message), "Error Editing Settings", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
			}
		}

        #endregion
        #region <Methods>

        void InitializeForm()
        {
            this.VersionToolStripStatusLabel.Text = String.Format("  {0}", Application.ProductVersion);

            // Example: a setting of 3 is below 5 and not 0, so the user is told and the interval
            // becomes 0; a setting of 0 passes silently as disabled.
            if (TFSRequestManager.Properties.Settings.Default.RefreshIntervalInSeconds < MINIMUM_REFRESH_INTERVAL_IN_SECONDS &&
                TFSRequestManager.Properties.Settings.Default.RefreshIntervalInSeconds != 0)
            {
                MessageBox.Show(String.Format("RefreshIntervalInSeconds setting ({0}) is less than the minimum allowed: {1}. Resetting to 0.", TFSRequestManager.Properties.Settings.Default.RefreshIntervalInSeconds, MINIMUM_REFRESH_INTERVAL_IN_SECONDS), "Invalid value for RefreshIntervalInSeconds", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                _refreshIntervalInSeconds = 0;
            }
            else
            {
                _refreshIntervalInSeconds = TFSRequestManager.Properties.Settings.Default.RefreshIntervalInSeconds;
            }

            // The field must be set before the checkbox below, because that checkbox's handler
            // reads _refreshIntervalInSeconds.
            AutoRefreshCheckBox.Text = String.Format(AUTOREFRESH_TEMPLATE, _refreshIntervalInSeconds);

            // Assigning Checked raises AutoRefreshCheckBox_CheckedChanged only if the value
            // changes; with an interval of 0 the handler unchecks the box again.
            AutoRefreshCheckBox.Checked = TFSRequestManager.Properties.Settings.Default.DefaultAutoRefreshOn;

            if (TFSRequestManager.Properties.Settings.Default.ExecutionThresholdInSeconds < MINIMUM_EXECUTION_THRESHOLD_IN_SECONDS &&
                TFSRequestManager.Properties.Settings.Default.ExecutionThresholdInSeconds != 0)
            {
                MessageBox.Show(String.Format("ExecutionThresholdInSeconds setting ({0}) is less than the minimum allowed: {1}. Resetting to 0.", TFSRequestManager.Properties.Settings.Default.ExecutionThresholdInSeconds, MINIMUM_EXECUTION_THRESHOLD_IN_SECONDS), "Invalid value for ExecutionThresholdInSeconds", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                _executionThresholdInSeconds = 0;
            }
            else
            {
                _executionThresholdInSeconds = TFSRequestManager.Properties.Settings.Default.ExecutionThresholdInSeconds;
            }

            ShowNotificationsCheckBox.Text = String.Format(NOTIFY_THRESHOLD_TEMPLATE, _executionThresholdInSeconds);

            // As with auto-refresh, the threshold field is set first so
            // ShowNotificationsCheckBox_CheckedChanged sees the validated value.
            ShowNotificationsCheckBox.Checked = TFSRequestManager.Properties.Settings.Default.DefaultNotifyOnExecutionThresholdExceededOn;

            this._maximumNotificationsListSize = TFSRequestManager.Properties.Settings.Default.MaximumNotificationsListSize;
        }

        private void InitializeTimer()
        {
            if (_refreshIntervalInSeconds > 0)
            {
                // Restarts the tick count so the first timed poll comes a full interval after the
                // timer starts.
                _currentIntervalValue = 0;

                if (_pollingTimer != null)
                {
                    // Disposing the old timer before creating a new one leaves only one Tick
                    // subscription, so ticks are not doubled.
                    this.StopTimer();
                }

                _pollingTimer = new Timer();
                _pollingTimer.Tick += this.OnTimedEvent;
                // Ticks once per second; the chart gets one new sample each tick, either stretched
                // or polled.
                _pollingTimer.Interval = 1000;
                _pollingTimer.Enabled = true;
            }
            else
            {
                this.StopTimer();
            }
        }

        private void InitializeChart()
        {
            this._perfSamples = new List<PerfSample>();

            // The inclusive bound adds 301 zero samples, numbered 0 to 300, so the chart starts
            // full width and scrolls as samples are added.
            for (int i = 0; i <= MAXIMUM_SAMPLES_DISPLAYED; ++i)
            {
                this._perfSamples.Add(new PerfSample() { SampleNumber = i, AvgExecutionTime = 0});
            }

            this.RepaintChart();
        }

        private void StretchLastSample()
        {
            if ((AutoRefreshCheckBox.Checked) && (this._refreshIntervalInSeconds > 0))
            {
                // Continues the numbering, for example {SampleNumber 500, AvgExecutionTime 3} is
                // followed by {501, 3}, so the line stays flat between polls.
                long sampleNumber = (this._perfSamples.Count == 0) ? 0 : this._perfSamples[this._perfSamples.Count - 1].SampleNumber + 1;

                double avgExecutionTime = (this._perfSamples.Count == 0) ? 0 : this._perfSamples[this._perfSamples.Count - 1].AvgExecutionTime;

                // Dropping the oldest before adding keeps the count at 301 once the window is
                // full.
                if (this._perfSamples.Count > MAXIMUM_SAMPLES_DISPLAYED)
                {
                    this._perfSamples.RemoveAt(0);
                }

                this._perfSamples.Add(new PerfSample() { SampleNumber = sampleNumber, AvgExecutionTime = avgExecutionTime });

                this.RepaintChart();
            }
        }

        private void AddPerfSample(ActiveRequest[] activeRequests)
        {
            // A manual refresh while auto-refresh is off adds no sample.
            if ((AutoRefreshCheckBox.Checked) && (this._refreshIntervalInSeconds > 0))
            {
                long sampleNumber = (this._perfSamples.Count == 0) ? 0 : this._perfSamples[this._perfSamples.Count - 1].SampleNumber + 1;

                // Stays 0 when the poll found no requests, so an idle server plots a zero sample.
                double avgExecutionTime = 0;

                if (this._perfSamples.Count > MAXIMUM_SAMPLES_DISPLAYED)
                {
                    this._perfSamples.RemoveAt(0);
                }

                if (activeRequests != null)
                {
                    // Read from settings on every poll, so a Reload after editing changes the
                    // plotted statistic without a restart.
                    ExecutionThresholdType requestCalculationType = this.GetExecutionThresholdType();

                    double currentCalculatedExecutionTime = 0;

                    switch (requestCalculationType)
                    {
                        case ExecutionThresholdType.Avg:
                            // ExecutionTime is in milliseconds, as the threshold comparison in
                            // PopulateActiveRequests shows, so dividing by 1000 plots seconds.
                            currentCalculatedExecutionTime = activeRequests.Average(request => request.ExecutionTime / 1000);
                            break;
                        case ExecutionThresholdType.Median:
                            currentCalculatedExecutionTime = activeRequests.Select<ActiveRequest, double>(request => request.ExecutionTime / 1000).Median();
                            break;
                        case ExecutionThresholdType.StdDev:
                            currentCalculatedExecutionTime = activeRequests.Select<ActiveRequest, double>(request => request.ExecutionTime / 1000).StandardDeviation();
                            break;
                        case ExecutionThresholdType.PStdDev:
                            currentCalculatedExecutionTime = activeRequests.Select<ActiveRequest, double>(request => request.ExecutionTime / 1000).StandardDeviationP();
                            break;
                        case ExecutionThresholdType.Variance:
                            currentCalculatedExecutionTime = activeRequests.Select<ActiveRequest, double>(request => request.ExecutionTime / 1000).Variance();
                            break;
                        case ExecutionThresholdType.PVariance:
                            currentCalculatedExecutionTime = activeRequests.Select<ActiveRequest, double>(request => request.ExecutionTime / 1000).VarianceP();
                            break;
                        // Covers Max and any parsed value without its own case.
                        default:
                            currentCalculatedExecutionTime = activeRequests.Max(request => request.ExecutionTime / 1000);
                            break;
                    }

                    // Example: 2.5 becomes 3 rather than the banker's 2.
                    avgExecutionTime = Math.Round(currentCalculatedExecutionTime, MidpointRounding.AwayFromZero);

                    this.PlotModeToolStripStatusLabel.Text = String.Format(PLOT_MODE_FORMAT, Enum.GetName(typeof(ExecutionThresholdType), requestCalculationType));
                }

                this._perfSamples.Add(new PerfSample() { SampleNumber = sampleNumber, AvgExecutionTime = avgExecutionTime });

                this.RepaintChart();
            }
        }

        private ExecutionThresholdType GetExecutionThresholdType()
        {
            // Max is used when the setting is empty, blank or unparseable.
            ExecutionThresholdType value = ExecutionThresholdType.Max;

            string setting = TFSRequestManager.Properties.Settings.Default.ExecutionThresholdType;

            if (!String.IsNullOrWhiteSpace(setting))
            {
                ExecutionThresholdType parsedValue;

                // The parse ignores case, so "median" selects Median; like any Enum.TryParse it
                // also accepts numeric strings.
                if (Enum.TryParse(setting, true, out parsedValue))
                {
                    value = parsedValue;
                }
            }

            return value;
        }

        private void SetStatTypeLabel()
        {
            ExecutionThresholdType type = this.GetExecutionThresholdType();

            this.PlotModeToolStripStatusLabel.Text = String.Format(PLOT_MODE_FORMAT, Enum.GetName(typeof(ExecutionThresholdType), type));
        }

        private void RepaintChart()
        {
            // Rebinds the whole sample list on every call, so each change to _perfSamples must be
            // followed by this call to show up.
            this.PerfChart.DataSource = this._perfSamples;

            this.PerfChart.Series[0].XValueMember = "SampleNumber";

            this.PerfChart.Series[0].YValueMembers = "AvgExecutionTime";

            this.PerfChart.DataBind();
        }

        private void StopTimer()
        {
            if (_pollingTimer != null)
            {
                // Safe to call repeatedly; after the first call the timer is null and nothing
                // happens.
                if (_pollingTimer.Enabled) _pollingTimer.Stop();

                _pollingTimer.Dispose();

                _pollingTimer = null;
            }
        }

        private void PopulateActiveRequests(bool isManualRefresh)
        {
            try
            {
                // The grid is emptied first, so a poll that throws leaves an empty grid and a null
                // binding source.
                TfsActiveRequestsDataGridView.DataSource = null;
                this.TfsAdministrationBindingSource.DataSource = null;

                TfsActiveRequestsDataGridView.Rows.Clear();

                string[] tfsUrls = Utility.GetRemoteAddresses();
                
                // With no configured remote addresses, the address of the default client endpoint
                // is used as the only host.
                if (tfsUrls.Length == 0)
                {
                    using (TfsAdministration.AdministrationWebServiceSoapClient proxy = new TfsAdministration.AdministrationWebServiceSoapClient())
                    {
                        tfsUrls = new[] { proxy.Endpoint.Address.Uri.AbsoluteUri };
                    }
                }

                // Host names are shown in the status strip and title before any query, so they
                // appear even if a query then fails.
                string tfsHostNames = Utility.GetTfsHostNamesForDisplay(tfsUrls);

                this.HostsToolStripStatusLabel.Text = tfsHostNames;

                this.Text = string.Format(TITLE_TEMPLATE, tfsHostNames);

                bool addedErrorNotification = false;
                List<ActiveRequest> activeRequests = new List<ActiveRequest>();

                foreach (string tfsUrl in tfsUrls)
                {
                    // Each host gets its own client built from the named endpoint configuration
                    // with the URL overriding the address. An exception from any host sends the
                    // whole poll to the catch block, and requests collected from earlier hosts are
                    // not shown.
                    using (TfsAdministration.AdministrationWebServiceSoapClient proxy = new TfsAdministration.AdministrationWebServiceSoapClient("AdministrationWebServiceSoap", tfsUrl))
                    {
                        Guid[] hostIds = Utility.GetHostIdFromUri(Utility.GetTfsHostNameFromServiceUri(tfsUrl));

                        TfsAdministration.TeamFoundationServiceHostActivity[] hostActivities = proxy.QueryActiveRequests(hostIds, true);

                        if (hostActivities != null && hostActivities.Length > 0)
                        {
                            foreach (TfsAdministration.TeamFoundationServiceHostActivity hostActivity in hostActivities)
                            {
                                if (hostActivity != null && hostActivity.ActiveRequests != null &&
                                    hostActivity.ActiveRequests.Length > 0)
                                {
                                    foreach (TfsAdministration.TeamFoundationRequestInformation requestInformation in
                                        hostActivity.ActiveRequests)
                                    {
                                        ActiveRequest activeRequest = new ActiveRequest()
                                        {
                                            RequestId = requestInformation.RequestId,
                                            MethodName = requestInformation.MethodName,
                                            UserName = requestInformation.UserName,
                                            StartTime = requestInformation.StartTime.ToLocalTime(),
                                            ExecutionTime = requestInformation.ExecutionTime,
                                            QueuedTime = requestInformation.QueuedTime,
                                            Queued = requestInformation.Queued,
                                            RemoteComputer = requestInformation.RemoteComputer,
                                            RemotePort = requestInformation.RemotePort,
                                            HostId = hostActivity.Id,
                                            ServerActivityName = hostActivity.Name,
                                            ServerActivityStartTime = hostActivity.StartTime.ToLocalTime(),
                                            ServerActivityStatus = hostActivity.Status,
                                            ServerActivityStatusReason = hostActivity.StatusReason,
                                            RemoteAddress = tfsUrl,
                                            RequestInformation = requestInformation
                                        };

                                        activeRequests.Add(activeRequest);

                                        // Example: with a threshold of 10, a request at 10001 ms
                                        // is reported and one at exactly 10000 ms is not.
                                        if (this.ShowNotificationsCheckBox.Checked &&
                                            this._executionThresholdInSeconds > 0 &&
                                            requestInformation.ExecutionTime > (_executionThresholdInSeconds * 1000)
                                           )
                                        {
                                            this.AddActiveRequestNotification(activeRequest);

                                            addedErrorNotification = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (activeRequests.Count > 0)
                {
                    TfsActiveRequestsDataGridView.AutoGenerateColumns = true;

                    // The longest-running requests come first.
                    this.TfsAdministrationBindingSource.DataSource = activeRequests.OrderByDescending(request => request.ExecutionTime).ToList();

                    TfsActiveRequestsDataGridView.DataSource = this.TfsAdministrationBindingSource;

                    TfsActiveRequestsDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                    TfsActiveRequestsDataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;

                    // The raw request object stays on the row for the details form but is not
                    // shown as a column.
                    this.TfsActiveRequestsDataGridView.Columns["RequestInformation"].Visible = false;

                    this.AddPerfSample(activeRequests.ToArray());
                }
                else
                {
                    this.AddPerfSample(null);
                }

                DateTime now = DateTime.Now;
                // Items[0] is the first status label; it changes only when the poll succeeds.
                this.RequestsStatusStrip.Items[0].Text = string.Format(LAST_UPDATED_TEMPLATE, now.ToLongDateString(), now.ToLongTimeString());

                if (addedErrorNotification)
                {
                    this.notificationsToolStripSplitButton.Visible = true;

                    // The balloon is shown only when the icon was hidden, so polls that keep
                    // breaching while it is still visible do not pop it again until the
                    // notifications are cleared or the icon is hidden.
                    if (!TrayNotifyIcon.Visible)
                    {
                        TrayNotifyIcon.Visible = true;

                        TrayNotifyIcon.ShowBalloonTip(5000, "TFS Request Manager - Threshold Exceeded", "One or more notifications were added due to exceeding the execution time threshold.\r\nClick 'View Notifications' to view the notifications list.", ToolTipIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                // A manual refresh, or any poll with notifications off, reports the error in a
                // modal box; otherwise it is recorded quietly as a notification.
                if (isManualRefresh || !ShowNotificationsCheckBox.Checked)
                {
                    MessageBox.Show(String.Format("An error occurred while populating active requests:\r\n{0}\r\n{1}", ex.Message, ex.StackTrace), "Error Populating Active Requests", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    AddErrorNotification(ex);

                    this.notificationsToolStripSplitButton.Visible = true;

                    TrayNotifyIcon.Visible = true;

                    lock (this._lastErrorAddedSyncLock)
                    {
                        // Limits error balloons to one per 60 seconds: an error 30 seconds after
                        // the last balloon gets none, and one 61 seconds after gets one.
                        if (this._lastErrorAddedDateTime.AddSeconds(60) < DateTime.Now)
                        {
                            TrayNotifyIcon.ShowBalloonTip(5000, "TFS Request Manager - Error Occurred", String.Format("{0}.\r\nClick 'View Notifications' to view the error details.", ex.Message), ToolTipIcon.Error);

                            this._lastErrorAddedDateTime = DateTime.Now;
                        }
                    }
                }
            }
        }

        private void AddActiveRequestNotification(ActiveRequest currentActiveRequest)
        {
            lock (this._notificationsSyncLock)
            {
                // At the cap, the oldest key, Keys[0] in insertion order, is removed with all its
                // messages before the new one is added.
                if (this._notifications.Count >= this._maximumNotificationsListSize)
                {
                    this._notifications.Remove(this._notifications.Keys[0]);
                }

                // The message contains the threshold and the request's string form.
                this._notifications.Add(DateTime.Now.ToString(), String.Format(THRESHOLD_EXCEEDED_TEMPLATE, this._executionThresholdInSeconds, currentActiveRequest));
            }
        }

        private void AddErrorNotification(Exception exception)
        {
            lock (this._notificationsSyncLock)
            {
                if (this._notifications.Count >= this._maximumNotificationsListSize)
                {
                    this._notifications.Remove(this._notifications.Keys[0]);
                }

                // Errors share the same capped collection as threshold breaches, so many errors
                // can push out older breach notifications.
                this._notifications.Add(DateTime.Now.ToString(), String.Format(WEB_SERVICE_ERROR_TEMPLATE, exception.Message, exception.StackTrace));
            }
        }

        private void ShowNotifications()
        {
            // Brings the main window forward first, so the modal dialog opens over it when called
            // from the tray icon.
            this.Activate();

            // The dialog is given the live collection, not a copy.
            new Notifications { NotificationMessages = this._notifications }.ShowDialog();
        }

        #endregion
    }
}
