using System;
using System.Xml.Serialization;

namespace WELRITEC.Model
{
	/// <summary>
	/// 日志信息表实体类
    /// </summary>
	[Serializable]
	public class WELRITEC_LogInfoInfo
	{
		#region Member

        /// <summary>
        /// Only LI_ID and LI_EventDes have string defaults; LI_Time and LI_EventType stay null
        /// until set and are then omitted from XML output.
        /// </summary>
        private string m_lI_ID = "";
        /// <summary>
        /// Reference to the owning connection; it is the many side of the WELRITEC_LogInfoInfo set on
        /// WELRITEC_ConnectInfoInfo, and serializing it also serializes that whole connection.
        /// </summary>
        private WELRITEC_ConnectInfoInfo m_welriTec_ConnectInfoInfo;
        /// <summary>
        /// Kept as a string, so ordering or comparing log times depends on the text format the
        /// writer uses.
        /// </summary>
        private string m_lI_Time;
        private string m_lI_EventType;
        /// <summary>
        /// Not initialized, so it defaults to EventResult.Succeed (0); a log entry whose result is
        /// never set reads as a success.
        /// </summary>
        private EventResult m_lI_EventResult;
        private string m_lI_EventDes = "";

        /// <summary>
        /// 日志编号
        /// </summary>
        [XmlElement(ElementName = "LI_ID")]
        public virtual string LI_ID
        {
            get { return m_lI_ID; }
            set { m_lI_ID = value; }
        }
        /// <summary>
        /// 连接配置编号
        /// </summary>
        [XmlElement(ElementName = "WELRITEC_ConnectInfoInfo")]
        public virtual WELRITEC_ConnectInfoInfo WELRITEC_ConnectInfoInfo
        {
            get { return m_welriTec_ConnectInfoInfo; }
            set { m_welriTec_ConnectInfoInfo = value; }
        }
        /// <summary>
        /// 日志记录时间
        /// </summary>
        [XmlElement(ElementName = "LI_Time")]
        public virtual string LI_Time
        {
            get { return m_lI_Time; }
            set { m_lI_Time = value; }
        }
        /// <summary>
        /// 事件类型（上传:upload;下载:download;启动文件服务:start;停止文件服务:stop）
        /// </summary>
        [XmlElement(ElementName = "LI_EventType")]
        public virtual string LI_EventType
        {
            get { return m_lI_EventType; }
            set { m_lI_EventType = value; }
        }
        /// <summary>
        /// 事件结果（0-成功，1-失败）
        /// </summary>
        [XmlElement(ElementName = "LI_EventResult")]
        public virtual EventResult LI_EventResult
        {
            get { return m_lI_EventResult; }
            set { m_lI_EventResult = value; }
        }
        /// <summary>
        /// 事件详细描述
        /// </summary>
        [XmlElement(ElementName = "LI_EventDes")]
        public virtual string LI_EventDes
        {
            get { return m_lI_EventDes; }
            set { m_lI_EventDes = value; }
        }
		#endregion
	}
}
