/*
 * Configures log4net once before the Main window opens, so logging is ready for any form code.
 */
using System;
using System.Windows.Forms;
using WELRITEC.BLL;

namespace WELRITEC.WinForm
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        static void Main()
        {
            Log4NetHelper.Instance.InitLog4Net();
            Application.Run(new Main());
        }
    }
}
