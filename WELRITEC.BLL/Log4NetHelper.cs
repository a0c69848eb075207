/*
 * Loads the log4net settings from cfg\log4net.cfg.xml and passes the document's root element to
 * XmlConfigurator. Because the path is relative, it resolves against the process's current
 * directory.
 */
using System;
using System.Xml;

namespace WELRITEC.BLL
{
    public class Log4NetHelper
    {
        //日志处理对象实例
        public static Log4NetHelper Instance = new Log4NetHelper();
        //初始化Log4Net
        public void InitLog4Net()
        {
            //配置文件，以xml元素的方式加载
            log4net.Config.XmlConfigurator.Configure(LoadCfg());
        }

        //加载xml配置
        private XmlElement LoadCfg()
        {
            //创建空的xml文档对象
            XmlDocument document = new XmlDocument();

            // A failed load is rethrown with the file name and the original exception as the inner
            // cause, so InitLog4Net fails instead of leaving log4net unconfigured.
            try
            {
                //加载指定的log4net配置文件
                document.Load("cfg\\log4net.cfg.xml");
            }
            catch (Exception ex)
            {
                //加载失败时抛出异常
                throw new Exception("Load config failed. config file:log4net.cfg.xml", ex);
            }

            //返回根节点对象
            return document.DocumentElement;
        }
    }
}
