/*
 * Writes exception records to one file per day in a Log folder under the program directory, unless
 * a NO_LOG file exists there. The static constructor makes this choice once, creates the folder
 * and prunes old files. Each instance records the type that created it. Log returns the text it
 * wrote so callers such as the exception reporter can forward it, or null when nothing was
 * written.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace VALBENO.FileUpdator.BaseCopy
{
    internal class Logger
    {
        #region Static
        private static readonly bool NoLog = false;
        private static readonly string Path;

        static Logger()
        {
            NoLog = File.Exists($"{AppDomain.CurrentDomain.BaseDirectory}NO_LOG");
            if (!NoLog)
            {
                Path = $"{AppDomain.CurrentDomain.BaseDirectory}Log";
                if (!Directory.Exists(Path)) Directory.CreateDirectory(Path);
                LogFileCleaner.Clean(Path);
            }
        }
        #endregion

        #region ExceptionFrameCount
        public int ExceptionFrameCount { get; } = 10;
        #endregion

        #region Construct
        /// <summary>
        /// Frame 1 is the code that called new Logger(), so a static field initializer tags the log
        /// with its own class.
        /// </summary>
        public Logger() : this(new StackFrame(1))
        {
        }

        private readonly string _type;
        private readonly string _idLine;
        private Logger(StackFrame stackFrame)
        {
            _type = stackFrame.GetMethod().DeclaringType?.FullName;
        }
        #endregion

        #region API

        public string Log(Exception exception)
        {
            if (exception == null) return null;

            // Frame 1 here is the method that called Log, and its name is used in the header.
            string methodName = new StackFrame(1).GetMethod().Name;
            StringBuilder logBuilder = new StringBuilder()
                .AppendLine("[")
                .Append(exception.GetType().FullName).Append(": ").AppendLine(exception.Message)
                .AppendLine(exception.StackTrace)
                .AppendLine("]")
                .AppendLine();
            // Besides the exception's own trace, up to ExceptionFrameCount lines of the current
            // call stack above Log are added; SplitEx drops blank lines.
            string[] exceptionLines = new StackTrace(1).ToString().SplitEx(Environment.NewLine);
            for (int i = 0; i < exceptionLines.Length && i < ExceptionFrameCount; ++i)
                logBuilder.AppendLine(exceptionLines[i]);
            return PrivateLog(null, methodName, logBuilder.ToString().Trim());
        }
        #endregion

        #region Private Methods
        private string PrivateLog(string type, string methodName, string contents)
        {
            string logFile = string.Format("{0}/{1}.log", Path, DateTime.Now.ToString("yyyy-MM-dd"));

            if (NoLog) return null;
            // Any write failure is swallowed and reported to the caller as null.
            try
            {
                StringBuilder logBuilder = new StringBuilder();
                // Header example: 14:03:22.517
                // VALBENO.FileUpdator.BLL.AppHelper#Application_ThreadException, followed by the
                // contents in braces.
                logBuilder.AppendFormat("{0} {1}#{2}", DateTime.Now.ToString("HH:mm:ss.fff"), type ?? _type, methodName);
                if (_idLine != null) logBuilder.Append("\t").AppendLine(_idLine);
                logBuilder.AppendLine(" {").AppendLine(contents).AppendLine("}").AppendLine();
                string strLog = logBuilder.ToString();
                File.AppendAllText(logFile, strLog, Encoding.UTF8);
                return strLog;
            }
            catch
            {
            }
            return null;
        }

        #endregion
    }
}
