/*
 * Drives the connection editor form through reflection while a real main window is shown, then
 * checks what reached the database and the main window's list. Each test gets a fresh class
 * instance. The constructor empties the database and shows the main window, and Dispose tears both
 * windows down. Open must run before any helper that reads editor fields, because they all go
 * through the editor it creates. Save wraps the save button in a Dialogs scope, so the message
 * boxes it raises are answered and their texts are returned.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WELRITEC.BLL;
using WELRITEC.Common;
using WELRITEC.Model;
using WELRITEC.WinForm;
using Xunit;

namespace FtpFileSynchronizer.Tests
{
    /// <summary>
    /// The site editor opened from the main window: tree, add, edit, delete, refresh, validation.
    /// </summary>
    public class SiteEditorTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so every test has its own main window. Tests
        /// read its listView1 to see whether editor changes reached it.
        /// </summary>
        private readonly Main main = new Main();
        /// <summary>
        /// Stays null until Open runs, which is why Dispose checks it.
        /// </summary>
        private ConnectManage editor;

        public SiteEditorTests()
        {
            // Runs before the window is shown, so each test starts with no connections, files,
            // logs or app config.
            TestUtil.ClearDatabase();
            main.Show();
        }

        public void Dispose()
        {
            if (editor != null) editor.Dispose();
            main.Dispose();
        }

        private void Open()
        {
            // Registers this main window before the editor is built. The add, edit and delete
            // tests then expect the editor's changes to appear in that window's list.
            ConnectManage.SetOuterForm(main);
            editor = new ConnectManage();
            editor.Show();
        }

        /// <summary>
        /// Reads a field, private or public, from the current editor by name. It fails with a null
        /// reference if Open has not run yet.
        /// </summary>
        private T Get<T>(string name) { return TestUtil.Field<T>(editor, name); }

        /// <summary>
        /// Goes through the base Control so the same helper sets both text boxes and the time combo
        /// boxes.
        /// </summary>
        private void Set(string name, string text) { Get<Control>(name).Text = text; }

        private void ClickNode(TreeNode node)
        {
            // Invokes the private handler directly with a single left click at (0,0), so the tree
            // never needs to be laid out or clicked on screen.
            TestUtil.Call(editor, "treeView1_NodeMouseClick", editor.treeView1, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        /// <summary>
        /// Connection nodes are the children of the one root node. Their Name holds the connection
        /// id and their Text holds its name.
        /// </summary>
        private TreeNode[] Sites { get { return editor.treeView1.Nodes[0].Nodes.Cast<TreeNode>().ToArray(); } }

        /// <summary>
        /// Each row of the main window's list is one connection, and the row text is its name.
        /// </summary>
        private ListViewItem[] MainRows { get { return TestUtil.Field<ListView>(main, "listView1").Items.Cast<ListViewItem>().ToArray(); } }

        /// <summary>
        /// Gives the five text fields that validation checks values that pass it.
        /// </summary>
        private void FillValid(string name)
        {
            Set("textBox_Name", name);
            Set("textBox_IP", "127.0.0.1");
            Set("textBox_Port", "2121");
            Set("textBox_localPath", "/tmp");
            Set("textBox_RemotePath", "/pub");
        }

        private string[] Save()
        {
            // The scope must exist before the click, because the box is modal and PerformClick
            // returns only after the timer has answered it. The result lists every message shown
            // during the save, in order.
            using (Dialogs dialogs = new Dialogs())
            {
                Get<Button>("button_SaveSet").PerformClick();
                return dialogs.Texts.ToArray();
            }
        }

        [Fact]
        public void TreeListsConnectionsAndClickingLoadsOrDisables()
        {
            // Stored before Open, so the tree built when the editor opens already contains it.
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("site", "/tmp/x", TransferDirection.Upload, TransferMode.Complete);
            Open();
            Assert.Equal("所有连接", editor.treeView1.Nodes[0].Text);
            Assert.Equal(cii.CI_ID, Sites.Single().Name);
            // Nothing is selected yet, so the settings group starts disabled. Clicking a
            // connection enables and fills it, and clicking the root disables it again.
            Assert.False(Get<GroupBox>("groupBox_ConnectSet").Enabled);
            ClickNode(Sites.Single());
            Assert.True(Get<GroupBox>("groupBox_ConnectSet").Enabled);
            Assert.Equal("/tmp/x", Get<TextBox>("textBox_localPath").Text);
            Assert.True(Get<RadioButton>("radioButton_UpLoad").Checked);
            Assert.True(Get<RadioButton>("radioButton_CompleteTransfer").Checked);
            // NewConnect stores HandStart, so this radio button reflects the stored start mode.
            Assert.True(Get<RadioButton>("radioButton_StartMode_HandStart").Checked);
            ClickNode(editor.treeView1.Nodes[0]);
            Assert.False(Get<GroupBox>("groupBox_ConnectSet").Enabled);
        }

        [Fact]
        public void AddSavesANewConnectionAndASecondSaveUpdatesIt()
        {
            Open();
            TestUtil.Click(editor, "ToolStripMenuItem_Add");
            FillValid("new");
            Get<RadioButton>("radioButton_StartMode_AutoStart").Checked = true;
            // Auto start needs a non-zero interval to pass validation. Five minutes is stored as
            // 00:05:00.
            Set("comboBox_TimeSpace_Minute", "05");
            Assert.Equal(new[] { "保存成功!" }, Save());
            WELRITEC_ConnectInfoInfo saved = WELRITEC_ConnectInfo.Instance.FindAll().Single();
            Assert.True(Guid.TryParse(saved.CI_ID, out Guid id));
            // Only the first 13 characters of both formatted times are compared, which tolerates
            // the time that passes between the save and this check.
            Assert.Equal(StringUtil.BuildDateTime(DateTime.Now.ToString()).Substring(0, 13), saved.CI_StoreTime.Substring(0, 13));
            Assert.Equal(saved.CI_StoreTime, saved.CI_LastRunTime);
            Assert.Equal("00:05:00", saved.CI_TimeSpace);
            Assert.Equal(StartMode.AutoStart, saved.CI_StartMode);
            // No direction was chosen, so Download is what Add leaves selected.
            Assert.Equal(TransferDirection.Download, saved.CI_TransferDirection);
            Assert.Equal(saved.CI_ID, Sites.Single().Name);
            Assert.Equal("new", MainRows.Single().Text);
            // A second save without reselecting must update the same record. Single would throw if
            // a second row had been stored.
            Set("textBox_Port", "2122");
            Save();
            Assert.Equal(2122, WELRITEC_ConnectInfo.Instance.FindAll().Single().CI_Port);
        }

        [Fact]
        public void EditSavesTheChangedFieldsOverTheLoadedConnection()
        {
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("old", "/tmp", TransferDirection.Download, TransferMode.Diffrent);
            Open();
            ClickNode(Sites.Single());
            Set("textBox_Name", "renamed");
            Get<RadioButton>("radioButton_UpLoad").Checked = true;
            Get<CheckBox>("checkBox_DataClear").Checked = true;
            Set("comboBox_DataClear_Hour", "02");
            Save();
            WELRITEC_ConnectInfoInfo saved = WELRITEC_ConnectInfo.Instance.FindById(cii);
            Assert.Equal("renamed", saved.CI_Name);
            Assert.Equal(TransferDirection.Upload, saved.CI_TransferDirection);
            Assert.Equal(DataClearEnable.Enable, saved.CI_DataClearEnable);
            Assert.Equal("02:00:00", saved.CI_DataClearTime);
            // Editing keeps the original store time rather than renewing it.
            Assert.Equal(cii.CI_StoreTime, saved.CI_StoreTime);
            Assert.Equal("renamed", MainRows.Single().Text);

            // Add, then a click on the connection: Save updates it.
            TestUtil.Click(editor, "ToolStripMenuItem_Add");
            // Clicking the node after Add switches the editor back to editing, so the following
            // save updates the row instead of inserting a second one.
            ClickNode(Sites.Single());
            Set("textBox_Name", "again");
            Assert.Equal(new[] { "保存成功!" }, Save());
            Assert.Equal("again", WELRITEC_ConnectInfo.Instance.FindAll().Single().CI_Name);
        }

        [Fact]
        public void DeleteRemovesTheConnectionItsFileRecordsAndLogs()
        {
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("gone", "/tmp", TransferDirection.Download, TransferMode.Diffrent);
            // Creates a file record and a log entry tied to the connection, so the test can see
            // that the delete also removes dependent rows.
            WELRITEC_FileInfoInfo fi = new WELRITEC_FileInfoInfo();
            fi.FI_ID = Guid.NewGuid().ToString();
            fi.FI_Name = "a.txt";
            fi.WELRITEC_ConnectInfoInfo = cii;
            WELRITEC_FileInfo.Instance.Add(fi);
            WELRITEC_AppConfigInfo aci = new WELRITEC_AppConfigInfo();
            LogHelper lh = new LogHelper(aci, cii);
            lh.WriteLog("事件", "log", EventResult.Succeed);
            // Writes the entry to the log table before the delete, so the empty check on logs
            // means something.
            lh.WriteLogToDB();
            // Rebinds the main list so it shows the connection before the delete; otherwise the
            // empty MainRows check would pass trivially.
            main.BindConnectInfo();
            Open();
            ClickNode(Sites.Single());
            // There is no Dialogs scope here, so this delete path is expected to open no modal
            // box.
            TestUtil.Click(editor, "ToolStripMenuItem_Delete");
            Assert.Empty(Sites);
            Assert.Empty(MainRows);
            Assert.Empty(WELRITEC_ConnectInfo.Instance.FindAll());
            Assert.Empty(WELRITEC_FileInfo.Instance.FindAll());
            Assert.Empty(WELRITEC_LogInfo.Instance.FindAll());
        }

        [Fact]
        public void RefreshRebindsTheTreeAndResetsAndDisablesTheEditor()
        {
            Open();
            ClickNode(editor.treeView1.Nodes[0]);
            TestUtil.Click(editor, "ToolStripMenuItem_Add");
            Set("textBox_Name", "typed");
            // Stored behind the editor's back, so only the refresh can make it appear in the tree.
            TestUtil.NewConnect("later", "/tmp", TransferDirection.Download, TransferMode.Diffrent);
            TestUtil.Click(editor, "ToolStripMenuItem_Refresh");
            Assert.Equal("later", Sites.Single().Text);
            // Refresh clears the typed name and puts the port back to its default of 21.
            Assert.Equal("", Get<TextBox>("textBox_Name").Text);
            Assert.Equal("21", Get<TextBox>("textBox_Port").Text);
            Assert.False(Get<GroupBox>("groupBox_ConnectSet").Enabled);
        }

        [Fact]
        public void ValidationListsEveryBrokenRuleAndSavesNothing()
        {
            Open();
            TestUtil.Click(editor, "ToolStripMenuItem_Add");
            // Blanks these fields. With the name and local path still empty after Add, and zero
            // times under auto start and data clear, all seven rules are broken at once.
            Set("textBox_IP", "");
            Set("textBox_Port", "");
            Set("textBox_RemotePath", "");
            Get<RadioButton>("radioButton_StartMode_AutoStart").Checked = true;
            Get<CheckBox>("checkBox_DataClear").Checked = true;
            string message = Save().Single();
            foreach (string rule in new[] { "连接名称不能为空", "IP地址不能为空", "端口不能为空", "本地目录不能为空", "远程目录不能为空", "间隔触发 -> 时、分、秒至少有一个应该大于0", "数据清理 -> 时、分、秒至少有一个应该大于0" })
            {
                Assert.Contains(rule, message);
            }
            // All broken rules arrive in one box, which starts with a heading line and numbers the
            // rules from 1, separated by CRLF.
            Assert.StartsWith("验证结果：\r\n1: ", message);

            FillValid("x");
            Set("textBox_IP", "300.1.1.1");
            Set("textBox_Port", "port");
            // 300 is not a valid IPv4 octet and "port" is not numeric. Each Save shows one box, so
            // the two rules are checked on two saves of the same input.
            Assert.Contains("IP格式不正确", Save().Single());
            Assert.Contains("端口必须是数字", Save().Single());
            Set("textBox_IP", "127.0.0.1");
            Set("textBox_Port", "70000");
            // 70000 is above the 65535 limit.
            Assert.Contains("端口范围必须在1-65535", Save().Single());

            Set("textBox_Port", "21");
            Set("comboBox_TimeSpace_Hour", "01");
            Set("comboBox_DataClear_Hour", "01");
            // A one-hour clear equal to a one-hour interval is rejected, so the clear period must
            // be strictly longer than the interval.
            Assert.Contains("数据清理间隔应该大于此间隔时间", Save().Single());
            Get<RadioButton>("radioButton_TimePoint").Checked = true;
            Set("comboBox_TimePoint_Hour", "08");
            Set("comboBox_DataClear_Hour", "12");
            // In time-point mode, a twelve-hour clear against an 08 time point still breaks the
            // time-point rule.
            Assert.Contains("数据清理间隔应该大于定点增量", Save().Single());
            // None of the failing saves stored a row.
            Assert.Empty(WELRITEC_ConnectInfo.Instance.FindAll());
        }

        [Fact]
        public void TimeBoxesFollowTheirSwitchesAndTheFolderButtonFillsTheLocalPath()
        {
            Open();
            TestUtil.Click(editor, "ToolStripMenuItem_Add");
            // After Add, interval mode is active and data clear is off, so only the interval boxes
            // are enabled.
            Assert.True(Get<ComboBox>("comboBox_TimeSpace_Hour").Enabled);
            Assert.False(Get<ComboBox>("comboBox_TimePoint_Hour").Enabled);
            Assert.False(Get<ComboBox>("comboBox_DataClear_Hour").Enabled);
            Get<RadioButton>("radioButton_TimePoint").Checked = true;
            Assert.True(Get<ComboBox>("comboBox_TimePoint_Hour").Enabled);
            Assert.False(Get<ComboBox>("comboBox_TimeSpace_Hour").Enabled);
            Get<CheckBox>("checkBox_DataClear").Checked = true;
            Assert.True(Get<ComboBox>("comboBox_DataClear_Hour").Enabled);

            using (Dialogs dialogs = new Dialogs())
            {
                // Runs once, from the timer inside the folder dialog's modal loop. It sets
                // SelectedPath before answering OK so the button handler can read it.
                dialogs.OnDialog = f =>
                {
                    Get<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = "/tmp";
                    f.DialogResult = DialogResult.OK;
                };
                Get<Button>("button_LocalPath").PerformClick();
            }
            Assert.Equal("/tmp", Get<TextBox>("textBox_localPath").Text);
        }
    }
}
