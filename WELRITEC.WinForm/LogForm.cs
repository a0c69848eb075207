/*
 * Holds only its designer layout; it loads no log rows itself.
 */
using System.Windows.Forms;

namespace WELRITEC.WinForm
{
    /// <summary>
    /// 日志查看窗口，由主窗口填充listView2
    /// </summary>
    public partial class LogForm : Form
    {
        public LogForm()
        {
            InitializeComponent();
        }
    }
}
