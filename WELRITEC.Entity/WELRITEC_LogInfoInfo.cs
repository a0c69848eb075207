/*
 * Records one logged event as a serializable entry: its own identifier, a CI_ID sharing the
 * connection record's element name, a timestamp, integer event type and result codes, and a text
 * description. Values live in private fields behind virtual properties whose XmlElement names
 * equal the property names.
 */
using System;
using System.Xml.Serialization;
using WELRITEC.Common;

namespace WELRITEC.Entity
{
    /// <summary>
    /// 实体类FFS_LogInfoInfo 。
    /// </summary>
	[Serializable]
	public class WELRITEC_LogInfoInfo
	{
		public WELRITEC_LogInfoInfo()
		{ }

		#region Model
        private string m_lI_ID=string.Empty;
        private string m_cI_ID=string.Empty;
        /// <summary>
        /// The timestamp defaults to the local clock when the object is constructed, so a record
        /// read from XML without LI_Time carries its deserialization time.
        /// </summary>
        private DateTime m_lI_Time= DateTime.Now;
        /// <summary>
        /// Type and result are bare integers defaulting to 0; no meaning is attached here, so
        /// readers decide what each number stands for.
        /// </summary>
        private int m_lI_EventType=0;
        private int m_lI_EventResult=0;
        private string m_lI_EventDes=string.Empty;

        [XmlElement(ElementName = "LI_ID")]
        public virtual string LI_ID
        {
            set { m_lI_ID = value; }
            get { return m_lI_ID; }
        }
        [XmlElement(ElementName = "CI_ID")]
        public virtual string CI_ID
        {
            set { m_cI_ID = value; }
            get { return m_cI_ID; }
        }
        [XmlElement(ElementName = "LI_Time")]
        public virtual DateTime LI_Time
        {
            set { m_lI_Time = value; }
            get { return m_lI_Time; }
        }
        [XmlElement(ElementName = "LI_EventType")]
        public virtual int LI_EventType
        {
            set { m_lI_EventType = value; }
            get { return m_lI_EventType; }
        }
        [XmlElement(ElementName = "LI_EventResult")]
        public virtual int LI_EventResult
        {
            set { m_lI_EventResult = value; }
            get { return m_lI_EventResult; }
        }
        [XmlElement(ElementName = "LI_EventDes")]
        public virtual string LI_EventDes
        {
            set { m_lI_EventDes = value; }
            get { return m_lI_EventDes; }
        }
		#endregion Model

        public override string ToString()
        {
            return StringUtil.ToString(this);
        }
	}
}
