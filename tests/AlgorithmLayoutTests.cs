/*
 * Checks the automatic layouts that AlgorithmLayout gives the sites of a conference by reading
 * back the party IDs placed in the cells of every display. Sites are built with
 * ConfSite.CreateConfSite, sharing one ID counter passed by ref, so the test can predict each
 * party's ID. Shown gathers a site's cell IDs and PartyIDs lists a site's party IDs, and each test
 * compares the two.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MultiLayoutTool;
using Xunit;

namespace Tests
{
	public class AlgorithmLayoutTests
	{
		// The IDs shown on all displays of a site
		internal static List<int> Shown(ConfSite site)
		{
			List<int> ids = new List<int>();
			for (int p = 0; p < site.Numofparties; p++)
			{
				// Appends the forceIDs of each party's layout in party order, duplicates and
				// values below zero included; callers drop the negatives before comparing.
				ids.AddRange(site.getLayout(p).forceIDs);
			}
			return ids;
		}

		/// <summary>
		/// Returns the IDs of the first count parties in index order, read through GetNameID; the
		/// name is not used.
		/// </summary>
		internal static List<int> PartyIDs(ConfSite site, int count)
		{
			List<int> ids = new List<int>();
			for (int p = 0; p < count; p++)
			{
				string name;
				int id;
				site.GetNameID(p, out name, out id);
				ids.Add(id);
			}
			return ids;
		}

		[Fact]
		public void MixedConferenceShowsEveryOtherSiteOnce()
		{
			int id = 1;
			ArrayList sites = new ArrayList();
			// Each row is site name, room type and party count; the shared id counter numbers the
			// parties in turn, so R4 gets 1-4, R2 gets 5-6 and T3 gets 7-9.
			string[,] kinds = { { "R4", "rpx", "4" }, { "R2", "rpx", "2" }, { "T3", "tpx", "3" }, { "C3", "maui", "3" }, { "S", "none", "1" }, { "C1", "cts", "1" } };
			for (int k = 0; k < kinds.GetLength(0); k++)
			{
				sites.Add(ConfSite.CreateConfSite("conf", kinds[k, 0], kinds[k, 1], int.Parse(kinds[k, 2]), ref id));
			}

			AlgorithmLayout.CreateLayoutForAllSites(sites);

			foreach (ConfSite dest in sites)
			{
				// a TPX site takes one cell, the others a cell per party
				List<int> expected = sites.Cast<ConfSite>().Where(s => s != dest)
					.SelectMany(s => PartyIDs(s, RmxApi.Site.isTPX(s.enumType) ? 1 : s.Numofparties)).OrderBy(i => i).ToList();
				List<int> shown = Shown(dest).Where(i => i >= 0).OrderBy(i => i).ToList();
				Assert.Equal(expected, shown);
				// Every site's first display must also be given a personal layout.
				Assert.Equal("personal", dest.getLayout(0).layoutType);
			}
		}

		[Fact]
		public void RoomSwitchShowsTheSpeakerAndTheSpeakerThePreviousOne()
		{
			int id = 1;
			ConfSite r4 = ConfSite.CreateConfSite("conf", "R4", "rpx", 4, ref id);
			ConfSite r2 = ConfSite.CreateConfSite("conf", "R2", "rpx", 2, ref id);
			ConfSite hdx = ConfSite.CreateConfSite("conf", "HDX", "rpx", 1, ref id);
			ArrayList sites = new ArrayList { r4, r2, hdx };

			AlgorithmLayout.CreateLayoutForAllSitesRoomSwitch(sites, PartyIDs(r2, 1)[0], PartyIDs(hdx, 1)[0]);

			// These lists are not sorted, so the cells must hold R2's two parties in party order.
			Assert.Equal(PartyIDs(r2, 2), Shown(r4).Where(i => i >= 0));
			Assert.Equal(PartyIDs(r2, 2), Shown(hdx).Where(i => i >= 0));
			Assert.Equal(PartyIDs(hdx, 1), Shown(r2).Where(i => i >= 0));
		}
	}
}
