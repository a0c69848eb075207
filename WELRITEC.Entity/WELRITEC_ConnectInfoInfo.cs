/*
 * Describes one connection as a serializable record: an identifier and name, network address and
 * port, login credentials, a local and a remote path, two integer transfer settings, and three
 * schedule or retention values kept as text. Each value sits in a private field behind a virtual
 * property whose XmlElement name matches the property name. The empty public constructor is what
 * XmlSerializer needs to build an instance before assigning elements. The class holds data only
 * and enforces no rule between its values.
 */
using System;
using System.Xml.Serialization;
using WELRITEC.Common;

namespace WELRITEC.Entity
{
    /// <summary>
    /// 实体类FFS_ConnectInfoInfo 。
    /// </summary>
	[Serializable]
	public class WELRITEC_ConnectInfoInfo
	{
		public WELRITEC_ConnectInfoInfo()
		{ }

		#region Model
        /// <summary>
        /// Strings default to string.Empty and integers to 0, so a fresh or partly deserialized
        /// instance never holds null unless a caller assigns null.
        /// </summary>
        private string m_cI_ID=string.Empty;
        private string m_cI_Name=string.Empty;
        /// <summary>
        /// The address is free text and the port a plain int with no bounds check, so an empty
        /// address or a port outside 0 to 65535 is stored as given.
        /// </summary>
        private string m_cI_IP=string.Empty;
        private int m_cI_Port=0;
        private string m_cI_LoginName=string.Empty;
        private string m_cI_LoginPwd=string.Empty;
        private string m_cI_LocalPath=string.Empty;
        private string m_cI_RemotePath=string.Empty;
        /// <summary>
        /// Direction and mode are bare integers; no named values are defined here, so what 0 or any
        /// other number means is settled by the code that reads them.
        /// </summary>
        private int m_cI_TransferDirection=0;
        private int m_cI_TransferMode=0;
        /// <summary>
        /// Time point, time span and store time are strings rather than DateTime or TimeSpan, so no
        /// parsing or format check happens on assignment or XML read, and a malformed value
        /// surfaces only where a caller interprets it.
        /// </summary>
        private string m_cI_TimePoint=string.Empty;
        private string m_cI_TimeSpace=string.Empty;
        private string m_cI_FileFilter=string.Empty;
        private string m_cI_StoreTime=string.Empty;

        /// <summary>
        /// CI_ID uses the same element name as the CI_ID properties of the file and log records, so
        /// XML for all three carries this identifier under one tag.
        /// </summary>
        [XmlElement(ElementName = "CI_ID")]
        public virtual string CI_ID
        {
            set { m_cI_ID = value; }
            get { return m_cI_ID; }
        }
        [XmlElement(ElementName = "CI_Name")]
        public virtual string CI_Name
        {
            set { m_cI_Name = value; }
            get { return m_cI_Name; }
        }
        [XmlElement(ElementName = "CI_IP")]
        public virtual string CI_IP
        {
            set { m_cI_IP = value; }
            get { return m_cI_IP; }
        }
        [XmlElement(ElementName = "CI_Port")]
        public virtual int CI_Port
        {
            set { m_cI_Port = value; }
            get { return m_cI_Port; }
        }
        [XmlElement(ElementName = "CI_LoginName")]
        public virtual string CI_LoginName
        {
            set { m_cI_LoginName = value; }
            get { return m_cI_LoginName; }
        }
        [XmlElement(ElementName = "CI_LoginPwd")]
        public virtual string CI_LoginPwd
        {
            set { m_cI_LoginPwd = value; }
            get { return m_cI_LoginPwd; }
        }
        [XmlElement(ElementName = "CI_LocalPath")]
        public virtual string CI_LocalPath
        {
            set { m_cI_LocalPath = value; }
            get { return m_cI_LocalPath; }
        }
        [XmlElement(ElementName = "CI_RemotePath")]
        public virtual string CI_RemotePath
        {
            set { m_cI_RemotePath = value; }
            get { return m_cI_RemotePath; }
        }
        [XmlElement(ElementName = "CI_TransferDirection")]
        public virtual int CI_TransferDirection
        {
            set { m_cI_TransferDirection = value; }
            get { return m_cI_TransferDirection; }
        }
        [XmlElement(ElementName = "CI_TransferMode")]
        public virtual int CI_TransferMode
        {
            set { m_cI_TransferMode = value; }
            get { return m_cI_TransferMode; }
        }
        [XmlElement(ElementName = "CI_TimePoint")]
        public virtual string CI_TimePoint
        {
            set { m_cI_TimePoint = value; }
            get { return m_cI_TimePoint; }
        }
        [XmlElement(ElementName = "CI_TimeSpace")]
        public virtual string CI_TimeSpace
        {
            set { m_cI_TimeSpace = value; }
            get { return m_cI_TimeSpace; }
        }
        [XmlElement(ElementName = "CI_FileFilter")]
        public virtual string CI_FileFilter
        {
            set { m_cI_FileFilter = value; }
            get { return m_cI_FileFilter; }
        }
        [XmlElement(ElementName = "CI_StoreTime")]
        public virtual string CI_StoreTime
        {
            set { m_cI_StoreTime = value; }
            get { return m_cI_StoreTime; }
        }
		#endregion Model

        /// <summary>
        /// The text form comes entirely from StringUtil.ToString, given this instance.
        /// </summary>
        public override string ToString()
        {
            return StringUtil.ToString(this);
        }
	}
}
