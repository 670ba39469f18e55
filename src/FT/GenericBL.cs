/*
 * Appends one timestamped line for each exception to App_Data/ErrorLog.txt under the application
 * root, holding the full exception text or only its message, as the caller chooses.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Configuration;

namespace FT.GenericBL
{
    public class GenericConfigManager
    {
        public static readonly bool EXCEPTION_STACKTRACE_STATUS = Convert.ToBoolean(WebConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"]);
    }

    public class ErrorLog
    {
        public static void WriteLog(string strPage, string strMethod, bool blnStackTrace, Exception ex)
        {
            string strFolder = Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data");
            // Creating the folder first lets the first append succeed when App_Data is absent; if
            // the folder exists, nothing changes.
            Directory.CreateDirectory(strFolder);
            File.AppendAllText(Path.Combine(strFolder, "ErrorLog.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strPage + " " + strMethod + " "
                + (blnStackTrace ? ex.ToString() : ex.Message) + Environment.NewLine);
        }
    }
}
