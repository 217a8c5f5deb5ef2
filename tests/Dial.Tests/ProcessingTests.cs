/*
 * Tests the static Processing helpers of Dial.WindowsProcessing on a Unix-like system through
 * /bin/sh, /bin/sleep and chmod. The helpers start a program, kill processes by ID or by file
 * name, and check whether another instance of this program runs. The assembly attribute turns off
 * parallel test runs for the whole test assembly, so processes started or killed by one test do
 * not run alongside another's. CopyOfSleep gives a test a sleep executable under a name of its
 * own. WaitFor polls a condition up to 100 times at 50 ms, about five seconds, and returns whether
 * or not it became true.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Dial.WindowsProcessing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dial.Tests
{
    public class ProcessingTests
    {
        /// <summary>
        /// A copy of sleep under a name of its own, so that killing by name hits only it.
        /// </summary>
        internal static string CopyOfSleep(string name)
        {
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            string file = Path.Combine(directory, name);
            File.Copy("/bin/sleep", file);
            Process.Start("chmod", "+x \"" + file + "\"").WaitForExit();
            return file;
        }

        internal static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void StartProcessRunsTheProgramWithItsArguments()
        {
            string marker = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // The shell creates the marker file; the test polls for it because the program may
            // still be running when StartProcess returns.
            Processing.StartProcess("/bin/sh", ProcessWindowStyle.Hidden, "-c \"touch " + marker + "\"", true);
            WaitFor(() => File.Exists(marker));
            Assert.True(File.Exists(marker));
        }

        [Fact]
        public void AFailedStartIsRethrownOnlyWithErrorHandling()
        {
            // With error handling on, the failed start comes back as a plain Exception wrapping
            // the Win32Exception; without it, the same start returns without throwing.
            Exception failure = Assert.Throws<Exception>(() => Processing.StartProcess("/nonexistent/program", true));
            Assert.IsType<System.ComponentModel.Win32Exception>(failure.InnerException);
            Processing.StartProcess("/nonexistent/program", ProcessWindowStyle.Normal);
        }

        [Fact]
        public void KillProcessByIdAndByFileName()
        {
            string sleep = CopyOfSleep("dialsleep" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Process byId = Process.Start(sleep, "30");
            Process byName = Process.Start(sleep, "30");

            // Killing by ID ends only that process, and the second copy of the same file keeps
            // running until it is killed by its path.
            Processing.KillProcess(byId.Id);
            Assert.True(byId.WaitForExit(5000));
            Assert.False(byName.HasExited);

            Processing.KillProcess(sleep);
            Assert.True(byName.WaitForExit(5000));
        }

        [Fact]
        public void KillProcessRefusesABlankName()
        {
            Assert.Throws<ArgumentNullException>(() => Processing.KillProcess("  "));
        }

        [Fact]
        public void IsProcessRunningDoesNotCountThisProcess()
        {
            // The current process is not counted, so with no second instance both overloads report
            // false.
            Assert.False(Processing.IsProcessRunning());
            Assert.False(Processing.IsProcessRunning(false));
        }
    }
}
