/*
 * Entry point: registers the AppHelper handlers for UI-thread exceptions and exit, records whether
 * any argument equals VALBENO in AppHelper.Automatic, then runs MainForm until it closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using VALBENO.FileUpdator.BLL;

namespace VALBENO.FileUpdator
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.ThreadException += AppHelper.Application_ThreadException;
            Application.ApplicationExit += AppHelper.Application_ApplicationExit;
            AppHelper.Automatic = args.Contains("VALBENO");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
