using System.Collections;
using System.Linq;
using MultiLayoutTool;
using RmxApi;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The template grid's renames and type changes (mainForm.grid_CellValueChanged) on its list of sites.
	/// </summary>
	public class SiteLayoutHelperTests
	{
		static TempSite MakeSite(string name, Site.SiteType type, params TempParty[] parties)
		{
			return new TempSite(0, name, type, false, new ArrayList(parties));
		}

		static TempParty Party(string name, string layout, params string[] sources)
		{
			return new TempParty(name, SiteLayoutHelper.GetWhichCodec(name), layout, sources, 0);
		}

		static string[] Names(TempSite site)
		{
			return site.sitepartylist.Cast<TempParty>().Select(p => p.partyname).ToArray();
		}

		static string[] Sources(TempSite site, int party)
		{
			return ((TempParty)site.sitepartylist[party]).sources;
		}

		[Fact]
		public void RenamingASiteRenamesItsPartiesAndTheSourcesNamingThemOnly()
		{
			// "Lab" is a prefix of "LabB": LabB's parties and the sources naming them stay
			TempSite lab = MakeSite("Lab", Site.SiteType.RPX_200, Party("Lab1", "1x1", "LabB1"), Party("Lab2", "1x1", "Desk"));
			TempSite labB = MakeSite("LabB", Site.SiteType.RPX_200, Party("LabB1", "1x2", "Lab2", "LabB2"), Party("LabB2", "1x1", "Blank"));
			TempSite desk = MakeSite("Desk", Site.SiteType.STANDALONE, Party("Desk", "1x2", "Lab1", "LabB2"));
			SiteLayoutHelper.ReplaceSiteName(new ArrayList { lab, labB, desk }, "Lab", "Hall", "RPX 200");

			Assert.Equal("Hall", lab.name);
			Assert.Equal(new[] { "Hall1", "Hall2" }, Names(lab));
			Assert.Equal(new[] { "LabB1", "LabB2" }, Names(labB));
			Assert.Equal(new[] { "LabB1" }, Sources(lab, 0));
			Assert.Equal(new[] { "Hall2", "LabB2" }, Sources(labB, 0));
			Assert.Equal(new[] { "Hall1", "LabB2" }, Sources(desk, 0));
		}

		[Fact]
		public void ChangingASitesTypeAddsOrDropsPartiesAndKeepsTheSourcesInStep()
		{
			TempSite lab = MakeSite("Lab", Site.SiteType.RPX_400, Party("Lab1", "1x1", "Blank"), Party("Lab2", "1x1", "Blank"),
				Party("Lab3", "1x1", "Blank"), Party("Lab4", "1x1", "Blank"));
			TempSite labB = MakeSite("LabB", Site.SiteType.TPX_300, Party("LabB1", "1x2", "Room1", "Room3"), Party("LabB2", "1x1", "Desk"),
				Party("LabB3", "1x1", "Blank"));
			TempSite room = MakeSite("Room", Site.SiteType.TPX_300, Party("Room1", "1x1", "Blank"), Party("Room2", "1x1", "Blank"),
				Party("Room3", "1x1", "Blank"));
			TempSite desk = MakeSite("Desk", Site.SiteType.STANDALONE, Party("Desk", "2x2", "Lab1", "Lab2", "Lab3", "LabB3"));
			ArrayList sites = new ArrayList { lab, labB, room, desk };

			// RPX 400 to RPX 200: Lab3 and Lab4 go; the sources naming Lab1, Lab2 and LabB3 stay
			SiteLayoutHelper.ReplaceSiteType(sites, 0, "Lab", "RPX 200");
			Assert.Equal(new[] { "Lab1", "Lab2" }, Names(lab));
			Assert.Equal(new[] { "Lab1", "Lab2", "Blank", "LabB3" }, Sources(desk, 0));

			// TPX 306 to Standalone: one party is left, named by the bare site name as in the sources
			SiteLayoutHelper.ReplaceSiteType(sites, 2, "Room", "Standalone");
			Assert.Equal(new[] { "Room" }, Names(room));
			Assert.Equal(new[] { "Room", "Blank" }, Sources(labB, 0));

			// Standalone to RPX 200: the one party becomes Desk1, in the sources too
			SiteLayoutHelper.ReplaceSiteType(sites, 3, "Desk", "RPX 200");
			Assert.Equal(new[] { "Desk1", "Desk2" }, Names(desk));
			Assert.Equal(new[] { "Desk1" }, Sources(labB, 1));
		}
	}
}
