/*
 * Drives the main form through settings and clicks to check how it reads its configuration and
 * lists active requests. Each test seeds named settings through Harness.ShowMainForm, acts on
 * controls found by name, and then disposes the form and any server it started. Harness.Answering
 * answers the message boxes raised during an action with OK and returns their captions, so a test
 * can assert which errors were reported and in what order.
 */
namespace TFSRequestManager.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using TfsAdministrationService;
    using Xunit;

    public class ListingTests
    {
        [Fact]
        public void StartPutsTheConfiguredIntervalAndThresholdIntoTheCheckBoxes()
        {
            // Seven and 42 pass their minimum checks, so both values appear unchanged in the
            // captions, and the notifications box ends up ticked although no setting here asks for
            // it.
            MainForm form = Harness.ShowMainForm("RefreshIntervalInSeconds", 7, "ExecutionThresholdInSeconds", 42);

            Assert.Equal("Auto-refresh every 7 seconds", Harness.Get<CheckBox>(form, "AutoRefreshCheckBox").Text);
            Assert.Equal("Notify when execution exceeds 42 seconds", Harness.Get<CheckBox>(form, "ShowNotificationsCheckBox").Text);
            Assert.True(Harness.Get<CheckBox>(form, "ShowNotificationsCheckBox").Checked);
            Harness.Dispose(form);
        }

        [Fact]
        public void SettingsBelowTheirMinimumAreReportedAndForcedToZeroWhichUnticksTheBoxes()
        {
            MainForm form = null;

            // An interval of 3 is below its minimum and a threshold of -1 is below its own. Each
            // raises one box, in this order, and is replaced by 0, so auto-refresh stays off even
            // though DefaultAutoRefreshOn is true.
            List<string> captions = Harness.Answering(DialogResult.OK, () => form = Harness.ShowMainForm(
                "RefreshIntervalInSeconds", 3, "DefaultAutoRefreshOn", true, "ExecutionThresholdInSeconds", -1));

            Assert.Equal(new[] { "Invalid value for RefreshIntervalInSeconds", "Invalid value for ExecutionThresholdInSeconds" }, captions);
            Assert.Equal("Auto-refresh every 0 seconds", Harness.Get<CheckBox>(form, "AutoRefreshCheckBox").Text);
            Assert.False(Harness.Get<CheckBox>(form, "AutoRefreshCheckBox").Checked);
            Assert.False(Harness.Get<CheckBox>(form, "ShowNotificationsCheckBox").Checked);
            Harness.Dispose(form);
        }

        [Fact]
        public void RefreshListsTheRequestsLongestFirstAndNamesTheHost()
        {
            AdministrationService server;
            // The server lists requests with ids 1 to 3, and the grid must show them by descending
            // execution time, which gives 3, 2, 1.
            string url = Harness.StartServer(out server);
            MainForm form = Harness.ShowMainForm("RemoteAddresses", url);

            Harness.Click(form, "RefreshButton");

            DataGridView grid = Harness.Get<DataGridView>(form, "TfsActiveRequestsDataGridView");
            Assert.Equal(new object[] { 3L, 2L, 1L }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["RequestId"].Value));
            // The host of the configured URL goes into the title in brackets and into the second
            // status strip item, while the first item carries the refresh time.
            Assert.Equal("TFS Request Manager [127.0.0.1]", form.Text);
            Assert.Equal("127.0.0.1", Harness.Get<StatusStrip>(form, "RequestsStatusStrip").Items[1].Text);
            Assert.StartsWith("Last updated: ", Harness.Get<StatusStrip>(form, "RequestsStatusStrip").Items[0].Text);
            Harness.Dispose(form);
            server.Dispose();
        }

        [Fact]
        public void AnUnreachableServerIsReportedInAMessageBox()
        {
            // Nothing listens on a free port, so the call to this address fails.
            MainForm form = Harness.ShowMainForm("RemoteAddresses", String.Format("http://127.0.0.1:{0}/admin.asmx", Harness.FreePort()));

            List<string> captions = Harness.Answering(DialogResult.OK, () => Harness.Click(form, "RefreshButton"));

            // A manual refresh reports the failure in exactly one box and leaves the grid empty.
            Assert.Equal(new[] { "Error Populating Active Requests" }, captions);
            Assert.Equal(0, Harness.Get<DataGridView>(form, "TfsActiveRequestsDataGridView").Rows.Count);
            Harness.Dispose(form);
        }

        [Fact]
        public void HostIdsFilterTheHostsThatAServerReports()
        {
            AdministrationService server;
            string url = Harness.StartServer(out server);
            MainForm form = Harness.ShowMainForm("RemoteAddresses", url, "HostIds", String.Format("other=; 127.0.0.1={0}", Harness.CollectionHostId));

            Harness.Click(form, "RefreshButton");
            Assert.Equal(new object[] { 3L, 2L }, Harness.Get<DataGridView>(form, "TfsActiveRequestsDataGridView").Rows.Cast<DataGridViewRow>().Select(row => row.Cells["RequestId"].Value));

            // An id the server does not know comes back as a nil entry, which lists nothing.
            Properties.Settings.Default["HostIds"] = String.Format("127.0.0.1={0}", Guid.NewGuid());
            // No box is raised, so an unknown id is not treated as an error.
            List<string> captions = Harness.Answering(DialogResult.OK, () => Harness.Click(form, "RefreshButton"));
            Assert.Empty(captions);
            Assert.Equal(0, Harness.Get<DataGridView>(form, "TfsActiveRequestsDataGridView").Rows.Count);
            Harness.Dispose(form);
            server.Dispose();
        }

        [Fact]
        public void UtilityReadsTheAddressAndHostIdSettings()
        {
            // Reload discards values set by earlier tests, so the saved default yields no
            // addresses.
            Properties.Settings.Default.Reload();
            Assert.Empty(Utility.GetRemoteAddresses());

            // Spaces are trimmed, empty segments between semicolons are dropped, and the case
            // inside each URL is kept.
            Properties.Settings.Default["RemoteAddresses"] = " http://one:8080/a.asmx ; ;http://Two/b.asmx;";
            Assert.Equal(new[] { "http://one:8080/a.asmx", "http://Two/b.asmx" }, Utility.GetRemoteAddresses());
            // Display names are the lowercased hosts joined by a comma and a space, without
            // scheme, port or path.
            Assert.Equal("one, two", Utility.GetTfsHostNamesForDisplay(Utility.GetRemoteAddresses()));

            Guid first = Guid.NewGuid(), second = Guid.NewGuid(), third = Guid.NewGuid();
            // One host may list several ids separated by commas, and hosts are separated by
            // semicolons. Host names match regardless of case.
            Properties.Settings.Default["HostIds"] = String.Format("ONE={0}, {1} ; two={2}", first, second, third);
            Assert.Equal(new[] { first, second }, Utility.GetHostIdFromUri("one"));
            Assert.Equal(new[] { third }, Utility.GetHostIdFromUri("TWO"));
            // A host with no entry yields null, not an empty list.
            Assert.Null(Utility.GetHostIdFromUri("three"));
            // Reloading again keeps the changed values from leaking into later tests.
            Properties.Settings.Default.Reload();
        }

        [Fact]
        public void WithNoAddressesTheDefaultEndpointIsPolled()
        {
            // No settings are passed, so the address list is empty and the form falls back to a
            // default endpoint.
            MainForm form = Harness.ShowMainForm();

            // Whether or not a server answers there, the title names the default endpoint's host.
            Harness.Answering(DialogResult.OK, () => Harness.Click(form, "RefreshButton"));

            Assert.Equal("TFS Request Manager [localhost]", form.Text);
            Harness.Dispose(form);
        }
    }
}
