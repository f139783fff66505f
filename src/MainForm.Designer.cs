namespace TFSRequestManager
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.TfsActiveRequestsDataGridView = new System.Windows.Forms.DataGridView();
            this.ActiveRequestsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RefreshButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.GraphInstructionsLabel = new System.Windows.Forms.Label();
            this.PerfChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.AutoRefreshCheckBox = new System.Windows.Forms.CheckBox();
            this.ShowNotificationsCheckBox = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.SettingsButton = new System.Windows.Forms.Button();
            this.RequestsStatusStrip = new System.Windows.Forms.StatusStrip();
            this.ToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.HostsToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.PlotModeToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.notificationsToolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.showNotificationsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.VersionToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.TrayNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.NotifyIconContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showNotificationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearNotificationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideIconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TfsAdministrationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.PlotModeToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.TfsActiveRequestsDataGridView)).BeginInit();
            this.ActiveRequestsContextMenuStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PerfChart)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.RequestsStatusStrip.SuspendLayout();
            this.NotifyIconContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TfsAdministrationBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // TfsActiveRequestsDataGridView
            // 
            this.TfsActiveRequestsDataGridView.AllowUserToAddRows = false;
            this.TfsActiveRequestsDataGridView.AllowUserToDeleteRows = false;
            this.TfsActiveRequestsDataGridView.AllowUserToOrderColumns = true;
            this.TfsActiveRequestsDataGridView.AllowUserToResizeRows = false;
            this.TfsActiveRequestsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.TfsActiveRequestsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.TfsActiveRequestsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.TfsActiveRequestsDataGridView.ContextMenuStrip = this.ActiveRequestsContextMenuStrip;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.TfsActiveRequestsDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.TfsActiveRequestsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TfsActiveRequestsDataGridView.Location = new System.Drawing.Point(0, 0);
            this.TfsActiveRequestsDataGridView.Margin = new System.Windows.Forms.Padding(4);
            this.TfsActiveRequestsDataGridView.Name = "TfsActiveRequestsDataGridView";
            this.TfsActiveRequestsDataGridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.TfsActiveRequestsDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.TfsActiveRequestsDataGridView.RowHeadersWidth = 25;
            this.TfsActiveRequestsDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.TfsActiveRequestsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.TfsActiveRequestsDataGridView.ShowEditingIcon = false;
            this.TfsActiveRequestsDataGridView.Size = new System.Drawing.Size(773, 400);
            this.TfsActiveRequestsDataGridView.TabIndex = 2;
            this.TfsActiveRequestsDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.TfsActiveRequestsDataGridView_CellDoubleClick);
            // 
            // ActiveRequestsContextMenuStrip
            // 
            this.ActiveRequestsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToClipboardToolStripMenuItem});
            this.ActiveRequestsContextMenuStrip.Name = "ActiveRequestsContextMenuStrip";
            this.ActiveRequestsContextMenuStrip.Size = new System.Drawing.Size(175, 26);
            // 
            // copyToClipboardToolStripMenuItem
            // 
            this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            this.copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.copyToClipboardToolStripMenuItem.Text = "Copy To Clipboard";
            this.copyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem_Click);
            // 
            // RefreshButton
            // 
            this.RefreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RefreshButton.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.RefreshButton.Location = new System.Drawing.Point(695, 3);
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Size = new System.Drawing.Size(75, 23);
            this.RefreshButton.TabIndex = 3;
            this.RefreshButton.Text = "Refresh";
            this.RefreshButton.UseVisualStyleBackColor = false;
            this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panel1.Controls.Add(this.GraphInstructionsLabel);
            this.panel1.Controls.Add(this.PerfChart);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(773, 545);
            this.panel1.TabIndex = 4;
            // 
            // GraphInstructionsLabel
            // 
            this.GraphInstructionsLabel.BackColor = System.Drawing.Color.Transparent;
            this.GraphInstructionsLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.GraphInstructionsLabel.ForeColor = System.Drawing.Color.White;
            this.GraphInstructionsLabel.Location = new System.Drawing.Point(0, 0);
            this.GraphInstructionsLabel.Name = "GraphInstructionsLabel";
            this.GraphInstructionsLabel.Size = new System.Drawing.Size(773, 38);
            this.GraphInstructionsLabel.TabIndex = 5;
            this.GraphInstructionsLabel.Text = "Check the \"Auto-refresh every ...\" checkbox below in order to have the Requests Execution graph displayed in this area.";
            this.GraphInstructionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PerfChart
            // 
            this.PerfChart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PerfChart.BackColor = System.Drawing.Color.Transparent;
            this.PerfChart.BorderSkin.BorderColor = System.Drawing.Color.Silver;
            chartArea1.AxisX.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea1.AxisX.Interval = 300D;
            chartArea1.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.IsMarginVisible = false;
            chartArea1.AxisX.LabelAutoFitMaxFontSize = 6;
            chartArea1.AxisX.LabelStyle.Enabled = false;
            chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisX.MajorGrid.Interval = 5D;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Green;
            chartArea1.AxisX.MinorGrid.Enabled = true;
            chartArea1.AxisX.MinorGrid.Interval = 5D;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.Green;
            chartArea1.AxisX.MinorTickMark.LineColor = System.Drawing.Color.Green;
            chartArea1.AxisX2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            chartArea1.AxisX2.MajorGrid.Enabled = false;
            chartArea1.AxisX2.MajorTickMark.Enabled = false;
            chartArea1.AxisY.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea1.AxisY.Interval = 5D;
            chartArea1.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisY.LabelAutoFitMaxFontSize = 6;
            chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisY.LabelStyle.Interval = 0D;
            chartArea1.AxisY.MajorGrid.Interval = 0D;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Green;
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.Green;
            chartArea1.AxisY2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            chartArea1.BackColor = System.Drawing.Color.Black;
            chartArea1.Name = "ChartArea1";
            this.PerfChart.ChartAreas.Add(chartArea1);
            this.PerfChart.Location = new System.Drawing.Point(0, 3);
            this.PerfChart.MinimumSize = new System.Drawing.Size(200, 0);
            this.PerfChart.Name = "PerfChart";
            this.PerfChart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            this.PerfChart.PaletteCustomColors = new System.Drawing.Color[] {
        System.Drawing.Color.Lime};
            series1.BorderColor = System.Drawing.Color.Lime;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            series1.IsVisibleInLegend = false;
            series1.Name = "Series1";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            this.PerfChart.Series.Add(series1);
            this.PerfChart.Size = new System.Drawing.Size(777, 122);
            this.PerfChart.TabIndex = 4;
            this.PerfChart.Visible = false;
            // 
            // AutoRefreshCheckBox
            // 
            this.AutoRefreshCheckBox.AutoSize = true;
            this.AutoRefreshCheckBox.ForeColor = System.Drawing.Color.White;
            this.AutoRefreshCheckBox.Location = new System.Drawing.Point(3, 37);
            this.AutoRefreshCheckBox.Name = "AutoRefreshCheckBox";
            this.AutoRefreshCheckBox.Size = new System.Drawing.Size(120, 17);
            this.AutoRefreshCheckBox.TabIndex = 6;
            this.AutoRefreshCheckBox.Text = "Auto-Refresh every ";
            this.AutoRefreshCheckBox.UseVisualStyleBackColor = true;
            this.AutoRefreshCheckBox.CheckedChanged += new System.EventHandler(this.AutoRefreshCheckBox_CheckedChanged);
            // 
            // ShowNotificationsCheckBox
            // 
            this.ShowNotificationsCheckBox.AutoSize = true;
            this.ShowNotificationsCheckBox.ForeColor = System.Drawing.Color.White;
            this.ShowNotificationsCheckBox.Location = new System.Drawing.Point(3, 9);
            this.ShowNotificationsCheckBox.Name = "ShowNotificationsCheckBox";
            this.ShowNotificationsCheckBox.Size = new System.Drawing.Size(226, 17);
            this.ShowNotificationsCheckBox.TabIndex = 9;
            this.ShowNotificationsCheckBox.Text = "Notify when execution exceeds 0 seconds";
            this.ShowNotificationsCheckBox.UseVisualStyleBackColor = true;
            this.ShowNotificationsCheckBox.CheckedChanged += new System.EventHandler(this.ShowNotificationsCheckBox_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.AutoSize = true;
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.TfsActiveRequestsDataGridView);
            this.panel2.Location = new System.Drawing.Point(4, 128);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(773, 400);
            this.panel2.TabIndex = 5;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panel4.Controls.Add(this.SettingsButton);
            this.panel4.Controls.Add(this.AutoRefreshCheckBox);
            this.panel4.Controls.Add(this.ShowNotificationsCheckBox);
            this.panel4.Controls.Add(this.RefreshButton);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 342);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(773, 58);
            this.panel4.TabIndex = 3;
            // 
            // SettingsButton
            // 
            this.SettingsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SettingsButton.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.SettingsButton.Location = new System.Drawing.Point(695, 31);
            this.SettingsButton.Name = "SettingsButton";
            this.SettingsButton.Size = new System.Drawing.Size(75, 23);
            this.SettingsButton.TabIndex = 10;
            this.SettingsButton.Text = "Settings...";
            this.SettingsButton.UseVisualStyleBackColor = false;
            this.SettingsButton.Click += new System.EventHandler(this.SettingsButton_Click);
            // 
            // RequestsStatusStrip
            // 
            this.RequestsStatusStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.RequestsStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripStatusLabel,
            this.HostsToolStripStatusLabel,
            this.PlotModeToolStripStatusLabel,
            this.notificationsToolStripSplitButton,
            this.VersionToolStripStatusLabel});
            this.RequestsStatusStrip.Location = new System.Drawing.Point(4, 525);
            this.RequestsStatusStrip.Name = "RequestsStatusStrip";
            this.RequestsStatusStrip.Size = new System.Drawing.Size(773, 24);
            this.RequestsStatusStrip.TabIndex = 6;
            // 
            // ToolStripStatusLabel
            // 
            this.ToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.ToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.ToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolStripStatusLabel.Name = "ToolStripStatusLabel";
            this.ToolStripStatusLabel.Size = new System.Drawing.Size(632, 19);
            this.ToolStripStatusLabel.Spring = true;
            this.ToolStripStatusLabel.Text = " ";
            this.ToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // HostsToolStripStatusLabel
            // 
            this.HostsToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.HostsToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.HostsToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.HostsToolStripStatusLabel.Name = "HostsToolStripStatusLabel";
            this.HostsToolStripStatusLabel.Size = new System.Drawing.Size(44, 19);
            this.HostsToolStripStatusLabel.Text = "Hosts:";
            // 
            // PlotModeToolStripStatusLabel
            // 
            this.PlotModeToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.PlotModeToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.PlotModeToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PlotModeToolStripStatusLabel.Name = "PlotModeToolStripStatusLabel";
            this.PlotModeToolStripStatusLabel.Size = new System.Drawing.Size(69, 19);
            this.PlotModeToolStripStatusLabel.Text = "Plot Mode:";
            this.PlotModeToolStripStatusLabel.Visible = false;
            // 
            // notificationsToolStripSplitButton
            // 
            this.notificationsToolStripSplitButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.notificationsToolStripSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.notificationsToolStripSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showNotificationsToolStripMenuItem1});
            this.notificationsToolStripSplitButton.Image = ((System.Drawing.Image)(resources.GetObject("notificationsToolStripSplitButton.Image")));
            this.notificationsToolStripSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.notificationsToolStripSplitButton.Name = "notificationsToolStripSplitButton";
            this.notificationsToolStripSplitButton.Size = new System.Drawing.Size(32, 22);
            this.notificationsToolStripSplitButton.Text = "Click to view notifications";
            this.notificationsToolStripSplitButton.Visible = false;
            this.notificationsToolStripSplitButton.ButtonClick += new System.EventHandler(this.notificationsToolStripSplitButton_ButtonClick);
            // 
            // showNotificationsToolStripMenuItem1
            // 
            this.showNotificationsToolStripMenuItem1.Name = "showNotificationsToolStripMenuItem1";
            this.showNotificationsToolStripMenuItem1.Size = new System.Drawing.Size(183, 22);
            this.showNotificationsToolStripMenuItem1.Text = "Show Notifications...";
            this.showNotificationsToolStripMenuItem1.Click += new System.EventHandler(this.showNotificationsToolStripMenuItem1_Click);
            // 
            // VersionToolStripStatusLabel
            // 
            this.VersionToolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.VersionToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.VersionToolStripStatusLabel.ForeColor = System.Drawing.Color.Gray;
            this.VersionToolStripStatusLabel.Name = "VersionToolStripStatusLabel";
            this.VersionToolStripStatusLabel.Size = new System.Drawing.Size(82, 19);
            this.VersionToolStripStatusLabel.Text = "Version 1.0.0.0";
            // 
            // TrayNotifyIcon
            // 
            this.TrayNotifyIcon.ContextMenuStrip = this.NotifyIconContextMenuStrip;
            this.TrayNotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("TrayNotifyIcon.Icon")));
            this.TrayNotifyIcon.Text = "TFS Request Manager - Notifications Available";
            this.TrayNotifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TrayNotifyIcon_MouseDoubleClick);
            // 
            // NotifyIconContextMenuStrip
            // 
            this.NotifyIconContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showNotificationsToolStripMenuItem,
            this.clearNotificationsToolStripMenuItem,
            this.hideIconToolStripMenuItem});
            this.NotifyIconContextMenuStrip.Name = "NotifyIconContextMenuStrip";
            this.NotifyIconContextMenuStrip.Size = new System.Drawing.Size(184, 70);
            this.NotifyIconContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.NotifyIconContextMenuStrip_Opening);
            // 
            // showNotificationsToolStripMenuItem
            // 
            this.showNotificationsToolStripMenuItem.Enabled = false;
            this.showNotificationsToolStripMenuItem.Name = "showNotificationsToolStripMenuItem";
            this.showNotificationsToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.showNotificationsToolStripMenuItem.Text = "Show Notifications...";
            this.showNotificationsToolStripMenuItem.Click += new System.EventHandler(this.showNotificationsToolStripMenuItem_Click);
            // 
            // clearNotificationsToolStripMenuItem
            // 
            this.clearNotificationsToolStripMenuItem.Enabled = false;
            this.clearNotificationsToolStripMenuItem.Name = "clearNotificationsToolStripMenuItem";
            this.clearNotificationsToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.clearNotificationsToolStripMenuItem.Text = "Clear Notifications";
            this.clearNotificationsToolStripMenuItem.Click += new System.EventHandler(this.clearNotificationsToolStripMenuItem_Click);
            // 
            // hideIconToolStripMenuItem
            // 
            this.hideIconToolStripMenuItem.Name = "hideIconToolStripMenuItem";
            this.hideIconToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.hideIconToolStripMenuItem.Text = "Hide Icon";
            this.hideIconToolStripMenuItem.Click += new System.EventHandler(this.hideIconToolStripMenuItem_Click);
            // 
            // TfsAdministrationBindingSource
            // 
            this.TfsAdministrationBindingSource.AllowNew = false;
            // 
            // PlotModeToolTip
            // 
            this.PlotModeToolTip.AutoPopDelay = 20000;
            this.PlotModeToolTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.PlotModeToolTip.InitialDelay = 500;
            this.PlotModeToolTip.ReshowDelay = 100;
            this.PlotModeToolTip.ToolTipTitle = "Plot Mode";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(781, 553);
            this.Controls.Add(this.RequestsStatusStrip);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(600, 450);
            this.Name = "MainForm";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TFS Request Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.TfsActiveRequestsDataGridView)).EndInit();
            this.ActiveRequestsContextMenuStrip.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PerfChart)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.RequestsStatusStrip.ResumeLayout(false);
            this.RequestsStatusStrip.PerformLayout();
            this.NotifyIconContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TfsAdministrationBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView TfsActiveRequestsDataGridView;
        private System.Windows.Forms.Button RefreshButton;
        private System.Windows.Forms.BindingSource TfsAdministrationBindingSource;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox AutoRefreshCheckBox;
        private System.Windows.Forms.CheckBox ShowNotificationsCheckBox;
        private System.Windows.Forms.StatusStrip RequestsStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabel;
        private System.Windows.Forms.NotifyIcon TrayNotifyIcon;
        private System.Windows.Forms.ContextMenuStrip NotifyIconContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem showNotificationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideIconToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearNotificationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel VersionToolStripStatusLabel;
        private System.Windows.Forms.ContextMenuStrip ActiveRequestsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton notificationsToolStripSplitButton;
        private System.Windows.Forms.ToolStripMenuItem showNotificationsToolStripMenuItem1;
        private System.Windows.Forms.DataVisualization.Charting.Chart PerfChart;
        private System.Windows.Forms.ToolTip PlotModeToolTip;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button SettingsButton;
        private System.Windows.Forms.ToolStripStatusLabel HostsToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel PlotModeToolStripStatusLabel;
        private System.Windows.Forms.Label GraphInstructionsLabel;
    }
}
