/*
 * Checks ConfHelper's lookups over a list of sites: picking a conference's sites, finding a site
 * by name, counting site types and finding a party by ID. It also checks that PartyNumFromIndex
 * maps each layout control position back to the party that
 * SiteLayoutHelper.GetLayoutControlPosition placed there.
 */
using System.Collections;
using System.Collections.Generic;
using MultiLayoutTool;
using RmxApi;
using Xunit;

namespace Tests
{
	public class ConfHelperTests
	{
		[Fact]
		public void LookUpsInTheSitesOfAConference()
		{
			int id = 1;
			ConfSite lab = ConfSite.CreateConfSite("Conf1", "Lab", "rpx", 2, ref id);
			ConfSite hall = ConfSite.CreateConfSite("Conf1", "Hall", "none", 1, ref id);
			ConfSite other = ConfSite.CreateConfSite("Conf2", "Other", "none", 1, ref id);
			// Only Hall's party is marked connected, and with the third argument false only Hall
			// comes back.
			hall.getSite().partyInfo[0].connected = true;
			List<ConfSite> plist = new List<ConfSite> { lab, other, hall };

			// Other belongs to Conf2 and is dropped; Lab and Hall stay in the order of plist.
			ArrayList all = ConfHelper.GetConfSiteListFromSelectedConf("Conf1", plist, true, true);
			Assert.Equal(new ArrayList { lab, hall }, all);
			Assert.Equal(new ArrayList { hall }, ConfHelper.GetConfSiteListFromSelectedConf("Conf1", plist, false, true));
			Assert.Same(hall, ConfHelper.FindSiteInList("Hall", all));
			Assert.Null(ConfHelper.FindSiteInList("Other", all));

			// The array is indexed by SiteType: "rpx" counts as RPX_200 and "none" as STANDALONE.
			int[] types = ConfHelper.GetSiteTypesInConf(all);
			Assert.Equal(1, types[(int)Site.SiteType.RPX_200]);
			Assert.Equal(1, types[(int)Site.SiteType.STANDALONE]);

			ConfSite site;
			int index;
			string name;
			// IDs run Lab 1-2, Hall 3, Other 4, so ID 2 is Lab's second party at index 1. ID 4 is
			// Other's, which is not in all, so the lookup fails with null and -1.
			Assert.True(ConfHelper.FindPartyFromID(all, 2, out site, out index, out name));
			Assert.Equal(new object[] { lab, 1, "Lab2" }, new object[] { site, index, name });
			Assert.False(ConfHelper.FindPartyFromID(all, 4, out site, out index, out name));
			Assert.Equal(new object[] { null, -1 }, new object[] { site, index });
		}

		[Fact]
		public void PartyNumFromIndexUndoesTheControlPosition()
		{
			// Covers every site size from 1 to 4 parties and every party in it.
			for (int n = 1; n <= 4; n++)
			{
				for (int party = 0; party < n; party++)
				{
					Assert.Equal(party, ConfHelper.PartyNumFromIndex(n, SiteLayoutHelper.GetLayoutControlPosition(party, n)));
				}
			}
		}
	}
}
