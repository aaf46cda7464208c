using System;
using System.IO;
using Xunit;

namespace Tests
{
	// Settings and template files go to a temporary folder: Mono's ApplicationData folder is
	// $XDG_CONFIG_HOME. The tests that use it run one after the other.
	[CollectionDefinition("settings")]
	public class SettingsFolder : ICollectionFixture<SettingsFolder>, IDisposable
	{
		private string dir = Path.Combine(Path.GetTempPath(), "mla-tests-" + Guid.NewGuid());

		public SettingsFolder()
		{
			Directory.CreateDirectory(dir);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}
	}
}
