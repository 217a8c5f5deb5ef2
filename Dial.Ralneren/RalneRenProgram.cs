using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Dial.Ralneren.LuminaireDataTools;
using Dial.WindowsProcessing;
using Microsoft.Win32;

namespace Dial.Ralneren
{
    public static class RalneRenProgram
    {
        public static bool IsRunning()
        {
            // Asks the COM helper rather than looking for a process. Any result other than 1
            // counts as not running.
            return ((IPlugInHelper)new PlugInHelperClass()).IsRalneRenRunning() == 1;
        }

        /// <summary>
        /// Checks whether RalneRen is running
        /// </summary>
        /// <param name="startImmediately">Determines whether RalneRen should be started (if not already running)</param>
        /// <returns>True if RalneRen is running</returns>
        public static bool IsRunning(bool startImmediately)
        {
            return IsRunning(startImmediately, ProcessWindowStyle.Minimized, false);
        }

        /// <summary>
        /// Checks whether RalneRen is running
        /// </summary>
        /// <param name="startImmediately">Determines whether RalneRen should be started (if not already running)</param>
        /// <param name="errorHandling">Determines whether errors should be reported</param>
        /// <returns>True if RalneRen is running</returns>
        public static bool IsRunning(bool startImmediately, bool errorHandling)
        {
            return IsRunning(startImmediately, ProcessWindowStyle.Minimized, errorHandling);
        }

        /// <summary>
        /// Checks whether RalneRen is running
        /// </summary>
        /// <param name="startImmediately">Determines whether RalneRen should be started (if not already running)</param>
        /// <param name="processWindowStyle">Determines the window style how RalneRen should be started</param>
        /// <returns>True if RalneRen is running</returns>
        public static bool IsRunning(bool startImmediately, ProcessWindowStyle processWindowStyle)
        {
            return IsRunning(startImmediately, processWindowStyle, false);
        }

        /// <summary>
        /// Checks whether RalneRen is running
        /// </summary>
        /// <param name="startImmediately">Determines whether RalneRen should be started (if not already running)</param>
        /// <param name="processWindowStyle">Determines the window style how RalneRen should be started</param>
        /// <param name="errorHandling">Determines whether errors should be reported</param>
        /// <returns>True if RalneRen is running</returns>
        public static bool IsRunning(bool startImmediately, ProcessWindowStyle processWindowStyle, bool errorHandling)
        {
            // If RalneRen is already running, this returns true without starting anything.
            if (!IsRunning())
            {
                if (startImmediately)
                {
                    try
                    {
                        // Processing always reports a failed start here, so that it is not taken
                        // for a running RalneRen. After a start true is returned without checking
                        // IsRunning again.
                        Processing.StartProcess("RalneRen.exe", processWindowStyle, true);
                    }
                    catch (Exception)
                    {
                        // The start failure is rethrown, as Processing raised it, only when
                        // errorHandling is set.
                        if (errorHandling)
                        {
                            throw;
                        }
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the RalneRen executable from the InstallDir registry entry of the default user
        /// </summary>
        /// <returns>The filepath to RalneRen executable, or an empty string if it is not found</returns>
        public static string GetDxInstallationPath()
        {
            string ralnerenExeName = string.Empty;

            try
            {
                // Reads the .DEFAULT user hive, not the current user's. GetValue gives null when
                // the key or value is missing, and "as string" also turns a non-string value into
                // null.
                string? installDir = Registry.GetValue("HKEY_USERS\\.DEFAULT\\Software\\DIAL GmbH\\RalneRen 2.0\\Directories", "InstallDir", null) as string;
                if (string.IsNullOrEmpty(installDir))
                {
                    return string.Empty;
                }

                ralnerenExeName = Path.Combine(installDir, "RalneRen.exe");
                // Callers get an empty string, never null, both when InstallDir is not set and
                // when the executable is not in that directory.
                ralnerenExeName = File.Exists(ralnerenExeName) ? ralnerenExeName : string.Empty;
            }
            catch (Exception)
            {
                // Any registry or file-system exception also yields an empty string instead of
                // propagating.
                ralnerenExeName = string.Empty;
            }

            return ralnerenExeName;
        }

        /// <summary>
        /// Determines if any RalneRen process is running
        /// </summary>
        /// <returns>True if process is running</returns>
        public static bool IsRalnerenProcessRunning()
        {
            // Matches process names without the ".exe" extension and is independent of the COM
            // check used by IsRunning.
            bool isRunning = Process.GetProcessesByName("RalneRen_x86").Any();
            isRunning |= Process.GetProcessesByName("RalneRen_x64").Any();
            return isRunning | Process.GetProcessesByName("RalneRen").Any();
        }
    }
}
