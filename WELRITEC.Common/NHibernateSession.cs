using System.Reflection;
using NHibernate;
using NHibernate.Cfg;
using System.Security.Cryptography;

namespace WELRITEC.Common
{
	/// <summary>
	/// Summary description for NHibernateSession.
	/// </summary>
	public class NHibernateSession
	{
		public NHibernateSession(){}

		public static ISessionFactory Factory
		{
			get
			{
			    if (_factory == null)
				{
					lock (lockObj)
					{
						// Checked again under the lock so a thread that waited here does not build
						// a second factory.
						if (_factory == null)
						{
							Configuration nHibernateConfig = new Configuration();
							// Mappings come only from resources embedded in this assembly.
							nHibernateConfig.AddAssembly(Assembly.GetExecutingAssembly());
							_factory = nHibernateConfig.BuildSessionFactory();							
						}
					}
				}//end if
				return _factory;
			}//end get
		}//end property	
		public static ISession Session
		{
			get
			{
				// Each read opens a new session, which the caller owns and must dispose.
				return (Factory.OpenSession());				
			}//end get property
		}//end property Session
		private static ISessionFactory _factory;		
		private static readonly object lockObj = new object();	
	}//end class NHibernateSession
}//end namespace WELRITEC.Common
