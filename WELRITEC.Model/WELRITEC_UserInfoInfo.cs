/*
 * Holds a user account record with an ID, login name, password and nickname. Each is a virtual
 * pass-through property whose XmlElement attribute gives it the same element name. All four fields
 * start as empty strings, so a new instance serializes four empty elements rather than leaving any
 * out.
 */
using System;
using System.Xml.Serialization;

namespace WELRITEC.Model
{
    /// <summary>
    /// 用户信息表实体类
    /// </summary>
    [Serializable]
    public class WELRITEC_UserInfoInfo
    {
        #region Member

        private string m_uI_UserID = "";
        private string m_uI_LoginName = "";
        private string m_uI_LoginPwd = "";
        private string m_uI_NickName = "";

        /// <summary>
        /// 用户ID
        /// </summary>
        [XmlElement(ElementName = "UI_UserID")]
        public virtual string UI_UserID
        {
            // The getters return the field as stored; if a setter is given null, the property
            // returns null and XmlSerializer then leaves that element out.
            get { return m_uI_UserID; }
            set { m_uI_UserID = value; }
        }
        /// <summary>
        /// 登录名
        /// </summary>
        [XmlElement(ElementName = "UI_LoginName")]
        public virtual string UI_LoginName
        {
            get { return m_uI_LoginName; }
            set { m_uI_LoginName = value; }
        }
        /// <summary>
        /// 登录密码
        /// </summary>
        [XmlElement(ElementName = "UI_LoginPwd")]
        public virtual string UI_LoginPwd
        {
            get { return m_uI_LoginPwd; }
            set { m_uI_LoginPwd = value; }
        }
        /// <summary>
        /// 昵称
        /// </summary>
        [XmlElement(ElementName = "UI_NickName")]
        public virtual string UI_NickName
        {
            get { return m_uI_NickName; }
            set { m_uI_NickName = value; }
        }
        #endregion
    }
}
