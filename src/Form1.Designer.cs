namespace DALDAVEL
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.udpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.discoveryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firstDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allDevicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.friendlyNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.portOrIPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.udpRetriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.udpRetriesToolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.connect_button = new System.Windows.Forms.Button();
            this.device_label = new System.Windows.Forms.Label();
            this.device_cb = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.raw_data_tp = new System.Windows.Forms.TabPage();
            this.baselines_tp = new System.Windows.Forms.TabPage();
            this.settings_tp = new System.Windows.Forms.TabPage();
            this.get_raw_data_button = new System.Windows.Forms.Button();
            this.raw_line_rb = new System.Windows.Forms.RadioButton();
            this.raw_column_rb = new System.Windows.Forms.RadioButton();
            this.point1_label = new System.Windows.Forms.Label();
            this.point1_tb = new System.Windows.Forms.TextBox();
            this.point2_label = new System.Windows.Forms.Label();
            this.point2_tb = new System.Windows.Forms.TextBox();
            this.integral_label = new System.Windows.Forms.Label();
            this.integral_tb = new System.Windows.Forms.TextBox();
            this.device_id_label = new System.Windows.Forms.Label();
            this.device_id_cb = new System.Windows.Forms.ComboBox();
            this.get_baselines_button = new System.Windows.Forms.Button();
            this.erase_baselines_button = new System.Windows.Forms.Button();
            this.chart_type_label = new System.Windows.Forms.Label();
            this.bl_line_rb = new System.Windows.Forms.RadioButton();
            this.bl_column_rb = new System.Windows.Forms.RadioButton();
            this.chart_menu_label = new System.Windows.Forms.Label();
            this.irr_label = new System.Windows.Forms.Label();
            this.irr_tb = new System.Windows.Forms.TextBox();
            this.power_off_label = new System.Windows.Forms.Label();
            this.power_off_tb = new System.Windows.Forms.TextBox();
            this.pause_label = new System.Windows.Forms.Label();
            this.pause_tb = new System.Windows.Forms.TextBox();
            this.dev_ids_label = new System.Windows.Forms.Label();
            this.dev_ids_tb = new System.Windows.Forms.TextBox();
            this.save_config_button = new System.Windows.Forms.Button();
            this.load_ids_button = new System.Windows.Forms.Button();
            this.save_ids_button = new System.Windows.Forms.Button();
            this.apply_button = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.raw_data_tp.SuspendLayout();
            this.baselines_tp.SuspendLayout();
            this.settings_tp.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.preferencesToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(900, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.transportToolStripMenuItem,
            this.discoveryToolStripMenuItem,
            this.labelsToolStripMenuItem,
            this.udpRetriesToolStripMenuItem});
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Text = "Preferences";
            // 
            // transportToolStripMenuItem
            // 
            this.transportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.serialToolStripMenuItem,
            this.udpToolStripMenuItem});
            this.transportToolStripMenuItem.Name = "transportToolStripMenuItem";
            this.transportToolStripMenuItem.Text = "Transport";
            // 
            // serialToolStripMenuItem
            // 
            this.serialToolStripMenuItem.Name = "serialToolStripMenuItem";
            this.serialToolStripMenuItem.Text = "Serial";
            this.serialToolStripMenuItem.Click += new System.EventHandler(this.preference_Click);
            // 
            // udpToolStripMenuItem
            // 
            this.udpToolStripMenuItem.Name = "udpToolStripMenuItem";
            this.udpToolStripMenuItem.Text = "UDP";
            this.udpToolStripMenuItem.Click += new System.EventHandler(this.preference_Click);
            // 
            // discoveryToolStripMenuItem
            // 
            this.discoveryToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firstDeviceToolStripMenuItem,
            this.allDevicesToolStripMenuItem});
            this.discoveryToolStripMenuItem.Name = "discoveryToolStripMenuItem";
            this.discoveryToolStripMenuItem.Text = "Discovery";
            // 
            // firstDeviceToolStripMenuItem
            // 
            this.firstDeviceToolStripMenuItem.Name = "firstDeviceToolStripMenuItem";
            this.firstDeviceToolStripMenuItem.Text = "First Device";
            this.firstDeviceToolStripMenuItem.Click += new System.EventHandler(this.preference_Click);
            // 
            // allDevicesToolStripMenuItem
            // 
            this.allDevicesToolStripMenuItem.Name = "allDevicesToolStripMenuItem";
            this.allDevicesToolStripMenuItem.Text = "All Devices";
            this.allDevicesToolStripMenuItem.Click += new System.EventHandler(this.preference_Click);
            // 
            // labelsToolStripMenuItem
            // 
            this.labelsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.friendlyNameToolStripMenuItem,
            this.portOrIPToolStripMenuItem});
            this.labelsToolStripMenuItem.Name = "labelsToolStripMenuItem";
            this.labelsToolStripMenuItem.Text = "Labels";
            // 
            // friendlyNameToolStripMenuItem
            // 
            this.friendlyNameToolStripMenuItem.Name = "friendlyNameToolStripMenuItem";
            this.friendlyNameToolStripMenuItem.Text = "Friendly Name";
            this.friendlyNameToolStripMenuItem.Click += new System.EventHandler(this.preference_Click);
            // 
            // portOrIPToolStripMenuItem
            // 
            this.portOrIPToolStripMenuItem.Name = "portOrIPToolStripMenuItem";
            this.portOrIPToolStripMenuItem.Text = "Port or IP Address";
            this.portOrIPToolStripMenuItem.Click += new System.EventHandler(this.preference_Click);
            // 
            // udpRetriesToolStripMenuItem
            // 
            this.udpRetriesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.udpRetriesToolStripTextBox});
            this.udpRetriesToolStripMenuItem.Name = "udpRetriesToolStripMenuItem";
            this.udpRetriesToolStripMenuItem.Text = "UDP Retries";
            // 
            // udpRetriesToolStripTextBox
            // 
            this.udpRetriesToolStripTextBox.Name = "udpRetriesToolStripTextBox";
            this.udpRetriesToolStripTextBox.Size = new System.Drawing.Size(60, 23);
            this.udpRetriesToolStripTextBox.TextChanged += new System.EventHandler(this.udpRetriesToolStripTextBox_TextChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.raw_data_tp);
            this.tabControl1.Controls.Add(this.baselines_tp);
            this.tabControl1.Controls.Add(this.settings_tp);
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Location = new System.Drawing.Point(12, 62);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(876, 626);
            this.tabControl1.TabIndex = 3;
            // 
            // raw_data_tp
            // 
            this.raw_data_tp.Controls.Add(this.get_raw_data_button);
            this.raw_data_tp.Controls.Add(this.raw_line_rb);
            this.raw_data_tp.Controls.Add(this.raw_column_rb);
            this.raw_data_tp.Controls.Add(this.point1_label);
            this.raw_data_tp.Controls.Add(this.point1_tb);
            this.raw_data_tp.Controls.Add(this.point2_label);
            this.raw_data_tp.Controls.Add(this.point2_tb);
            this.raw_data_tp.Controls.Add(this.integral_label);
            this.raw_data_tp.Controls.Add(this.integral_tb);
            this.raw_data_tp.AutoScroll = true;
            this.raw_data_tp.Location = new System.Drawing.Point(4, 22);
            this.raw_data_tp.Name = "raw_data_tp";
            this.raw_data_tp.Padding = new System.Windows.Forms.Padding(3);
            this.raw_data_tp.Size = new System.Drawing.Size(868, 600);
            this.raw_data_tp.TabIndex = 0;
            this.raw_data_tp.Text = "Raw Data";
            this.raw_data_tp.UseVisualStyleBackColor = true;
            // 
            // baselines_tp
            // 
            this.baselines_tp.Controls.Add(this.device_id_label);
            this.baselines_tp.Controls.Add(this.device_id_cb);
            this.baselines_tp.Controls.Add(this.get_baselines_button);
            this.baselines_tp.Controls.Add(this.erase_baselines_button);
            this.baselines_tp.Controls.Add(this.chart_type_label);
            this.baselines_tp.Controls.Add(this.bl_line_rb);
            this.baselines_tp.Controls.Add(this.bl_column_rb);
            this.baselines_tp.Controls.Add(this.chart_menu_label);
            this.baselines_tp.AutoScroll = true;
            this.baselines_tp.Location = new System.Drawing.Point(4, 22);
            this.baselines_tp.Name = "baselines_tp";
            this.baselines_tp.Padding = new System.Windows.Forms.Padding(3);
            this.baselines_tp.Size = new System.Drawing.Size(868, 600);
            this.baselines_tp.TabIndex = 1;
            this.baselines_tp.Text = "Baselines";
            this.baselines_tp.UseVisualStyleBackColor = true;
            // 
            // settings_tp
            // 
            this.settings_tp.Controls.Add(this.irr_label);
            this.settings_tp.Controls.Add(this.irr_tb);
            this.settings_tp.Controls.Add(this.power_off_label);
            this.settings_tp.Controls.Add(this.power_off_tb);
            this.settings_tp.Controls.Add(this.pause_label);
            this.settings_tp.Controls.Add(this.pause_tb);
            this.settings_tp.Controls.Add(this.dev_ids_label);
            this.settings_tp.Controls.Add(this.dev_ids_tb);
            this.settings_tp.Controls.Add(this.save_config_button);
            this.settings_tp.Controls.Add(this.load_ids_button);
            this.settings_tp.Controls.Add(this.save_ids_button);
            this.settings_tp.Controls.Add(this.apply_button);
            this.settings_tp.Location = new System.Drawing.Point(4, 22);
            this.settings_tp.Name = "settings_tp";
            this.settings_tp.Padding = new System.Windows.Forms.Padding(3);
            this.settings_tp.Size = new System.Drawing.Size(868, 600);
            this.settings_tp.TabIndex = 2;
            this.settings_tp.Text = "Settings";
            this.settings_tp.UseVisualStyleBackColor = true;
            // 
            // connect_button
            // 
            this.connect_button.Location = new System.Drawing.Point(12, 30);
            this.connect_button.Name = "connect_button";
            this.connect_button.Size = new System.Drawing.Size(90, 25);
            this.connect_button.TabIndex = 0;
            this.connect_button.Text = "Connect";
            this.connect_button.UseVisualStyleBackColor = true;
            this.connect_button.Click += new System.EventHandler(this.connect_button_Click);
            // 
            // device_label
            // 
            this.device_label.AutoSize = true;
            this.device_label.Location = new System.Drawing.Point(115, 36);
            this.device_label.Name = "device_label";
            this.device_label.TabIndex = 1;
            this.device_label.Text = "Meter";
            // 
            // device_cb
            // 
            this.device_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.device_cb.Location = new System.Drawing.Point(160, 32);
            this.device_cb.Name = "device_cb";
            this.device_cb.Size = new System.Drawing.Size(250, 21);
            this.device_cb.TabIndex = 2;
            this.device_cb.SelectedIndexChanged += new System.EventHandler(this.device_cb_SelectedIndexChanged);
            // 
            // get_raw_data_button
            // 
            this.get_raw_data_button.Location = new System.Drawing.Point(10, 10);
            this.get_raw_data_button.Name = "get_raw_data_button";
            this.get_raw_data_button.Size = new System.Drawing.Size(110, 25);
            this.get_raw_data_button.TabIndex = 0;
            this.get_raw_data_button.Text = "Get Raw Data";
            this.get_raw_data_button.UseVisualStyleBackColor = true;
            this.get_raw_data_button.Click += new System.EventHandler(this.get_raw_data_button_Click);
            // 
            // raw_line_rb
            // 
            this.raw_line_rb.Checked = true;
            this.raw_line_rb.Location = new System.Drawing.Point(135, 14);
            this.raw_line_rb.Name = "raw_line_rb";
            this.raw_line_rb.Size = new System.Drawing.Size(70, 20);
            this.raw_line_rb.TabIndex = 1;
            this.raw_line_rb.Text = "Line";
            this.raw_line_rb.UseVisualStyleBackColor = true;
            // 
            // raw_column_rb
            // 
            this.raw_column_rb.Location = new System.Drawing.Point(205, 14);
            this.raw_column_rb.Name = "raw_column_rb";
            this.raw_column_rb.Size = new System.Drawing.Size(70, 20);
            this.raw_column_rb.TabIndex = 2;
            this.raw_column_rb.Text = "Column";
            this.raw_column_rb.UseVisualStyleBackColor = true;
            // 
            // point1_label
            // 
            this.point1_label.AutoSize = true;
            this.point1_label.Location = new System.Drawing.Point(10, 53);
            this.point1_label.Name = "point1_label";
            this.point1_label.TabIndex = 3;
            this.point1_label.Text = "Point 1";
            // 
            // point1_tb
            // 
            this.point1_tb.Location = new System.Drawing.Point(80, 50);
            this.point1_tb.Name = "point1_tb";
            this.point1_tb.Size = new System.Drawing.Size(150, 20);
            this.point1_tb.TabIndex = 4;
            // 
            // point2_label
            // 
            this.point2_label.AutoSize = true;
            this.point2_label.Location = new System.Drawing.Point(10, 83);
            this.point2_label.Name = "point2_label";
            this.point2_label.TabIndex = 5;
            this.point2_label.Text = "Point 2";
            // 
            // point2_tb
            // 
            this.point2_tb.Location = new System.Drawing.Point(80, 80);
            this.point2_tb.Name = "point2_tb";
            this.point2_tb.Size = new System.Drawing.Size(150, 20);
            this.point2_tb.TabIndex = 6;
            // 
            // integral_label
            // 
            this.integral_label.AutoSize = true;
            this.integral_label.Location = new System.Drawing.Point(10, 113);
            this.integral_label.Name = "integral_label";
            this.integral_label.TabIndex = 7;
            this.integral_label.Text = "Integral";
            // 
            // integral_tb
            // 
            this.integral_tb.Location = new System.Drawing.Point(80, 110);
            this.integral_tb.Name = "integral_tb";
            this.integral_tb.Size = new System.Drawing.Size(150, 20);
            this.integral_tb.TabIndex = 8;
            this.integral_tb.ReadOnly = true;
            // 
            // device_id_label
            // 
            this.device_id_label.AutoSize = true;
            this.device_id_label.Location = new System.Drawing.Point(10, 14);
            this.device_id_label.Name = "device_id_label";
            this.device_id_label.TabIndex = 0;
            this.device_id_label.Text = "Device ID";
            // 
            // device_id_cb
            // 
            this.device_id_cb.Location = new System.Drawing.Point(75, 10);
            this.device_id_cb.Name = "device_id_cb";
            this.device_id_cb.Size = new System.Drawing.Size(150, 21);
            this.device_id_cb.TabIndex = 1;
            // 
            // get_baselines_button
            // 
            this.get_baselines_button.Location = new System.Drawing.Point(235, 8);
            this.get_baselines_button.Name = "get_baselines_button";
            this.get_baselines_button.Size = new System.Drawing.Size(110, 25);
            this.get_baselines_button.TabIndex = 2;
            this.get_baselines_button.Text = "Get Baselines";
            this.get_baselines_button.UseVisualStyleBackColor = true;
            this.get_baselines_button.Click += new System.EventHandler(this.get_baselines_button_Click);
            // 
            // erase_baselines_button
            // 
            this.erase_baselines_button.Location = new System.Drawing.Point(355, 8);
            this.erase_baselines_button.Name = "erase_baselines_button";
            this.erase_baselines_button.Size = new System.Drawing.Size(110, 25);
            this.erase_baselines_button.TabIndex = 3;
            this.erase_baselines_button.Text = "Erase Baselines";
            this.erase_baselines_button.UseVisualStyleBackColor = true;
            this.erase_baselines_button.Click += new System.EventHandler(this.erase_baselines_button_Click);
            // 
            // chart_type_label
            // 
            this.chart_type_label.AutoSize = true;
            this.chart_type_label.Location = new System.Drawing.Point(485, 14);
            this.chart_type_label.Name = "chart_type_label";
            this.chart_type_label.TabIndex = 4;
            this.chart_type_label.Text = "Chart";
            // 
            // bl_line_rb
            // 
            this.bl_line_rb.Checked = true;
            this.bl_line_rb.Location = new System.Drawing.Point(530, 12);
            this.bl_line_rb.Name = "bl_line_rb";
            this.bl_line_rb.Size = new System.Drawing.Size(70, 20);
            this.bl_line_rb.TabIndex = 5;
            this.bl_line_rb.Text = "Line";
            this.bl_line_rb.UseVisualStyleBackColor = true;
            // 
            // bl_column_rb
            // 
            this.bl_column_rb.Location = new System.Drawing.Point(600, 12);
            this.bl_column_rb.Name = "bl_column_rb";
            this.bl_column_rb.Size = new System.Drawing.Size(70, 20);
            this.bl_column_rb.TabIndex = 6;
            this.bl_column_rb.Text = "Column";
            this.bl_column_rb.UseVisualStyleBackColor = true;
            // 
            // chart_menu_label
            // 
            this.chart_menu_label.AutoSize = true;
            this.chart_menu_label.Location = new System.Drawing.Point(10, 34);
            this.chart_menu_label.Name = "chart_menu_label";
            this.chart_menu_label.TabIndex = 7;
            this.chart_menu_label.Text = "Right-click a chart to copy it or save it to CSV.";
            // 
            // irr_label
            // 
            this.irr_label.AutoSize = true;
            this.irr_label.Location = new System.Drawing.Point(10, 13);
            this.irr_label.Name = "irr_label";
            this.irr_label.TabIndex = 0;
            this.irr_label.Text = "Irradiance threshold low";
            // 
            // irr_tb
            // 
            this.irr_tb.Location = new System.Drawing.Point(170, 10);
            this.irr_tb.Name = "irr_tb";
            this.irr_tb.Size = new System.Drawing.Size(100, 20);
            this.irr_tb.TabIndex = 1;
            this.irr_tb.TextChanged += new System.EventHandler(this.irr_tb_TextChanged);
            // 
            // power_off_label
            // 
            this.power_off_label.AutoSize = true;
            this.power_off_label.Location = new System.Drawing.Point(10, 43);
            this.power_off_label.Name = "power_off_label";
            this.power_off_label.TabIndex = 2;
            this.power_off_label.Text = "Power-off timer";
            // 
            // power_off_tb
            // 
            this.power_off_tb.Location = new System.Drawing.Point(170, 40);
            this.power_off_tb.Name = "power_off_tb";
            this.power_off_tb.Size = new System.Drawing.Size(100, 20);
            this.power_off_tb.TabIndex = 3;
            this.power_off_tb.TextChanged += new System.EventHandler(this.power_off_tb_TextChanged);
            // 
            // pause_label
            // 
            this.pause_label.AutoSize = true;
            this.pause_label.Location = new System.Drawing.Point(10, 73);
            this.pause_label.Name = "pause_label";
            this.pause_label.TabIndex = 4;
            this.pause_label.Text = "Threshold pause";
            // 
            // pause_tb
            // 
            this.pause_tb.Location = new System.Drawing.Point(170, 70);
            this.pause_tb.Name = "pause_tb";
            this.pause_tb.Size = new System.Drawing.Size(100, 20);
            this.pause_tb.TabIndex = 5;
            this.pause_tb.TextChanged += new System.EventHandler(this.pause_tb_TextChanged);
            // 
            // dev_ids_label
            // 
            this.dev_ids_label.AutoSize = true;
            this.dev_ids_label.Location = new System.Drawing.Point(10, 103);
            this.dev_ids_label.Name = "dev_ids_label";
            this.dev_ids_label.TabIndex = 6;
            this.dev_ids_label.Text = "Device IDs";
            // 
            // dev_ids_tb
            // 
            this.dev_ids_tb.Location = new System.Drawing.Point(170, 100);
            this.dev_ids_tb.Multiline = true;
            this.dev_ids_tb.Name = "dev_ids_tb";
            this.dev_ids_tb.Size = new System.Drawing.Size(200, 200);
            this.dev_ids_tb.TabIndex = 7;
            this.dev_ids_tb.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dev_ids_tb.TextChanged += new System.EventHandler(this.dev_ids_tb_TextChanged);
            // 
            // save_config_button
            // 
            this.save_config_button.Location = new System.Drawing.Point(400, 8);
            this.save_config_button.Name = "save_config_button";
            this.save_config_button.Size = new System.Drawing.Size(140, 25);
            this.save_config_button.TabIndex = 8;
            this.save_config_button.Text = "Save Configuration";
            this.save_config_button.UseVisualStyleBackColor = true;
            this.save_config_button.Click += new System.EventHandler(this.save_config_button_Click);
            // 
            // load_ids_button
            // 
            this.load_ids_button.Location = new System.Drawing.Point(400, 38);
            this.load_ids_button.Name = "load_ids_button";
            this.load_ids_button.Size = new System.Drawing.Size(140, 25);
            this.load_ids_button.TabIndex = 9;
            this.load_ids_button.Text = "Load Device IDs";
            this.load_ids_button.UseVisualStyleBackColor = true;
            this.load_ids_button.Click += new System.EventHandler(this.load_ids_button_Click);
            // 
            // save_ids_button
            // 
            this.save_ids_button.Location = new System.Drawing.Point(400, 68);
            this.save_ids_button.Name = "save_ids_button";
            this.save_ids_button.Size = new System.Drawing.Size(140, 25);
            this.save_ids_button.TabIndex = 10;
            this.save_ids_button.Text = "Save Device IDs";
            this.save_ids_button.UseVisualStyleBackColor = true;
            this.save_ids_button.Click += new System.EventHandler(this.save_ids_button_Click);
            // 
            // apply_button
            // 
            this.apply_button.Location = new System.Drawing.Point(400, 98);
            this.apply_button.Name = "apply_button";
            this.apply_button.Size = new System.Drawing.Size(140, 25);
            this.apply_button.TabIndex = 11;
            this.apply_button.Text = "Apply to Device";
            this.apply_button.UseVisualStyleBackColor = true;
            this.apply_button.Click += new System.EventHandler(this.apply_button_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 700);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.device_cb);
            this.Controls.Add(this.device_label);
            this.Controls.Add(this.connect_button);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "DALDAVEL";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.raw_data_tp.ResumeLayout(false);
            this.raw_data_tp.PerformLayout();
            this.baselines_tp.ResumeLayout(false);
            this.baselines_tp.PerformLayout();
            this.settings_tp.ResumeLayout(false);
            this.settings_tp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem udpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem discoveryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firstDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allDevicesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem labelsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem friendlyNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem portOrIPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem udpRetriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox udpRetriesToolStripTextBox;
        private System.Windows.Forms.Button connect_button;
        private System.Windows.Forms.Label device_label;
        private System.Windows.Forms.ComboBox device_cb;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage raw_data_tp;
        private System.Windows.Forms.TabPage baselines_tp;
        private System.Windows.Forms.TabPage settings_tp;
        private System.Windows.Forms.Button get_raw_data_button;
        private System.Windows.Forms.RadioButton raw_line_rb;
        private System.Windows.Forms.RadioButton raw_column_rb;
        private System.Windows.Forms.Label point1_label;
        private System.Windows.Forms.TextBox point1_tb;
        private System.Windows.Forms.Label point2_label;
        private System.Windows.Forms.TextBox point2_tb;
        private System.Windows.Forms.Label integral_label;
        private System.Windows.Forms.TextBox integral_tb;
        private System.Windows.Forms.Label device_id_label;
        private System.Windows.Forms.ComboBox device_id_cb;
        private System.Windows.Forms.Button get_baselines_button;
        private System.Windows.Forms.Button erase_baselines_button;
        private System.Windows.Forms.Label chart_type_label;
        private System.Windows.Forms.RadioButton bl_line_rb;
        private System.Windows.Forms.RadioButton bl_column_rb;
        private System.Windows.Forms.Label chart_menu_label;
        private System.Windows.Forms.Label irr_label;
        private System.Windows.Forms.TextBox irr_tb;
        private System.Windows.Forms.Label power_off_label;
        private System.Windows.Forms.TextBox power_off_tb;
        private System.Windows.Forms.Label pause_label;
        private System.Windows.Forms.TextBox pause_tb;
        private System.Windows.Forms.Label dev_ids_label;
        private System.Windows.Forms.TextBox dev_ids_tb;
        private System.Windows.Forms.Button save_config_button;
        private System.Windows.Forms.Button load_ids_button;
        private System.Windows.Forms.Button save_ids_button;
        private System.Windows.Forms.Button apply_button;
    }
}
