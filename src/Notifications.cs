using System;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace TFSRequestManager
{
    /// <summary>
    /// Lists the threshold and error notifications, one row per message with the time it was
    /// filed under.
    /// </summary>
    public class Notifications : Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView NotificationsListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button CloseButton;

        /// <summary>
        /// Keys are the times, and each key holds every message filed in that second.
        /// </summary>
        private NameValueCollection notificationMessages;

        private System.ComponentModel.IContainer components = null;

        public NameValueCollection NotificationMessages
        {
            get
            {
                return this.notificationMessages;
            }
            set
            {
                this.notificationMessages = value;
            }
        }
        public Notifications()
        {
            InitializeComponent();
        }
        private void Notifications_Load(object sender, EventArgs e)
        {
            if (this.NotificationMessages != null)
            {
                foreach (string key in this.NotificationMessages.AllKeys)
                {
                    foreach (string message in this.NotificationMessages.GetValues(key))
                    {
                        ListViewItem notificationItem = new ListViewItem(key);
                        notificationItem.SubItems.Add(message);
                        this.NotificationsListView.Items.Add(notificationItem);
                    }
                }
            }
        }
        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.NotificationsListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.CloseButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.panel1.Controls.Add(this.CloseButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(6, 368);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(588, 26);
            this.panel1.TabIndex = 1;
            this.NotificationsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.NotificationsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NotificationsListView.FullRowSelect = true;
            this.NotificationsListView.GridLines = true;
            this.NotificationsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.NotificationsListView.Location = new System.Drawing.Point(6, 6);
            this.NotificationsListView.Name = "NotificationsListView";
            this.NotificationsListView.Size = new System.Drawing.Size(588, 362);
            this.NotificationsListView.TabIndex = 0;
            this.NotificationsListView.UseCompatibleStateImageBehavior = false;
            this.NotificationsListView.View = System.Windows.Forms.View.Details;
            this.columnHeader1.Text = "Time";
            this.columnHeader1.Width = 130;
            this.columnHeader2.Text = "Message";
            this.columnHeader2.Width = 1000;
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.CloseButton.Location = new System.Drawing.Point(513, 0);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 26);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.NotificationsListView);
            this.Controls.Add(this.panel1);
            this.Name = "Notifications";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Notifications";
            this.Load += new System.EventHandler(this.Notifications_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
