namespace WELRITEC.WinForm
{
    partial class options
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
            this.checkBox_AutoStart = new System.Windows.Forms.CheckBox();
            this.checkBox_CopyMode = new System.Windows.Forms.CheckBox();
            this.groupBox_LogMode = new System.Windows.Forms.GroupBox();
            this.radioButton_OnlyRight = new System.Windows.Forms.RadioButton();
            this.radioButton_OnlyWrong = new System.Windows.Forms.RadioButton();
            this.radioButton_Both = new System.Windows.Forms.RadioButton();
            this.label_LogSize = new System.Windows.Forms.Label();
            this.numericUpDown_LogSize = new System.Windows.Forms.NumericUpDown();
            this.comboBox_LogUnit = new System.Windows.Forms.ComboBox();
            this.label_BufferSize = new System.Windows.Forms.Label();
            this.numericUpDown_BufferSize = new System.Windows.Forms.NumericUpDown();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.groupBox_LogMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LogSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BufferSize)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox_AutoStart
            // 
            this.checkBox_AutoStart.Location = new System.Drawing.Point(15, 12);
            this.checkBox_AutoStart.Name = "checkBox_AutoStart";
            this.checkBox_AutoStart.Size = new System.Drawing.Size(200, 20);
            this.checkBox_AutoStart.Text = "开机时自动启动";
            // 
            // checkBox_CopyMode
            // 
            this.checkBox_CopyMode.Location = new System.Drawing.Point(15, 38);
            this.checkBox_CopyMode.Name = "checkBox_CopyMode";
            this.checkBox_CopyMode.Size = new System.Drawing.Size(200, 20);
            this.checkBox_CopyMode.Text = "传输时包含子目录";
            // 
            // groupBox_LogMode
            // 
            this.groupBox_LogMode.Controls.Add(this.radioButton_OnlyRight);
            this.groupBox_LogMode.Controls.Add(this.radioButton_OnlyWrong);
            this.groupBox_LogMode.Controls.Add(this.radioButton_Both);
            this.groupBox_LogMode.Location = new System.Drawing.Point(12, 64);
            this.groupBox_LogMode.Name = "groupBox_LogMode";
            this.groupBox_LogMode.Size = new System.Drawing.Size(300, 50);
            this.groupBox_LogMode.Text = "日志记录";
            this.radioButton_OnlyRight.Location = new System.Drawing.Point(8, 20);
            this.radioButton_OnlyRight.Name = "radioButton_OnlyRight";
            this.radioButton_OnlyRight.Size = new System.Drawing.Size(90, 20);
            this.radioButton_OnlyRight.Text = "只记成功";
            this.radioButton_OnlyWrong.Location = new System.Drawing.Point(100, 20);
            this.radioButton_OnlyWrong.Name = "radioButton_OnlyWrong";
            this.radioButton_OnlyWrong.Size = new System.Drawing.Size(90, 20);
            this.radioButton_OnlyWrong.Text = "只记失败";
            this.radioButton_Both.Location = new System.Drawing.Point(192, 20);
            this.radioButton_Both.Name = "radioButton_Both";
            this.radioButton_Both.Size = new System.Drawing.Size(100, 20);
            this.radioButton_Both.Text = "全部记录";
            // 
            // label_LogSize / numericUpDown_LogSize / comboBox_LogUnit
            // 
            this.label_LogSize.Location = new System.Drawing.Point(12, 126);
            this.label_LogSize.Name = "label_LogSize";
            this.label_LogSize.Size = new System.Drawing.Size(110, 20);
            this.label_LogSize.Text = "日志文件大小:";
            this.numericUpDown_LogSize.Location = new System.Drawing.Point(130, 124);
            this.numericUpDown_LogSize.Maximum = new decimal(new int[] { 1048576, 0, 0, 0 });
            this.numericUpDown_LogSize.Name = "numericUpDown_LogSize";
            this.numericUpDown_LogSize.Size = new System.Drawing.Size(100, 21);
            this.comboBox_LogUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LogUnit.Items.AddRange(new object[] { "KB", "MB" });
            this.comboBox_LogUnit.Location = new System.Drawing.Point(236, 124);
            this.comboBox_LogUnit.Name = "comboBox_LogUnit";
            this.comboBox_LogUnit.Size = new System.Drawing.Size(76, 20);
            // 
            // label_BufferSize / numericUpDown_BufferSize
            // 
            this.label_BufferSize.Location = new System.Drawing.Point(12, 156);
            this.label_BufferSize.Name = "label_BufferSize";
            this.label_BufferSize.Size = new System.Drawing.Size(110, 20);
            this.label_BufferSize.Text = "缓冲区(字节):";
            this.numericUpDown_BufferSize.Location = new System.Drawing.Point(130, 154);
            this.numericUpDown_BufferSize.Maximum = new decimal(new int[] { 1048576, 0, 0, 0 });
            this.numericUpDown_BufferSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_BufferSize.Name = "numericUpDown_BufferSize";
            this.numericUpDown_BufferSize.Size = new System.Drawing.Size(100, 21);
            this.numericUpDown_BufferSize.Value = new decimal(new int[] { 512, 0, 0, 0 });
            // 
            // button_OK / button_Cancel
            // 
            this.button_OK.Location = new System.Drawing.Point(156, 190);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.Text = "确定";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            this.button_Cancel.Location = new System.Drawing.Point(237, 190);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.Text = "取消";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // options
            // 
            this.AcceptButton = this.button_OK;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(324, 225);
            this.Controls.Add(this.checkBox_AutoStart);
            this.Controls.Add(this.checkBox_CopyMode);
            this.Controls.Add(this.groupBox_LogMode);
            this.Controls.Add(this.label_LogSize);
            this.Controls.Add(this.numericUpDown_LogSize);
            this.Controls.Add(this.comboBox_LogUnit);
            this.Controls.Add(this.label_BufferSize);
            this.Controls.Add(this.numericUpDown_BufferSize);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "options";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选项";
            this.groupBox_LogMode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LogSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BufferSize)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.CheckBox checkBox_AutoStart;
        private System.Windows.Forms.CheckBox checkBox_CopyMode;
        private System.Windows.Forms.GroupBox groupBox_LogMode;
        private System.Windows.Forms.RadioButton radioButton_OnlyRight;
        private System.Windows.Forms.RadioButton radioButton_OnlyWrong;
        private System.Windows.Forms.RadioButton radioButton_Both;
        private System.Windows.Forms.Label label_LogSize;
        private System.Windows.Forms.NumericUpDown numericUpDown_LogSize;
        private System.Windows.Forms.ComboBox comboBox_LogUnit;
        private System.Windows.Forms.Label label_BufferSize;
        private System.Windows.Forms.NumericUpDown numericUpDown_BufferSize;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
