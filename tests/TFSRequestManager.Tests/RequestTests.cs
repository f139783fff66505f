/*
 * Tests the main form's active-request grid and its details dialog against a server that is
 * started fresh for each test. The form is driven through Harness by control and handler names,
 * without simulated mouse input. The constructor points the form's RemoteAddresses setting at that
 * server's URL, and Dispose closes the form and then stops the server. Message boxes are answered
 * through Harness.Answering, which returns the captions it saw so each test can check which
 * prompts appeared. The assertions expect the server to list three requests, with request 3 first.
 */
namespace TFSRequestManager.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using TfsAdministrationService;
    using Xunit;

    public class RequestTests : IDisposable
    {
        private readonly AdministrationService _server;

        private readonly string _url;

        private readonly MainForm _form;

        public RequestTests()
        {
            // StartServer hands back the server through the out parameter and returns its URL,
            // which later assertions compare against the RemoteAddress column.
            this._url = Harness.StartServer(out this._server);
            this._form = Harness.ShowMainForm("RemoteAddresses", this._url);
        }

        public void Dispose()
        {
            Harness.Dispose(this._form);
            this._server.Dispose();
        }

        private DataGridView Grid
        {
            get { return Harness.Get<DataGridView>(this._form, "TfsActiveRequestsDataGridView"); }
        }

        /// <summary>
        /// Calls the grid's double-click handler directly for cell (0,0), so the grid must already
        /// be filled by a refresh; WhileModal hands the details form to onDetails while it is shown
        /// modally.
        /// </summary>
        private void DoubleClickFirstRow(Action<Form> onDetails)
        {
            Harness.WhileModal(() => Harness.Call(this._form, "TfsActiveRequestsDataGridView_CellDoubleClick", this.Grid, new DataGridViewCellEventArgs(0, 0)), onDetails);
        }

        [Fact]
        public void DoubleClickingARowShowsEveryFieldAndTheParameters()
        {
            Harness.Click(this._form, "RefreshButton");
            // These are assigned inside the callback and checked only after the modal dialog has
            // returned.
            Dictionary<string, string> fields = null;
            string[] parameter = null;

            this.DoubleClickFirstRow(details =>
            {
                // Keys are each item's label and values its second column; ToDictionary throws if
                // two items share a label.
                fields = Harness.Get<ListView>(details, "DetailsListView").Items.Cast<ListViewItem>().ToDictionary(item => item.Text, item => item.SubItems[1].Text);
                DataGridViewRow row = Harness.Get<DataGridView>(details, "ParametersDataGridView").Rows[0];
                parameter = new[] { (string)row.Cells["Key"].Value, (string)row.Cells["Value"].Value };
                details.Close();
            });

            Assert.Equal("3", fields["Request Id"]);
            Assert.Equal("QueryWorkItems", fields["Method Name"]);
            Assert.Equal("Yes", fields["Queued"]);
            Assert.Equal(Harness.CollectionHostId.ToString(), fields["Host Id"]);
            Assert.Equal("DefaultCollection", fields["Server Activity Name"]);
            Assert.Equal("running", fields["Server Activity Status Reason"]);
            Assert.Equal(this._url, fields["RemoteAddress"]);
            Assert.Equal(new[] { "wiql", "select 1" }, parameter);
        }

        [Fact]
        public void DetailsWithoutARequestAreReportedAndClosed()
        {
            // Has no ActiveRequest set, so showing it should raise exactly one message box and
            // leave the form hidden once that box is answered.
            using (DetailsForm details = new DetailsForm())
            {
                List<string> captions = Harness.Answering(DialogResult.OK, () => details.ShowDialog());

                Assert.Single(captions);
                Assert.False(details.Visible);
            }
        }

        [Fact]
        public void CancellingARequestRemovesItFromTheServer()
        {
            Harness.Click(this._form, "RefreshButton");
            List<string> captions = new List<string>();

            this.DoubleClickFirstRow(details =>
            {
                captions.AddRange(Harness.Answering(DialogResult.Yes, () => Harness.Click(details, "CancelRequestButton")));
            });

            Assert.Equal(new[] { "Cancel Request" }, captions);
            Harness.Click(this._form, "RefreshButton");
            // Cancelling request 3 leaves 2 and 1 in their listed order; they are compared as long
            // values because that is the type of the bound RequestId cells.
            Assert.Equal(new object[] { 2L, 1L }, this.Grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["RequestId"].Value));
        }

        [Fact]
        public void NoKeepsTheRequestAndAFailedCancelKeepsTheDialogOpen()
        {
            Harness.Click(this._form, "RefreshButton");
            ActiveRequest listed = (ActiveRequest)this.Grid.Rows[0].DataBoundItem;

            // Built non-modally from the first row's bound item so the test can keep using it
            // after each button press.
            using (DetailsForm details = new DetailsForm { HostId = listed.HostId, RemoteAddress = listed.RemoteAddress, ActiveRequest = listed.RequestInformation })
            {
                details.Show();

                // Answering No keeps all three requests on the server.
                Assert.Equal(new[] { "Cancel Request" }, Harness.Answering(DialogResult.No, () => Harness.Click(details, "CancelRequestButton")));
                Harness.Click(this._form, "RefreshButton");
                Assert.Equal(3, this.Grid.Rows.Count);

                // The server lists no request 99, so a confirmed cancel fails, an error box
                // follows, and the dialog stays open.
                details.ActiveRequest.RequestId = 99;
                Assert.Equal(new[] { "Cancel Request", "Error Cancelling Request" }, Harness.Answering(DialogResult.Yes, () => Harness.Click(details, "CancelRequestButton")));
                Assert.True(details.Visible);
            }
        }

        [Fact]
        public void CopyPutsAHeaderAndOneLinePerListedRequestOnTheClipboard()
        {
            // With nothing listed yet, copying must leave this marker text on the clipboard.
            Clipboard.SetText("unchanged");
            Harness.Get<ToolStripMenuItem>(this._form, "copyToClipboardToolStripMenuItem").PerformClick();
            Assert.Equal("unchanged", Clipboard.GetText());

            Harness.Click(this._form, "RefreshButton");
            Harness.Get<ToolStripMenuItem>(this._form, "copyToClipboardToolStripMenuItem").PerformClick();

            string[] lines = Clipboard.GetText().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            // One header line plus three rows; a trailing newline would show up here as an empty
            // fifth element, because StringSplitOptions.None keeps it.
            Assert.Equal(4, lines.Length);
            Assert.StartsWith("RequestId\tMethodName\tUserName\tStartTime\tExecutionTime", lines[0]);
            Assert.EndsWith("ServerActivityStatusReason\tRemoteAddress", lines[0]);
            Assert.StartsWith("3\tQueryWorkItems\tu3\t", lines[1]);
            Assert.EndsWith("\trunning\t" + this._url, lines[1]);

            // After a refresh that lists nothing, nothing is copied.
            using (TFSRequestManager.TfsAdministration.AdministrationWebServiceSoapClient client = new TFSRequestManager.TfsAdministration.AdministrationWebServiceSoapClient("AdministrationWebServiceSoap", this._url))
            {
                // ToList takes a snapshot of the rows first, then each request is cancelled
                // directly through the SOAP client, so the next refresh lists nothing.
                foreach (ActiveRequest request in this.Grid.Rows.Cast<DataGridViewRow>().Select(row => (ActiveRequest)row.DataBoundItem).ToList())
                {
                    client.CancelRequest(request.HostId, request.RequestId, "test");
                }
            }

            Harness.Click(this._form, "RefreshButton");
            Assert.Empty(this.Grid.Rows.Cast<DataGridViewRow>());
            Clipboard.SetText("unchanged");
            Harness.Get<ToolStripMenuItem>(this._form, "copyToClipboardToolStripMenuItem").PerformClick();
            Assert.Equal("unchanged", Clipboard.GetText());
        }
    }
}
