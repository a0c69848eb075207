/*
 * Edits stored connection records in a form with a tree of all connections on the left and a
 * settings editor for one of them on the right. Load fills the tree from every stored record and
 * resets the editor to defaults. It then either loads the record named by currentConnectID or
 * disables the editor. Clicking a connection node loads that record into currentEditModel and
 * copies it into the controls. The Add menu item clears the editor and sets isAddMode, so Save
 * inserts a new record under a new GUID; otherwise Save validates the controls and updates
 * currentEditModel in place. Save and Delete both ask the main form registered through
 * SetOuterForm to rebind its connection list, so that static reference must be set before either
 * runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using WELRITEC.BLL;
using WELRITEC.Model;
using WELRITEC.DAL;
using WELRITEC.Common;
namespace WELRITEC.WinForm
{
    public partial class ConnectManage : Form
    {
        private System.ComponentModel.IContainer components;
        private Button button_LocalPath;
        private Button button_Close;
        private Button button_SaveSet;
        private ContextMenuStrip contextMenuStrip2;
        private FolderBrowserDialog folderBrowserDialog1;
        private GroupBox groupBox_Operation;
        private GroupBox groupBox_ConnectSet;
        private GroupBox groupBox_TimeSet;
        private GroupBox groupBox_TransferDirection;
        private GroupBox groupBox_TransferMode;
        private ImageList imageList1;
        private Label label_Name;
        private Label label_IP;
        private Label label_Port;
        private Label label_LoginName;
        private Label label_LoginPwd;
        private Label label_LocalPath;
        private RadioButton radioButton_UpLoad;
        private RadioButton radioButton_DownLoad;
        private RadioButton radioButton_DiffrentTransfer;
        private RadioButton radioButton_CompleteTransfer;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TextBox textBox_Name;
        private TextBox textBox_LoginPwd;
        private TextBox textBox_Port;
        private TextBox textBox_IP;
        private TextBox textBox_LoginName;

        private ToolStripMenuItem ToolStripMenuItem_Add;
        private ToolStripMenuItem ToolStripMenuItem_Delete;
        private ToolStripSeparator toolStripSeparator4;
        public TreeView treeView1;
        private TextBox textBox_localPath;
        /// <summary>
        /// Shared by every instance of this form because it is static. Save and Delete call
        /// BindConnectInfo on it, so SetOuterForm must run before either button or menu item is
        /// used.
        /// </summary>
        private static Main outerForm;
        /// <summary>
        /// The record the editor is bound to. It is null after Add or Delete. Update and Delete act
        /// only when it is non-null, and Add inserts only when it is null.
        /// </summary>
        private WELRITEC_ConnectInfoInfo currentEditModel;
        private Label label_TimeSpace_Hour;
        private Label label_TimeSpace_Minute;
        private Label label_TimeSpace_Second;
        private TextBox textBox_RemotePath;
        private Label label_RemotePath;
        private GroupBox groupBox_FileFilter;
        private Label label_FileFilter;
        private TextBox textBox_FileFilter;
        private ToolStripMenuItem ToolStripMenuItem_Refresh;
        private ComboBox comboBox_TimeSpace_Hour;
        private ComboBox comboBox_TimePoint_Second;
        private ComboBox comboBox_TimePoint_Minute;
        private ComboBox comboBox_TimePoint_Hour;
        private Label label_TimePoint_Second;
        private Label label_TimePoint_Minute;
        private Label label_TimePoint_Hour;
        private ComboBox comboBox_TimeSpace_Second;
        private ComboBox comboBox_TimeSpace_Minute;
        private RadioButton radioButton_TimePoint;
        private RadioButton radioButton_TimeSpace;
        private GroupBox groupBox_StartMode;
        private RadioButton radioButton_StartMode_HandStart;
        private RadioButton radioButton_StartMode_AutoStart;
        /// <summary>
        /// Set by the Add menu item and cleared after a successful insert or a tree click.
        /// </summary>
        private bool isAddMode;
        private ComboBox comboBox_DataClear_Second;
        private ComboBox comboBox_DataClear_Minute;
        private ComboBox comboBox_DataClear_Hour;
        private Label label_DataClear_Second;
        private Label label_DataClear_Minute;
        private Label label_DataClear_Hour;
        private CheckBox checkBox_DataClear;
        /// <summary>
        /// Set by the caller before the form loads to open a given connection; "" means nothing is
        /// selected. A tree click overwrites it with the clicked node's Name, which is "" for the
        /// root.
        /// </summary>
        public string currentConnectID = "";

        #region 初始化方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public ConnectManage()
        {
            // Builds every control and wires the handlers that the methods below rely on, so it
            // must run before any of them.
            InitializeComponent();
        }
        /// <summary>
        /// 窗口加载方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnectManage_Load(object sender, EventArgs e)
        {
            // The tree is rebuilt first. The reset then puts defaults and the enabled state of the
            // time and data-clear boxes in place before any stored record overwrites them.
            this.BindDataForTreeView();
            this.ReSetEditoArea();
            if (currentConnectID != "")
            {
                // Loads the requested record; ShowData re-enables the editor only if the lookup
                // returns a record.
                this.GetConnectInfo(currentConnectID);
            }
            else
            {
                // With no connection chosen, every group on the tab page is disabled, including
                // the Save and Close buttons, until a node or Add is clicked.
                this.SetEditoArea(false);
            }
        }
        #endregion

        #region UI方法
        /// <summary>
        /// 本地目录选择按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_LocalPath_Click(object sender, EventArgs e)
        {
            DialogResult dr = this.folderBrowserDialog1.ShowDialog();
            if (dr == DialogResult.OK)//判断是否正确选择了文件夹
            {
                // A cancelled dialog leaves the existing local path unchanged.
                this.textBox_localPath.Text = folderBrowserDialog1.SelectedPath;
            }

        }

        /// <summary>
        /// 关闭按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 保存设置按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_SaveSet_Click(object sender, EventArgs e)
        {
            // isAddMode decides between inserting and updating. It is set only by the Add menu
            // item.
            if (isAddMode)
            {
                if (this.AddConnectInfo())
                {
                    // The tree is rebuilt only after a successful insert so the new connection
                    // appears as a node. An update does not rebuild the tree, so a renamed
                    // connection keeps its old node text until Refresh.
                    this.BindDataForTreeView();

                    this.treeView1.ExpandAll();
                    // Clearing the flag means the next Save updates the record just inserted,
                    // because AddConnectInfo left it in currentEditModel.
                    isAddMode = false;
                }
            }
            else
            {
                this.UpdateConnectInfo();
            }
            // Runs whether or not the insert or update succeeded, so the main form rebinds even
            // after a failed validation.
            outerForm.BindConnectInfo();
        }
        /// <summary>
        /// 输入数据验证
        /// </summary>
        /// <returns></returns>
        private bool InputDataCheck()
        {
            // i numbers each failure message and ends one above the failure count. For example, an
            // empty name and a port of 70000 give messages 1 and 2, leaving i at 3. The check at
            // the end fails whenever i is above 1.
            int i = 1;
            string message = "验证结果：\r\n";
            if (string.IsNullOrEmpty(this.textBox_Name.Text.Trim()))
            {
                message += i++ + ": 连接名称不能为空.\r\n";
            }
            // The IP check uses else-if, so an empty address gets only the empty message and not a
            // format message as well.
            if (string.IsNullOrEmpty(this.textBox_IP.Text.Trim()))
            {
                message += i++ + ": IP地址不能为空.\r\n";
            }
            else if (!DataValidater.Instance.IsIP(this.textBox_IP.Text.Trim()))
            {
                message += i++ + ": IP格式不正确.\r\n";
            }
            if (string.IsNullOrEmpty(this.textBox_Port.Text.Trim()))
            {
                message += i++ + ": 端口不能为空.\r\n";
            }
            else if (!DataValidater.Instance.IsInt(this.textBox_Port.Text))
            {
                message += i++ + ": 端口必须是数字.\r\n";
            }
            else if (int.Parse(this.textBox_Port.Text) < 1 || int.Parse(this.textBox_Port.Text) > 65535)
            {
                message += i++ + ": 端口范围必须在1-65535.\r\n";
            }
            if (string.IsNullOrEmpty(this.textBox_localPath.Text.Trim()))
            {
                message += i++ + ": 本地目录不能为空.\r\n";
            }
            if (string.IsNullOrEmpty(this.textBox_RemotePath.Text.Trim()))
            {
                message += i++ + ": 远程目录不能为空.\r\n";
            }

            // The trigger times are checked only for automatic start. For manual start, an
            // all-zero time point or interval is accepted.
            if(this.radioButton_StartMode_AutoStart.Checked)
            {
                // Only the selected trigger mode is checked. For a time point, 00:00:00 fails,
                // while 00:00:01 or 12:00:00 passes.
                if (radioButton_TimePoint.Checked && (int.Parse(this.comboBox_TimePoint_Hour.Text) <= 0 && int.Parse(this.comboBox_TimePoint_Minute.Text)  <= 0 && int.Parse(this.comboBox_TimePoint_Second.Text) <= 0))
                {
                    message += i++ + ":定点触发 -> 时、分、秒至少有一个应该大于0.\r\n";
                }
                if (radioButton_TimeSpace.Checked && (int.Parse(this.comboBox_TimeSpace_Hour.Text) <= 0 && int.Parse(this.comboBox_TimeSpace_Minute.Text) <= 0 && int.Parse(this.comboBox_TimeSpace_Second.Text) <= 0))
                {
                    message += i++ + ":间隔触发 -> 时、分、秒至少有一个应该大于0.\r\n";
                }
            }
            // This check runs for any start mode. The clear interval must be non-zero, and it must
            // then be longer than the task's own step.
            if (this.checkBox_DataClear.Checked)
            {
                if (int.Parse(this.comboBox_DataClear_Hour.Text) <= 0 && int.Parse(this.comboBox_DataClear_Minute.Text) <= 0 && int.Parse(this.comboBox_DataClear_Second.Text) <= 0)
                {
                    message += i++ + ": 数据清理 -> 时、分、秒至少有一个应该大于0.\r\n";
                }
                else
                {
                    if (radioButton_TimeSpace.Checked)
                    {
                        TimeSpan dataClearIncValue = new TimeSpan(int.Parse(this.comboBox_DataClear_Hour.Text), int.Parse(this.comboBox_DataClear_Minute.Text), int.Parse(this.comboBox_DataClear_Second.Text));
                        TimeSpan taskIncValue = new TimeSpan(int.Parse(this.comboBox_TimeSpace_Hour.Text), int.Parse(this.comboBox_TimeSpace_Minute.Text), int.Parse(this.comboBox_TimeSpace_Second.Text));
                        // CompareTo returns a value of zero or less when the clear interval is
                        // equal to or shorter than the sync interval. For example, clearing every
                        // 00:10:00 with a sync every 00:05:00 passes, while 00:05:00 against
                        // 00:05:00 fails.
                        if (dataClearIncValue.CompareTo(taskIncValue) <= 0)
                        {
                            message += i++ + ": 如果选择了间隔同步，则数据清理间隔应该大于此间隔时间\r\n";
                        }

                    }
                    else if (radioButton_TimePoint.Checked)
                    {
                        TimeSpan dataClearIncValue = new TimeSpan(int.Parse(this.comboBox_DataClear_Hour.Text), int.Parse(this.comboBox_DataClear_Minute.Text), int.Parse(this.comboBox_DataClear_Second.Text));
                        // The time-point fields are joined as "HH:mm:ss" and turned into a
                        // TimeSpan by FtpShare. The clear interval must be strictly longer than
                        // that value.
                        TimeSpan taskIncValue = FtpShare.GetIncreaseValueForTimePoint(this.comboBox_TimePoint_Hour.Text + ":" + this.comboBox_TimePoint_Minute.Text + ":" + this.comboBox_TimePoint_Second.Text);
                        if (dataClearIncValue.CompareTo(taskIncValue) <= 0)
                        {
                            message += i++ + ": 如果选择了定点同步，则数据清理间隔应该大于定点增量\r\n";
                        }
                    }
                }
            }
            // All problems are gathered into one message box instead of stopping at the first one.
            if (i > 1)
            {
                MessageBox.Show(message);
                return false;
            }
            return true;
        }
        #endregion

        #region 非UI方法
        /// <summary>
        /// Returns the MD5 hash of the text's bytes in the system default code page, as lowercase
        /// hex.
        /// </summary>
        public string Encrypt(string str)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] strbtye = Encoding.Default.GetBytes(str);
            byte[] endata = md5.ComputeHash(strbtye);
            string enstr = "";
            for (int i = 0; i < endata.Length; i++)
            {
                // "x" drops leading zeros, so the padding keeps two characters per byte. For
                // example, byte 10 gives "a", which becomes "0a". The 16 hash bytes always yield
                // 32 characters.
                enstr += endata[i].ToString("x").PadLeft(2, '0');
            }
            return enstr;
        }
        /// <summary>
        /// 获取连接信息
        /// </summary>
        /// <param name="id"></param>
        private void GetConnectInfo(string id)
        {
            // A fresh model carrying only the ID serves as the lookup key. It is then replaced by
            // whatever FindById returns, which may be null.
            currentEditModel = new WELRITEC_ConnectInfoInfo();
            currentEditModel.CI_ID = id;

            currentEditModel = WELRITEC.BLL.WELRITEC_ConnectInfo.Instance.FindById(currentEditModel);

            ShowData();
        }
        /// <summary>
        /// 显示数据
        /// </summary>
        private void ShowData()
        {
            // A null result changes neither the controls nor the enabled state.
            if (currentEditModel != null)
            {
                this.textBox_IP.Text = currentEditModel.CI_IP;
                this.textBox_Port.Text = currentEditModel.CI_Port.ToString();
                this.textBox_LoginName.Text = currentEditModel.CI_LoginName;
                this.textBox_LoginPwd.Text = currentEditModel.CI_LoginPwd;
                this.textBox_FileFilter.Text = currentEditModel.CI_FileFilter;
                this.textBox_localPath.Text = currentEditModel.CI_LocalPath;
                this.textBox_Name.Text = currentEditModel.CI_Name;
                this.textBox_RemotePath.Text = currentEditModel.CI_RemotePath;
                // Stored times are "HH:mm:ss" strings split on ':' into hour, minute and second.
                // For example, "08:30:00" fills the boxes with "08", "30" and "00". An empty
                // string leaves the reset defaults in place.
                if (currentEditModel.CI_TimePoint.Length > 0)
                {
                    this.comboBox_TimePoint_Hour.Text = currentEditModel.CI_TimePoint.Split(':')[0]; 
                    this.comboBox_TimePoint_Minute.Text = currentEditModel.CI_TimePoint.Split(':')[1];
                    this.comboBox_TimePoint_Second.Text = currentEditModel.CI_TimePoint.Split(':')[2];
                }
                if (currentEditModel.CI_TimeSpace.Length > 0)
                {
                    this.comboBox_TimeSpace_Hour.Text = currentEditModel.CI_TimeSpace.Split(':')[0];
                    this.comboBox_TimeSpace_Minute.Text = currentEditModel.CI_TimeSpace.Split(':')[1];
                    this.comboBox_TimeSpace_Second.Text = currentEditModel.CI_TimeSpace.Split(':')[2];
                }
                switch (currentEditModel.CI_TransferDirection)
                {
                    case TransferDirection.Download:
                        {
                            this.radioButton_DownLoad.Checked = true;
                            break;
                        }
                    case TransferDirection.Upload:
                        {
                            this.radioButton_UpLoad.Checked = true;
                            break;
                        }
                }
                switch (currentEditModel.CI_TransferMode)
                {
                    case TransferMode.Diffrent:
                        {
                            this.radioButton_DiffrentTransfer.Checked = true;
                            break;
                        }
                    case TransferMode.Complete:
                        {
                            this.radioButton_CompleteTransfer.Checked = true;
                            break;
                        }
                }
                switch (currentEditModel.CI_TimeMode)
                {
                    case TimeMode.TimePoint:
                        {
                            this.radioButton_TimePoint.Checked = true;
                            // The handler is called directly so the time-point and interval boxes
                            // are enabled to match the mode. Setting Checked to a value it already
                            // holds raises no change event.
                            this.radioButton_TimePoint_CheckedChanged(null, null);
                            break;
                        }
                    case TimeMode.TimeSpace:
                        {
                            this.radioButton_TimeSpace.Checked = true;
                            this.radioButton_TimeSpace_CheckedChanged(null, null);
                            break;
                        }
                }
                switch (currentEditModel.CI_StartMode)
                {
                    case StartMode.AutoStart:
                        {
                            this.radioButton_StartMode_AutoStart.Checked = true;
                            break;
                        }
                    case StartMode.HandStart:
                        {
                            this.radioButton_StartMode_HandStart.Checked = true;
                            break;
                        }
                }

                // Setting Checked here fires the checkbox handler only when the value actually
                // changes. Otherwise the data-clear boxes keep the state set by the last reset.
                switch (currentEditModel.CI_DataClearEnable)
                {
                    case DataClearEnable.Enable:
                        {
                            this.checkBox_DataClear.Checked = true;
                            break;
                        }
                    case DataClearEnable.Disable:
                        {
                            this.checkBox_DataClear.Checked = false;
                            break;
                        }
                }
                if (currentEditModel.CI_DataClearTime.Length > 0)
                {
                    this.comboBox_DataClear_Hour.Text= currentEditModel.CI_DataClearTime.Split(':')[0];
                    this.comboBox_DataClear_Minute.Text = currentEditModel.CI_DataClearTime.Split(':')[1];
                    this.comboBox_DataClear_Second.Text = currentEditModel.CI_DataClearTime.Split(':')[2];
                }
                // Enables the editor only after all fields are filled, and only when a record was
                // found.
                this.SetEditoArea(true);
            }
        }
        /// <summary>
        /// 设定主窗体形参
        /// </summary>
        /// <param name="fmref"></param>
        public static void SetOuterForm(Main fmref)
        {
            // The form stores a single main-form reference across all instances, so the last call
            // wins.
            outerForm = fmref;
        }

        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The root node is level 0 and was created with text only, so its Name is "".
            // Connection nodes are level 1 and carry CI_ID in Name. A click ends add mode, so Save
            // then updates the clicked connection.
            currentConnectID = e.Node.Name;
            isAddMode = false;
            if (e.Node.Level > 0)
            {
                this.GetConnectInfo(e.Node.Name);
            }
            else
            {
                this.SetEditoArea(false);
            }
        }
        /// <summary>
        /// 绑定treenode数据
        /// </summary>
        public void BindDataForTreeView()
        {
            // The tree is rebuilt from scratch each time, which also drops any expansion state.
            // Callers that want it open call ExpandAll afterwards.
            this.treeView1.Nodes.Clear();
            this.treeView1.ImageList = this.imageList1;
            TreeNode tn = new TreeNode("所有连接");
            // Image index 1 marks the root and index 0 marks connection nodes, in the order the
            // images were added to imageList1.
            tn.ImageIndex = 1;
            tn.SelectedImageIndex = 1;
            // The root and every connection node share one context menu, so Add, Delete and
            // Refresh are offered wherever the user right-clicks.
            tn.ContextMenuStrip = this.contextMenuStrip2;
            this.treeView1.Nodes.Add(tn);

            IList<WELRITEC_ConnectInfoInfo> models = WELRITEC.BLL.WELRITEC_ConnectInfo.Instance.FindAll();
            // A null or empty result leaves only the root node.
            if (models != null && models.Count > 0)
            {
                TreeNode tntmp;
                foreach (WELRITEC_ConnectInfoInfo model in models)
                {
                    tntmp = new TreeNode();
                    tntmp.ImageIndex = 0;
                    tntmp.SelectedImageIndex = 0;
                    // Name holds the record ID, which the click handler passes to GetConnectInfo.
                    // Text is the display name shown in the tree.
                    tntmp.Name = model.CI_ID;
                    tntmp.Text = model.CI_Name;
                    tntmp.ContextMenuStrip = this.contextMenuStrip2;
                    tn.Nodes.Add(tntmp);
                }
            }

        }

        /// <summary>
        /// Returns true only when validation passes and a new record is inserted. If
        /// currentEditModel still holds a record, nothing is inserted and the result is false.
        /// </summary>
        private bool AddConnectInfo()
        {
            if (this.InputDataCheck())
            {
                if (this.currentEditModel == null)
                {
                    this.currentEditModel = new WELRITEC_ConnectInfoInfo();
                    // A new GUID string becomes the key that the tree node Name and the delete
                    // calls use later.
                    currentEditModel.CI_ID = Guid.NewGuid().ToString();
                    currentEditModel.CI_FileFilter = this.textBox_FileFilter.Text;
                    currentEditModel.CI_IP = this.textBox_IP.Text;
                    currentEditModel.CI_LocalPath = this.textBox_localPath.Text;
                    currentEditModel.CI_LoginName = this.textBox_LoginName.Text;
                    currentEditModel.CI_LoginPwd = this.textBox_LoginPwd.Text;
                    currentEditModel.CI_Name = this.textBox_Name.Text;
                    // Empty text falls back to port 21. Otherwise the text has already passed
                    // validation as a number in range.
                    currentEditModel.CI_Port = string.IsNullOrEmpty(this.textBox_Port.Text) ? 21 : int.Parse(this.textBox_Port.Text);
                    currentEditModel.CI_RemotePath = this.textBox_RemotePath.Text;
                    // Both time strings are saved whatever the selected mode, so switching modes
                    // later keeps the other value.
                    currentEditModel.CI_TimePoint = this.comboBox_TimePoint_Hour.Text+":"+this.comboBox_TimePoint_Minute.Text+":"+this.comboBox_TimePoint_Second.Text;
                    currentEditModel.CI_TimeSpace = this.comboBox_TimeSpace_Hour.Text + ":" + this.comboBox_TimeSpace_Minute.Text + ":" + this.comboBox_TimeSpace_Second.Text;
                    currentEditModel.CI_TransferDirection = this.radioButton_UpLoad.Checked ? TransferDirection.Upload : TransferDirection.Download;
                    currentEditModel.CI_TransferMode = this.radioButton_DiffrentTransfer.Checked ? TransferMode.Diffrent : TransferMode.Complete;
                    currentEditModel.CI_StartMode = this.radioButton_StartMode_AutoStart.Checked ? StartMode.AutoStart : StartMode.HandStart;
                    currentEditModel.CI_TimeMode = this.radioButton_TimePoint.Checked?TimeMode.TimePoint:TimeMode.TimeSpace;
                    currentEditModel.CI_StoreTime = StringUtil.BuildDateTime(DateTime.Now.ToString());
                    // A new record starts with its last-run time equal to its store time.
                    currentEditModel.CI_LastRunTime =currentEditModel.CI_StoreTime;
                    currentEditModel.CI_DataClearEnable = this.checkBox_DataClear.Checked?DataClearEnable.Enable:DataClearEnable.Disable;
                    currentEditModel.CI_DataClearTime = this.comboBox_DataClear_Hour.Text + ":" + this.comboBox_DataClear_Minute.Text + ":" + this.comboBox_DataClear_Second.Text;
                    WELRITEC.BLL.WELRITEC_ConnectInfo.Instance.Add(currentEditModel);
                    MessageBox.Show("保存成功!");
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Writes the controls back into the loaded record and saves it. ID, store time and
        /// last-run time are left unchanged. Nothing happens if validation fails or no record is
        /// loaded.
        /// </summary>
        private void UpdateConnectInfo()
        {
            if (this.InputDataCheck())
            {
                if (this.currentEditModel != null)
                {
                    currentEditModel.CI_FileFilter = this.textBox_FileFilter.Text;
                    currentEditModel.CI_IP = this.textBox_IP.Text;
                    currentEditModel.CI_LocalPath = this.textBox_localPath.Text;
                    currentEditModel.CI_LoginName = this.textBox_LoginName.Text;
                    currentEditModel.CI_LoginPwd = this.textBox_LoginPwd.Text;
                    currentEditModel.CI_Name = this.textBox_Name.Text;
                    currentEditModel.CI_Port = string.IsNullOrEmpty(this.textBox_Port.Text) ? 21 : int.Parse(this.textBox_Port.Text);
                    currentEditModel.CI_RemotePath = this.textBox_RemotePath.Text;
                    currentEditModel.CI_TimePoint = this.comboBox_TimePoint_Hour.Text + ":" + this.comboBox_TimePoint_Minute.Text + ":" + this.comboBox_TimePoint_Second.Text;
                    currentEditModel.CI_TimeSpace = this.comboBox_TimeSpace_Hour.Text + ":" + this.comboBox_TimeSpace_Minute.Text + ":" + this.comboBox_TimeSpace_Second.Text;
                    currentEditModel.CI_TransferDirection = this.radioButton_UpLoad.Checked ? TransferDirection.Upload : TransferDirection.Download;
                    currentEditModel.CI_TransferMode = this.radioButton_DiffrentTransfer.Checked ? TransferMode.Diffrent : TransferMode.Complete;
                    currentEditModel.CI_StartMode = this.radioButton_StartMode_AutoStart.Checked?StartMode.AutoStart:StartMode.HandStart;
                    currentEditModel.CI_TimeMode = this.radioButton_TimePoint.Checked?TimeMode.TimePoint:TimeMode.TimeSpace;
                    currentEditModel.CI_DataClearEnable = this.checkBox_DataClear.Checked ? DataClearEnable.Enable : DataClearEnable.Disable;
                    currentEditModel.CI_DataClearTime = this.comboBox_DataClear_Hour.Text + ":" + this.comboBox_DataClear_Minute.Text + ":" + this.comboBox_DataClear_Second.Text;
                    WELRITEC.BLL.WELRITEC_ConnectInfo.Instance.Update(currentEditModel);
                    MessageBox.Show("保存成功!");
                }
            }
        }

        #endregion

        #region 右键菜单点击事件
        private void ToolStripMenuItem_Add_Click(object sender, EventArgs e)
        {
            // Enabling comes before the reset, so the reset's handler calls then disable the
            // inactive time and data-clear boxes within the enabled groups.
            this.SetEditoArea(true);

            this.ReSetEditoArea();
            // Clearing the model is what lets AddConnectInfo insert. A later Save without this
            // would update the previous record instead.
            currentEditModel = null;
            isAddMode = true;           
        }
        private void ToolStripMenuItem_Delete_Click(object sender, EventArgs e)
        {
            // Delete acts on the loaded record, not on the right-clicked node. It does nothing
            // when no record is loaded.
            if (this.currentEditModel != null)
            {
                // The connection is removed first, then its file records and sync logs are removed
                // by the same CI_ID.
                WELRITEC.BLL.WELRITEC_ConnectInfo.Instance.Delete(currentEditModel);
                WELRITEC.BLL.WELRITEC_FileInfo.Instance.DeleteFileInfo(currentEditModel.CI_ID);
                //删除同步日志
                WELRITEC.BLL.WELRITEC_LogInfo.Instance.DeleteByConnectID(currentEditModel.CI_ID);
                this.currentEditModel = null;
                this.ReSetEditoArea();
                // With no record loaded, the editor is disabled until a node or Add is chosen.
                this.SetEditoArea(false);
                this.BindDataForTreeView();
                this.treeView1.ExpandAll();
                outerForm.BindConnectInfo();
            }
        }
        /// <summary>
        /// 刷新右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Refresh_Click(object sender, EventArgs e)
        {
            // Rebuilds the tree and blanks and disables the editor. currentEditModel and isAddMode
            // are left as they were.
            this.BindDataForTreeView();          
            this.ReSetEditoArea();
            this.SetEditoArea(false);
            this.treeView1.ExpandAll();
        }
        #endregion

        #region 界面控制

        /// <summary>
        /// 设定编辑区域
        /// </summary>
        private void SetEditoArea(bool enable)
        {
            // Only direct children of the tab page are toggled, which are the seven group boxes.
            // Their contents follow the group's state, so disabling also disables Save and Close.
            for (int i = 0; i < this.tabPage1.Controls.Count; i++)
            {
                this.tabPage1.Controls[i].Enabled = enable;
            }
        }
        /// <summary>
        /// 重置编辑区域
        /// </summary>
        private void ReSetEditoArea()
        {
            this.textBox_FileFilter.Text = "";
            this.textBox_IP.Text = "192.168.1.1";
            this.textBox_localPath.Text = "";
            this.textBox_LoginName.Text = "";
            this.textBox_LoginPwd.Text = "";
            this.textBox_Name.Text = "";
            this.textBox_Port.Text = "21";
            this.textBox_RemotePath.Text = "/";
            this.comboBox_TimePoint_Hour.Text = "00";
            this.comboBox_TimePoint_Minute.Text = "00";
            this.comboBox_TimePoint_Second.Text = "00";
            this.comboBox_TimeSpace_Hour.Text = "00";
            this.comboBox_TimeSpace_Minute.Text = "00";
            this.comboBox_TimeSpace_Second.Text = "00";
            this.radioButton_UpLoad.Checked = false;
            this.radioButton_DownLoad.Checked = true;
            this.radioButton_DiffrentTransfer.Checked = true;
            this.radioButton_CompleteTransfer.Checked = false;
            this.radioButton_TimeSpace.Checked = true;
            this.radioButton_TimePoint.Checked = false;
            this.checkBox_DataClear.Checked = false;
            this.comboBox_DataClear_Hour.Text = "00";
            this.comboBox_DataClear_Minute.Text = "00";
            this.comboBox_DataClear_Second.Text = "00";
            // Called directly because the reset may leave the radio and checkbox values unchanged,
            // in which case no change event fires. This puts the interval-mode and data-clear
            // enabling in place.
            this.radioButton_TimeSpace_CheckedChanged(null, null);
            this.checkBox_DataClear_CheckedChanged(null,null);
            // Runs last. The "00" texts set above are kept, since editable combo boxes accept text
            // that is not yet in their lists.
            this.InitTimeArea();
        }
        /// <summary>
        /// Searches only the children of the first root node and checks every node whose Name
        /// equals the ID.
        /// </summary>
        private void SetCheckedNode(string id)
        {
            for (int i = 0; i < this.treeView1.Nodes[0].Nodes.Count; i++)
            {
                if (this.treeView1.Nodes[0].Nodes[i].Name == id)
                {
                    this.treeView1.Nodes[0].Nodes[i].Checked = true;
                }
            }
        }
        private void InitTimeArea()
        {
            // The time-point hour box stands in for all nine boxes. If it already has items, the
            // whole fill has already run, which keeps repeated resets from adding duplicates.
            if (this.comboBox_TimePoint_Hour.Items.Count > 0)
            {
                return;
            }
            for (int i = 0; i < 24; i++)
            {
                // Values below 10 get a leading zero, so 7 becomes "07" and 15 stays "15". This
                // matches the "HH:mm:ss" strings that are saved and split.
                this.comboBox_TimePoint_Hour.Items.Add(i<10?"0" + i:i+"");
                this.comboBox_TimeSpace_Hour.Items.Add( i<10?"0" + i:i+"");
                this.comboBox_DataClear_Hour.Items.Add(i < 10 ? "0" + i : i + "");
            }
            for (int i = 0; i < 60; i++)
            {
                this.comboBox_TimePoint_Minute.Items.Add(i < 10 ? "0" + i : i + "");
                this.comboBox_TimePoint_Second.Items.Add(i < 10 ? "0" + i : i + "");
                this.comboBox_TimeSpace_Minute.Items.Add(i < 10 ? "0" + i : i + "");
                this.comboBox_TimeSpace_Second.Items.Add(i < 10 ? "0" + i : i + "");
                this.comboBox_DataClear_Minute.Items.Add(i < 10 ? "0" + i : i + "");
                this.comboBox_DataClear_Second.Items.Add(i < 10 ? "0" + i : i + "");
            }
        }

        private void radioButton_TimeSpace_CheckedChanged(object sender, EventArgs e)
        {
            // In interval mode the time-point boxes and labels are disabled and the interval ones
            // enabled. The time-point handler below mirrors this, so whichever fires last, the
            // result is the same.
            bool timeSpaceChecked = this.radioButton_TimeSpace.Checked;
            // The time-point controls take the opposite of the interval state, so exactly one of
            // the two rows of boxes is enabled.
            this.comboBox_TimePoint_Hour.Enabled = !timeSpaceChecked;
            this.comboBox_TimePoint_Minute.Enabled = !timeSpaceChecked;
            this.comboBox_TimePoint_Second.Enabled = !timeSpaceChecked;
            this.label_TimePoint_Hour.Enabled = !timeSpaceChecked;
            this.label_TimePoint_Minute.Enabled = !timeSpaceChecked;
            this.label_TimePoint_Second.Enabled = !timeSpaceChecked;

            this.comboBox_TimeSpace_Hour.Enabled = timeSpaceChecked;
            this.comboBox_TimeSpace_Minute.Enabled = timeSpaceChecked;
            this.comboBox_TimeSpace_Second.Enabled = timeSpaceChecked;
            this.label_TimeSpace_Hour.Enabled=timeSpaceChecked;
            this.label_TimeSpace_Minute.Enabled =timeSpaceChecked;
            this.label_TimeSpace_Second.Enabled = timeSpaceChecked;
        }

        private void radioButton_TimePoint_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to the time-point radio button and also called from ShowData. This mirrors the
            // interval handler from the other side.
            bool timePointChecked = this.radioButton_TimePoint.Checked;
            this.comboBox_TimePoint_Hour.Enabled = timePointChecked;
            this.comboBox_TimePoint_Minute.Enabled = timePointChecked;
            this.comboBox_TimePoint_Second.Enabled = timePointChecked;
            this.label_TimePoint_Hour.Enabled = timePointChecked;
            this.label_TimePoint_Minute.Enabled = timePointChecked;
            this.label_TimePoint_Second.Enabled = timePointChecked;

            this.comboBox_TimeSpace_Hour.Enabled = !timePointChecked;
            this.comboBox_TimeSpace_Minute.Enabled = !timePointChecked;
            this.comboBox_TimeSpace_Second.Enabled = !timePointChecked;
            this.label_TimeSpace_Hour.Enabled = !timePointChecked;
            this.label_TimeSpace_Minute.Enabled = !timePointChecked;
            this.label_TimeSpace_Second.Enabled = !timePointChecked;
        }
        /// <summary>
        /// 窗体显示数据清理操作区域
        /// </summary>
        private void checkBox_DataClear_CheckedChanged(object sender, EventArgs e)
        {
            // The data-clear hour, minute and second boxes and their labels are editable only
            // while the checkbox is ticked. InputDataCheck reads them only in that case.
            bool enable = this.checkBox_DataClear.Checked;
            this.comboBox_DataClear_Hour.Enabled = enable;
            this.comboBox_DataClear_Minute.Enabled = enable;
            this.comboBox_DataClear_Second.Enabled = enable;
            this.label_DataClear_Hour.Enabled = enable;
            this.label_DataClear_Minute.Enabled = enable;
            this.label_DataClear_Second.Enabled = enable;
        }
        #endregion
    }
}
