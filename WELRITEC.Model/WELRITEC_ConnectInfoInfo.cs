/*
 * Holds one connection record: server address and login, local and remote paths, transfer
 * direction and mode, scheduling strings, data-clearing settings, and two NHibernate
 * PersistentGenericSet collections of file and log records. WELRITEC_FileInfoInfo and
 * WELRITEC_LogInfoInfo each keep a reference back to their connection, so these sets are the one
 * side of two one-to-many links. Properties are virtual pass-throughs with no checks, so
 * NHibernate proxies can override them. Whatever a caller sets is stored and serialized as given.
 */
using System;
using System.Xml.Serialization;
using NHibernate.Collection;
using NHibernate.Collection.Generic;

namespace WELRITEC.Model
{
	/// <summary>
	/// 连接配置表实体类
	/// </summary>
	[Serializable]
	public class WELRITEC_ConnectInfoInfo
	{
		#region Member
        private string m_cI_ID = "";
        private string m_cI_Name = "";
        private string m_cI_IP = "";
        /// <summary>
        /// Defaults to 0, and the setter stores any int unchanged.
        /// </summary>
        private int m_cI_Port = 0;
        private string m_cI_LoginName = "";
        private string m_cI_LoginPwd = "";
        private string m_cI_LocalPath = "";
        private string m_cI_RemotePath = "";
        /// <summary>
        /// Enum fields without an initializer take their 0 member: Upload and Complete here, and
        /// AutoStart, TimePoint and Enable further down.
        /// </summary>
        private TransferDirection m_cI_TransferDirection;
        private TransferMode m_cI_TransferMode;
        /// <summary>
        /// The time values are plain strings, so their format is whatever the caller writes;
        /// nothing in this class parses or checks them.
        /// </summary>
        private string m_cI_TimePoint = "";
        private string m_cI_TimeSpace = "";
        /// <summary>
        /// The filter is a free-form string and is empty by default.
        /// </summary>
        private string m_cI_FileFilter ="";
        private string m_cI_StoreTime = "";
        private StartMode m_cI_StartMode;
        private TimeMode m_cI_TimeMode;
        /// <summary>
        /// These two strings have no initializer, so they are null until set, and XmlSerializer
        /// leaves them out instead of writing the empty elements that the fields above produce.
        /// </summary>
        private string m_cI_LastRunTime;
        private string m_cI_DataClearTime;
        private DataClearEnable m_cI_DataClearEnable;
        /// <summary>
        /// Both sets start null, not empty, so calling Add on one before it is assigned or loaded
        /// throws NullReferenceException.
        /// </summary>
        private PersistentGenericSet<WELRITEC_FileInfoInfo> m_welriTec_FileInfoInfo;
        private PersistentGenericSet<WELRITEC_LogInfoInfo> m_welriTec_LogInfoInfo;

