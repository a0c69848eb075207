namespace WELRITEC.Common {
    /// <summary>
    /// FFS项目内部通用同步锁
    /// </summary>
    public class SyncLock {
        /// <summary>
        /// 类SyncLock的构造函数
        /// </summary>
        public SyncLock() { }

        /// <summary>
        /// FFS项目内部通用同步锁
        /// </summary>
        /// <returns>对象</returns>
        public static readonly object SyncLockObj = new object();
    }
}
