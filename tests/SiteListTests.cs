using System.Xml;
using RmxApi;
using Xunit;

namespace Tests
{
	public class SiteListTests
	{
		[Fact]
		public void Placeholder()
		{
			Assert.Equal(4, Site.MAX_PARTIES_IN_SITE);
		}
	}
}