        /// <summary>
        /// 连接信息编号
        /// </summary>
        [XmlElement(ElementName = "CI_ID")]
        public virtual string CI_ID
        {
            get { return m_cI_ID; }
            set { m_cI_ID = value; }
        }
        /// <summary>
        /// 连接名称
        /// </summary>
        [XmlElement(ElementName = "CI_Name")]
        public virtual string CI_Name
        {
            get { return m_cI_Name; }
            set { m_cI_Name = value; }
        }
        [XmlElement(ElementName = "CI_IP")]
        public virtual string CI_IP
        {
            get { return m_cI_IP; }
            set { m_cI_IP = value; }
        }
        [XmlElement(ElementName = "CI_Port")]
        public virtual int CI_Port
        {
            get { return m_cI_Port; }
            set { m_cI_Port = value; }
        }
        [XmlElement(ElementName = "CI_LoginName")]
        public virtual string CI_LoginName
        {
            get { return m_cI_LoginName; }
            set { m_cI_LoginName = value; }
        }
        [XmlElement(ElementName = "CI_LoginPwd")]
        public virtual string CI_LoginPwd
        {
            get { return m_cI_LoginPwd; }
            set { m_cI_LoginPwd = value; }
        }
        /// <summary>
        /// 本地路径
        /// </summary>
        [XmlElement(ElementName = "CI_LocalPath")]
        public virtual string CI_LocalPath
        {
            get { return m_cI_LocalPath; }
            set { m_cI_LocalPath = value; }
        }
        /// <summary>
        /// 远程FTP工作路径
        /// </summary>
        [XmlElement(ElementName = "CI_RemotePath")]
        public virtual string CI_RemotePath
        {
            get { return m_cI_RemotePath; }
            set { m_cI_RemotePath = value; }
        }
        /// <summary>
        /// 上传/下载文件
        /// </summary>
        [XmlElement(ElementName = "CI_TransferDirection")]
        public virtual TransferDirection CI_TransferDirection
        {
            get { return m_cI_TransferDirection; }
            set { m_cI_TransferDirection = value; }
        }
        [XmlElement(ElementName = "CI_TransferMode")]
        public virtual TransferMode CI_TransferMode
        {
            get { return m_cI_TransferMode; }
            set { m_cI_TransferMode = value; }
        }
        [XmlElement(ElementName = "CI_TimePoint")]
        public virtual string CI_TimePoint
        {
            // CI_TimePoint and CI_TimeSpace are both kept whatever CI_TimeMode holds; the class
            // never clears the one the mode does not select.
            get { return m_cI_TimePoint; }
            set { m_cI_TimePoint = value; }
        }
        [XmlElement(ElementName = "CI_TimeSpace")]
        public virtual string CI_TimeSpace
        {
            get { return m_cI_TimeSpace; }
            set { m_cI_TimeSpace = value; }
        }
        /// <summary>
        /// 文件过滤条件
        /// </summary>
        [XmlElement(ElementName = "CI_FileFilter")]
        public virtual string CI_FileFilter
        {
            get { return m_cI_FileFilter; }
            set { m_cI_FileFilter = value; }
        }
        /// <summary>
        /// 文件存放时间
        /// </summary>
        [XmlElement(ElementName = "CI_StoreTime")]
        public virtual string CI_StoreTime
        {
            get { return m_cI_StoreTime; }
            set { m_cI_StoreTime = value; }
        }
        /// <summary>
        /// Uses the same StartMode enum as WELRITEC_AppConfigInfo.AC_StartMode, so both are written
        /// as AutoStart or HandStart.
        /// </summary>
        [XmlElement(ElementName = "CI_StartMode")]
        public virtual StartMode CI_StartMode
        {
            get { return m_cI_StartMode; }
            set { m_cI_StartMode = value; }
        }
        [XmlElement(ElementName = "CI_TimeMode")]
        public virtual TimeMode CI_TimeMode
        {
            get { return m_cI_TimeMode; }
            set { m_cI_TimeMode = value; }
        }
        /// <summary>
        /// 上次运行时间
        /// </summary>
        [XmlElement(ElementName = "CI_LastRunTime")]
        public virtual string CI_LastRunTime
        {
            get { return m_cI_LastRunTime; }
            set { m_cI_LastRunTime = value; }
        }
        /// <summary>
        /// 清理数据时间
        /// </summary>
        [XmlElement(ElementName = "CI_DataClearTime")]
        public virtual string CI_DataClearTime
        {
            get { return m_cI_DataClearTime; }
            set { m_cI_DataClearTime = value; }
        }
        /// <summary>
        /// With no initializer this reads as Enable (0), so a new connection has
        /// DataClearEnable.Enable unless a caller sets Disable.
        /// </summary>
        [XmlElement(ElementName = "CI_DataClearEnable")]
        public virtual DataClearEnable CI_DataClearEnable
        {
            get { return m_cI_DataClearEnable; }
            set { m_cI_DataClearEnable = value; }
        }
        /// <summary>
        /// The element name is the private field name, so it differs from the property name
        /// WELRITEC_FileInfoInfo; renaming it changes the XML format.
        /// </summary>
        [XmlElement(ElementName = "m_welriTec_FileInfoInfo")]
        public virtual PersistentGenericSet<WELRITEC_FileInfoInfo> WELRITEC_FileInfoInfo
        {
            get { return m_welriTec_FileInfoInfo; }
            set { m_welriTec_FileInfoInfo = value; }
        }
        /// <summary>
        /// Logs point back to this connection through their own WELRITEC_ConnectInfoInfo property, so
        /// serializing both directions forms a cycle that XmlSerializer cannot handle.
        /// </summary>
        [XmlElement(ElementName = "WELRITEC_LogInfoInfo")]
        public virtual PersistentGenericSet<WELRITEC_LogInfoInfo> WELRITEC_LogInfoInfo
        {
            get { return m_welriTec_LogInfoInfo; }
            set { m_welriTec_LogInfoInfo = value; }
        }
		#endregion
	}
}
