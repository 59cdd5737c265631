namespace Volume_Controler
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSWName;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemShowHide = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuClearRAM = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_IP = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_RefreshIP = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_LastRefreshIP = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_CopyIP = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuAutoClearRAM = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNextTime = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemStartUp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textMute = new System.Windows.Forms.TextBox();
            this.textDown = new System.Windows.Forms.TextBox();
            this.textUp = new System.Windows.Forms.TextBox();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonResetKeys = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.buttonHide = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.timeList = new System.Windows.Forms.ComboBox();
            this.timeNumber = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.cb_ifClearMem = new System.Windows.Forms.CheckBox();
            toolStripMenuItemSWName = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripMenuItemSWName
            // 
            toolStripMenuItemSWName.Font = new System.Drawing.Font("微软雅黑", 9F);
            toolStripMenuItemSWName.Image = global::Volume_Controler.Properties.Resources.about;
            toolStripMenuItemSWName.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            toolStripMenuItemSWName.Name = "toolStripMenuItemSWName";
            toolStripMenuItemSWName.Size = new System.Drawing.Size(170, 26);
            toolStripMenuItemSWName.Text = "程序名称";
            toolStripMenuItemSWName.Click += new System.EventHandler(this.toolStripMenuItemSWName_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox4);
            this.groupBox1.Controls.Add(this.checkBox3);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(216, 73);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "控制键";
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(105, 45);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(42, 16);
            this.checkBox4.TabIndex = 9;
            this.checkBox4.Text = "Win";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.Click += new System.EventHandler(this.buttonSetKeys_Click);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(13, 45);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(54, 16);
            this.checkBox3.TabIndex = 8;
            this.checkBox3.Text = "Shift";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.Click += new System.EventHandler(this.buttonSetKeys_Click);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Location = new System.Drawing.Point(105, 20);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(42, 16);
            this.checkBox2.TabIndex = 7;
            this.checkBox2.Text = "Alt";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.Click += new System.EventHandler(this.buttonSetKeys_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(13, 20);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(48, 16);
            this.checkBox1.TabIndex = 6;
            this.checkBox1.Text = "Ctrl";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Click += new System.EventHandler(this.buttonSetKeys_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "快捷音量控制";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.BalloonTipClosed += new System.EventHandler(this.notifyIcon1_BalloonTipClosed);
            this.notifyIcon1.BalloonTipShown += new System.EventHandler(this.notifyIcon1_BalloonTipShown);
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            this.notifyIcon1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseMove);
            this.notifyIcon1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemShowHide,
            this.toolStripSeparator2,
            this.toolStripMenuClearRAM,
            this.toolStripMenuItem_IP,
            this.toolStripSeparator1,
            this.toolStripMenuAutoClearRAM,
            this.toolStripMenuItemNextTime,
            this.toolStripMenuItemStartUp,
            this.toolStripSeparator3,
            toolStripMenuItemSWName,
            this.ToolStripMenuItemExit});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(171, 252);
            // 
            // toolStripMenuItemShowHide
            // 
            this.toolStripMenuItemShowHide.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripMenuItemShowHide.Image = global::Volume_Controler.Properties.Resources.bluesky;
            this.toolStripMenuItemShowHide.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItemShowHide.Name = "toolStripMenuItemShowHide";
            this.toolStripMenuItemShowHide.Size = new System.Drawing.Size(170, 26);
            this.toolStripMenuItemShowHide.Text = "显示/隐藏主界面";
            this.toolStripMenuItemShowHide.Click += new System.EventHandler(this.buttonHide_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(167, 6);
            // 
            // toolStripMenuClearRAM
            // 
            this.toolStripMenuClearRAM.Image = global::Volume_Controler.Properties.Resources.rocket;
            this.toolStripMenuClearRAM.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuClearRAM.Name = "toolStripMenuClearRAM";
            this.toolStripMenuClearRAM.Size = new System.Drawing.Size(170, 26);
            this.toolStripMenuClearRAM.Text = "立即整理内存";
            this.toolStripMenuClearRAM.Click += new System.EventHandler(this.toolStripMenuClearRAM_Click);
            // 
            // toolStripMenuItem_IP
            // 
            this.toolStripMenuItem_IP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_RefreshIP,
            this.toolStripMenuItem_LastRefreshIP,
            this.toolStripSeparator4,
            this.ToolStripMenuItem_CopyIP});
            this.toolStripMenuItem_IP.ForeColor = System.Drawing.SystemColors.GrayText;
            this.toolStripMenuItem_IP.Image = global::Volume_Controler.Properties.Resources.connect;
            this.toolStripMenuItem_IP.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem_IP.Name = "toolStripMenuItem_IP";
            this.toolStripMenuItem_IP.Size = new System.Drawing.Size(170, 26);
            this.toolStripMenuItem_IP.Text = "正在获取外网IP..";
            // 
            // toolStripMenuItem_RefreshIP
            // 
            this.toolStripMenuItem_RefreshIP.Name = "toolStripMenuItem_RefreshIP";
            this.toolStripMenuItem_RefreshIP.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem_RefreshIP.Text = "刷新";
            this.toolStripMenuItem_RefreshIP.Click += new System.EventHandler(this.toolStripMenuItem_IP_Click);
            // 
            // toolStripMenuItem_LastRefreshIP
            // 
            this.toolStripMenuItem_LastRefreshIP.Enabled = false;
            this.toolStripMenuItem_LastRefreshIP.Name = "toolStripMenuItem_LastRefreshIP";
            this.toolStripMenuItem_LastRefreshIP.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem_LastRefreshIP.Text = "　上次：未刷新";
            this.toolStripMenuItem_LastRefreshIP.Visible = false;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(157, 6);
            // 
            // ToolStripMenuItem_CopyIP
            // 
            this.ToolStripMenuItem_CopyIP.Name = "ToolStripMenuItem_CopyIP";
            this.ToolStripMenuItem_CopyIP.Size = new System.Drawing.Size(160, 22);
            this.ToolStripMenuItem_CopyIP.Text = "复制";
            this.ToolStripMenuItem_CopyIP.Click += new System.EventHandler(this.ToolStripMenuItem_CopyIP_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(167, 6);
            // 
            // toolStripMenuAutoClearRAM
            // 
            this.toolStripMenuAutoClearRAM.Name = "toolStripMenuAutoClearRAM";
            this.toolStripMenuAutoClearRAM.Size = new System.Drawing.Size(170, 26);
            this.toolStripMenuAutoClearRAM.Text = "自动整理内存";
            this.toolStripMenuAutoClearRAM.Click += new System.EventHandler(this.toolStripMenuAutoClearRAM_Click);
            // 
            // toolStripMenuItemNextTime
            // 
            this.toolStripMenuItemNextTime.Enabled = false;
            this.toolStripMenuItemNextTime.Name = "toolStripMenuItemNextTime";
            this.toolStripMenuItemNextTime.ShowShortcutKeys = false;
            this.toolStripMenuItemNextTime.Size = new System.Drawing.Size(170, 26);
            this.toolStripMenuItemNextTime.Text = "　下次: 未启动";
            this.toolStripMenuItemNextTime.Visible = false;
            // 
            // toolStripMenuItemStartUp
            // 
            this.toolStripMenuItemStartUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.toolStripMenuItemStartUp.CheckOnClick = true;
            this.toolStripMenuItemStartUp.Name = "toolStripMenuItemStartUp";
            this.toolStripMenuItemStartUp.Size = new System.Drawing.Size(170, 26);
            this.toolStripMenuItemStartUp.Text = "开机启动";
            this.toolStripMenuItemStartUp.CheckedChanged += new System.EventHandler(this.toolStripMenuItemStartUp_CheckedChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(167, 6);
            // 
            // ToolStripMenuItemExit
            // 
            this.ToolStripMenuItemExit.Image = global::Volume_Controler.Properties.Resources.no;
            this.ToolStripMenuItemExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolStripMenuItemExit.Name = "ToolStripMenuItemExit";
            this.ToolStripMenuItemExit.ShortcutKeyDisplayString = "";
            this.ToolStripMenuItemExit.Size = new System.Drawing.Size(170, 26);
            this.ToolStripMenuItemExit.Text = "退出";
            this.ToolStripMenuItemExit.Click += new System.EventHandler(this.ToolStripMenuItemExit_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.textMute);
            this.groupBox2.Controls.Add(this.textDown);
            this.groupBox2.Controls.Add(this.textUp);
            this.groupBox2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox2.Location = new System.Drawing.Point(13, 92);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(216, 105);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "功能键";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "静　　音";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "减小音量";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "增大音量";
            // 
            // textMute
            // 
            this.textMute.Location = new System.Drawing.Point(80, 74);
            this.textMute.Name = "textMute";
            this.textMute.ReadOnly = true;
            this.textMute.Size = new System.Drawing.Size(117, 21);
            this.textMute.TabIndex = 2;
            this.textMute.Text = "NumPad0";
            this.textMute.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textMute.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textMute_PreviewKeyDown);
            // 
            // textDown
            // 
            this.textDown.Location = new System.Drawing.Point(80, 47);
            this.textDown.Name = "textDown";
            this.textDown.ReadOnly = true;
            this.textDown.Size = new System.Drawing.Size(117, 21);
            this.textDown.TabIndex = 1;
            this.textDown.Text = "Down";
            this.textDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textDown.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textDown_PreviewKeyDown);
            // 
            // textUp
            // 
            this.textUp.Location = new System.Drawing.Point(80, 20);
            this.textUp.Name = "textUp";
            this.textUp.ReadOnly = true;
            this.textUp.Size = new System.Drawing.Size(117, 21);
            this.textUp.TabIndex = 0;
            this.textUp.Text = "Up";
            this.textUp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textUp.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textUp_PreviewKeyDown);
            // 
            // buttonExit
            // 
            this.buttonExit.ForeColor = System.Drawing.Color.DarkRed;
            this.buttonExit.Location = new System.Drawing.Point(252, 203);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 10;
            this.buttonExit.Text = "退 出";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.ToolStripMenuItemExit_Click);
            // 
            // buttonResetKeys
            // 
            this.buttonResetKeys.ForeColor = System.Drawing.Color.SaddleBrown;
            this.buttonResetKeys.Location = new System.Drawing.Point(12, 203);
            this.buttonResetKeys.Name = "buttonResetKeys";
            this.buttonResetKeys.Size = new System.Drawing.Size(75, 23);
            this.buttonResetKeys.TabIndex = 11;
            this.buttonResetKeys.Text = "重置快捷键";
            this.buttonResetKeys.UseVisualStyleBackColor = true;
            this.buttonResetKeys.Click += new System.EventHandler(this.buttonResetKeys_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBox5);
            this.groupBox3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox3.Location = new System.Drawing.Point(236, 142);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(92, 55);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "系统设置";
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(13, 24);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(72, 16);
            this.checkBox5.TabIndex = 0;
            this.checkBox5.Text = "开机启动";
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.CheckedChanged += new System.EventHandler(this.checkBox5_CheckedChanged);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(133)))));
            this.linkLabel1.Location = new System.Drawing.Point(12, 235);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(155, 12);
            this.linkLabel1.TabIndex = 13;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "http://www.vendor-site.example/";
            this.linkLabel1.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(133)))));
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // buttonHide
            // 
            this.buttonHide.ForeColor = System.Drawing.Color.DarkCyan;
            this.buttonHide.Location = new System.Drawing.Point(171, 203);
            this.buttonHide.Name = "buttonHide";
            this.buttonHide.Size = new System.Drawing.Size(75, 23);
            this.buttonHide.TabIndex = 14;
            this.buttonHide.Text = "隐 藏";
            this.buttonHide.UseVisualStyleBackColor = true;
            this.buttonHide.Click += new System.EventHandler(this.buttonHide_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.timeList);
            this.groupBox4.Controls.Add(this.timeNumber);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.cb_ifClearMem);
            this.groupBox4.Location = new System.Drawing.Point(236, 13);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(91, 123);
            this.groupBox4.TabIndex = 15;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "整理内存";
            // 
            // timeList
            // 
            this.timeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timeList.FormattingEnabled = true;
            this.timeList.Items.AddRange(new object[] {
            "分钟",
            "小时"});
            this.timeList.Location = new System.Drawing.Point(12, 91);
            this.timeList.Name = "timeList";
            this.timeList.Size = new System.Drawing.Size(72, 20);
            this.timeList.TabIndex = 4;
            this.timeList.SelectedIndexChanged += new System.EventHandler(this.ClearMemName_TimeChanged);
            // 
            // timeNumber
            // 
            this.timeNumber.DecimalPlaces = 1;
            this.timeNumber.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.timeNumber.Location = new System.Drawing.Point(12, 65);
            this.timeNumber.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.timeNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.timeNumber.Name = "timeNumber";
            this.timeNumber.Size = new System.Drawing.Size(72, 21);
            this.timeNumber.TabIndex = 1;
            this.timeNumber.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.timeNumber.ValueChanged += new System.EventHandler(this.ClearMemNumber_TimeChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "间隔：";
            // 
            // cb_ifClearMem
            // 
            this.cb_ifClearMem.AutoSize = true;
            this.cb_ifClearMem.Location = new System.Drawing.Point(12, 21);
            this.cb_ifClearMem.Name = "cb_ifClearMem";
            this.cb_ifClearMem.Size = new System.Drawing.Size(72, 16);
            this.cb_ifClearMem.TabIndex = 0;
            this.cb_ifClearMem.Text = "自动整理";
            this.cb_ifClearMem.UseVisualStyleBackColor = true;
            this.cb_ifClearMem.CheckedChanged += new System.EventHandler(this.cb_ifClearMem_CheckedChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(339, 260);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.buttonHide);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonResetKeys);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.buttonExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form_MouseUp);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textUp;
        private System.Windows.Forms.TextBox textMute;
        private System.Windows.Forms.TextBox textDown;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Button buttonResetKeys;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShowHide;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStartUp;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Button buttonHide;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cb_ifClearMem;
        private System.Windows.Forms.ComboBox timeList;
        private System.Windows.Forms.NumericUpDown timeNumber;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuClearRAM;

        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNextTime;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuAutoClearRAM;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_IP;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_CopyIP;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_RefreshIP;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_LastRefreshIP;
    }
}
