/*
 * Drives layoutForm on a live conference or on template data, then reads back what each of its
 * three LayoutControls shows: the layout type, which view is visible and the text of each cell
 * combo box. Conference builds five sites with known party IDs. Open builds the view for three
 * screens, hooks OnLayoutFormClosed into the closed field, and shows the form. Saving or closing
 * the form raises that event, and its arguments carry the TempParty list that the assertions
 * inspect. The four tests cover creating a template from site layouts, updating one from TempParty
 * objects, a layout that no view shows, and viewing rows of a templatesDataSet.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using MultiLayoutTool;
using RmxApi;
using Xunit;

namespace Tests
{
	/// <summary>
	/// layoutForm as the program drives it, for the three-screen site NY of conference "Conf".
	/// </summary>
	public class LayoutFormTests
	{
		/// <summary>
		/// Arguments of the last OnLayoutFormClosed; tests read it after pressing save or closing
		/// the form.
		/// </summary>
		private layoutForm.layoutFormClosedEventArgs closed;

		// "Conf": NY (TPX, parties 1-3), LA (TPX, 4-6), SF (7), DC (8, disconnected); "Other": BO (9).
		private static List<ConfSite> Conference()
		{
			int id = 1;
			List<ConfSite> plist = new List<ConfSite>();
			plist.Add(ConfSite.CreateConfSite("Conf", "NY", "TPX", 3, ref id));
			plist.Add(ConfSite.CreateConfSite("Conf", "LA", "TPX", 3, ref id));
			plist.Add(ConfSite.CreateConfSite("Conf", "SF", "NONE", 1, ref id));
			plist.Add(ConfSite.CreateConfSite("Conf", "DC", "NONE", 1, ref id));
			plist.Add(ConfSite.CreateConfSite("Other", "BO", "NONE", 1, ref id));
			foreach (ConfSite cs in plist)
			{
				for (int i = 0; i < cs.Numofparties; i++)
				{
					// Every party is connected except DC's.
					cs.getSite().partyInfo[i].connected = cs.Site != "DC";
				}
			}
			return plist;
		}

		private layoutForm Open(layoutForm form)
		{
			// The view must be built and the close handler hooked before Show; DoEvents then lets
			// the form lay itself out before its controls are read.
			form.CreateFormView(3);
			form.OnLayoutFormClosed += delegate(object sender, layoutForm.layoutFormClosedEventArgs e) { closed = e; };
			form.Show();
			Application.DoEvents();
			return form;
		}

		private static string[] Texts(ComboBox[] cells)
		{
			string[] texts = new string[cells.Length];
			for (int i = 0; i < cells.Length; i++)
			{
				texts[i] = cells[i].Text;
			}
			return texts;
		}

		private static TempParty Party(object o)
		{
			// The closed list holds plain objects, so each entry is cast back.
			return (TempParty)o;
		}

		[Fact]
		public void CreateTemplateShowsTheConferenceLayoutsAndSavesOneTempPartyPerScreenInCodecOrder()
		{
			List<ConfSite> plist = Conference();
			ConfSite ny = plist[0];
			ny.initLayout(0, "personal", "2x2UpperRFlex");
			// Cell numbers start at 1: source 4 (LA1) in cell 1 shows in cbCells[0]. Cell 4 is
			// never set and shows as Blank.
			ny.setCellSource(0, 1, 4);
			ny.setCellSource(0, 2, 5);
			ny.setCellSource(0, 3, LayoutInfo.CELL_AUTO);
			ny.initLayout(1, "personal", "1x1");
			ny.setCellSource(1, 1, 7);
			ny.initLayout(2, "personal", "1and8Lower");
			ny.setCellSource(2, 1, 6);
			ny.setCellSource(2, 2, 8);

			layoutForm form = new layoutForm();
			// Arguments: action, conference name, site list, template site list (none here), site
			// name, a false flag and three screens.
			form.initialize("CreateTemplate", "Conf", plist, null, "NY", false, 3);
			LayoutControl[] lc = Open(form).layoutControls;

			// Screens left to right show NY2, NY1, NY3.
			Assert.Equal(new[] { "1x1", "2x2UpperRFlex", "1and8Lower" }, new[] { lc[0].LayoutType, lc[1].LayoutType, lc[2].LayoutType });
			Assert.True(lc[1].view2x2UpperRFlex.Visible);
			Assert.False(lc[1].view1x1.Visible);
			// The shown view takes the cell below the tool strip, which keeps its height.
			Assert.True(lc[1].toolStrip1.Height >= 30);
			Assert.InRange(lc[1].view2x2UpperRFlex.Top, lc[1].toolStrip1.Bottom, lc[1].toolStrip1.Bottom + 5);
			// The choices are Auto and Blank, then the connected parties of Conf's sites in name
			// order. NY's own parties are included; DC (disconnected) and BO (another conference)
			// are absent.
			Assert.Equal(new[] { "Auto", "Blank", "LA1", "LA2", "LA3", "NY1", "NY2", "NY3", "SF" }, new ArrayList(lc[0].view1x1.cbCells[0].Items).ToArray());
			Assert.Equal(new[] { "SF" }, Texts(lc[0].view1x1.cbCells));
			Assert.Equal(new[] { "LA1", "LA2", "Auto", "Blank" }, Texts(lc[1].view2x2UpperRFlex.cbCells));
			// DC is disconnected, so it is no source and its cell stays empty.
			Assert.Equal(new[] { "LA3", "", "Blank" }, new List<string>(Texts(lc[2].view1and8Low.cbCells)).GetRange(0, 3));

			// LA1 picked in the bottom-right cell leaves the top-left one, which falls back to Auto.
			lc[1].view2x2UpperRFlex.cbCells[3].Text = "LA1";
			// Saving closes the form and raises OnLayoutFormClosed with saved set.
			form.btnSaveClose.PerformClick();

			Assert.True(form.formClosed);
			Assert.True(closed.saved);
			Assert.Equal("CreateTemplate", closed.action);
			Assert.Equal("NY", closed.siteName);
			Assert.Equal(Site.SiteType.TPX_300, closed.siteType);
			// One TempParty per screen, listed by codec although the screens run NY2, NY1, NY3;
			// dispposition records each screen's position: NY1 at 1, NY2 at 0, NY3 at 2.
			Assert.Equal(3, closed.sitePartyList.Count);
			TempParty ny1 = Party(closed.sitePartyList[0]), ny2 = Party(closed.sitePartyList[1]), ny3 = Party(closed.sitePartyList[2]);
			Assert.Equal(new[] { "NY1", "NY2", "NY3" }, new[] { ny1.partyname, ny2.partyname, ny3.partyname });
			Assert.Equal(new[] { "1", "2", "3" }, new[] { ny1.codec, ny2.codec, ny3.codec });
			Assert.Equal(new[] { 1, 0, 2 }, new[] { ny1.dispposition, ny2.dispposition, ny3.dispposition });
			Assert.Equal("2x2UpperRFlex", ny1.layout);
			Assert.Equal(new[] { "Auto", "LA2", "Auto", "LA1" }, ny1.sources);
			Assert.Equal(new[] { "SF" }, ny2.sources);
			Assert.Equal("1and8Lower", ny3.layout);
			// All nine cells of 1and8Lower are saved, and the empty DC cell is saved as Blank.
			Assert.Equal(new[] { "LA3", "Blank", "Blank", "Blank", "Blank", "Blank", "Blank", "Blank", "Blank" }, ny3.sources);
		}

		[Fact]
		public void UpdateTemplateShowsTheSavedTempPartiesAgain()
		{
			// Only NY, LA and SF make up the template's site list.
			ArrayList sites = new ArrayList(Conference().GetRange(0, 3));
			// Thirteen entries, one for each cell of the 1and12 view.
			string[] twelve = { "LA1", "Auto", "Blank", "NY2", "Auto", "Auto", "Blank", "LA3", "SF", "Auto", "Auto", "Blank", "NY3" };
			layoutForm form = new layoutForm();
			form.tempPartyList = new ArrayList();
			// TempParty takes name, codec, layout, sources and screen position; the list is out of
			// order on purpose, and positions 0, 1 and 2 place NY2, NY1 and NY3 from left to
			// right.
			form.tempPartyList.Add(new TempParty("NY3", "3", "1x2Flex", new[] { "LA2", "Blank" }, 2));
			form.tempPartyList.Add(new TempParty("NY1", "1", "1and12", twelve, 1));
			form.tempPartyList.Add(new TempParty("NY2", "2", "2x2DownLFlex", new[] { "SF", "Auto", "LA1", "NY1" }, 0));
			form.initialize("UpdateTemplate", null, null, sites, "NY", false, 3);
			LayoutControl[] lc = Open(form).layoutControls;

			// Screens follow each party's position, not its place in the list.
			Assert.Equal(new[] { "2x2DownLFlex", "1and12", "1x2Flex" }, new[] { lc[0].LayoutType, lc[1].LayoutType, lc[2].LayoutType });
			Assert.True(lc[2].view1x2Flex.Visible);
			Assert.Equal(new[] { "SF", "Auto", "LA1", "NY1" }, Texts(lc[0].view2x2DownLFlex.cbCells));
			Assert.Equal(twelve, Texts(lc[1].view1and12.cbCells));
			Assert.Equal(new[] { "LA2", "Blank" }, Texts(lc[2].view1x2Flex.cbCells));

			// Closed without saving: the list comes back unchanged, in codec order again.
			form.Close();
			Assert.False(closed.saved);
			Assert.Equal(new[] { "NY1", "NY2", "NY3" }, new[] { Party(closed.sitePartyList[0]).partyname, Party(closed.sitePartyList[1]).partyname, Party(closed.sitePartyList[2]).partyname });
			Assert.Equal("1and12", Party(closed.sitePartyList[0]).layout);

			// A template site that the site list lacks keeps the count passed in.
			form = new layoutForm();
			// Reuses the list that the close handed back, which is now in codec order; the
			// positions still place the screens.
			form.tempPartyList = closed.sitePartyList;
			form.initialize("UpdateTemplate", null, null, new ArrayList(Conference().GetRange(1, 2)), "NY", false, 3);
			lc = Open(form).layoutControls;
			Assert.Equal(new[] { "2x2DownLFlex", "1and12", "1x2Flex" }, new[] { lc[0].LayoutType, lc[1].LayoutType, lc[2].LayoutType });
			Assert.Equal(new[] { "LA2", "Blank" }, Texts(lc[2].view1x2Flex.cbCells));
			form.Close();
		}

		[Fact]
		public void ALayoutThatNoViewShowsIsSavedAsABlank1x1()
		{
			List<ConfSite> plist = Conference();
			// NY1 is given 1and3; after saving, its TempParty is a 1x1 with a single Blank cell,
			// and the list stays in codec order.
			plist[0].initLayout(0, "personal", "1and3");
			layoutForm form = new layoutForm();
			form.initialize("CreateTemplate", "Conf", plist, null, "NY", false, 3);
			Open(form).btnSaveClose.PerformClick();

			TempParty ny1 = Party(closed.sitePartyList[0]);
			Assert.Equal(new[] { "NY1", "NY2", "NY3" }, new[] { ny1.partyname, Party(closed.sitePartyList[1]).partyname, Party(closed.sitePartyList[2]).partyname });
			Assert.Equal("1x1", ny1.layout);
			Assert.Equal(new[] { "Blank" }, ny1.sources);
		}

		[Fact]
		public void ViewTemplateShowsTheStoredCellsOfTheSite()
		{
			templatesDataSet ds = new templatesDataSet();
			// Rows are added by column position; the assertions expect NY's three screens to show
			// the three partylayout rows in order, with their cells as stored.
			ds.template.Rows.Add(null, "T", "", false);
			ds.site.Rows.Add(null, 1, "LA", "TPX 306");
			ds.site.Rows.Add(null, 1, "NY", "TPX 306");
			ds.partylayout.Rows.Add(null, "1and4Hor", "SF", "LA1", "LA2", "Blank", "Auto");
			ds.partylayout.Rows.Add(null, "1x2Hor", "LA3", "SF");
			ds.partylayout.Rows.Add(null, "1x1", "NY1");
			ds.party.Rows.Add(2, "NY1", "1", 1);
			ds.party.Rows.Add(2, "NY2", "2", 2);
			ds.party.Rows.Add(2, "NY3", "3", 3);
			ds.party.Rows.Add(1, "LA1", "1", 3);

			layoutForm form = new layoutForm();
			form.initialize("ViewTemplate", null, null, null, "NY", false, 3);
			LayoutControl[] lc = Open(form).layoutControls;
			// Called after the form is shown, so the controls already exist when the rows are
			// loaded.
			form.viewSiteLayout(ds, 1);

			// In this mode the tool strip is disabled.
			Assert.False(lc[0].toolStrip1.Enabled);
			Assert.Equal(new[] { "1and4Hor", "1x2Hor", "1x1" }, new[] { lc[0].LayoutType, lc[1].LayoutType, lc[2].LayoutType });
			Assert.True(lc[0].view1and4Hor.Visible);
			Assert.Equal(new[] { "SF", "LA1", "LA2", "Blank", "Auto" }, Texts(lc[0].view1and4Hor.cbCells));
			Assert.Equal(new[] { "LA3", "SF" }, Texts(lc[1].view1x2Hor.cbCells));
			Assert.Equal(new[] { "NY1" }, Texts(lc[2].view1x1.cbCells));
			form.Close();
		}
	}
}
