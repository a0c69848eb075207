/*
 * Keeps a process-wide pool of NHibernate sessions that all come from one session factory. The
 * static constructor reads cfg\hibernate.cfg.xml, copies its properties and mapping files into a
 * Configuration, and builds the factory before any other call. Fetch hands out the oldest idle
 * session or opens a new one. Return flushes and clears a session, then keeps it or closes it
 * depending on the pool size. The idle list is guarded by SyncLock.SyncLockObj, and
 * SqliteConnectPool locks the same object.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Cfg;
using System.Xml;

namespace WELRITEC.Common {
    public class SessionPool {
        /// <summary>
        /// Idle sessions; Return appends to the end and Fetch takes index 0, so the session
        /// returned earliest is reused first.
        /// </summary>
        private static List<ISession> _SessionList;
        /// <summary>
        /// Upper bound on idle sessions kept. It is set to 0 and not changed in this class, so with
        /// that value Return closes every session instead of pooling it.
        /// </summary>
        private static int _SessionPoolSize;
        private static ISessionFactory _factory;

        static SessionPool() {
            SessionPool._SessionList = new List<ISession>();
            SessionPool._SessionPoolSize = 0;
            SessionPool.InitSessionFactory();
        }

        /// <summary>
        /// 初始化类SessionPool的透明数据对象会话工厂
        /// </summary>
        private static void InitSessionFactory() {
            if (_factory == null) {
                lock (SyncLock.SyncLockObj) {
                    // This second check inside the lock stops two callers that both passed the
                    // outer check from building the factory twice.
                    if (_factory == null) {
                        Configuration cfg = new Configuration();
                        SessionPool.LoadHbmCfg(cfg);
                        _factory = cfg.BuildSessionFactory();
                    }
                }
            }
        }

        private static void LoadHbmCfg(Configuration cfg) {
            try {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
                // The prefix is needed because XPath matches elements in a namespace only through
                // a bound prefix.
                ns.AddNamespace("nc", "urn:nhibernate-configuration-2.2");
                doc.Load("cfg\\hibernate.cfg.xml");
                XmlNodeList list;
                list = doc.SelectNodes(@"nc:hibernate-configuration/nc:session-factory/nc:property", ns);
                foreach (XmlNode node in list) {
                    cfg.SetProperty(node.SelectSingleNode(@"@name", ns).Value, node.InnerText.Trim());
                }

                list = doc.SelectNodes(@"nc:hibernate-configuration/nc:session-factory/nc:mapping", ns);
                foreach (XmlNode node in list) {
                    string resource = node.SelectSingleNode(@"@resource", ns).Value;
                    try {
                        cfg.AddXmlFile(resource);
                    } catch (Exception ex) {
                        // A failing mapping file is reported here by its resource name, and the
                        // outer catch then wraps it once more.
                        throw new Exception(String.Format("Read HbmXml File {0}", resource), ex);
                    }
                }
            } catch (Exception ex) {
                throw new Exception("Load config failed. config file:hibernate.cfg.xml", ex);
            }
        }

        public static ISession Fetch() {
            ISession bis;
            lock (SyncLock.SyncLockObj) {
                if (SessionPool._SessionList.Count > 0) {
                    bis = SessionPool._SessionList[0];
                    SessionPool._SessionList.Remove(bis);
                } else {
                    bis = SessionPool._factory.OpenSession();
                }
            }
            return bis;
        }

        public static int Return(ISession _is) {
            if (_is != null) {
                // Flush writes pending changes before Clear drops the first-level cache, so a
                // reused session carries no tracked entities; a failing flush closes the session
                // and throws.
                try {
                    _is.Flush();
                } catch {
                    _is.Close();
                    throw;
                }
                _is.Clear();

                lock (SyncLock.SyncLockObj) {
                    // Keeps at most _SessionPoolSize idle sessions; e.g. with a size of 2 and two
                    // already pooled, a third returned session is closed.
                    if (SessionPool._SessionList.Count >= SessionPool._SessionPoolSize) {
                        _is.Close();
                        _is = null;
                    } else {
                        SessionPool._SessionList.Add(_is);
                        _is = null;
                    }
                }
            }
            return SessionPool._SessionList.Count;
        }
    }
}
