/*
 * Coordinates the updater's process-level steps: closing running copies of the main program before
 * files are replaced, handling an unhandled UI-thread exception by logging it, reporting it and
 * quitting, and relaunching the main program on exit only after Success has been set to true.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VALBENO.FileUpdator.BaseCopy;

namespace VALBENO.FileUpdator.BLL
{
    internal static class AppHelper
    {
        private static readonly Logger Logger = new Logger();

        #region Constants

        public const string MAIN_EXECUTABLE_NAME = "BriveVia管理系统";

        #endregion

        #region public Property

        /// <summary>
        /// Returns true when no matching process runs, or when all were killed and have exited.
        /// Returns false if the user declines the prompt, or if a process is still alive after
        /// about five seconds of waiting (50 polls of 100 ms).
        /// </summary>
        public static bool Taskkill()
        {
            var procs = Process.GetProcesses().Where(IsMainExecutable).ToArray();
            if (procs.Length == 0) return true;

            string message = string.Format("继续更新将关闭【{0}】个应用程序，", procs.Length)
                             + "未保存的更改将丢失，是否继续?";
            if (Automatic || DialogResult.Yes == BRMessageBox.Show(message, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                foreach (Process proc in procs)
                    proc.Kill();
                for (int i = 0; i < 50 && !procs.All(proc => proc.HasExited); ++i)
                    Thread.Sleep(100);
                if (procs.All(proc => proc.HasExited)) return true;
                BRMessageBox.Show("应用程序未终止，更新失败");
            }
            return false;
        }

        public static bool Success { get; set; }
        public static bool Automatic = false;

        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ExceptionReporter.Report(Logger.Log(e.Exception));
            BRMessageBox.Show(string.Format("发生异常，自动更新失败:\r\n{0}", e.Exception.Message));
            Application.Exit();
        }

        public static void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (!Success) return;

            Process.Start(FileSysHelper.GetFullPath("BriveVia管理系统.exe"), "VALBENO");
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// ProcessName throws for a process that has already exited, so such a process is treated
        /// as not matching.
        /// </summary>
        private static bool IsMainExecutable(Process proc)
        {
            try
            {
                return proc.ProcessName.Equals(MAIN_EXECUTABLE_NAME, StringComparison.OrdinalIgnoreCase);
            }
            catch { }
            return false;
        }

        #endregion
    }
}
