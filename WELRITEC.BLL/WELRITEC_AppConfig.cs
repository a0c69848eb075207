/*
 * Business-layer access to the single-row application configuration table, built on the
 * data-access base class. The entity-based Add, Update, Delete and FindById overrides pass their
 * argument through ParameterChecker before delegating, and FindAll delegates directly.
 * GetAppConfig returns the first stored row, or null when there is none. SetAutoStart adds or
 * removes a value under the machine-wide Run registry key so Windows starts the executable at
 * logon.
 */
using System;
using System.Collections.Generic;

using WELRITEC.DAL;
using WELRITEC.IDAL;
using WELRITEC.Model;
using WELRITEC.Common;
using Microsoft.Win32;

namespace WELRITEC.BLL{
    /// <summary>
    /// 对应于表FFS_AppConfig
    /// </summary>
    public class WELRITEC_AppConfig : WELRITEC_AppConfigDao,IFFS_AppConfigDao{

        public WELRITEC_AppConfig() { }

        /// <summary>
        /// Shared instance used by callers and by GetAppConfig itself.
        /// </summary>
        public static WELRITEC_AppConfig Instance = new WELRITEC_AppConfig();

        /// <summary>
        /// /获得FFS_AppConfig实例(因为AppConfig只有一条记录)
        /// </summary>
        /// <returns>返回AppConfig配置实例对象</returns>

        public WELRITEC_AppConfigInfo GetAppConfig()
        {
            // A null or empty result returns null, so callers must handle a missing configuration
            // row.
            IList<WELRITEC_AppConfigInfo> fis = Instance.FindAll();
            if (fis != null && fis.Count > 0)
            {
                return fis[0];
            }
            else
            {
                return null;
            }
        }


        public override void Add(WELRITEC_AppConfigInfo welriTec_AppConfig)
        {
            ParameterChecker.Check(welriTec_AppConfig);
            base.Add(welriTec_AppConfig);
        }

        public override void Update(WELRITEC_AppConfigInfo welriTec_AppConfig)
        {
            ParameterChecker.Check(welriTec_AppConfig);
            base.Update(welriTec_AppConfig);
        }

        public override void Delete(WELRITEC_AppConfigInfo welriTec_AppConfig)
        {
            ParameterChecker.Check(welriTec_AppConfig);
            base.Delete(welriTec_AppConfig);
        }

        public override IList<WELRITEC_AppConfigInfo> FindAll()
        {
            return base.FindAll();
        }

        public override WELRITEC_AppConfigInfo FindById(WELRITEC_AppConfigInfo welriTec_AppConfig)
        {
            ParameterChecker.Check(welriTec_AppConfig);
            //目前仅根据PK来检索(这时 只能根据PK来检索)

            return base.FindById(welriTec_AppConfig);
        }

        /// <summary>
        /// 询问操作系统，修改windows开机是否启动的注册表
        /// </summary>
        /// <param name="isAutoRun">windows开机是否启动</param>
        public void SetAutoStart(bool isAutoRun)
        {
            //1.建立一个运行注册表
            RegistryKey localMachine = Registry.LocalMachine;
            // CreateSubKey opens the key if it exists and creates it otherwise. It sits outside
            // the try blocks, so a refused write to HKLM propagates to the caller.
            RegistryKey rk = localMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
            if (isAutoRun)
            {
                // Any failure while storing the value is swallowed, so the caller gets no signal
                // that autostart was not set.
                try
                {
                    // The value stored is the path to the executable that Windows starts at logon.
                    rk.SetValue("FtpFileSynchronizer.exe", System.Windows.Forms.Application.ExecutablePath);
                    localMachine.Close();
                }
                catch { }
            }
            else
            {
                try
                {
                    // Passing false stops DeleteValue from throwing when no such value exists, so
                    // disabling autostart twice is harmless.
                    rk.DeleteValue("FtpFileSynchronizer.exe", false);
                }
                catch { }
            }
            rk.Close();
        }
    }
}
