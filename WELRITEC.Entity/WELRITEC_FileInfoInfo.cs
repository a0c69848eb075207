/*
 * Records one file as a serializable entry: its identifier, name and path, a remote and a local
 * timestamp, and a CI_ID whose element name matches the identifier of WELRITEC_ConnectInfoInfo.
 * Each value sits behind a virtual property with an XmlElement name equal to the property name,
 * and the empty constructor lets XmlSerializer create instances.
 */
using System;
using System.Xml.Serialization;
using WELRITEC.Common;

namespace WELRITEC.Entity
{
    /// <summary>
    /// 实体类FFS_FileInfoInfo 。
    /// </summary>
	[Serializable]
	public class WELRITEC_FileInfoInfo
	{
		public WELRITEC_FileInfoInfo()
		{ }

		#region Model
        private string m_fI_ID=string.Empty;
        private string m_fI_Name=string.Empty;
        private string m_fI_Path=string.Empty;
        /// <summary>
        /// DateTime.Now is read separately for each instance at construction, so an unassigned time
        /// is the local clock at creation; if XML being read omits FI_RemoteTime or FI_LocalTime,
        /// the value is the moment of deserialization, not a value from the data.
        /// </summary>
        private DateTime m_fI_RemoteTime= DateTime.Now;
        private DateTime m_fI_LocalTime= DateTime.Now;
        private string m_cI_ID=string.Empty;

        [XmlElement(ElementName = "FI_ID")]
        public virtual string FI_ID
        {
            set { m_fI_ID = value; }
            get { return m_fI_ID; }
        }
        [XmlElement(ElementName = "FI_Name")]
        public virtual string FI_Name
        {
            set { m_fI_Name = value; }
            get { return m_fI_Name; }
        }
        [XmlElement(ElementName = "FI_Path")]
        public virtual string FI_Path
        {
            set { m_fI_Path = value; }
            get { return m_fI_Path; }
        }
        [XmlElement(ElementName = "FI_RemoteTime")]
        public virtual DateTime FI_RemoteTime
        {
            set { m_fI_RemoteTime = value; }
            get { return m_fI_RemoteTime; }
        }
        [XmlElement(ElementName = "FI_LocalTime")]
        public virtual DateTime FI_LocalTime
        {
            set { m_fI_LocalTime = value; }
            get { return m_fI_LocalTime; }
        }
        [XmlElement(ElementName = "CI_ID")]
        public virtual string CI_ID
        {
            set { m_cI_ID = value; }
            get { return m_cI_ID; }
        }
		#endregion Model

        public override string ToString()
        {
            return StringUtil.ToString(this);
        }
	}
}
