/*
 * Starts MLAService as a child process whose registry, settings and temporary files all point into
 * a fresh temp folder, and checks what it does with the program installed there. Install copies
 * the program's build, bundles it with mkbundle and records the folder in the registry; the tests
 * then find the launched program among the running processes by its path. One more test calls
 * RunProcessAsync directly with a script that floods its error output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
	// Runs MLAService.exe as README starts it, with Mono's machine registry in a temp folder
	// (MONO_REGISTRY_PATH), so the machine's own registry is left as it was.
	public class ServiceTests : IDisposable
	{
		/// <summary>
		/// The folder of the service assembly, from its code base URI turned into a local path.
		/// </summary>
		static readonly string bin = Path.GetDirectoryName(new Uri(typeof(MLAService.MLAProcessorService).Assembly.CodeBase).LocalPath);
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own folder, removed
		/// again in Dispose.
		/// </summary>
		readonly string temp = Path.Combine(Path.GetTempPath(), "mla-" + Path.GetRandomFileName());

		public ServiceTests()
		{
			Directory.CreateDirectory(Path.Combine(temp, "reg"));
		}

		public void Dispose()
		{
			Directory.Delete(temp, true);
		}

		Process Run(string file, string args)
		{
			// Standard input is redirected so a test can close it to stop the service.
			ProcessStartInfo info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
			info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(temp, "reg");
			// the program's settings and its one-copy lock file stay in the temp folder too
			info.EnvironmentVariables["XDG_CONFIG_HOME"] = temp;
			info.EnvironmentVariables["TMPDIR"] = temp;
			return Process.Start(info);
		}

		void Tool(string file, string args)
		{
			Process tool = Run(file, args);
			// Standard output is drained in the background while the error output is read, so
			// neither pipe can fill and stall the tool.
			tool.StandardOutput.ReadToEndAsync();
			string error = tool.StandardError.ReadToEnd();
			tool.WaitForExit();
			Assert.True(tool.ExitCode == 0, file + ": " + error);
		}

		static Process[] Programs(string folder)
		{
			// Only copies running from under the given folder count, so other instances on the
			// machine are ignored.
			return Process.GetProcessesByName("MultipointLayoutApplication").Where(p => p.MainModule.FileName.StartsWith(folder)).ToArray();
		}

		// README's install step: the program's build output, bundled into a native executable,
		// in a folder named "Multipoint Layout Application", recorded under Installer\Folders.
		string Install(params string[] records)
		{
			string build = Path.GetFullPath(Path.Combine(bin, "../../../../MultiLayoutTool/bin/Debug/net48"));
			string folder = Path.Combine(temp, "Multipoint Layout Application") + "/";
			Directory.CreateDirectory(folder);
			// The build's own MultipointLayoutApplication.exe is copied here first and then
			// overwritten by the bundled one.
			foreach (string file in Directory.GetFiles(build))
				File.Copy(file, folder + Path.GetFileName(file));
			Tool("mkbundle", "--simple --machine-config /etc/mono/4.5/machine.config --config /etc/mono/config -L \"" + build + "\" -o \"" + folder + "MultipointLayoutApplication.exe\" \"" + build + "/MultipointLayoutApplication.exe\"");
			foreach (string record in records)
			{
				// A non-empty record names a subfolder, which gets a copy of the folder's files;
				// the empty record is the folder itself, which already exists.
				if (!Directory.Exists(folder + record))
				{
					Directory.CreateDirectory(folder + record);
					foreach (string file in Directory.GetFiles(folder))
						File.Copy(file, folder + record + Path.GetFileName(file));
				}
				// Each record is stored as a value under Installer\Folders named by the full
				// folder path, with empty data.
				Tool("csharp", "-e 'Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@\"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Installer\\Folders\").SetValue(\"" + folder + record + "\", \"\");'");
			}
			return folder;
		}

		[Fact]
		public void StartLaunchesTheProgramFromTheRecordedFolderAndStopEndsIt()
		{
			string folder = Install("");

			Process service = Run("mono", "\"" + bin + "/MLAService.exe\"");
			try
			{
				Process[] programs = Programs(folder);
				// Up to 100 checks 200 ms apart, about 20 s in all.
				for (int i = 0; i < 100 && programs.Length == 0; i++)
				{
					System.Threading.Thread.Sleep(200);
					programs = Programs(folder);
				}
				Assert.Single(programs);

				// Closing standard input stops the service; it must exit with 0, and the program
				// it launched must end too.
				service.StandardInput.Close();
				Assert.True(service.WaitForExit(20000));
				Assert.Equal(0, service.ExitCode);
				Assert.True(programs[0].WaitForExit(5000));
			}
			finally
			{
				// Whatever is still running when the test ends is killed.
				foreach (Process left in Programs(folder).Concat(new[] { service }).Where(p => !p.HasExited))
					left.Kill();
			}
		}

		[Fact]
		public void StartLaunchesOneCopyWhenTheFolderAndItsSubfolderAreRecorded()
		{
			// both records contain the name, and the folder's tree holds two copies of the program
			string folder = Install("", "bin/");

			Process service = Run("mono", "\"" + bin + "/MLAService.exe\"");
			try
			{
				for (int i = 0; i < 100 && Programs(folder).Length == 0; i++)
					System.Threading.Thread.Sleep(200);
				// The extra 2 s gives a second copy time to appear before the count is taken.
				System.Threading.Thread.Sleep(2000);
				Assert.Single(Programs(folder));
			}
			finally
			{
				foreach (Process left in Programs(folder).Concat(new[] { service }).Where(p => !p.HasExited))
					left.Kill();
			}
		}

		[Fact]
		public void RunProcessAsyncEndsWithTheErrorOutputOfAChildThatFillsThePipe()
		{
			string script = Path.Combine(temp, "fails.sh");
			// The script writes 200000 characters to its error output, more than a pipe buffer
			// holds, then exits with 3.
			File.WriteAllText(script, "#!/bin/sh\nhead -c 200000 /dev/zero | tr '\\0' x >&2\nexit 3\n");
			Tool("chmod", "+x \"" + script + "\"");

			System.Threading.Tasks.Task run = MLAService.MLAProcessorComponent.RunProcessAsync(script);
			AggregateException failed = Assert.Throws<AggregateException>(() => run.Wait(20000));
			// The fault's message must carry the whole error output, so all of it was read while
			// the child was still writing.
			Assert.Contains(new string('x', 200000), failed.InnerException.Message);
		}

		[Fact]
		public void StartAnswersFalseWithoutTheFolderRecord()
		{
			// Nothing was installed, so no folder is recorded and the service must stop on its own
			// with exit code 1.
			Process service = Run("mono", "\"" + bin + "/MLAService.exe\"");
			Assert.True(service.WaitForExit(20000));
			Assert.Equal(1, service.ExitCode);
			Assert.Contains("did not start successfully", service.StandardError.ReadToEnd());
		}
	}
}
