/*
 * Loads the single application config record and shows it in the controls, creating and storing
 * defaults on first run. OK copies the controls back into the same record, stores it, applies the
 * autostart setting and refreshes the public string fields that the caller reads after the dialog
 * closes. Cancel stores nothing, so those fields keep the values loaded in the constructor.
 */
using System;
using System.Windows.Forms;
using WELRITEC.BLL;
using WELRITEC.Model;

namespace WELRITEC.WinForm
{
    /// <summary>
    /// 选项窗口：编辑唯一的一条应用配置记录
    /// </summary>
    public partial class options : Form
    {
        /// <summary>
        /// The saved values as the main window reads them: the numbers of StartMode, LogMode,
        /// LogUnit and CopyMode, and the log size.
        /// </summary>
        public string autostart;
        public string writelog;
        public string logsize;
        public string LogSizeLimit;
        public string appchild;
        /// <summary>
        /// The record that is both read and written; the constructor assigns it before
        /// SaveAppConfig or SetPublicValues can run.
        /// </summary>
        private WELRITEC_AppConfigInfo aci;

        public options()
        {
            InitializeComponent();
            // A null result means no config record is stored yet.
            aci = WELRITEC_AppConfig.Instance.GetAppConfig();
            if (aci == null)
            {
                // 首次运行：按主窗口的默认值("0","2","0","1","1")保存配置，缓冲区512字节
                aci = new WELRITEC_AppConfigInfo();
                aci.AC_ID = Guid.NewGuid().ToString();
                aci.AC_StartMode = StartMode.AutoStart;
                aci.AC_LogMode = LogMode.LogRightAndWrongInfo;
                aci.AC_LogUnit = LogUnit.KB;
                aci.AC_LogSize = 1;
                aci.AC_CopyMode = CopyMode.IncludeSubDirectory;
                aci.AC_BufferSize = 512;
                // SaveAppConfig queries again, still finds none, and so adds this record.
                SaveAppConfig();
            }
            checkBox_AutoStart.Checked = aci.AC_StartMode == StartMode.AutoStart;
            checkBox_CopyMode.Checked = aci.AC_CopyMode == CopyMode.IncludeSubDirectory;
            radioButton_OnlyRight.Checked = aci.AC_LogMode == LogMode.OnlyLogRightInfo;
            radioButton_OnlyWrong.Checked = aci.AC_LogMode == LogMode.OnlyLogWrongInfo;
            radioButton_Both.Checked = aci.AC_LogMode == LogMode.LogRightAndWrongInfo;
            // Stored values must lie within the designer ranges (log size 0–1048576, buffer
            // 1–1048576), or setting Value throws.
            numericUpDown_LogSize.Value = aci.AC_LogSize;
            // The LogUnit integer is used as the list index, so its values must follow the item
            // order KB, MB.
            comboBox_LogUnit.SelectedIndex = (int)aci.AC_LogUnit;
            numericUpDown_BufferSize.Value = aci.AC_BufferSize;
            SetPublicValues();
        }

        private void SetPublicValues()
        {
            // Enum values are exposed as their integer text, not their names.
            autostart = ((int)aci.AC_StartMode).ToString();
            writelog = ((int)aci.AC_LogMode).ToString();
            logsize = ((int)aci.AC_LogUnit).ToString();
            LogSizeLimit = aci.AC_LogSize.ToString();
            appchild = ((int)aci.AC_CopyMode).ToString();
        }

        private void SaveAppConfig()
        {
            // Add or Update is chosen by querying the store, not by a flag kept on the form.
            if (WELRITEC_AppConfig.Instance.GetAppConfig() == null)
            {
                WELRITEC_AppConfig.Instance.Add(aci);
            }
            else
            {
                WELRITEC_AppConfig.Instance.Update(aci);
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            aci.AC_StartMode = checkBox_AutoStart.Checked ? StartMode.AutoStart : StartMode.HandStart;
            aci.AC_CopyMode = checkBox_CopyMode.Checked ? CopyMode.IncludeSubDirectory : CopyMode.NotIncludeSubDirectory;
            // When neither single-kind option is checked, the mode falls back to logging both.
            aci.AC_LogMode = radioButton_OnlyRight.Checked ? LogMode.OnlyLogRightInfo : (radioButton_OnlyWrong.Checked ? LogMode.OnlyLogWrongInfo : LogMode.LogRightAndWrongInfo);
            aci.AC_LogSize = (int)numericUpDown_LogSize.Value;
            aci.AC_LogUnit = (LogUnit)comboBox_LogUnit.SelectedIndex;
            aci.AC_BufferSize = (int)numericUpDown_BufferSize.Value;
            SaveAppConfig();
            WELRITEC_AppConfig.Instance.SetAutoStart(aci.AC_StartMode == StartMode.AutoStart);
            SetPublicValues();
            // Lets a ShowDialog caller tell a saved result from a cancelled one before it reads
            // the public fields.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Nothing is saved, and the public fields keep the values loaded in the constructor.
            this.Close();
        }
    }
}
