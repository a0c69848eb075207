/*
 * Null guards run at the start of each DAO method shown that takes an entity, so a null argument
 * fails with MyArgumentNullException naming that argument before any session call is made. Each
 * entity type has its own overload, and the compiler picks it by the argument's static type.
 */
using WELRITEC.Exception;
using WELRITEC.Entity;

namespace WELRITEC.DAO
{
	public sealed class ParameterChecker
	{
		
		public static void Check(WELRITEC_AppConfigInfo	welriTec_AppConfigInfo)
		{
		   if (welriTec_AppConfigInfo == null)
			{
                throw new MyArgumentNullException("welriTec_AppConfigInfo");
			}
		}
		
		public static void Check(WELRITEC_ConnectInfoInfo	welriTec_ConnectInfoInfo)
		{
		   if (welriTec_ConnectInfoInfo == null)
			{
                throw new MyArgumentNullException("welriTec_ConnectInfoInfo");
			}
		}
		
		public static void Check(WELRITEC_FileInfoInfo	welriTec_FileInfoInfo)
		{
		   if (welriTec_FileInfoInfo == null)
			{
                throw new MyArgumentNullException("welriTec_FileInfoInfo");
			}
		}
		
		public static void Check(WELRITEC_LogInfoInfo	welriTec_LogInfoInfo)
		{
		   if (welriTec_LogInfoInfo == null)
			{
                throw new MyArgumentNullException("welriTec_LogInfoInfo");
			}
		}
		
		public static void Check(WELRITEC_UserInfoInfo	welriTec_UserInfoInfo)
		{
		   if (welriTec_UserInfoInfo == null)
			{
                throw new MyArgumentNullException("welriTec_UserInfoInfo");
			}
		}
		
        /// <summary>
        /// The string overload always reports the name "parameter", whatever the caller's own
        /// argument was called.
        /// </summary>
        public static void Check(string parameter)
        {
            if (parameter == null)
            {
                throw new MyArgumentNullException("parameter");
            }
        }
	}
}
