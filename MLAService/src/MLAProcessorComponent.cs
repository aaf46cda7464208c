/*
 * Starts the MultipointLayoutApplication executable unless it is already running, and shuts
 * running copies down when asked. To find the executable, it reads the Windows Installer folder
 * records from the 64-bit registry view. Start runs two checks first, a WMI count and then a
 * Process lookup, and returns without launching if either finds a running copy. Only after both
 * checks does it scan the registry and start the first matching executable. RunProcessAsync stands
 * apart: it turns a process run into a Task that faults with the captured error output on a
 * nonzero exit code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace MLAService
{
    public class MLAProcessorComponent
    {
        /// <summary>
        /// Returns true only when WMI finds more than one process with this image name, so one
        /// running copy gives false and two give true.
        /// </summary>
        private static bool isStillRunning()
        {
            string name = @"MultipointLayoutApplication";

            // Check to see if this process is still running previous one by name
            int counter;
            using (ManagementObjectSearcher processSearcher = new ManagementObjectSearcher())
            {
                // The WMI Name column holds the image name, including ".exe".
                processSearcher.Query.QueryString = @"SELECT * FROM Win32_Process WHERE Name = '" + name + @".exe'";
                using (ManagementObjectCollection processes = processSearcher.Get())
                    counter = processes.Count;
            }

            return counter > 1;
        }

        /// <summary>
        /// Returns true at the first process of that name whose main module path contains the name;
        /// an empty process list gives false.
        /// </summary>
        public static bool AnotherInstanceExists()
        {
            var mlaInstances = Process.GetProcessesByName("MultipointLayoutApplication");

            foreach (var instance in mlaInstances)
                if(instance.MainModule.FileName.Contains("MultipointLayoutApplication"))
                    return true;

            return false;
        }

        public void Start()
        {
            try
            {
                if (isStillRunning())
                    return;

                if (AnotherInstanceExists())
                    return;

                // The code treats each value name under this key as a folder path and passes it
                // straight to DirectoryInfo.
                using (RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                using (RegistryKey folders = localKey.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Installer\\Folders"))
                foreach (var key in folders.GetValueNames())
                {
                    if (key.Contains("Multipoint Layout Application"))
                    {
                        var directory = new DirectoryInfo(key);
                        // The search covers all subfolders, and only .exe files whose name
                        // contains the application name in any case are kept; ordering by name
                        // gives the same pick on every run when several match.
                        var files = directory.GetFiles("*.*", SearchOption.AllDirectories);
                        var appFile = files.Where(file => file.Extension == ".exe")
                        .Where(file => file.Name.IndexOf("MultipointLayoutApplication", StringComparison.CurrentCultureIgnoreCase) >= 0)
                        .OrderBy(file => file.Name)
                        .FirstOrDefault();

                        if (appFile != null)
                        {
                            var startInfo = new ProcessStartInfo(appFile.FullName);
                            var process = Process.Start(startInfo);
                            process.EnableRaisingEvents = true;
                            // one copy, even where the records name a folder and its subfolders
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Wrapping ex.ToString() keeps the inner type, message and stack trace as the new
                // exception's message text.
                throw new Exception(ex.ToString());
            }
        }

        public void Stop()
        {
            var mlaInstances = Process.GetProcessesByName("MultipointLayoutApplication");

            foreach (var instance in mlaInstances)
            {
                // If CloseMainWindow returns false there is no wait, and the copy is killed at
                // once; a copy that has not exited 5000 ms after a successful close request is
                // killed too.
                if (instance.CloseMainWindow())
                    instance.WaitForExit(5000);

                if (!instance.HasExited)
                    instance.Kill();
            }
        }


        private void Watcher_Error(object sender, ErrorEventArgs e)
        {
        }

        private void Watcher_Created(object sender, FileSystemEventArgs e)
        {
        }

        public static Task RunProcessAsync(string processPath)
        {
            var tcs = new TaskCompletionSource<object>();
            // the error output is read while the process runs, so a full pipe cannot stall it
            var errorOutput = new TaskCompletionSource<Task<string>>();

            var process = new Process()
            {
                EnableRaisingEvents = true,
                StartInfo = new ProcessStartInfo(processPath)
                {
                    RedirectStandardError = true,
                    UseShellExecute = false,
                }
            };

            // Exit can come right after Start, before errorOutput is set; the Unwrap().Result call
            // blocks until the read task is supplied and has read standard error to its end.
            process.Exited += (sender, args) =>
            {
                if (process.ExitCode != 0)
                {
                    string errorMessage = errorOutput.Task.Unwrap().Result;
                    
                    tcs.SetException(new InvalidOperationException("The process did " +
                        "not exit correctly. The corresponding error message was: " + errorMessage));
                }
                else
                {
                    tcs.SetResult(null);
                }

                process.Dispose();
            };

            process.Start();
            errorOutput.SetResult(process.StandardError.ReadToEndAsync());

            return tcs.Task;
        }
    }
}
