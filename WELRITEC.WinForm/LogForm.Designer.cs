namespace WELRITEC.WinForm
{
    partial class LogForm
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
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader_Name = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Time = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Event = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Des = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Result = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listView2
            // 
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Name,
            this.columnHeader_Time,
            this.columnHeader_Event,
            this.columnHeader_Des,
            this.columnHeader_Result});
            this.listView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView2.FullRowSelect = true;
            this.listView2.Name = "listView2";
            this.listView2.TabIndex = 0;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.columnHeader_Name.Text = "连接名称";
            this.columnHeader_Name.Width = 100;
            this.columnHeader_Time.Text = "时间";
            this.columnHeader_Time.Width = 130;
            this.columnHeader_Event.Text = "事件";
            this.columnHeader_Event.Width = 80;
            this.columnHeader_Des.Text = "描述";
            this.columnHeader_Des.Width = 240;
            this.columnHeader_Result.Text = "结果";
            this.columnHeader_Result.Width = 50;
            // 
            // LogForm
            // 
            this.ClientSize = new System.Drawing.Size(620, 360);
            this.Controls.Add(this.listView2);
            this.Name = "LogForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查看日志";
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ColumnHeader columnHeader_Name;
        private System.Windows.Forms.ColumnHeader columnHeader_Time;
        private System.Windows.Forms.ColumnHeader columnHeader_Event;
        private System.Windows.Forms.ColumnHeader columnHeader_Des;
        private System.Windows.Forms.ColumnHeader columnHeader_Result;
    }
}
