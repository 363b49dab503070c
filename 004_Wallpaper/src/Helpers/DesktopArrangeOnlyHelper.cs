/*
 * Starts and stops a bundled DesktopArrangeOnly executable kept under the app's Resources folder.
 * A running process counts as that executable only if its Id matches the one this helper launched,
 * or its full image path, read through kernel32, equals the expected exe path. Unrelated processes
 * with the same name are therefore left alone. Start launches only when no matching process
 * exists. CloseIfRunning asks each match to close its main window, kills it if it hasn't exited
 * within three seconds, and then forgets the launched Id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Wallpaper.Tool;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// DesktopArrangeOnly 生命周期管理，负责按 exe 路径确认进程并在合并整理时关闭，避免误关同名进程。
    /// </summary>
    public static class DesktopArrangeOnlyHelper
    {
        private const string DesktopArrangeProcessName = "DesktopArrangeOnly";
        private const int ProcessQueryLimitedInformation = 0x1000;
        /// <summary>
        /// Id of the process Start launched. It is null until a launch returns a process and again
        /// after CloseIfRunning, and it lets that process match without a path query.
        /// </summary>
        private static int? startedProcessId;

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr OpenProcess(int processAccess, bool inheritHandle, int processId);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool QueryFullProcessImageName(IntPtr hProcess, int flags, StringBuilder text, ref int size);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        public static string DesktopArrangeExePath
        {
            get
            {
                // Rebuilt from the app base directory on each read. GetFullPath normalizes it, so
                // the case-insensitive comparison in IsDesktopArrangeProcess compares normalized
                // paths on both sides.
                return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", DesktopArrangeProcessName, "DesktopArrangeOnly.exe"));
            }
        }

        public static bool Start(out string message)
        {
            try
            {
                if (!File.Exists(DesktopArrangeExePath))
                {
                    message = LanguageHelper.GetValue("L_DesktopArrangeNotFound");
                    return false;
                }

                // The matches only show that a copy is already running. Their Process objects are
                // disposed, and Start reports success without launching a second copy.
                List<Process> existingProcesses = GetDesktopArrangeProcesses();
                if (existingProcesses.Count > 0)
                {
                    foreach (Process process in existingProcesses)
                    {
                        process.Dispose();
                    }

                    message = LanguageHelper.GetValue("L_DesktopArrangeStarted");
                    return true;
                }

                // With UseShellExecute the exe is started through the shell. If Process.Start
                // returns null, no Id is recorded but success is still reported.
                Process startedProcess = Process.Start(new ProcessStartInfo
                {
                    FileName = DesktopArrangeExePath,
                    WorkingDirectory = Path.GetDirectoryName(DesktopArrangeExePath),
                    UseShellExecute = true
                });
                if (startedProcess != null)
                {
                    startedProcessId = startedProcess.Id;
                }

                message = LanguageHelper.GetValue("L_DesktopArrangeStarted");
                return true;
            }
            catch (Exception)
            {
                // Any launch or lookup exception turns into the failure message and false; the out
                // message is set on every path.
                message = LanguageHelper.GetValue("L_DesktopArrangeStartFailed");
                return false;
            }
        }

        public static void CloseIfRunning()
        {
            foreach (Process process in GetDesktopArrangeProcesses())
            {
                CloseProcess(process);
            }

            // Cleared even when nothing was found, so an old Id can't match a later process.
            startedProcessId = null;
        }

        private static List<Process> GetDesktopArrangeProcesses()
        {
            var processes = new List<Process>();
            // A matching name alone isn't enough, so each candidate is checked. Non-matches are
            // disposed here, while matches go to the caller, which must dispose them.
            foreach (Process process in Process.GetProcessesByName(DesktopArrangeProcessName))
            {
                if (IsDesktopArrangeProcess(process))
                {
                    processes.Add(process);
                    continue;
                }

                process.Dispose();
            }

            return processes;
        }

        private static bool IsDesktopArrangeProcess(Process process)
        {
            if (startedProcessId.HasValue && process.Id == startedProcessId.Value)
            {
                return true;
            }

            try
            {
                string imagePath = GetProcessImagePath(process.Id);
                // No path, for example when OpenProcess is refused for that process, means the
                // process doesn't count as a match.
                if (string.IsNullOrWhiteSpace(imagePath))
                {
                    return false;
                }

                return string.Equals(Path.GetFullPath(imagePath), DesktopArrangeExePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            catch (NotSupportedException)
            {
                return false;
            }
        }

        private static string GetProcessImagePath(int processId)
        {
            IntPtr processHandle = IntPtr.Zero;
            try
            {
                processHandle = OpenProcess(ProcessQueryLimitedInformation, false, processId);
                if (processHandle == IntPtr.Zero)
                {
                    return null;
                }

                // Uses a 1024-character buffer. pathLength goes in as the capacity and comes back
                // as the written length, and a longer path makes the call fail, which returns
                // null.
                var pathBuilder = new StringBuilder(1024);
                int pathLength = pathBuilder.Capacity;
                if (!QueryFullProcessImageName(processHandle, 0, pathBuilder, ref pathLength))
                {
                    return null;
                }

                return pathBuilder.ToString();
            }
            finally
            {
                // The handle is closed on every path that opened one, including the early returns.
                if (processHandle != IntPtr.Zero)
                {
                    CloseHandle(processHandle);
                }
            }
        }

        private static void CloseProcess(Process process)
        {
            using (process)
            {
                try
                {
                    if (process.HasExited)
                    {
                        return;
                    }

                    // Tries a graceful close first. CloseMainWindow returns false when there is no
                    // main window, which skips straight to Kill; otherwise the process gets 3000
                    // ms to exit.
                    if (process.CloseMainWindow() && process.WaitForExit(3000))
                    {
                        return;
                    }

                    if (!process.HasExited)
                    {
                        // Ends the process by force and waits up to another 3000 ms. Exceptions,
                        // for example from a process that has already exited, are ignored below.
                        process.Kill();
                        process.WaitForExit(3000);
                    }
                }
                catch (Exception)
                {
                    // 进程可能已经退出，关闭失败时忽略。
                }
            }
        }
    }
}
