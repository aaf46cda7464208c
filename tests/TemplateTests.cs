/*
 * Checks that template changes reach templates.xml in the user data folder, that another writer's
 * changes to that file are noticed through FileLock, and how AutoBuildLayoutInfo picks a template
 * for a running conference. Sites builds a two-site template whose parties show each other, and
 * ReadFile reads the file afresh so each check sees what was saved rather than the instance's
 * dataset. The file lives in the collection's shared folder, so templates added by one test remain
 * for the later ones.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using MultiLayoutTool;
using RmxApi;
using Xunit;
using Err = MultiLayoutTool.TemplateDataAccess.TemplateErrCode;

namespace Tests
{
	/// <summary>
	/// The collection's fixture points XDG_CONFIG_HOME at a temp folder before any test runs, and
	/// its tests run one at a time.
	/// </summary>
	[Collection("settings")]
	public class TemplateTests
	{
		// Site "a" (RPX 200, parties a1 a2) and site "b" (standalone); each shows the other
		static ArrayList Sites(string a, string b)
		{
			// a2 is listed before a1 so the saved order can be checked; a1 shows b and a blank
			// cell, and b shows a2 then a1.
			return new ArrayList {
				new TempSite(0, a, Site.SiteType.RPX_200, false, new ArrayList {
					new TempParty(a + "2", "2", "1x1", new[] { "Auto" }, 0),
					new TempParty(a + "1", "1", "1x2", new[] { b, "Blank" }, 1) }),
				new TempSite(0, b, Site.SiteType.STANDALONE, false, new ArrayList {
					new TempParty(b, "1", "1x2", new[] { a + "2", a + "1" }, 0) }) };
		}

		static templatesDataSet ReadFile(string name)
		{
			templatesDataSet ds = new templatesDataSet();
			ds.ReadXml(UserSettings.getUserDataPath() + "/" + name);
			return ds;
		}

		static int ID(templatesDataSet ds, string template)
		{
			// Takes the first template row with that name.
			return ((templatesDataSet.templateRow)ds.template.Select("Template = '" + template + "'")[0]).TemplateID;
		}

		[Fact]
		public void AddUpdateDeleteReachTheFile()
		{
			TemplateDataAccess user = TemplateDataAccess.getUserTemplateInstance();
			Assert.Equal(Err.NoError, user.AddTemplate("Board", "first", Sites("Lab", "Hall")));
			templatesDataSet file = ReadFile("templates.xml");
			int id = ID(file, "Board");
			templatesDataSet.siteRow lab = (templatesDataSet.siteRow)file.site.Select("Site = 'Lab' AND TemplateID = " + id)[0];
			Assert.Equal("RPX 200", lab.Type);
			// parties in codec order, each with its layout
			DataRow[] parties = file.party.Select("SiteID = " + lab.SiteID);
			// Parties are saved in codec order, Lab1 before Lab2, though Sites lists Lab2 first.
			Assert.Equal(new[] { "Lab1", "Lab2" }, new[] { parties[0]["Party"], parties[1]["Party"] });
			// A party's layout is its parent row through the partylayout_party relation.
			templatesDataSet.partylayoutRow layout = (templatesDataSet.partylayoutRow)parties[0].GetParentRow("partylayout_party");
			Assert.Equal(new[] { "1x2", "Hall", "Blank" }, new[] { layout.ArrangementType, layout["CellSource1"], layout["CellSource2"] });

			Assert.Equal(Err.NoError, user.UpdateTemplate(id, "Board2", "second", Sites("Lab", "Room")));
			file = ReadFile("templates.xml");
			Assert.Equal("second", ((templatesDataSet.templateRow)file.template.Select("TemplateID = " + id)[0]).Description);
			// Updating with Room in place of Hall replaces the template's sites rather than adding
			// to them.
			Assert.Empty(file.site.Select("Site = 'Hall' AND TemplateID = " + id));
			Assert.Single(file.site.Select("Site = 'Room' AND TemplateID = " + id));

			Assert.Equal(Err.NoError, user.DeleteTemplate(id));
			file = ReadFile("templates.xml");
			Assert.Empty(file.template.Select("TemplateID = " + id));
			Assert.Empty(file.site.Select("TemplateID = " + id));
			// After the delete, no layout row is left without its party.
			Assert.Equal(file.party.Rows.Count, file.partylayout.Rows.Count);
		}

		[Fact]
		public void ChangesOfAnotherWriterAreReadInAndMakeTheSaveDirty()
		{
			TemplateDataAccess user = TemplateDataAccess.getUserTemplateInstance();
			user.AddTemplate("Shared", "mine", Sites("Top", "Bottom"));
			templatesDataSet other = ReadFile("templates.xml");
			int id = ID(other, "Shared");
			// Another writer is imitated by editing and writing the file through a second dataset.
			other.template.Select("TemplateID = " + id)[0]["Description"] = "theirs";
			other.WriteXml(UserSettings.getUserDataPath() + "/templates.xml");

			// the file lock reports the change and it is read into the dataset
			for (int i = 0; i < 50 && user.getDataset().template.Select("Description = 'theirs'").Length == 0; i++)
			{
				// Up to 50 waits of 100 ms, about 5 s, for the change to be read in.
				Thread.Sleep(100);
			}
			Assert.Single(user.getDataset().template.Select("Description = 'theirs'"));
			// The first save after the outside change is refused as Dirty; the same call again
			// then succeeds.
			Assert.Equal(Err.Dirty, user.UpdateTemplate(id, "Shared", "mine again", Sites("Top", "Bottom")));
			Assert.Equal(Err.NoError, user.UpdateTemplate(id, "Shared", "mine again", Sites("Top", "Bottom")));

			// a change the file lock has not reported yet is found when saving
			other = ReadFile("templates.xml");
			other.template.Select("TemplateID = " + id)[0]["Template"] = "Renamed";
			other.WriteXml(UserSettings.getUserDataPath() + "/templates.xml");
			// The rename is written just before the save, and the save still finds it and returns
			// Dirty.
			Assert.Equal(Err.Dirty, user.UpdateTemplate(id, "Shared", "mine", Sites("Top", "Bottom")));

			// While the file is held open with no sharing, the delete cannot take the lock and
			// returns LockFailed.
			using (new FileStream(UserSettings.getUserDataPath() + "/templates.xml", FileMode.Open, FileAccess.ReadWrite, FileShare.None))
			{
				Assert.Equal(Err.LockFailed, user.DeleteTemplate(id));
			}
		}

		[Fact]
		public void ADelayedReadWaitsWhileTheFileIsLocked()
		{
			string folder = UserSettings.getUserDataPath();
			File.WriteAllText(folder + "/shared.xml", "");
			FileLock fileLock = new FileLock(folder, "shared.xml");
			ManualResetEvent changed = new ManualResetEvent(false), read = new ManualResetEvent(false);
			FileStream readFrom = null;
			fileLock.OnFileChangeEvent += delegate { changed.Set(); };
			// The read handler keeps the stream it is given and calls Unlock before signalling.
			fileLock.OnFileReadEvent += delegate(object sender, FileLock.fileReadEventArgs ev) { readFrom = ev.FS; fileLock.Unlock(); read.Set(); };

			// another writer's change is read 500 ms later, while this program holds the lock
			File.WriteAllText(folder + "/shared.xml", "theirs");
			Assert.True(changed.WaitOne(5000));
			FileStream mine = fileLock.Lock();
			// The pending read of the outside change waits while this program holds the lock.
			Assert.False(read.WaitOne(1000));
			Assert.True(mine.CanWrite);
			fileLock.Unlock();
			// Once unlocked, the read arrives with a stream other than the one Lock returned.
			Assert.True(read.WaitOne(2000));
			Assert.NotSame(mine, readFrom);
			fileLock.Dispose();
		}

		[Fact]
		public void AutoLayoutTakesAUserTemplate()
		{
			int next = 1;
			// The shared counter numbers the parties in order: Lab gets 1 and 2, Hall gets 3.
			ArrayList conf = new ArrayList { ConfSite.CreateConfSite("c", "Lab", "rpx", 2, ref next), ConfSite.CreateConfSite("c", "Hall", "none", 1, ref next) };
			TemplateDataAccess user = TemplateDataAccess.getUserTemplateInstance();
			user.AddTemplate("LabHall", "", Sites("Lab", "Hall"));
			int templateID;

			TemplateHandler.AutoBuildLayoutInfo(user.getDataset(), null, conf, out templateID);

			Assert.Equal(ID(user.getDataset(), "LabHall"), templateID);
			ConfSite lab = (ConfSite)conf[0];
			// As the template's a1 and a2, Lab1 shows Hall's party 3 and a blank cell and Lab2
			// stays auto; Hall shows Lab2 then Lab1, that is 2 and 1.
			Assert.Equal(new[] { 3, LayoutInfo.CELL_BLANK }, lab.getLayout(0).forceIDs);
			Assert.Equal(new[] { LayoutInfo.CELL_AUTO }, lab.getLayout(1).forceIDs);
			Assert.Equal(new[] { 2, 1 }, ((ConfSite)conf[1]).getLayout(0).forceIDs);
		}

		[Fact]
		public void AutoLayoutTakesAGenericTemplateByTypeElseTheAlgorithm()
		{
			int next = 1;
			// Tokyo gets party 1 and NY parties 2 and 3; the generic template's sites are named
			// Room and Solo, so it is matched by site types.
			ArrayList conf = new ArrayList { ConfSite.CreateConfSite("c", "Tokyo", "none", 1, ref next), ConfSite.CreateConfSite("c", "NY", "rpx", 2, ref next) };
			TemplateDataAccess generic = TemplateDataAccess.getGenericTemplateInstance();
			generic.AddTemplate("Any 200 and 1", "", Sites("Room", "Solo"));
			int templateID;

			TemplateHandler.AutoBuildLayoutInfo(TemplateDataAccess.getUserTemplateInstance().getDataset(), generic.getDataset(), conf, out templateID);

			Assert.Equal(ID(generic.getDataset(), "Any 200 and 1"), templateID);
			// Tokyo takes the standalone site's cells, which show a2 and a1, here NY's parties 3
			// and 2; NY's first party shows Tokyo's 1 and a blank.
			Assert.Equal(new[] { 3, 2 }, ((ConfSite)conf[0]).getLayout(0).forceIDs);
			Assert.Equal(new[] { 1, LayoutInfo.CELL_BLANK }, ((ConfSite)conf[1]).getLayout(0).forceIDs);

			conf.Add(ConfSite.CreateConfSite("c", "Paris", "none", 1, ref next));
			TemplateHandler.AutoBuildLayoutInfo(null, generic.getDataset(), conf, out templateID);
			// With a third site the two-site template no longer fits, so the ID is -1 and the
			// algorithm fills the layout: Tokyo shows all three other parties.
			Assert.Equal(-1, templateID);
			Assert.Equal(new[] { 2, 3, 4 }, AlgorithmLayoutTests.Shown((ConfSite)conf[0]).Where(i => i >= 0).OrderBy(i => i));
		}
	}
}
