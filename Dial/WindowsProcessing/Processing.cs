using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

namespace Dial.WindowsProcessing
{
    public static class Processing
    {
        /// <summary>
        /// Kill a process by its id.
        /// </summary>
        /// <param name="processId">number.</param>
        public static void KillProcess(int processId)
        {
            // Throws ArgumentException if no process has this id.
            Process process = Process.GetProcessById(processId);
            process.Kill();
        }

        /// <summary>
        /// Kill a process by its name
        /// </summary>
        /// <param name="processFileName">process file (*.exe) name optionally with full path.</param>
        public static void KillProcess(string processFileName)
        {
            // Whitespace-only names are rejected. A null name fails earlier, at Trim, with
            // NullReferenceException.
            if (string.IsNullOrEmpty(processFileName.Trim()))
            {
                throw new ArgumentNullException();
            }
            // GetProcessesByName wants the bare name, so "C:\tools\app.exe" becomes "app". No
            // match gives an empty array and nothing is killed.
            Process[] processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(processFileName));
            foreach (Process process in processes)
            {
                process.Kill();
            }
        }

        // IsProcessRunning
        public static bool IsProcessRunning()
        {
            // if myapp.vshost.exe and myapp.exe are running then it will falsly detect myapp.vshost.exe as the running inspite of myapp.exe.
            Process[] myProcesses = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);

            for (int pro = 0; pro < myProcesses.Length; pro++)
            {
#pragma warning disable S4975 // Resources should be closed
                // Excluding the current Id lets the list include this process itself. Comparing
                // module file names also filters out other programs sharing the process name.
                // Reading MainModule of another user's process can throw Win32Exception, which
                // reaches the caller.
                if (myProcesses[pro].Id != Process.GetCurrentProcess().Id && Path.GetFileName(myProcesses[pro].MainModule.FileName) == Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName))
#pragma warning restore S4975 // Resources should be closed
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsProcessRunning(bool exitImmediately)
        {
            if (Processing.IsProcessRunning())
            {
                if (exitImmediately)
                {
                    // Exit only asks the message loops to close and does nothing before one runs,
                    // so true tells a caller that has not started its loop yet to stop.
                    Application.Exit();
                    return true;
                }
                else
                {
                    return true;
                }

            }

            return false;
        }

        private static bool IsProcessRunning(string processFileName)
        {
            Process[] processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(processFileName));

            // Any process with this name counts, including the caller.
            if (processes.Length > 0)
            {
                return true;
            }

            return false;
        }

        private static bool IsProcessRunning(string processFileName, bool exitImmediately)
        {
            if (Processing.IsProcessRunning(processFileName))
            {
                if (exitImmediately)
                {
                    // Here exitImmediately kills every matching process, possibly this one, and
                    // the method still returns false.
                    Processing.KillProcess(processFileName);
                }
                else
                {
                    return true;
                }

            }

            return false;
        }

        /// <summary>
        /// Start a process.
        /// </summary>
        /// <param name="programName">name of the process to be started.</param>
        public static void StartProcess(string programName)
        {
            // Defaults are a minimized window, no arguments and start failures swallowed.
            Processing.StartProcess(programName, ProcessWindowStyle.Minimized, "", false);
        }

        /// <summary>
        /// Start a process.
        /// </summary>
        /// <param name="programName">name of the process to be started.</param>
        /// <param name="errorHandling">throw exception or not.</param>
        public static void StartProcess(string programName, bool errorHandling)
        {
            Processing.StartProcess(programName, ProcessWindowStyle.Minimized, "", errorHandling);
        }

        /// <summary>
        /// Start a process.
        /// </summary>
        /// <param name="programName">name of the process to be started.</param>
        public static void StartProcess(string programName, ProcessWindowStyle processWindowStyle)
        {
            Processing.StartProcess(programName, processWindowStyle, "", false);
        }

        /// <summary>
        /// Start a process.
        /// </summary>
        /// <param name="programName">name of the process to be started.</param>
        /// <param name="errorHandling">throw exception or not.</param>
        public static void StartProcess(string programName, ProcessWindowStyle processWindowStyle, bool errorHandling)
        {
            Processing.StartProcess(programName, processWindowStyle, "", errorHandling);
        }

        /// <summary>
        /// Start a process.
        /// </summary>
        /// <param name="programName">name of the process to be started.</param>
        public static void StartProcess(string programName, ProcessWindowStyle processWindowStyle, string arguments, bool errorHandling)
        {
            ProcessStartInfo infoStartProcess = new ProcessStartInfo(programName);
            infoStartProcess.WindowStyle = processWindowStyle;

            // An empty string leaves Arguments at its default.
            if (!string.IsNullOrEmpty(arguments))
            {
                infoStartProcess.Arguments = arguments;
            }

            try
            {
                Process.Start(infoStartProcess);
            }
            catch (Win32Exception ex)
            {
                // Only Win32Exception is caught, such as a missing file. With errorHandling false
                // it is swallowed, and the original is kept as the inner exception.
                if (errorHandling)
                {
                    throw new Exception(ex.Message, ex);
                }
            }
        }
    }
}
