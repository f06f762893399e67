/*
 * End-to-end tests of the updater as a separate process. Each test gets its own temporary root
 * holding a program folder with the built binaries and a service folder whose files the stub
 * serves. A test fills the service folder, starts the stub, runs the updater and clicks its
 * message boxes with xdotool. It then checks the program folder, the log the main program writes,
 * the Log folder and the stub's output. Dispose kills the stub and every process carrying the main
 * executable's name, then deletes the root.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using VALBENO.FileUpdator.BLL;
using Xunit;

namespace VALBENO.FileUpdator.Tests
{
    // Runs the built updater under Mono in a copy of its build folder, against stubs/file_service.py on a free port.
    public sealed class JobTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance keeps parallel or repeated runs from sharing folders.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "FileUpdator.Tests." + Guid.NewGuid().ToString("N"));
        private readonly string _program, _service, _mainLog;
        private readonly int _port;
        private readonly StringBuilder _serviceOutput = new StringBuilder();
        private Process _serviceProcess;

        public JobTests()
        {
            _program = Directory.CreateDirectory(Path.Combine(_root, "program")).FullName;
            _service = Path.Combine(_root, "service");
            _mainLog = Path.Combine(_program, "main_program.log");
            foreach (string name in new[] { "FileUpdator.exe", "FileUpdator.exe.config", "ICSharpCode.SharpZipLib.dll", AppHelper.MAIN_EXECUTABLE_NAME + ".exe" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(_program, name));
            // Port 0 makes the OS pick a free port; the listener is stopped again so the stub can
            // bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            _port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string config = Path.Combine(_program, "FileUpdator.exe.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1:8731", "127.0.0.1:" + _port));
        }

        [Fact]
        public void UpdateWritesTheChangedFilesDeletesTheRemovedOnesAndStartsTheMainProgram()
        {
            foreach (string path in new[] { "a.txt", "sub/b.txt", "c.txt", "d.txt" })
                ServiceFile(path, path);
            ServiceFile("FileUpdator.exe", "new updater");
            StartService();

            Assert.Equal(0, RunUpdater("VALBENO").ExitCode);
            Assert.Equal("sub/b.txt", File.ReadAllText(Path.Combine(_program, "sub/b.txt")));
            Assert.Equal("new updater", File.ReadAllText(Path.Combine(_program, "FileUpdator.exe.NEW")));
            Assert.Contains("FilePath=\"sub/b.txt\"", File.ReadAllText(Path.Combine(_program, "VALBENO.LocalVersion.xml")));
            Assert.Equal(new[] { "started: VALBENO" }, File.ReadAllLines(_mainLog));

            // In the second round a locally deleted file comes back, a locally edited file the
            // server left alone stays, and a file removed from the server is deleted.
            File.WriteAllText(Path.Combine(_program, "d.txt"), "local");
            File.Delete(Path.Combine(_program, "c.txt"));
            File.Delete(Path.Combine(_service, "a.txt"));
            // Pauses so the rewritten sub/b.txt gets a write time that differs from the one served
            // in the first run.
            Thread.Sleep(20);
            ServiceFile("sub/b.txt", "changed");
            RunUpdater("VALBENO");
            Assert.False(File.Exists(Path.Combine(_program, "a.txt")));
            Assert.Equal("changed", File.ReadAllText(Path.Combine(_program, "sub/b.txt")));
            Assert.Equal("c.txt", File.ReadAllText(Path.Combine(_program, "c.txt")));
            Assert.Equal("local", File.ReadAllText(Path.Combine(_program, "d.txt")));

            File.WriteAllText(Path.Combine(_program, "sub/b.txt"), "local");
            RunUpdater("VALBENO");
            Assert.Equal("local", File.ReadAllText(Path.Combine(_program, "sub/b.txt")));
            // Three log lines, one per run, show the main program is started after every
            // successful run.
            Assert.Equal(3, File.ReadAllLines(_mainLog).Length);
        }

        [Fact]
        public void WithoutVALBENOTheUpdaterAsksBeforeClosingTheMainProgram()
        {
            ServiceFile("a.txt", "a1");
            StartService();
            StartMainProgram();

            RunUpdater(null, "No");
            Assert.True(MainProgramRuns);
            Assert.False(File.Exists(Path.Combine(_program, "a.txt")));
            Assert.False(File.Exists(_mainLog));

            RunUpdater(null, "Yes");
            Assert.False(MainProgramRuns);
            Assert.True(File.Exists(Path.Combine(_program, "a.txt")));
            Assert.True(File.Exists(_mainLog));
        }

        [Fact]
        public void WithVALBENOTheUpdaterClosesTheMainProgramWithoutAsking()
        {
            ServiceFile("a.txt", "a1");
            StartService();
            StartMainProgram();

            RunUpdater("VALBENO");
            Assert.False(MainProgramRuns);
            Assert.True(File.Exists(Path.Combine(_program, "a.txt")));
        }

        [Fact]
        public void AFailureIsLoggedReportedAndShownAndTheMainProgramIsNotStarted()
        {
            StartService();

            RunUpdater("VALBENO", "OK");
            Assert.Contains("FaultException", File.ReadAllText(Directory.GetFiles(Path.Combine(_program, "Log")).Single()));
            // Stub output arrives asynchronously, so the report is polled for rather than checked
            // once.
            WaitFor(() => ServiceOutput.Contains("ClientExceptionReport"));
            Assert.False(File.Exists(_mainLog));
        }

        [Fact]
        public void LogKeepsTheNewest30DaysAndNO_LOGTurnsLoggingAndTheReportOff()
        {
            string log = Directory.CreateDirectory(Path.Combine(_program, "Log")).FullName;
            for (int day = 0; day < 32; ++day)
                File.WriteAllText(Path.Combine(log, new DateTime(2020, 1, 1).AddDays(day).ToString("yyyy-MM-dd") + ".log"), "");
            ServiceFile("a.txt", "a1");
            StartService();
            RunUpdater("VALBENO");
            Assert.Equal(30, Directory.GetFiles(log).Length);
            Assert.False(File.Exists(Path.Combine(log, "2020-01-01.log")));
            Assert.False(File.Exists(Path.Combine(log, "2020-01-02.log")));

            Directory.Delete(log, true);
            File.WriteAllText(Path.Combine(_program, "NO_LOG"), "");
            Directory.Delete(_service, true);
            RunUpdater("VALBENO", "OK");
            Assert.False(Directory.Exists(log));
            // An absence cannot be polled for, so a fixed wait gives any report time to reach the
            // stub's output.
            Thread.Sleep(500);
            Assert.DoesNotContain("ClientExceptionReport", ServiceOutput);
        }

        public void Dispose()
        {
            // _serviceProcess stays null when a test never starts the stub, hence the
            // null-conditional Kill.
            foreach (Process process in Process.GetProcessesByName(AppHelper.MAIN_EXECUTABLE_NAME).Append(_serviceProcess))
                process?.Kill();
            Directory.Delete(_root, true);
        }

        private string ServiceOutput
        {
            // OutputDataReceived appends on another thread, so reads take the same lock.
            get { lock (_serviceOutput) return _serviceOutput.ToString(); }
        }

        private void ServiceFile(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(_service, path)));
            File.WriteAllText(Path.Combine(_service, path), text);
        }

        private void StartService()
        {
            // -u keeps Python from buffering its output, so lines reach the handler as they are
            // printed; stderr is read only so that its pipe keeps draining.
            var start = new ProcessStartInfo("python3", $"-u file_service.py \"{_service}\" {_port}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            _serviceProcess = Process.Start(start);
            _serviceProcess.OutputDataReceived += (sender, e) => { lock (_serviceOutput) _serviceOutput.AppendLine(e.Data); };
            _serviceProcess.BeginOutputReadLine();
            _serviceProcess.BeginErrorReadLine();
            // Returns once a TCP connect to the stub's port succeeds, i.e. once it is listening.
            WaitFor(() =>
            {
                try { new TcpClient("127.0.0.1", _port).Close(); return true; }
                catch (SocketException) { return false; }
            });
        }

        // Left running as the updater leaves it: an orphan, that this machine's init reaps a second after its end.
        private void StartMainProgram()
        {
            // A copy of sleep under the main executable's name, so the updater and MainProgramRuns
            // find it by process name.
            string main = Path.Combine(_root, AppHelper.MAIN_EXECUTABLE_NAME);
            File.Copy("/bin/sleep", main);
            // sh backgrounds the 60-second sleep and exits at once, so WaitForExit does not block
            // on it.
            Process.Start("sh", $"-c '\"$0\" 60 &' \"{main}\"").WaitForExit();
        }

        private static bool MainProgramRuns => Process.GetProcessesByName(AppHelper.MAIN_EXECUTABLE_NAME).Length > 0;

        // Runs the updater in the program folder; answers its message box with the button named, where one is given.
        private Process RunUpdater(string args, string button = null)
        {
            Process updater = Process.Start(new ProcessStartInfo("mono", "FileUpdator.exe " + args)
            {
                UseShellExecute = false,
                WorkingDirectory = _program
            });
            // --sync waits for a visible window titled exactly the button text, then clicks 5 px
            // inside it; with no button, nothing needs answering.
            bool answered = button == null || Process.Start("xdotool",
                $"search --sync --onlyvisible --name ^{button}$ mousemove --window %1 5 5 click 1").WaitForExit(30000);
            bool ended = updater.WaitForExit(30000);
            // A hung updater is killed before the assert so it does not outlive the test.
            if (!ended) updater.Kill();
            Assert.True(ended && answered, "the updater did not end, or showed no " + button);
            return updater;
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls up to 100 times at 100 ms, about 10 s, then asserts one last check.
            for (int i = 0; i < 100 && !condition(); ++i)
                Thread.Sleep(100);
            Assert.True(condition());
        }
    }
}
