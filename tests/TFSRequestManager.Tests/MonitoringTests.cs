/*
 * Checks the timed polling, charting and notification behaviour of the main form against a live
 * administration server. The constructor starts one server and a form with a five-second interval,
 * a 30-second threshold, notifications on and room for a single notification, and Dispose tears
 * both down after each test. Private helpers reach the form's private fields and handlers by name.
 * This lets a test fire timer ticks directly, force the next tick to poll, and read the plotted
 * samples and stored notifications without waiting on real time.
 */
namespace TFSRequestManager.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    using Microsoft.TeamFoundation.Common;
    using TfsAdministrationService;
    using Xunit;

    public class MonitoringTests : IDisposable
    {
        private readonly AdministrationService _server;

        private readonly MainForm _form;

        public MonitoringTests()
        {
            string url = Harness.StartServer(out this._server);
            // A list size of 1 lets the notification test see an older entry pushed out by a newer
            // one.
            this._form = Harness.ShowMainForm("RemoteAddresses", url, "RefreshIntervalInSeconds", 5, "ExecutionThresholdInSeconds", 30, "DefaultNotifyOnExecutionThresholdExceededOn", true, "MaximumNotificationsListSize", 1);
        }

        public void Dispose()
        {
            Harness.Dispose(this._form);
            this._server.Dispose();
        }

        private NameValueCollection Notifications
        {
            get { return Harness.Get<NameValueCollection>(this._form, "_notifications"); }
        }

        private void Tick()
        {
            // Invokes the timer handler directly, so no real timer or message loop is needed.
            Harness.Call(this._form, "OnTimedEvent", null, EventArgs.Empty);
        }

        /// <summary>
        /// The fifth tick after the last poll, which polls.
        /// </summary>
        private void TimedPoll()
        {
            // Setting the counter to 4 makes the next tick the fifth of a five-second interval,
            // and that tick polls instead of repeating the last sample.
            Harness.Set(this._form, "_currentIntervalValue", 4);
            this.Tick();
        }

        private List<PerfSample> PlottedSamples()
        {
            Control chart = Harness.Get<Control>(this._form, "PerfChart");
            // The chart is read by reflection on its DataSource property, so the test relies only
            // on the plotted list.
            return (List<PerfSample>)chart.GetType().GetProperty("DataSource").GetValue(chart);
        }

        [Fact]
        public void AutoRefreshPlotsTheChosenStatisticOfEachPoll()
        {
            Harness.Get<CheckBox>(this._form, "AutoRefreshCheckBox").Checked = true;

            Assert.True(Harness.Get<Control>(this._form, "PerfChart").Visible);
            Assert.False(Harness.Get<Label>(this._form, "GraphInstructionsLabel").Visible);
            // Enabling auto-refresh shows the chart, hides the instructions and fills a window of
            // 301 samples before any poll.
            Assert.Equal(301, this.PlottedSamples().Count);

            // Ticks 1 to 4 repeat the last value one sample further on; tick 5 polls.
            BindingSource listed = Harness.Get<BindingSource>(this._form, "TfsAdministrationBindingSource");
            for (int tick = 1; tick < 5; tick++)
            {
                PerfSample last = this.PlottedSamples().Last();
                this.Tick();
                // Ticks that do not poll never bind a request list.
                Assert.Null(listed.DataSource);
                // The count stays at 301 while the last sample number advances, so each new sample
                // takes the place of the oldest.
                Assert.Equal(301, this.PlottedSamples().Count);
                Assert.Equal(last.SampleNumber + 1, this.PlottedSamples().Last().SampleNumber);
                Assert.Equal(last.AvgExecutionTime, this.PlottedSamples().Last().AvgExecutionTime);
            }

            this.Tick();
            // The fifth tick polls the server, which lists three requests.
            Assert.Equal(3, ((List<ActiveRequest>)listed.DataSource).Count);

            Func<double[], double> max = values => values.Max();
            // With three values, the median is the middle one after sorting.
            Func<double[], double> median = values => values.OrderBy(value => value).ElementAt(1);
            // The sample standard deviation divides the summed squared deviations by n - 1, which
            // is 2 for three values.
            Func<double[], double> sampleStandardDeviation = values => Math.Sqrt(values.Sum(value => Math.Pow(value - values.Average(), 2)) / 2);
            // An unrecognised ExecutionThresholdType plots the maximum, and the status strip names
            // the mode actually used, here "Max".
            var cases = new[] { Tuple.Create("unknown", "Max", max), Tuple.Create("Median", "Median", median), Tuple.Create("StdDev", "StdDev", sampleStandardDeviation) };

            foreach (var statistic in cases)
            {
                Properties.Settings.Default["ExecutionThresholdType"] = statistic.Item1;
                this.TimedPoll();

                double[] seconds = ((List<ActiveRequest>)listed.DataSource).Select(request => (double)(request.ExecutionTime / 1000)).ToArray();
                // The three times must differ, or max, median and deviation could coincide and the
                // check could not tell them apart.
                Assert.Equal(3, seconds.Distinct().Count());
                // The plotted value is the statistic rounded half away from zero, so 2.5 seconds
                // would plot as 3.
                Assert.Equal(Math.Round(statistic.Item3(seconds), MidpointRounding.AwayFromZero), this.PlottedSamples().Last().AvgExecutionTime);
                Assert.Equal("Plot Mode: " + statistic.Item2, Harness.Get<StatusStrip>(this._form, "RequestsStatusStrip").Items[2].Text);
            }

            // A poll of two servers lists the requests of both and plots one sample.
            AdministrationService second;
            // Appending a second server's URL to the address list makes the next poll query both
            // servers.
            Properties.Settings.Default["RemoteAddresses"] = Properties.Settings.Default.RemoteAddresses + ";" + Harness.StartServer(out second);
            long lastSampleNumber = this.PlottedSamples().Last().SampleNumber;
            this.TimedPoll();
            second.Dispose();
            Assert.Equal(6, ((List<ActiveRequest>)listed.DataSource).Count);
            // The requests of both servers feed a single sample, so the sample number advances by
            // one, not two.
            Assert.Equal(lastSampleNumber + 1, this.PlottedSamples().Last().SampleNumber);

            Harness.Get<CheckBox>(this._form, "AutoRefreshCheckBox").Checked = false;
            // Turning auto-refresh off drops the timer, hides the chart and empties the sample
            // list.
            Assert.Null(Harness.Get<System.Windows.Forms.Timer>(this._form, "_pollingTimer"));
            Assert.False(Harness.Get<Control>(this._form, "PerfChart").Visible);
            Assert.Empty(Harness.Get<List<PerfSample>>(this._form, "_perfSamples"));
        }

        [Fact]
        public void AThresholdHitAndAFailingTimedPollAddNotificationsUpToTheListSize()
        {
            Harness.Click(this._form, "RefreshButton");

            string message = this.Notifications.GetValues(0).Single();
            // Request 3 runs longer than the 30-second threshold, so a manual refresh records one
            // message naming its id, method, user, computer and time.
            Assert.StartsWith("Threshold exceeded [30]: Request Id: 3, Method: QueryWorkItems, User: u3, Remote Computer: c3, Execution Time: 6", message);
            // A stored notification makes both the split button and the tray icon visible.
            Assert.True(Harness.Get<ToolStripSplitButton>(this._form, "notificationsToolStripSplitButton").Visible);
            Assert.True(Harness.Get<NotifyIcon>(this._form, "TrayNotifyIcon").Visible);

            // A second later the error gets a key of its own, and the threshold hit is dropped.
            Thread.Sleep(1100);
            Harness.Get<CheckBox>(this._form, "AutoRefreshCheckBox").Checked = true;
            this._server.Dispose();
            // Once the server is gone, the timed poll fails without raising a box, unlike a manual
            // refresh, and records the error instead.
            List<string> captions = Harness.Answering(DialogResult.OK, this.TimedPoll);

            Assert.Empty(captions);
            // With room for only one notification, the error replaces the threshold message.
            Assert.Single(this.Notifications);
            Assert.StartsWith("Error Occurred: Message: ", this.Notifications.GetValues(0).Single());
        }

        [Fact]
        public void TheNotificationsDialogListsEachMessageWithItsTime()
        {
            // Two messages share a key and one has its own, to check that every value under a key
            // gets its own row.
            NameValueCollection notifications = new NameValueCollection { { "10:00:01", "first" }, { "10:00:01", "second" }, { "10:00:02", "third" } };
            Harness.Set(this._form, "_notifications", notifications);
            string[] rows = null;

            Harness.WhileModal(() => Harness.Get<ToolStripSplitButton>(this._form, "notificationsToolStripSplitButton").PerformButtonClick(), dialog =>
            {
                rows = Harness.Get<ListView>(dialog, "NotificationsListView").Items.Cast<ListViewItem>().Select(item => item.Text + " " + item.SubItems[1].Text).ToArray();
                dialog.Close();
            });

            // Rows keep the order of insertion and repeat the key for each message stored under
            // it.
            Assert.Equal(new[] { "10:00:01 first", "10:00:01 second", "10:00:02 third" }, rows);
        }

        [Fact]
        public void TheTrayMenuClearsTheNotificationsAndHidesTheIcon()
        {
            Harness.Click(this._form, "RefreshButton");
            ToolStripMenuItem show = Harness.Get<ToolStripMenuItem>(this._form, "showNotificationsToolStripMenuItem");
            ToolStripMenuItem clear = Harness.Get<ToolStripMenuItem>(this._form, "clearNotificationsToolStripMenuItem");

            // The opening handler enables the show and clear items only while notifications exist.
            Harness.Call(this._form, "NotifyIconContextMenuStrip_Opening", null, new CancelEventArgs());
            Assert.True(show.Enabled && clear.Enabled);

            // Clearing empties the store and hides both the split button and the tray icon.
            clear.PerformClick();
            Assert.Empty(this.Notifications);
            Assert.False(Harness.Get<ToolStripSplitButton>(this._form, "notificationsToolStripSplitButton").Visible);
            Assert.False(Harness.Get<NotifyIcon>(this._form, "TrayNotifyIcon").Visible);

            Harness.Call(this._form, "NotifyIconContextMenuStrip_Opening", null, new CancelEventArgs());
            Assert.False(show.Enabled || clear.Enabled);

            // The icon is made visible by hand, so the hide item is tested on its own.
            Harness.Get<NotifyIcon>(this._form, "TrayNotifyIcon").Visible = true;
            Harness.Get<ToolStripMenuItem>(this._form, "hideIconToolStripMenuItem").PerformClick();
            Assert.False(Harness.Get<NotifyIcon>(this._form, "TrayNotifyIcon").Visible);
        }

        [Fact]
        public void StatisticsHandleEvenCountsSingleValuesAndEmptyInput()
        {
            // The mean is 5 and the squared deviations sum to 32. That gives a population variance
            // of 32 / 8 = 4, a deviation of 2 and a sample variance of 32 / 7, and for this even
            // count the median is (4 + 5) / 2 = 4.5.
            double[] values = { 2, 4, 4, 4, 5, 5, 7, 9 };

            Assert.Equal(4.5, values.Median());
            Assert.Equal(4, values.VarianceP());
            Assert.Equal(2, values.StandardDeviationP());
            Assert.Equal(32.0 / 7, values.Variance(), 12);
            // A single value gives a sample variance of 0 rather than dividing by n - 1 = 0.
            Assert.Equal(0, new double[] { 3 }.Variance());
            Assert.Equal(0, new double[] { 3 }.StandardDeviation());

            Func<IEnumerable<double>, double>[] statistics = { StatisticsExtensions.Median, StatisticsExtensions.Variance, StatisticsExtensions.VarianceP, StatisticsExtensions.StandardDeviation, StatisticsExtensions.StandardDeviationP };
            // All five statistics throw on empty input rather than returning 0 or NaN.
            Assert.All(statistics, statistic => Assert.Throws<InvalidOperationException>(() => statistic(new double[0])));
        }
    }
}
