using System;
using System.Collections;
using System.IO;
using MultiLayoutTool;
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

	[Collection("settings")]
	public class SettingsTests
	{
		[Fact]
		public void BridgesComeBackWithThePasswordNotInPlainText()
		{
			ArrayList bridges = new ArrayList { new McuInfo("Bridge", "127.0.0.1:8080", "admin", "s3cret!", true) };
			Assert.True(new MCULoginSettings().SaveMcu(bridges, true));

			Assert.DoesNotContain("s3cret!", File.ReadAllText(UserSettings.getUserDataPath() + "/MCULoginSettings.xml"));
			MCULoginSettings restored = (MCULoginSettings)MCULoginSettings.Restore();
			Assert.True(restored.IsReconnect());
			McuInfo m = (McuInfo)Assert.Single(restored.GetMcus());
			Assert.Equal(new object[] { "Bridge", "127.0.0.1:8080", "admin", "s3cret!", true }, new object[] { m.mcuName, m.mcuIP, m.mcuUser, m.mcuPW, m.mcuAuto });
		}
	}
}
