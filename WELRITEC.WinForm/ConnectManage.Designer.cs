namespace WELRITEC.WinForm
{
    partial class ConnectManage
    {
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
            this.components = new System.ComponentModel.Container();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_Refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox_StartMode = new System.Windows.Forms.GroupBox();
            this.radioButton_StartMode_HandStart = new System.Windows.Forms.RadioButton();
            this.radioButton_StartMode_AutoStart = new System.Windows.Forms.RadioButton();
            this.groupBox_FileFilter = new System.Windows.Forms.GroupBox();
            this.label_FileFilter = new System.Windows.Forms.Label();
            this.textBox_FileFilter = new System.Windows.Forms.TextBox();
            this.groupBox_TransferMode = new System.Windows.Forms.GroupBox();
            this.radioButton_CompleteTransfer = new System.Windows.Forms.RadioButton();
            this.radioButton_DiffrentTransfer = new System.Windows.Forms.RadioButton();
            this.groupBox_TransferDirection = new System.Windows.Forms.GroupBox();
            this.radioButton_DownLoad = new System.Windows.Forms.RadioButton();
            this.radioButton_UpLoad = new System.Windows.Forms.RadioButton();
            this.groupBox_TimeSet = new System.Windows.Forms.GroupBox();
            this.checkBox_DataClear = new System.Windows.Forms.CheckBox();
            this.comboBox_DataClear_Second = new System.Windows.Forms.ComboBox();
            this.comboBox_DataClear_Minute = new System.Windows.Forms.ComboBox();
            this.comboBox_DataClear_Hour = new System.Windows.Forms.ComboBox();
            this.label_DataClear_Second = new System.Windows.Forms.Label();
            this.label_DataClear_Minute = new System.Windows.Forms.Label();
            this.label_DataClear_Hour = new System.Windows.Forms.Label();
            this.radioButton_TimePoint = new System.Windows.Forms.RadioButton();
            this.radioButton_TimeSpace = new System.Windows.Forms.RadioButton();
            this.comboBox_TimePoint_Second = new System.Windows.Forms.ComboBox();
            this.comboBox_TimePoint_Minute = new System.Windows.Forms.ComboBox();
            this.comboBox_TimePoint_Hour = new System.Windows.Forms.ComboBox();
            this.label_TimePoint_Second = new System.Windows.Forms.Label();
            this.label_TimePoint_Minute = new System.Windows.Forms.Label();
            this.label_TimePoint_Hour = new System.Windows.Forms.Label();
            this.comboBox_TimeSpace_Second = new System.Windows.Forms.ComboBox();
            this.comboBox_TimeSpace_Minute = new System.Windows.Forms.ComboBox();
            this.comboBox_TimeSpace_Hour = new System.Windows.Forms.ComboBox();
            this.label_TimeSpace_Second = new System.Windows.Forms.Label();
            this.label_TimeSpace_Minute = new System.Windows.Forms.Label();
            this.label_TimeSpace_Hour = new System.Windows.Forms.Label();
            this.groupBox_ConnectSet = new System.Windows.Forms.GroupBox();
            this.textBox_RemotePath = new System.Windows.Forms.TextBox();
            this.label_RemotePath = new System.Windows.Forms.Label();
            this.button_LocalPath = new System.Windows.Forms.Button();
            this.label_Name = new System.Windows.Forms.Label();
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.label_IP = new System.Windows.Forms.Label();
            this.textBox_localPath = new System.Windows.Forms.TextBox();
            this.label_LoginName = new System.Windows.Forms.Label();
            this.label_LocalPath = new System.Windows.Forms.Label();
            this.textBox_IP = new System.Windows.Forms.TextBox();
            this.textBox_LoginPwd = new System.Windows.Forms.TextBox();
            this.textBox_LoginName = new System.Windows.Forms.TextBox();
            this.label_Port = new System.Windows.Forms.Label();
            this.label_LoginPwd = new System.Windows.Forms.Label();
            this.textBox_Port = new System.Windows.Forms.TextBox();
            this.groupBox_Operation = new System.Windows.Forms.GroupBox();
            this.button_SaveSet = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.contextMenuStrip2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox_StartMode.SuspendLayout();
            this.groupBox_FileFilter.SuspendLayout();
            this.groupBox_TransferMode.SuspendLayout();
            this.groupBox_TransferDirection.SuspendLayout();
            this.groupBox_TimeSet.SuspendLayout();
            this.groupBox_ConnectSet.SuspendLayout();
            this.groupBox_Operation.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(3, 5);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(234, 459);
            this.treeView1.TabIndex = 0;
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.AddRange(new System.Drawing.Image[] {
            global::WELRITEC.WinForm.Properties.Resources.Migwiz_001,
            global::WELRITEC.WinForm.Properties.Resources.Magnify_001});
            this.imageList1.Images.SetKeyName(0, "conn.ico");
            this.imageList1.Images.SetKeyName(1, "Migwiz 001.ico");
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Add,
            this.ToolStripMenuItem_Delete,
            this.toolStripSeparator4,
            this.ToolStripMenuItem_Refresh});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(131, 76);
            // 
            // ToolStripMenuItem_Add
            // 
            this.ToolStripMenuItem_Add.Name = "ToolStripMenuItem_Add";
            this.ToolStripMenuItem_Add.Size = new System.Drawing.Size(130, 22);
            this.ToolStripMenuItem_Add.Text = "新建(&N)...";
            this.ToolStripMenuItem_Add.Click += new System.EventHandler(this.ToolStripMenuItem_Add_Click);
            // 
            // ToolStripMenuItem_Delete
            // 
            this.ToolStripMenuItem_Delete.Name = "ToolStripMenuItem_Delete";
            this.ToolStripMenuItem_Delete.Size = new System.Drawing.Size(130, 22);
            this.ToolStripMenuItem_Delete.Text = "删除(&D)";
            this.ToolStripMenuItem_Delete.Click += new System.EventHandler(this.ToolStripMenuItem_Delete_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(127, 6);
            // 
            // ToolStripMenuItem_Refresh
            // 
            this.ToolStripMenuItem_Refresh.Name = "ToolStripMenuItem_Refresh";
            this.ToolStripMenuItem_Refresh.Size = new System.Drawing.Size(130, 22);
            this.ToolStripMenuItem_Refresh.Text = "刷新(&U)";
            this.ToolStripMenuItem_Refresh.Click += new System.EventHandler(this.ToolStripMenuItem_Refresh_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox_StartMode);
            this.tabPage1.Controls.Add(this.groupBox_FileFilter);
            this.tabPage1.Controls.Add(this.groupBox_TransferMode);
            this.tabPage1.Controls.Add(this.groupBox_TransferDirection);
            this.tabPage1.Controls.Add(this.groupBox_TimeSet);
            this.tabPage1.Controls.Add(this.groupBox_ConnectSet);
            this.tabPage1.Controls.Add(this.groupBox_Operation);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(357, 436);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "连接";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox_StartMode
            // 
            this.groupBox_StartMode.Controls.Add(this.radioButton_StartMode_HandStart);
            this.groupBox_StartMode.Controls.Add(this.radioButton_StartMode_AutoStart);
            this.groupBox_StartMode.Location = new System.Drawing.Point(5, 367);
            this.groupBox_StartMode.Name = "groupBox_StartMode";
            this.groupBox_StartMode.Size = new System.Drawing.Size(347, 38);
            this.groupBox_StartMode.TabIndex = 21;
            this.groupBox_StartMode.TabStop = false;
            this.groupBox_StartMode.Text = "启动方式";
            // 
            // radioButton_StartMode_HandStart
            // 
            this.radioButton_StartMode_HandStart.AutoSize = true;
            this.radioButton_StartMode_HandStart.Location = new System.Drawing.Point(147, 16);
            this.radioButton_StartMode_HandStart.Name = "radioButton_StartMode_HandStart";
            this.radioButton_StartMode_HandStart.Size = new System.Drawing.Size(71, 16);
            this.radioButton_StartMode_HandStart.TabIndex = 41;
            this.radioButton_StartMode_HandStart.Text = "手动运行";
            this.radioButton_StartMode_HandStart.UseVisualStyleBackColor = true;
            // 
            // radioButton_StartMode_AutoStart
            // 
            this.radioButton_StartMode_AutoStart.AutoSize = true;
            this.radioButton_StartMode_AutoStart.Checked = true;
            this.radioButton_StartMode_AutoStart.Location = new System.Drawing.Point(24, 16);
            this.radioButton_StartMode_AutoStart.Name = "radioButton_StartMode_AutoStart";
            this.radioButton_StartMode_AutoStart.Size = new System.Drawing.Size(71, 16);
            this.radioButton_StartMode_AutoStart.TabIndex = 40;
            this.radioButton_StartMode_AutoStart.TabStop = true;
            this.radioButton_StartMode_AutoStart.Text = "自动运行";
            this.radioButton_StartMode_AutoStart.UseVisualStyleBackColor = true;
            // 
            // groupBox_FileFilter
            // 
            this.groupBox_FileFilter.Controls.Add(this.label_FileFilter);
            this.groupBox_FileFilter.Controls.Add(this.textBox_FileFilter);
            this.groupBox_FileFilter.Location = new System.Drawing.Point(5, 327);
            this.groupBox_FileFilter.Name = "groupBox_FileFilter";
            this.groupBox_FileFilter.Size = new System.Drawing.Size(347, 38);
            this.groupBox_FileFilter.TabIndex = 20;
            this.groupBox_FileFilter.TabStop = false;
            this.groupBox_FileFilter.Text = "文件过滤";
            // 
            // label_FileFilter
            // 
            this.label_FileFilter.AutoSize = true;
            this.label_FileFilter.Location = new System.Drawing.Point(3, 18);
            this.label_FileFilter.Name = "label_FileFilter";
            this.label_FileFilter.Size = new System.Drawing.Size(53, 12);
            this.label_FileFilter.TabIndex = 2;
            this.label_FileFilter.Text = "过滤条件";
            // 
            // textBox_FileFilter
            // 
            this.textBox_FileFilter.Location = new System.Drawing.Point(61, 9);
            this.textBox_FileFilter.Name = "textBox_FileFilter";
            this.textBox_FileFilter.Size = new System.Drawing.Size(247, 21);
            this.textBox_FileFilter.TabIndex = 3;
            // 
            // groupBox_TransferMode
            // 
            this.groupBox_TransferMode.Controls.Add(this.radioButton_CompleteTransfer);
            this.groupBox_TransferMode.Controls.Add(this.radioButton_DiffrentTransfer);
            this.groupBox_TransferMode.Location = new System.Drawing.Point(7, 280);
            this.groupBox_TransferMode.Name = "groupBox_TransferMode";
            this.groupBox_TransferMode.Size = new System.Drawing.Size(345, 45);
            this.groupBox_TransferMode.TabIndex = 19;
            this.groupBox_TransferMode.TabStop = false;
            this.groupBox_TransferMode.Text = "传输模式";
            // 
            // radioButton_CompleteTransfer
            // 
            this.radioButton_CompleteTransfer.AutoSize = true;
            this.radioButton_CompleteTransfer.Location = new System.Drawing.Point(145, 20);
            this.radioButton_CompleteTransfer.Name = "radioButton_CompleteTransfer";
            this.radioButton_CompleteTransfer.Size = new System.Drawing.Size(101, 16);
            this.radioButton_CompleteTransfer.TabIndex = 2;
            this.radioButton_CompleteTransfer.Text = "完全上传/下载";
            this.radioButton_CompleteTransfer.UseVisualStyleBackColor = true;
            // 
            // radioButton_DiffrentTransfer
            // 
            this.radioButton_DiffrentTransfer.AutoSize = true;
            this.radioButton_DiffrentTransfer.Checked = true;
            this.radioButton_DiffrentTransfer.Location = new System.Drawing.Point(22, 20);
            this.radioButton_DiffrentTransfer.Name = "radioButton_DiffrentTransfer";
            this.radioButton_DiffrentTransfer.Size = new System.Drawing.Size(101, 16);
            this.radioButton_DiffrentTransfer.TabIndex = 1;
            this.radioButton_DiffrentTransfer.TabStop = true;
            this.radioButton_DiffrentTransfer.Text = "差异上传/下载";
            this.radioButton_DiffrentTransfer.UseVisualStyleBackColor = true;
            // 
            // groupBox_TransferDirection
            // 
            this.groupBox_TransferDirection.Controls.Add(this.radioButton_DownLoad);
            this.groupBox_TransferDirection.Controls.Add(this.radioButton_UpLoad);
            this.groupBox_TransferDirection.Location = new System.Drawing.Point(5, 238);
            this.groupBox_TransferDirection.Name = "groupBox_TransferDirection";
            this.groupBox_TransferDirection.Size = new System.Drawing.Size(347, 38);
            this.groupBox_TransferDirection.TabIndex = 18;
            this.groupBox_TransferDirection.TabStop = false;
            this.groupBox_TransferDirection.Text = "传输方式";
            // 
            // radioButton_DownLoad
            // 
            this.radioButton_DownLoad.AutoSize = true;
            this.radioButton_DownLoad.Checked = true;
            this.radioButton_DownLoad.Location = new System.Drawing.Point(24, 16);
            this.radioButton_DownLoad.Name = "radioButton_DownLoad";
            this.radioButton_DownLoad.Size = new System.Drawing.Size(47, 16);
            this.radioButton_DownLoad.TabIndex = 1;
            this.radioButton_DownLoad.TabStop = true;
            this.radioButton_DownLoad.Text = "下载";
            this.radioButton_DownLoad.UseVisualStyleBackColor = true;
            // 
            // radioButton_UpLoad
            // 
            this.radioButton_UpLoad.AutoSize = true;
            this.radioButton_UpLoad.Location = new System.Drawing.Point(147, 16);
            this.radioButton_UpLoad.Name = "radioButton_UpLoad";
            this.radioButton_UpLoad.Size = new System.Drawing.Size(47, 16);
            this.radioButton_UpLoad.TabIndex = 0;
            this.radioButton_UpLoad.Text = "上传";
            this.radioButton_UpLoad.UseVisualStyleBackColor = true;
            // 
            // groupBox_TimeSet
            // 
            this.groupBox_TimeSet.Controls.Add(this.checkBox_DataClear);
            this.groupBox_TimeSet.Controls.Add(this.comboBox_DataClear_Second);
            this.groupBox_TimeSet.Controls.Add(this.comboBox_DataClear_Minute);
            this.groupBox_TimeSet.Controls.Add(this.comboBox_DataClear_Hour);
            this.groupBox_TimeSet.Controls.Add(this.label_DataClear_Second);
            this.groupBox_TimeSet.Controls.Add(this.label_DataClear_Minute);
            this.groupBox_TimeSet.Controls.Add(this.label_DataClear_Hour);
            this.groupBox_TimeSet.Controls.Add(this.radioButton_TimePoint);
            this.groupBox_TimeSet.Controls.Add(this.radioButton_TimeSpace);
            this.groupBox_TimeSet.Controls.Add(this.comboBox_TimePoint_Second);
            this.groupBox_TimeSet.Controls.Add(this.comboBox_TimePoint_Minute);
            this.groupBox_TimeSet.Controls.Add(this.comboBox_TimePoint_Hour);
            this.groupBox_TimeSet.Controls.Add(this.label_TimePoint_Second);
            this.groupBox_TimeSet.Controls.Add(this.label_TimePoint_Minute);
            this.groupBox_TimeSet.Controls.Add(this.label_TimePoint_Hour);
            this.groupBox_TimeSet.Controls.Add(this.comboBox_TimeSpace_Second);
            this.groupBox_TimeSet.Controls.Add(this.comboBox_TimeSpace_Minute);
            this.groupBox_TimeSet.Controls.Add(this.comboBox_TimeSpace_Hour);
            this.groupBox_TimeSet.Controls.Add(this.label_TimeSpace_Second);
            this.groupBox_TimeSet.Controls.Add(this.label_TimeSpace_Minute);
            this.groupBox_TimeSet.Controls.Add(this.label_TimeSpace_Hour);
            this.groupBox_TimeSet.Location = new System.Drawing.Point(3, 144);
            this.groupBox_TimeSet.Name = "groupBox_TimeSet";
            this.groupBox_TimeSet.Size = new System.Drawing.Size(349, 88);
            this.groupBox_TimeSet.TabIndex = 17;
            this.groupBox_TimeSet.TabStop = false;
            this.groupBox_TimeSet.Text = "时间设置";
            // 
            // checkBox_DataClear
            // 
            this.checkBox_DataClear.AutoSize = true;
            this.checkBox_DataClear.Location = new System.Drawing.Point(24, 66);
            this.checkBox_DataClear.Name = "checkBox_DataClear";
            this.checkBox_DataClear.Size = new System.Drawing.Size(72, 16);
            this.checkBox_DataClear.TabIndex = 46;
            this.checkBox_DataClear.Text = "数据清理";
            this.checkBox_DataClear.UseVisualStyleBackColor = true;
            this.checkBox_DataClear.CheckedChanged += new System.EventHandler(this.checkBox_DataClear_CheckedChanged);
            // 
            // comboBox_DataClear_Second
            // 
            this.comboBox_DataClear_Second.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.comboBox_DataClear_Second.FormattingEnabled = true;
            this.comboBox_DataClear_Second.ItemHeight = 12;
            this.comboBox_DataClear_Second.Location = new System.Drawing.Point(217, 64);
            this.comboBox_DataClear_Second.MaximumSize = new System.Drawing.Size(100, 0);
            this.comboBox_DataClear_Second.Name = "comboBox_DataClear_Second";
            this.comboBox_DataClear_Second.Size = new System.Drawing.Size(35, 20);
            this.comboBox_DataClear_Second.TabIndex = 45;
            // 
            // comboBox_DataClear_Minute
            // 
            this.comboBox_DataClear_Minute.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.comboBox_DataClear_Minute.CausesValidation = false;
            this.comboBox_DataClear_Minute.FormattingEnabled = true;
            this.comboBox_DataClear_Minute.ItemHeight = 12;
            this.comboBox_DataClear_Minute.Location = new System.Drawing.Point(158, 64);
            this.comboBox_DataClear_Minute.MaximumSize = new System.Drawing.Size(100, 0);
            this.comboBox_DataClear_Minute.Name = "comboBox_DataClear_Minute";
            this.comboBox_DataClear_Minute.Size = new System.Drawing.Size(35, 20);
            this.comboBox_DataClear_Minute.TabIndex = 44;
            // 
            // comboBox_DataClear_Hour
            // 
            this.comboBox_DataClear_Hour.FormattingEnabled = true;
            this.comboBox_DataClear_Hour.ItemHeight = 12;
            this.comboBox_DataClear_Hour.Location = new System.Drawing.Point(98, 64);
            this.comboBox_DataClear_Hour.MaximumSize = new System.Drawing.Size(100, 0);
            this.comboBox_DataClear_Hour.Name = "comboBox_DataClear_Hour";
            this.comboBox_DataClear_Hour.Size = new System.Drawing.Size(35, 20);
            this.comboBox_DataClear_Hour.TabIndex = 43;
            // 
            // label_DataClear_Second
            // 
            this.label_DataClear_Second.AutoSize = true;
            this.label_DataClear_Second.Location = new System.Drawing.Point(258, 65);
            this.label_DataClear_Second.Name = "label_DataClear_Second";
            this.label_DataClear_Second.Size = new System.Drawing.Size(17, 12);
            this.label_DataClear_Second.TabIndex = 42;
            this.label_DataClear_Second.Text = "秒";
            // 
            // label_DataClear_Minute
            // 
            this.label_DataClear_Minute.AutoSize = true;
            this.label_DataClear_Minute.Location = new System.Drawing.Point(199, 66);
            this.label_DataClear_Minute.Name = "label_DataClear_Minute";
            this.label_DataClear_Minute.Size = new System.Drawing.Size(17, 12);
            this.label_DataClear_Minute.TabIndex = 41;
            this.label_DataClear_Minute.Text = "分";
            // 
            // label_DataClear_Hour
            // 
            this.label_DataClear_Hour.AutoSize = true;
            this.label_DataClear_Hour.Location = new System.Drawing.Point(139, 65);
            this.label_DataClear_Hour.Name = "label_DataClear_Hour";
            this.label_DataClear_Hour.Size = new System.Drawing.Size(17, 12);
            this.label_DataClear_Hour.TabIndex = 40;
            this.label_DataClear_Hour.Text = "时";
            // 
            // radioButton_TimePoint
            // 
            this.radioButton_TimePoint.AutoSize = true;
            this.radioButton_TimePoint.Location = new System.Drawing.Point(23, 42);
            this.radioButton_TimePoint.Name = "radioButton_TimePoint";
            this.radioButton_TimePoint.Size = new System.Drawing.Size(71, 16);
            this.radioButton_TimePoint.TabIndex = 2;
            this.radioButton_TimePoint.Text = "定点触发";
            this.radioButton_TimePoint.UseVisualStyleBackColor = true;
            this.radioButton_TimePoint.CheckedChanged += new System.EventHandler(this.radioButton_TimePoint_CheckedChanged);
            // 
            // radioButton_TimeSpace
            // 
            this.radioButton_TimeSpace.AutoSize = true;
            this.radioButton_TimeSpace.Checked = true;
            this.radioButton_TimeSpace.Location = new System.Drawing.Point(23, 16);
            this.radioButton_TimeSpace.Name = "radioButton_TimeSpace";
            this.radioButton_TimeSpace.Size = new System.Drawing.Size(71, 16);
            this.radioButton_TimeSpace.TabIndex = 38;
            this.radioButton_TimeSpace.TabStop = true;
            this.radioButton_TimeSpace.Text = "间隔触发";
            this.radioButton_TimeSpace.UseVisualStyleBackColor = true;
            this.radioButton_TimeSpace.CheckedChanged += new System.EventHandler(this.radioButton_TimeSpace_CheckedChanged);
            // 
            // comboBox_TimePoint_Second
            // 
            this.comboBox_TimePoint_Second.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.comboBox_TimePoint_Second.FormattingEnabled = true;
            this.comboBox_TimePoint_Second.ItemHeight = 12;
            this.comboBox_TimePoint_Second.Location = new System.Drawing.Point(217, 38);
            this.comboBox_TimePoint_Second.MaximumSize = new System.Drawing.Size(100, 0);
            this.comboBox_TimePoint_Second.Name = "comboBox_TimePoint_Second";
            this.comboBox_TimePoint_Second.Size = new System.Drawing.Size(35, 20);
            this.comboBox_TimePoint_Second.TabIndex = 37;
            // 
            // comboBox_TimePoint_Minute
            // 
            this.comboBox_TimePoint_Minute.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.comboBox_TimePoint_Minute.FormattingEnabled = true;
            this.comboBox_TimePoint_Minute.ItemHeight = 12;
            this.comboBox_TimePoint_Minute.Location = new System.Drawing.Point(158, 38);
            this.comboBox_TimePoint_Minute.MaximumSize = new System.Drawing.Size(100, 0);
            this.comboBox_TimePoint_Minute.Name = "comboBox_TimePoint_Minute";
            this.comboBox_TimePoint_Minute.Size = new System.Drawing.Size(35, 20);
            this.comboBox_TimePoint_Minute.TabIndex = 36;
            // 
            // comboBox_TimePoint_Hour
            // 
            this.comboBox_TimePoint_Hour.FormattingEnabled = true;
            this.comboBox_TimePoint_Hour.ItemHeight = 12;
            this.comboBox_TimePoint_Hour.Location = new System.Drawing.Point(98, 38);
            this.comboBox_TimePoint_Hour.MaximumSize = new System.Drawing.Size(100, 0);
            this.comboBox_TimePoint_Hour.Name = "comboBox_TimePoint_Hour";
            this.comboBox_TimePoint_Hour.Size = new System.Drawing.Size(35, 20);
            this.comboBox_TimePoint_Hour.TabIndex = 35;
            // 
            // label_TimePoint_Second
            // 
            this.label_TimePoint_Second.AutoSize = true;
            this.label_TimePoint_Second.Location = new System.Drawing.Point(258, 39);
            this.label_TimePoint_Second.Name = "label_TimePoint_Second";
            this.label_TimePoint_Second.Size = new System.Drawing.Size(17, 12);
            this.label_TimePoint_Second.TabIndex = 34;
            this.label_TimePoint_Second.Text = "秒";
            // 
            // label_TimePoint_Minute
            // 
            this.label_TimePoint_Minute.AutoSize = true;
            this.label_TimePoint_Minute.Location = new System.Drawing.Point(199, 40);
            this.label_TimePoint_Minute.Name = "label_TimePoint_Minute";
            this.label_TimePoint_Minute.Size = new System.Drawing.Size(17, 12);
            this.label_TimePoint_Minute.TabIndex = 33;
            this.label_TimePoint_Minute.Text = "分";
            // 
            // label_TimePoint_Hour
            // 
            this.label_TimePoint_Hour.AutoSize = true;
            this.label_TimePoint_Hour.Location = new System.Drawing.Point(139, 39);
            this.label_TimePoint_Hour.Name = "label_TimePoint_Hour";
            this.label_TimePoint_Hour.Size = new System.Drawing.Size(17, 12);
            this.label_TimePoint_Hour.TabIndex = 32;
            this.label_TimePoint_Hour.Text = "时";
            // 
            // comboBox_TimeSpace_Second
            // 
            this.comboBox_TimeSpace_Second.FormattingEnabled = true;
            this.comboBox_TimeSpace_Second.ItemHeight = 12;
            this.comboBox_TimeSpace_Second.Location = new System.Drawing.Point(217, 12);
            this.comboBox_TimeSpace_Second.MaximumSize = new System.Drawing.Size(100, 0);
            this.comboBox_TimeSpace_Second.Name = "comboBox_TimeSpace_Second";
            this.comboBox_TimeSpace_Second.Size = new System.Drawing.Size(35, 20);
            this.comboBox_TimeSpace_Second.TabIndex = 31;
            // 
            // comboBox_TimeSpace_Minute
            // 
            this.comboBox_TimeSpace_Minute.FormattingEnabled = true;
            this.comboBox_TimeSpace_Minute.ItemHeight = 12;
            this.comboBox_TimeSpace_Minute.Location = new System.Drawing.Point(158, 12);
            this.comboBox_TimeSpace_Minute.MaximumSize = new System.Drawing.Size(100, 0);
            this.comboBox_TimeSpace_Minute.Name = "comboBox_TimeSpace_Minute";
            this.comboBox_TimeSpace_Minute.Size = new System.Drawing.Size(35, 20);
            this.comboBox_TimeSpace_Minute.TabIndex = 30;
            // 
            // comboBox_TimeSpace_Hour
            // 
            this.comboBox_TimeSpace_Hour.FormattingEnabled = true;
            this.comboBox_TimeSpace_Hour.ItemHeight = 12;
            this.comboBox_TimeSpace_Hour.Location = new System.Drawing.Point(98, 12);
            this.comboBox_TimeSpace_Hour.MaximumSize = new System.Drawing.Size(100, 0);
            this.comboBox_TimeSpace_Hour.Name = "comboBox_TimeSpace_Hour";
            this.comboBox_TimeSpace_Hour.Size = new System.Drawing.Size(35, 20);
            this.comboBox_TimeSpace_Hour.TabIndex = 29;
            // 
            // label_TimeSpace_Second
            // 
            this.label_TimeSpace_Second.AutoSize = true;
            this.label_TimeSpace_Second.Location = new System.Drawing.Point(258, 13);
            this.label_TimeSpace_Second.Name = "label_TimeSpace_Second";
            this.label_TimeSpace_Second.Size = new System.Drawing.Size(17, 12);
            this.label_TimeSpace_Second.TabIndex = 19;
            this.label_TimeSpace_Second.Text = "秒";
            // 
            // label_TimeSpace_Minute
            // 
            this.label_TimeSpace_Minute.AutoSize = true;
            this.label_TimeSpace_Minute.Location = new System.Drawing.Point(199, 14);
            this.label_TimeSpace_Minute.Name = "label_TimeSpace_Minute";
            this.label_TimeSpace_Minute.Size = new System.Drawing.Size(17, 12);
            this.label_TimeSpace_Minute.TabIndex = 16;
            this.label_TimeSpace_Minute.Text = "分";
            // 
            // label_TimeSpace_Hour
            // 
            this.label_TimeSpace_Hour.AutoSize = true;
            this.label_TimeSpace_Hour.Location = new System.Drawing.Point(139, 13);
            this.label_TimeSpace_Hour.Name = "label_TimeSpace_Hour";
            this.label_TimeSpace_Hour.Size = new System.Drawing.Size(17, 12);
            this.label_TimeSpace_Hour.TabIndex = 15;
            this.label_TimeSpace_Hour.Text = "时";
            // 
            // groupBox_ConnectSet
            // 
            this.groupBox_ConnectSet.Controls.Add(this.textBox_RemotePath);
            this.groupBox_ConnectSet.Controls.Add(this.label_RemotePath);
            this.groupBox_ConnectSet.Controls.Add(this.button_LocalPath);
            this.groupBox_ConnectSet.Controls.Add(this.label_Name);
            this.groupBox_ConnectSet.Controls.Add(this.textBox_Name);
            this.groupBox_ConnectSet.Controls.Add(this.label_IP);
            this.groupBox_ConnectSet.Controls.Add(this.textBox_localPath);
            this.groupBox_ConnectSet.Controls.Add(this.label_LoginName);
            this.groupBox_ConnectSet.Controls.Add(this.label_LocalPath);
            this.groupBox_ConnectSet.Controls.Add(this.textBox_IP);
            this.groupBox_ConnectSet.Controls.Add(this.textBox_LoginPwd);
            this.groupBox_ConnectSet.Controls.Add(this.textBox_LoginName);
            this.groupBox_ConnectSet.Controls.Add(this.label_Port);
            this.groupBox_ConnectSet.Controls.Add(this.label_LoginPwd);
            this.groupBox_ConnectSet.Controls.Add(this.textBox_Port);
            this.groupBox_ConnectSet.Location = new System.Drawing.Point(3, 3);
            this.groupBox_ConnectSet.Name = "groupBox_ConnectSet";
            this.groupBox_ConnectSet.Size = new System.Drawing.Size(349, 136);
            this.groupBox_ConnectSet.TabIndex = 16;
            this.groupBox_ConnectSet.TabStop = false;
            this.groupBox_ConnectSet.Text = "连接条件";
            // 
            // textBox_RemotePath
            // 
            this.textBox_RemotePath.Location = new System.Drawing.Point(63, 110);
            this.textBox_RemotePath.Name = "textBox_RemotePath";
            this.textBox_RemotePath.Size = new System.Drawing.Size(248, 21);
            this.textBox_RemotePath.TabIndex = 16;
            this.textBox_RemotePath.Text = "/";
            // 
            // label_RemotePath
            // 
            this.label_RemotePath.AutoSize = true;
            this.label_RemotePath.Location = new System.Drawing.Point(3, 119);
            this.label_RemotePath.Name = "label_RemotePath";
            this.label_RemotePath.Size = new System.Drawing.Size(53, 12);
            this.label_RemotePath.TabIndex = 15;
            this.label_RemotePath.Text = "远程目录";
            // 
            // button_LocalPath
            // 
            this.button_LocalPath.BackgroundImage = global::WELRITEC.WinForm.Properties.Resources.File1;
            this.button_LocalPath.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_LocalPath.Location = new System.Drawing.Point(316, 83);
            this.button_LocalPath.Name = "button_LocalPath";
            this.button_LocalPath.Size = new System.Drawing.Size(30, 23);
            this.button_LocalPath.TabIndex = 14;
            this.button_LocalPath.UseVisualStyleBackColor = true;
            this.button_LocalPath.Click += new System.EventHandler(this.button_LocalPath_Click);
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.Location = new System.Drawing.Point(3, 19);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(53, 12);
            this.label_Name.TabIndex = 0;
            this.label_Name.Text = "连接名称";
            // 
            // textBox_Name
            // 
            this.textBox_Name.Location = new System.Drawing.Point(62, 10);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(287, 21);
            this.textBox_Name.TabIndex = 1;
            // 
            // label_IP
            // 
            this.label_IP.AutoSize = true;
            this.label_IP.Location = new System.Drawing.Point(3, 43);
            this.label_IP.Name = "label_IP";
            this.label_IP.Size = new System.Drawing.Size(53, 12);
            this.label_IP.TabIndex = 2;
            this.label_IP.Text = "服 务 器";
            // 
            // textBox_localPath
            // 
            this.textBox_localPath.Location = new System.Drawing.Point(62, 83);
            this.textBox_localPath.Name = "textBox_localPath";
            this.textBox_localPath.Size = new System.Drawing.Size(248, 21);
            this.textBox_localPath.TabIndex = 12;
            // 
            // label_LoginName
            // 
            this.label_LoginName.AutoSize = true;
            this.label_LoginName.Location = new System.Drawing.Point(3, 65);
            this.label_LoginName.Name = "label_LoginName";
            this.label_LoginName.Size = new System.Drawing.Size(53, 12);
            this.label_LoginName.TabIndex = 7;
            this.label_LoginName.Text = "用 户 名";
            // 
            // label_LocalPath
            // 
            this.label_LocalPath.AutoSize = true;
            this.label_LocalPath.Location = new System.Drawing.Point(1, 92);
            this.label_LocalPath.Name = "label_LocalPath";
            this.label_LocalPath.Size = new System.Drawing.Size(53, 12);
            this.label_LocalPath.TabIndex = 11;
            this.label_LocalPath.Text = "本地目录";
            // 
            // textBox_IP
            // 
            this.textBox_IP.Location = new System.Drawing.Point(62, 34);
            this.textBox_IP.Name = "textBox_IP";
            this.textBox_IP.Size = new System.Drawing.Size(109, 21);
            this.textBox_IP.TabIndex = 3;
            this.textBox_IP.Text = "192.168.1.1";
            // 
            // textBox_LoginPwd
            // 
            this.textBox_LoginPwd.Location = new System.Drawing.Point(239, 56);
            this.textBox_LoginPwd.Name = "textBox_LoginPwd";
            this.textBox_LoginPwd.PasswordChar = '*';
            this.textBox_LoginPwd.Size = new System.Drawing.Size(109, 21);
            this.textBox_LoginPwd.TabIndex = 10;
            // 
            // textBox_LoginName
            // 
            this.textBox_LoginName.Location = new System.Drawing.Point(62, 59);
            this.textBox_LoginName.Name = "textBox_LoginName";
            this.textBox_LoginName.Size = new System.Drawing.Size(109, 21);
            this.textBox_LoginName.TabIndex = 8;
            // 
            // label_Port
            // 
            this.label_Port.AutoSize = true;
            this.label_Port.Location = new System.Drawing.Point(175, 43);
            this.label_Port.Name = "label_Port";
            this.label_Port.Size = new System.Drawing.Size(53, 12);
            this.label_Port.TabIndex = 4;
            this.label_Port.Text = "端    口";
            // 
            // label_LoginPwd
            // 
            this.label_LoginPwd.AutoSize = true;
            this.label_LoginPwd.Location = new System.Drawing.Point(175, 65);
            this.label_LoginPwd.Name = "label_LoginPwd";
            this.label_LoginPwd.Size = new System.Drawing.Size(53, 12);
            this.label_LoginPwd.TabIndex = 9;
            this.label_LoginPwd.Text = "密    码";
            // 
            // textBox_Port
            // 
            this.textBox_Port.Location = new System.Drawing.Point(239, 34);
            this.textBox_Port.MaxLength = 65535;
            this.textBox_Port.Name = "textBox_Port";
            this.textBox_Port.Size = new System.Drawing.Size(110, 21);
            this.textBox_Port.TabIndex = 5;
            this.textBox_Port.Text = "21";
            // 
            // groupBox_Operation
            // 
            this.groupBox_Operation.Controls.Add(this.button_SaveSet);
            this.groupBox_Operation.Controls.Add(this.button_Close);
            this.groupBox_Operation.Location = new System.Drawing.Point(5, 400);
            this.groupBox_Operation.Name = "groupBox_Operation";
            this.groupBox_Operation.Size = new System.Drawing.Size(349, 34);
            this.groupBox_Operation.TabIndex = 9;
            this.groupBox_Operation.TabStop = false;
            // 
            // button_SaveSet
            // 
            this.button_SaveSet.Location = new System.Drawing.Point(103, 9);
            this.button_SaveSet.Name = "button_SaveSet";
            this.button_SaveSet.Size = new System.Drawing.Size(75, 23);
            this.button_SaveSet.TabIndex = 2;
            this.button_SaveSet.Text = "保  存";
            this.button_SaveSet.UseVisualStyleBackColor = true;
            this.button_SaveSet.Click += new System.EventHandler(this.button_SaveSet_Click);
            // 
            // button_Close
            // 
            this.button_Close.Location = new System.Drawing.Point(184, 9);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(68, 23);
            this.button_Close.TabIndex = 1;
            this.button_Close.Text = "关  闭";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(239, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(365, 461);
            this.tabControl1.TabIndex = 1;
            // 
            // ConnectManage
            // 
            this.ClientSize = new System.Drawing.Size(604, 466);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.treeView1);
            this.MaximumSize = new System.Drawing.Size(619, 500);
            this.Name = "ConnectManage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "连接管理";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ConnectManage_Load);
            this.contextMenuStrip2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox_StartMode.ResumeLayout(false);
            this.groupBox_StartMode.PerformLayout();
            this.groupBox_FileFilter.ResumeLayout(false);
            this.groupBox_FileFilter.PerformLayout();
            this.groupBox_TransferMode.ResumeLayout(false);
            this.groupBox_TransferMode.PerformLayout();
            this.groupBox_TransferDirection.ResumeLayout(false);
            this.groupBox_TransferDirection.PerformLayout();
            this.groupBox_TimeSet.ResumeLayout(false);
            this.groupBox_TimeSet.PerformLayout();
            this.groupBox_ConnectSet.ResumeLayout(false);
            this.groupBox_ConnectSet.PerformLayout();
            this.groupBox_Operation.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
