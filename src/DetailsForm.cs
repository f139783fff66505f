/*
 * Shows one server request's details in a dialog and lets the user cancel that request through the
 * administration SOAP service. The caller sets ActiveRequest and the host and activity properties
 * before showing the form. On Load, those values become Key/Value rows in the list view, and any
 * request parameters are bound to the grid. The Cancel Request button asks for confirmation, then
 * calls CancelRequest at RemoteAddress with HostId and the request id. If that call fails, the
 * form stays open and shows the error.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

namespace TFSRequestManager
{
    /// <summary>
    /// Read-only details dialog for a single request, plus a cancel action; its state comes only
    /// through the public properties below.
    /// </summary>
    public class DetailsForm : Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView DetailsListView;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView ParametersDataGridView;
        private System.Windows.Forms.BindingSource ParametersBindingSource;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button CancelRequestButton;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button CloseButton;

        /// <summary>
        /// The request being shown; if it is null when the form loads, the form closes itself
        /// instead of showing anything.
        /// </summary>
        private TfsAdministration.TeamFoundationRequestInformation activeRequest;

        /// <summary>
        /// Shown in the list and also passed as the host argument to CancelRequest.
        /// </summary>
        private Guid hostId;

        /// <summary>
        /// These activity values are not part of the request object, so the caller supplies them
        /// separately and Load only displays them.
        /// </summary>
        private string serverActivityName;

        private DateTime serverActivityStartTime;

        private int serverActivityStatus;

        private string serverActivityStatusReason;

        /// <summary>
        /// Both shown in the list and used as the service endpoint address when cancelling.
        /// </summary>
        private string remoteAddress;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Read only once, in DetailsForm_Load, so setting it after the form has loaded does not
        /// update the display.
        /// </summary>
        public TfsAdministration.TeamFoundationRequestInformation ActiveRequest
        {
            get
            {
                return this.activeRequest;
            }
            set
            {
                this.activeRequest = value;
            }
        }
        public Guid HostId
        {
            get
            {
                return this.hostId;
            }
            set
            {
                this.hostId = value;
            }
        }
        public string ServerActivityName
        {
            get
            {
                return this.serverActivityName;
            }
            set
            {
                this.serverActivityName = value;
            }
        }
        public DateTime ServerActivityStartTime
        {
            get
            {
                return this.serverActivityStartTime;
            }
            set
            {
                this.serverActivityStartTime = value;
            }
        }
        public int ServerActivityStatus
        {
            get
            {
                return this.serverActivityStatus;
            }
            set
            {
                this.serverActivityStatus = value;
            }
        }
        public string ServerActivityStatusReason
        {
            get
            {
                return this.serverActivityStatusReason;
            }
            set
            {
                this.serverActivityStatusReason = value;
            }
        }
        public string RemoteAddress
        {
            get
            {
                return this.remoteAddress;
            }
            set
            {
                this.remoteAddress = value;
            }
        }
        public DetailsForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Adds one two-column row per field in a fixed order, so the list's row order is the order
        /// of these statements.
        /// </summary>
        private void DetailsForm_Load(object sender, EventArgs e)
        {
            if (this.ActiveRequest != null)
            {
                // Appends the id to the designer title, for example "Request Details" with id 42
                // gives "Request Details [42]".
                this.Text = this.Text + string.Format(" [{0}]", this.ActiveRequest.RequestId);
                ListViewItem requestIdItem = new ListViewItem("Request Id");
                requestIdItem.SubItems.Add(this.ActiveRequest.RequestId.ToString());
                this.DetailsListView.Items.Add(requestIdItem);
                ListViewItem methodNameItem = new ListViewItem("Method Name");
                methodNameItem.SubItems.Add(this.ActiveRequest.MethodName);
                this.DetailsListView.Items.Add(methodNameItem);
                ListViewItem userNameItem = new ListViewItem("User Name");
                userNameItem.SubItems.Add(this.ActiveRequest.UserName);
                this.DetailsListView.Items.Add(userNameItem);
                ListViewItem startTimeItem = new ListViewItem("Start Time");
                // Converted with ToLocalTime so the start time is shown in this machine's time
                // zone.
                startTimeItem.SubItems.Add(this.ActiveRequest.StartTime.ToLocalTime().ToString());
                this.DetailsListView.Items.Add(startTimeItem);
                ListViewItem executionTimeItem = new ListViewItem("Execution Time (msec)");
                executionTimeItem.SubItems.Add(this.ActiveRequest.ExecutionTime.ToString());
                this.DetailsListView.Items.Add(executionTimeItem);
                ListViewItem queuedItem = new ListViewItem("Queued");
                queuedItem.SubItems.Add(this.ActiveRequest.Queued ? "Yes" : "No");
                this.DetailsListView.Items.Add(queuedItem);
                ListViewItem queuedTimeItem = new ListViewItem("Queued Time");
                queuedTimeItem.SubItems.Add(this.ActiveRequest.QueuedTime.ToString());
                this.DetailsListView.Items.Add(queuedTimeItem);
                ListViewItem remoteComputerItem = new ListViewItem("Remote Computer");
                remoteComputerItem.SubItems.Add(this.ActiveRequest.RemoteComputer);
                this.DetailsListView.Items.Add(remoteComputerItem);
                ListViewItem remotePortItem = new ListViewItem("Remote Port");
                remotePortItem.SubItems.Add(this.ActiveRequest.RemotePort);
                this.DetailsListView.Items.Add(remotePortItem);
                ListViewItem hostIdItem = new ListViewItem("Host Id");
                hostIdItem.SubItems.Add(this.HostId.ToString());
                this.DetailsListView.Items.Add(hostIdItem);
                ListViewItem activityNameItem = new ListViewItem("Server Activity Name");
                activityNameItem.SubItems.Add(this.ServerActivityName);
                this.DetailsListView.Items.Add(activityNameItem);
                ListViewItem activityStartTimeItem = new ListViewItem("Server Activity StartTime");
                activityStartTimeItem.SubItems.Add(this.ServerActivityStartTime.ToString());
                this.DetailsListView.Items.Add(activityStartTimeItem);
                ListViewItem activityStatusItem = new ListViewItem("Server Activity Status");
                // The status is written as its raw integer value.
                activityStatusItem.SubItems.Add(this.ServerActivityStatus.ToString());
                this.DetailsListView.Items.Add(activityStatusItem);
                ListViewItem activityStatusReasonItem = new ListViewItem("Server Activity Status Reason");
                activityStatusReasonItem.SubItems.Add(this.ServerActivityStatusReason);
                this.DetailsListView.Items.Add(activityStatusReasonItem);
                ListViewItem remoteAddressItem = new ListViewItem("RemoteAddress");
                remoteAddressItem.SubItems.Add(this.RemoteAddress);
                this.DetailsListView.Items.Add(remoteAddressItem);
                // The grid is left unbound when Parameters is null or has zero length.
                if (this.ActiveRequest.Parameters != null && this.ActiveRequest.Parameters.Length > 0)
                {
                    this.PopulateParameters(this.ActiveRequest.Parameters);
                }
            }
            else
            {
                // Hiding first means only the message box appears, and closing during Load stops
                // the empty form from being shown.
                this.Hide();
                MessageBox.Show("Invalid active request or request does not exist.");
                this.Close();
            }
        }
        private void CancelRequestButton_Click(object sender, EventArgs e)
        {
            // Button2 is the default, so pressing Enter answers No and does not cancel by
            // accident.
            if (MessageBox.Show("Are you sure you want to cancel this request?", "Cancel Request", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                try
                {
                    // "AdministrationWebServiceSoap" selects the endpoint configuration, and
                    // RemoteAddress overrides its address; the using block disposes the client
                    // after the single call.
                    using (TfsAdministration.AdministrationWebServiceSoapClient administrationWebServiceSoapClient = new TfsAdministration.AdministrationWebServiceSoapClient("AdministrationWebServiceSoap", this.RemoteAddress))
                    {
                        administrationWebServiceSoapClient.CancelRequest(this.HostId, this.ActiveRequest.RequestId, "Cancelled by TFS Request Manager");
                    }
                    // Reached only if CancelRequest returned without throwing, so a failed cancel
                    // keeps the form open for another try.
                    this.Close();
                }
                catch (Exception ex)
                {
                    // Puts both the message and the stack trace in the dialog so the failure can
                    // be diagnosed from the screen.
                    MessageBox.Show(string.Format("An error occurred while cancelling this request:\r\n{0}\r\n{1}", ex.Message, ex.StackTrace), "Error Cancelling Request", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }
        /// <summary>
        /// CloseButton is also the form's CancelButton, so Escape goes through this handler too.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Binds the key/value array through the BindingSource so the grid builds its columns from
        /// the element type's public properties.
        /// </summary>
        private void PopulateParameters(TfsAdministration.KeyValueOfStringString[] parameters)
        {
            // Must be true because the designer defines no columns; without it the grid would stay
            // empty.
            this.ParametersDataGridView.AutoGenerateColumns = true;
            this.ParametersBindingSource.DataSource = parameters;
            this.ParametersDataGridView.DataSource = this.ParametersBindingSource;
            this.ParametersDataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            this.ParametersDataGridView.RowHeadersVisible = false;
        }
        /// <summary>
        /// Disposes the components container, which owns ParametersBindingSource, before the base
        /// form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout with a list panel docked at the top, a grid panel anchored on all
        /// sides in the middle, and a button panel docked at the bottom. Layout is suspended while
        /// properties are set and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailsForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.DetailsListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ParametersDataGridView = new System.Windows.Forms.DataGridView();
            this.ParametersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CancelRequestButton = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.CloseButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ParametersDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParametersBindingSource)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            this.panel1.Controls.Add(this.DetailsListView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(6, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(488, 284);
            this.panel1.TabIndex = 0;
            this.DetailsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.DetailsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailsListView.FullRowSelect = true;
            this.DetailsListView.GridLines = true;
            this.DetailsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.DetailsListView.Location = new System.Drawing.Point(0, 0);
            this.DetailsListView.Name = "DetailsListView";
            this.DetailsListView.Size = new System.Drawing.Size(488, 284);
            this.DetailsListView.TabIndex = 0;
            this.DetailsListView.UseCompatibleStateImageBehavior = false;
            this.DetailsListView.View = System.Windows.Forms.View.Details;
            this.columnHeader1.Text = "Key";
            this.columnHeader1.Width = 160;
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 250;
            this.panel2.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Top);
            this.panel2.Controls.Add(this.ParametersDataGridView);
            this.panel2.Location = new System.Drawing.Point(6, 296);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(488, 260);
            this.panel2.TabIndex = 1;
            this.ParametersDataGridView.AllowUserToAddRows = false;
            this.ParametersDataGridView.AllowUserToDeleteRows = false;
            this.ParametersDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ParametersDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParametersDataGridView.Location = new System.Drawing.Point(0, 0);
            this.ParametersDataGridView.Name = "ParametersDataGridView";
            this.ParametersDataGridView.ReadOnly = true;
            this.ParametersDataGridView.Size = new System.Drawing.Size(488, 260);
            this.ParametersDataGridView.TabIndex = 0;
            this.CancelRequestButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.CancelRequestButton.Location = new System.Drawing.Point(380, 0);
            this.CancelRequestButton.Name = "CancelRequestButton";
            this.CancelRequestButton.Size = new System.Drawing.Size(108, 26);
            this.CancelRequestButton.TabIndex = 2;
            this.CancelRequestButton.Text = "Cancel Request...";
            this.CancelRequestButton.UseVisualStyleBackColor = true;
            this.CancelRequestButton.Click += new System.EventHandler(this.CancelRequestButton_Click);
            this.panel3.Controls.Add(this.CloseButton);
            this.panel3.Controls.Add(this.CancelRequestButton);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(6, 574);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(488, 26);
            this.panel3.TabIndex = 3;
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(0, 0);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 26);
            this.CloseButton.TabIndex = 3;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(500, 606);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "DetailsForm";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Request Details";
            this.Load += new System.EventHandler(this.DetailsForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ParametersDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParametersBindingSource)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
