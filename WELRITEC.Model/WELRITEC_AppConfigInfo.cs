/*
 * Defines the application settings entity and the enumerations that the other entity classes
 * share. Each property is a virtual pass-through to a private field, so proxy subclasses can
 * override it, and there is no logic beyond the field defaults. Each XmlElement attribute gives
 * the element the same name as its property. XmlSerializer writes enum values by member name, so
 * an AC_StartMode of HandStart is written as HandStart rather than 1.
 */
using System;
using System.Xml.Serialization;

namespace WELRITEC.Model
{
    /// <summary>
    /// 应用配置表实体类
    /// </summary>
    [Serializable]
    public class WELRITEC_AppConfigInfo
    {
        #region Member

        /// <summary>
        /// Starts as an empty string rather than null, so a new instance returns "" and
        /// XmlSerializer writes an empty element instead of leaving it out.
        /// </summary>
        private string m_aC_ID = "";
        /// <summary>
        /// Each enum default here is the member numbered 0 in its enum, the same value the field
        /// would hold with no initializer.
        /// </summary>
        private StartMode m_aC_StartMode = StartMode.AutoStart;
        private CopyMode m_aC_CopyMode = CopyMode.NotIncludeSubDirectory;
        private LogMode m_aC_LogMode = LogMode.OnlyLogRightInfo;
        /// <summary>
        /// Both sizes default to 0, and the setters store any int unchanged, including 0 and
        /// negatives.
        /// </summary>
        private int m_aC_BufferSize = 0;
        private int m_aC_LogSize = 0;
        /// <summary>
        /// Defaults to KB, which is member 0 of LogUnit; the unit is stored apart from AC_LogSize.
        /// </summary>
        private LogUnit m_aC_LogUnit = LogUnit.KB;

        /// <summary>
        /// 应用类型编号
        /// </summary>
        [XmlElement(ElementName = "AC_ID")]
        public virtual string AC_ID
        {
            get { return m_aC_ID; }
            set { m_aC_ID = value; }
        }
        /// <summary>
        /// 启动模式（0-自动启动；1-手动启动）
        /// </summary>
        [XmlElement(ElementName = "AC_StartMode")]
        public virtual StartMode AC_StartMode
        {
            get { return m_aC_StartMode; }
            set { m_aC_StartMode = value; }
        }
        /// <summary>
        /// 传输方式（0-不包含子目录；1-包含子目录）
        /// </summary>
        [XmlElement(ElementName = "AC_CopyMode")]
        public virtual CopyMode AC_CopyMode
        {
            get { return m_aC_CopyMode; }
            set { m_aC_CopyMode = value; }
        }
        /// <summary>
        /// 日志模式（0-只记正确信息；1-只记错误信息；2-记正确和错误信息）
        /// </summary>
        [XmlElement(ElementName = "AC_LogMode")]
        public virtual LogMode AC_LogMode
        {
            get { return m_aC_LogMode; }
            set { m_aC_LogMode = value; }
        }
        /// <summary>
        /// 缓冲区大小
        /// </summary>
        [XmlElement(ElementName = "AC_BufferSize")]
        public virtual int AC_BufferSize
        {
            get { return m_aC_BufferSize; }
            set { m_aC_BufferSize = value; }
        }
        /// <summary>
        /// 日志文件大小
        /// </summary>
        [XmlElement(ElementName = "AC_LogSize")]
        public virtual int AC_LogSize
        {
            get { return m_aC_LogSize; }
            set { m_aC_LogSize = value; }
        }
        /// <summary>
        /// 单位（KB，MB）
        /// </summary>
        [XmlElement(ElementName = "AC_LogUnit")]
        public virtual LogUnit AC_LogUnit
        {
            get { return m_aC_LogUnit; }
            set { m_aC_LogUnit = value; }
        }
        #endregion
    }

    /// <summary>
    /// 文件传输方式
    /// </summary>
    public enum TransferDirection
    {
        /// <summary>
        /// Upload
        /// </summary>
        Upload = 0,
        /// <summary>
        /// Download
        /// </summary>
        Download = 1
    };


    /// <summary>
    /// 文件获取方式
    /// </summary>
    public enum TransferMode
    {
        /// <summary>
        /// The explicit values fix each member's integer, so (TransferMode)1 is Diffrent, while
        /// XmlSerializer writes the name Diffrent.
        /// </summary>
        Complete = 0,
        Diffrent = 1
    };


    /// <summary>
    /// 执行方式（0-自动执行，1-手动执行）
    /// </summary>
    public enum StartMode
    {
        AutoStart = 0,
        HandStart = 1
    };

    /// <summary>
    /// 运行状态（0-运行，1-不运行）
    /// </summary>
    public enum RunStatus
    {
        Run = 0,
        Stop = 1
    };


    /// <summary>
    /// 传输方式（0-不包含子目录，1-包含子目录）
    /// </summary>
    public enum CopyMode
    {
        NotIncludeSubDirectory = 0,
        IncludeSubDirectory = 1
    };


    /// <summary>
    /// 时间方式（0-时间点，1-时间间隔）
    /// </summary>
    public enum TimeMode
    {
        TimePoint = 0,
        TimeSpace = 1
    };

    /// <summary>
    /// 日志模式（0-只记正确消息， 1-只记错误消息，2-记录所有消息）
    /// </summary>
    public enum LogMode
    {
        /// <summary>
        /// Casting 2 gives LogRightAndWrongInfo; C# also accepts casting any other int to LogMode,
        /// and the result matches no named member.
        /// </summary>
        OnlyLogRightInfo = 0,
        OnlyLogWrongInfo = 1,
        LogRightAndWrongInfo = 2
    };

    /// <summary>
    /// 事件结果（0-成功；1-失败）
    /// </summary>
    public enum EventResult
    {
        Succeed = 0,
        Fail = 1
    };


    /// <summary>
    /// 清理数据是否启用（0-启用，1-不启用）
    /// </summary>
    public enum DataClearEnable
    {
        /// <summary>
        /// Enable is 0, so a DataClearEnable field that was never assigned reads as Enable.
        /// </summary>
        Enable = 0,
        Disable = 1
    };

    /// <summary>
    /// 文件列表类型
    /// </summary>
    public enum FileListStyle
    {
        /// <summary>
        /// Unknown is 2, not 0, so a default FileListStyle value is UnixStyle.
        /// </summary>
        UnixStyle = 0,
        WindowsStyle = 1,
        Unknown = 2
    };

    /// <summary>
    /// 大小单位（KB，MB）
    /// </summary>
    public enum LogUnit
    {
        KB = 0,
        MB = 1
    };
}
