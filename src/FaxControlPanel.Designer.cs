namespace FaxControl
{
    partial class FaxControlPanel
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaxControlPanel));
            this.jobs = new System.Windows.Forms.DataGridView();
            this.bindingSourceJobs = new System.Windows.Forms.BindingSource(this.components);
            this.connect = new System.Windows.Forms.Button();
            this.refresh = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbUpdate = new System.Windows.Forms.CheckBox();
            this.bindingSourceFaxConfiguration = new System.Windows.Forms.BindingSource(this.components);
            this.devicePorts = new System.Windows.Forms.Button();
            this.btnConfig = new System.Windows.Forms.Button();
            this.dgvFax = new System.Windows.Forms.DataGridView();
            this.tbInterval = new System.Windows.Forms.TextBox();
            this.timerCountdown = new System.Windows.Forms.Timer(this.components);
            this.tbCountdown = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.restoreMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewLogMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerLog = new System.Windows.Forms.Timer(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.recipientNumberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sizeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pageCountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.recipientNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.jobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceJobs)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFaxConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFax)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // jobs
            // 
            this.jobs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.jobs.AutoGenerateColumns = false;
            this.jobs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.jobs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.recipientNumberDataGridViewTextBoxColumn,
            this.statusDataGridViewTextBoxColumn,
            this.userNameDataGridViewTextBoxColumn,
            this.sizeDataGridViewTextBoxColumn,
            this.pageCountDataGridViewTextBoxColumn,
            this.recipientNameDataGridViewTextBoxColumn,
            this.typeDataGridViewTextBoxColumn});
            this.jobs.DataSource = this.bindingSourceJobs;
            this.jobs.Location = new System.Drawing.Point(12, 159);
            this.jobs.Name = "jobs";
            this.jobs.ReadOnly = true;
            this.jobs.RowHeadersVisible = false;
            this.jobs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.jobs.Size = new System.Drawing.Size(639, 115);
            this.jobs.TabIndex = 0;
            // 
            // bindingSourceJobs
            // 
            this.bindingSourceJobs.DataSource = typeof(Tourreau.Gilles.FaxDotNet.FaxJob);
            // 
            // connect
            // 
            this.connect.Location = new System.Drawing.Point(12, 280);
            this.connect.Name = "connect";
            this.connect.Size = new System.Drawing.Size(100, 30);
            this.connect.TabIndex = 1;
            this.connect.Text = "Connect...";
            this.connect.UseVisualStyleBackColor = true;
            this.connect.Click += new System.EventHandler(this.OnConnectClick);
            // 
            // refresh
            // 
            this.refresh.Enabled = false;
            this.refresh.Location = new System.Drawing.Point(541, 280);
            this.refresh.Name = "refresh";
            this.refresh.Size = new System.Drawing.Size(99, 30);
            this.refresh.TabIndex = 1;
            this.refresh.Text = "Refresh";
            this.refresh.UseVisualStyleBackColor = true;
            this.refresh.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtNumber);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(33, 327);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(409, 95);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Last Sent:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Recipient Name:";
            // 
            // cbUpdate
            // 
            this.cbUpdate.AutoSize = true;
            this.cbUpdate.Checked = true;
            this.cbUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUpdate.Location = new System.Drawing.Point(263, 304);
            this.cbUpdate.Name = "cbUpdate";
            this.cbUpdate.Size = new System.Drawing.Size(85, 17);
            this.cbUpdate.TabIndex = 1;
            this.cbUpdate.Text = "SQL Update";
            this.cbUpdate.UseVisualStyleBackColor = true;
            this.cbUpdate.Visible = false;
            // 
            // bindingSourceFaxConfiguration
            // 
            this.bindingSourceFaxConfiguration.DataSource = typeof(Tourreau.Gilles.FaxDotNet.FaxServer);
            // 
            // devicePorts
            // 
            this.devicePorts.Enabled = false;
            this.devicePorts.Location = new System.Drawing.Point(118, 280);
            this.devicePorts.Name = "devicePorts";
            this.devicePorts.Size = new System.Drawing.Size(100, 30);
            this.devicePorts.TabIndex = 1;
            this.devicePorts.Text = "Device ports...";
            this.devicePorts.UseVisualStyleBackColor = true;
            this.devicePorts.Click += new System.EventHandler(this.OnDevicePortsClick);
            // 
            // btnConfig
            // 
            this.btnConfig.Location = new System.Drawing.Point(423, 280);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(99, 30);
            this.btnConfig.TabIndex = 1;
            this.btnConfig.Text = "Setup";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // dgvFax
            // 
            this.dgvFax.AllowUserToAddRows = false;
            this.dgvFax.AllowUserToDeleteRows = false;
            this.dgvFax.AllowUserToOrderColumns = true;
            this.dgvFax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFax.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFax.Location = new System.Drawing.Point(12, -1);
            this.dgvFax.Name = "dgvFax";
            this.dgvFax.ReadOnly = true;
            this.dgvFax.RowHeadersVisible = false;
            this.dgvFax.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFax.Size = new System.Drawing.Size(638, 154);
            this.dgvFax.TabIndex = 3;
            // 
            // tbInterval
            // 
            this.tbInterval.Location = new System.Drawing.Point(569, 347);
            this.tbInterval.Name = "tbInterval";
            this.tbInterval.ReadOnly = true;
            this.tbInterval.Size = new System.Drawing.Size(31, 20);
            this.tbInterval.TabIndex = 4;
            // 
            // timerCountdown
            // 
            this.timerCountdown.Interval = 1000;
            this.timerCountdown.Tick += new System.EventHandler(this.timerCountdown_Tick);
            // 
            // tbCountdown
            // 
            this.tbCountdown.Location = new System.Drawing.Point(569, 378);
            this.tbCountdown.Name = "tbCountdown";
            this.tbCountdown.ReadOnly = true;
            this.tbCountdown.Size = new System.Drawing.Size(31, 20);
            this.tbCountdown.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(513, 347);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Interval";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(500, 381);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Countdown";
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Fax Control Panel";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restoreMenuItem,
            this.viewLogMenuItem,
            this.exitMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(123, 70);
            // 
            // restoreMenuItem
            // 
            this.restoreMenuItem.Name = "restoreMenuItem";
            this.restoreMenuItem.Size = new System.Drawing.Size(122, 22);
            this.restoreMenuItem.Text = "Restore";
            this.restoreMenuItem.Click += new System.EventHandler(this.restoreMenuItem_Click);
            // 
            // viewLogMenuItem
            // 
            this.viewLogMenuItem.Name = "viewLogMenuItem";
            this.viewLogMenuItem.Size = new System.Drawing.Size(122, 22);
            this.viewLogMenuItem.Text = "View Log";
            this.viewLogMenuItem.Click += new System.EventHandler(this.viewLogMenuItem_Click);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(122, 22);
            this.exitMenuItem.Text = "Exit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // timerLog
            // 
            this.timerLog.Tick += new System.EventHandler(this.timerLog_Tick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(26, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Recipient Number:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(26, 69);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Status:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(155, 13);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(227, 20);
            this.txtName.TabIndex = 5;
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(155, 43);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.ReadOnly = true;
            this.txtNumber.Size = new System.Drawing.Size(227, 20);
            this.txtNumber.TabIndex = 6;
            // 
            // txtStatus
            // 
            this.txtStatus.Location = new System.Drawing.Point(188, 397);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(227, 20);
            this.txtStatus.TabIndex = 7;
            // 
            // recipientNumberDataGridViewTextBoxColumn
            // 
            this.recipientNumberDataGridViewTextBoxColumn.DataPropertyName = "RecipientNumber";
            this.recipientNumberDataGridViewTextBoxColumn.HeaderText = "RecipientNumber";
            this.recipientNumberDataGridViewTextBoxColumn.Name = "recipientNumberDataGridViewTextBoxColumn";
            this.recipientNumberDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // statusDataGridViewTextBoxColumn
            // 
            this.statusDataGridViewTextBoxColumn.DataPropertyName = "Status";
            this.statusDataGridViewTextBoxColumn.HeaderText = "Status";
            this.statusDataGridViewTextBoxColumn.Name = "statusDataGridViewTextBoxColumn";
            this.statusDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // userNameDataGridViewTextBoxColumn
            // 
            this.userNameDataGridViewTextBoxColumn.DataPropertyName = "UserName";
            this.userNameDataGridViewTextBoxColumn.HeaderText = "UserName";
            this.userNameDataGridViewTextBoxColumn.Name = "userNameDataGridViewTextBoxColumn";
            this.userNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // sizeDataGridViewTextBoxColumn
            // 
            this.sizeDataGridViewTextBoxColumn.DataPropertyName = "Size";
            this.sizeDataGridViewTextBoxColumn.HeaderText = "Size";
            this.sizeDataGridViewTextBoxColumn.Name = "sizeDataGridViewTextBoxColumn";
            this.sizeDataGridViewTextBoxColumn.ReadOnly = true;
            this.sizeDataGridViewTextBoxColumn.Width = 50;
            // 
            // pageCountDataGridViewTextBoxColumn
            // 
            this.pageCountDataGridViewTextBoxColumn.DataPropertyName = "PageCount";
            this.pageCountDataGridViewTextBoxColumn.HeaderText = "PageCount";
            this.pageCountDataGridViewTextBoxColumn.Name = "pageCountDataGridViewTextBoxColumn";
            this.pageCountDataGridViewTextBoxColumn.ReadOnly = true;
            this.pageCountDataGridViewTextBoxColumn.Width = 50;
            // 
            // recipientNameDataGridViewTextBoxColumn
            // 
            this.recipientNameDataGridViewTextBoxColumn.DataPropertyName = "RecipientName";
            this.recipientNameDataGridViewTextBoxColumn.HeaderText = "RecipientName";
            this.recipientNameDataGridViewTextBoxColumn.Name = "recipientNameDataGridViewTextBoxColumn";
            this.recipientNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // typeDataGridViewTextBoxColumn
            // 
            this.typeDataGridViewTextBoxColumn.DataPropertyName = "Type";
            this.typeDataGridViewTextBoxColumn.HeaderText = "Type";
            this.typeDataGridViewTextBoxColumn.Name = "typeDataGridViewTextBoxColumn";
            this.typeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // FaxControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 434);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbCountdown);
            this.Controls.Add(this.cbUpdate);
            this.Controls.Add(this.tbInterval);
            this.Controls.Add(this.dgvFax);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.refresh);
            this.Controls.Add(this.devicePorts);
            this.Controls.Add(this.connect);
            this.Controls.Add(this.jobs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FaxControlPanel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fax server control panel ver 1.03";
            this.MinimumSizeChanged += new System.EventHandler(this.FaxControlPanel_MinimumSizeChanged);
            this.Load += new System.EventHandler(this.FaxControlPanel_Load);
            this.Shown += new System.EventHandler(this.OnShown);
            this.Resize += new System.EventHandler(this.FaxControlPanel_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.jobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceJobs)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFaxConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFax)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView jobs;
        private System.Windows.Forms.BindingSource bindingSourceJobs;
        private System.Windows.Forms.Button connect;
        private System.Windows.Forms.Button refresh;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.BindingSource bindingSourceFaxConfiguration;
        private System.Windows.Forms.Button devicePorts;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.DataGridView dgvFax;
        private System.Windows.Forms.CheckBox cbUpdate;
        private System.Windows.Forms.TextBox tbInterval;
        private System.Windows.Forms.Timer timerCountdown;
        private System.Windows.Forms.TextBox tbCountdown;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem restoreMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewLogMenuItem;
        private System.Windows.Forms.Timer timerLog;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtNumber;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn recipientNumberDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn userNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn sizeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn pageCountDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn recipientNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn typeDataGridViewTextBoxColumn;
    }
}
