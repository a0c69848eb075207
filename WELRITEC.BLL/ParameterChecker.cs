/*
 * Null guards for the model types and for strings: each Check overload throws a plain Exception
 * carrying the parameter's name when its argument is null, and returns otherwise. The overload is
 * chosen by the argument's compile-time type.
 */
using System;
using WELRITEC.Model;
namespace WELRITEC.BLL
{
    public sealed class ParameterChecker
    {
        /// <summary>
        /// A bare null literal is ambiguous among these overloads; a typed variable selects one.
        /// </summary>
        public static void Check(WELRITEC_AppConfigInfo welriTec_AppConfigInfo)
        {
            if (welriTec_AppConfigInfo == null)
            {
                throw new Exception("welriTec_AppConfigInfo");
            }
        }

        public static void Check(WELRITEC_ConnectInfoInfo welriTec_ConnectInfoInfo)
        {
            if (welriTec_ConnectInfoInfo == null)
            {
                throw new Exception("welriTec_ConnectInfoInfo");
            }
        }

        public static void Check(WELRITEC_FileInfoInfo welriTec_FileInfoInfo)
        {
            if (welriTec_FileInfoInfo == null)
            {
                throw new Exception("welriTec_FileInfoInfo");
            }
        }

        public static void Check(WELRITEC_LogInfoInfo welriTec_LogInfoInfo)
        {
            if (welriTec_LogInfoInfo == null)
            {
                throw new Exception("welriTec_LogInfoInfo");
            }
        }

        public static void Check(WELRITEC_UserInfoInfo welriTec_UserInfoInfo)
        {
            if (welriTec_UserInfoInfo == null)
            {
                throw new Exception("welriTec_UserInfoInfo");
            }
        }

        /// <summary>
        /// An empty string passes; only null is rejected.
        /// </summary>
        public static void Check(string parameter)
        {
            if (parameter == null)
            {
                throw new Exception("parameter");
            }
        }
    }
}
