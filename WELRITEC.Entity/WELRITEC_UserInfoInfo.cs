/*
 * Holds one user account as a serializable record: a user identifier, login name, login password
 * and display nickname, each a string in a private field behind a virtual property with a matching
 * XmlElement name. The empty constructor supports XmlSerializer, and ToString hands the instance
 * to StringUtil.ToString.
 */
using System;
using System.Xml.Serialization;
using WELRITEC.Common;

namespace WELRITEC.Entity
{
    /// <summary>
    /// 实体类FFS_UserInfoInfo 。
    /// </summary>
	[Serializable]
	public class WELRITEC_UserInfoInfo
	{
		public WELRITEC_UserInfoInfo()
		{ }

		#region Model
        /// <summary>
        /// All four strings start as string.Empty, so a new instance or one read from XML missing
        /// an element never yields null for these properties.
        /// </summary>
        private string m_uI_UserID=string.Empty;
        private string m_uI_LoginName=string.Empty;
        private string m_uI_LoginPwd=string.Empty;
        private string m_uI_NickName=string.Empty;

        [XmlElement(ElementName = "UI_UserID")]
        public virtual string UI_UserID
        {
            set { m_uI_UserID = value; }
            get { return m_uI_UserID; }
        }
        [XmlElement(ElementName = "UI_LoginName")]
        public virtual string UI_LoginName
        {
            set { m_uI_LoginName = value; }
            get { return m_uI_LoginName; }
        }
        [XmlElement(ElementName = "UI_LoginPwd")]
        public virtual string UI_LoginPwd
        {
            set { m_uI_LoginPwd = value; }
            get { return m_uI_LoginPwd; }
        }
        [XmlElement(ElementName = "UI_NickName")]
        public virtual string UI_NickName
        {
            set { m_uI_NickName = value; }
            get { return m_uI_NickName; }
        }
		#endregion Model

        public override string ToString()
        {
            return StringUtil.ToString(this);
        }
	}
}
