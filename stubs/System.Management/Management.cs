// Stand-in for System.Management (WMI), which throws NotImplementedException under Mono: only the
// members the project calls. It answers "SELECT * FROM Win32_Process WHERE Name = '...'" from this
// machine's processes, each Name carrying ".exe" as Win32_Process's Name does. It holds nothing
// to release, so Dispose does nothing.
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace System.Management
{
	public class ObjectQuery
	{
		public string QueryString { get; set; }
	}

	public class ManagementObjectCollection : IDisposable
	{
		internal ManagementObjectCollection(int count)
		{
			Count = count;
		}

		public int Count { get; private set; }

		public void Dispose()
		{
		}
	}

	public class ManagementObjectSearcher : IDisposable
	{
		static readonly Regex processByName = new Regex(@"^\s*SELECT\s+\*\s+FROM\s+Win32_Process\s+WHERE\s+Name\s*=\s*'([^']*)'\s*$", RegexOptions.IgnoreCase);

		public ManagementObjectSearcher()
		{
			Query = new ObjectQuery();
		}

		public ObjectQuery Query { get; set; }

		public ManagementObjectCollection Get()
		{
			Match match = processByName.Match(Query.QueryString ?? "");
			if (!match.Success)
				throw new NotSupportedException("This stand-in answers only SELECT * FROM Win32_Process WHERE Name = '...': " + Query.QueryString);

			int count = 0;
			foreach (Process process in Process.GetProcesses())
			{
				string name;
				try
				{
					name = process.ProcessName + ".exe";
				}
				catch (InvalidOperationException)
				{
					continue; // the process ended while the list was read
				}
				// WQL compares strings without regard to case.
				if (string.Equals(name, match.Groups[1].Value, StringComparison.OrdinalIgnoreCase))
					count++;
			}
			return new ManagementObjectCollection(count);
		}

		public void Dispose()
		{
		}
	}
}
