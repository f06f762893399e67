/*
 * Runs a one-shot file update inside a small fixed dialog that shows a status line and a progress
 * bar. Once the form is shown, UpdateFiles runs on the UI thread. It fetches the server's version
 * table and diffs it against the local one. If anything differs, it closes the main application,
 * downloads one zip of the changed files the server still lists, and writes each differing path,
 * with null content for paths the server dropped. It then stores the server table as the local
 * version. AppHelper.Success is set only when the whole sequence gets through without throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VALBENO.FileUpdator.BaseCopy;
using VALBENO.FileUpdator.BLL;
using VALBENO.FileUpdator.IO;
using VALBENO.FileUpdator.Models;

namespace VALBENO.FileUpdator
{
    internal class MainForm : Form
    {
        private readonly Label _stateLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ProgressBar _progressBar = new ProgressBar { Dock = DockStyle.Bottom, Step = 1 };

        public MainForm()
        {
            Text = "自动更新";
            ClientSize = new Size(400, 70);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(_stateLabel);
            Controls.Add(_progressBar);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Posting the work defers it until the Shown handler has returned, so the dialog is on
            // screen before the blocking update begins.
            BeginInvoke(new MethodInvoker(() =>
            {
                // Mono keeps the exception of a BeginInvoke callback for EndInvoke: hand it on to ThreadException here
                try { UpdateFiles(); }
                catch (Exception exception) { Application.OnThreadException(exception); }
            }));
        }

        private void UpdateFiles()
        {
            ShowState("正在获取服务器文件版本信息...");
            FileVersionTable serverVersion = FileVersionTable.ToLocal(ServiceProxy.FileManagementSvc.GetFileVersionTable());
            List<string> differs = serverVersion.Diff(LocalVersionHelper.LocalVersion);
            // With no differences, nothing is closed or downloaded, but the run still counts as a
            // success below.
            if (differs.Count > 0)
            {
                ShowState("正在关闭应用程序...");
                // A false result abandons the update without touching any file or the local
                // version.
                if (!AppHelper.Taskkill())
                {
                    Close();
                    return;
                }

                ShowState(string.Format("正在下载【{0}】个文件...", differs.Count));
                // Only paths the server still lists are requested; e.g. differs = ["a.txt",
                // "old.txt"] with only a.txt on the server downloads ["a.txt"], and old.txt is
                // passed null below.
                string[] downloads = differs.Where(serverVersion.ContainsKey).ToArray();
                Dictionary<string, byte[]> files = ZipHelper.UnZip(ServiceProxy.FileManagementSvc.DownloadFilesZip(downloads));
                // With Step = 1, one PerformStep per differing path fills the bar exactly when the
                // loop ends.
                _progressBar.Maximum = differs.Count;
                foreach (string filePath in differs)
                {
                    ShowState(string.Format("正在更新: {0}", filePath));
                    IOHelper.UpdateFile(filePath, serverVersion.ContainsKey(filePath) ? files[filePath] : null);
                    _progressBar.PerformStep();
                }
                // Saved only after every file is written, so a failure partway leaves the old
                // table and the next run diffs the same paths again.
                LocalVersionHelper.LocalVersion = serverVersion;
            }
            // Skipped whenever any step above throws.
            AppHelper.Success = true;
            Close();
        }

        private void ShowState(string state)
        {
            _stateLabel.Text = state;
            // The work runs on the UI thread without pumping messages, so an explicit repaint is
            // needed for each new state to appear.
            Refresh();
        }
    }
}
