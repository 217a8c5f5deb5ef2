/*
 * Tests RalneRenProgram, which looks for a running RalneRen process and can start the program, and
 * the date and colour conversions of RalnerenUldHelper. A copy of sleep named RalneRen gives a
 * running process of that name. A shell script written as RalneRen.exe in a temporary current
 * directory is what IsRunning(true) starts. The helpers CopyOfSleep and WaitFor come from
 * ProcessingTests.
 */
using System;
using System.Diagnostics;
using System.IO;
using Dial.Ralneren;
using Xunit;

namespace Dial.Tests
{
    public class RalneRenTests
    {
        [Fact]
        public void IsRunningAsksRalneRensHelper()
        {
            Assert.False(RalneRenProgram.IsRunning());
            Assert.False(RalneRenProgram.IsRunning(false));
            Assert.False(RalneRenProgram.IsRalnerenProcessRunning());

            Process ralneren = Process.Start(ProcessingTests.CopyOfSleep("RalneRen"), "30");
            try
            {
                // The lookup goes by process name, so the renamed sleep counts; WaitFor covers the
                // delay before it shows up.
                ProcessingTests.WaitFor(() => RalneRenProgram.IsRunning());
                Assert.True(RalneRenProgram.IsRunning());
                Assert.True(RalneRenProgram.IsRunning(false, ProcessWindowStyle.Normal));
                Assert.True(RalneRenProgram.IsRalnerenProcessRunning());
            }
            finally
            {
                ralneren.Kill();
                ralneren.WaitForExit();
            }
        }

        [Fact]
        public void IsRunningStartsRalneRenWhereItIsNotRunning()
        {
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            string marker = Path.Combine(directory, "started");
            File.WriteAllText(Path.Combine(directory, "RalneRen.exe"), "#!/bin/sh\ntouch \"" + marker + "\"\n");
            Process.Start("chmod", "+x \"" + Path.Combine(directory, "RalneRen.exe") + "\"").WaitForExit();

            string previous = Environment.CurrentDirectory;
            // IsRunning(true) starts RalneRen.exe from the current directory, which the finally
            // block restores so that later tests see the old one.
            Environment.CurrentDirectory = directory;
            try
            {
                Assert.True(RalneRenProgram.IsRunning(true));
                ProcessingTests.WaitFor(() => File.Exists(marker));
                Assert.True(File.Exists(marker));
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }

            // A start that fails is not running, and is reported where errors are to be.
            Assert.False(RalneRenProgram.IsRunning(true, ProcessWindowStyle.Minimized));
            // Passing true as the second argument turns on error handling, so the failed start
            // throws instead of returning false.
            Assert.Throws<Exception>(() => RalneRenProgram.IsRunning(true, true));
        }

        [Fact]
        public void InstallationPathIsEmptyWithoutTheRegistryEntry()
        {
            // Without the registry entry the installation path is the empty string, not null.
            Assert.Equal(string.Empty, RalneRenProgram.GetDxInstallationPath());
        }

        [Fact]
        public void UldHelperWritesTimeStampsAndOleColours()
        {
            // The time stamp writes the year, month and day digits as hexadecimal digits and drops
            // the time of day; the overload with no argument uses today.
            Assert.Equal(0x20240315, RalnerenUldHelper.GetTimeStamp(new DateTime(2024, 3, 15, 23, 59, 0)));
            Assert.Equal(RalnerenUldHelper.GetTimeStamp(DateTime.Today), RalnerenUldHelper.GetTimeStamp());

            // OLE colours keep red in the low byte: 255 + 128 × 256 + 0 × 65536 = 33023, and
            // GetRgbColour turns this back into red, green and blue bytes.
            Assert.Equal(33023, RalnerenUldHelper.GetOleColour(255, 128, 0));
            Assert.Equal(0x0A1428, RalnerenUldHelper.GetOleColour(0x28, 0x14, 0x0A));
            Assert.Equal(new byte[] { 255, 128, 0 }, RalnerenUldHelper.GetRgbColour(33023));
        }
    }
}
