/*
 * Holds one set of application settings as a serializable record: a string identifier and six
 * integer settings, each kept in a private field behind a virtual property. Every XmlElement name
 * equals its property name. The empty public constructor lets XmlSerializer create an instance
 * before filling it, and [Serializable] lets formatters that use it copy the private fields
 * directly. Nothing here checks the range or meaning of any setting.
 */
using System;
using System.Xml.Serialization;
using WELRITEC.Common;

namespace WELRITEC.Entity
{
    /// <summary>
    /// 实体类FFS_AppConfigInfo 。
    /// </summary>
	[Serializable]
	public class WELRITEC_AppConfigInfo
	{
		public WELRITEC_AppConfigInfo()
		{ }

		#region Model
        /// <summary>
        /// Defaults are string.Empty and 0, so a new instance, or one read from XML that lacks an
        /// element, reports these values rather than null.
        /// </summary>
        private string m_aC_ID=string.Empty;
        private int m_aC_StartMode=0;
        private int m_aC_CopyMode=0;
        private int m_aC_LogMode=0;
        private int m_aC_LogSize=0;
        private int m_aC_LogUnit=0;
        private int m_aC_BufferSize=0;

        /// <summary>
        /// Element names are fixed explicitly, so renaming a property leaves the XML shape alone,
        /// while changing an ElementName string stops previously written XML from reaching that
        /// property.
        /// </summary>
        [XmlElement(ElementName = "AC_ID")]
        public virtual string AC_ID
        {
            set { m_aC_ID = value; }
            get { return m_aC_ID; }
        }
        [XmlElement(ElementName = "AC_StartMode")]
        public virtual int AC_StartMode
        {
            set { m_aC_StartMode = value; }
            get { return m_aC_StartMode; }
        }
        [XmlElement(ElementName = "AC_CopyMode")]
        public virtual int AC_CopyMode
        {
            set { m_aC_CopyMode = value; }
            get { return m_aC_CopyMode; }
        }
        [XmlElement(ElementName = "AC_LogMode")]
        public virtual int AC_LogMode
        {
            set { m_aC_LogMode = value; }
            get { return m_aC_LogMode; }
        }
        [XmlElement(ElementName = "AC_LogSize")]
        public virtual int AC_LogSize
        {
            set { m_aC_LogSize = value; }
            get { return m_aC_LogSize; }
        }
        [XmlElement(ElementName = "AC_LogUnit")]
        public virtual int AC_LogUnit
        {
            set { m_aC_LogUnit = value; }
            get { return m_aC_LogUnit; }
        }
        [XmlElement(ElementName = "AC_BufferSize")]
        public virtual int AC_BufferSize
        {
            set { m_aC_BufferSize = value; }
            get { return m_aC_BufferSize; }
        }
		#endregion Model

        /// <summary>
        /// The text form is produced entirely by StringUtil.ToString, given this instance.
        /// </summary>
        public override string ToString()
        {
            return StringUtil.ToString(this);
        }
	}
}
