/*
 * Exercises RmxApi's model classes with no bridge: parties grouped into sites, the site type
 * chosen from telepresence mode and party count, the debouncing of a party's attendance, layout
 * equality and cell counts, and how a conference's detail XML and the summary list update the
 * model and raise events. Details and summaries are fed as hand-built XML through Xml, and events
 * are caught into lists so each update's flags can be checked in turn.
 */
using System.Collections.Generic;
using System.Xml;
using RmxApi;
using Xunit;

namespace Tests
{
	public class RmxRulesTests
	{
		static Party NewParty(string name, string mode, string status)
		{
			Party p = new Party();
			p.name = name;
			p.setTpMode(mode);
			p.setStatus(status, "");
			return p;
		}

		/// <summary>
		/// The root element is returned so that relative paths such as "CONF_SUMMARY" select its
		/// children.
		/// </summary>
		static XmlNode Xml(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			return doc.DocumentElement;
		}

		[Fact]
		public void AddParty_GroupsNumberedPartiesIntoSites()
		{
			SiteList sites = new SiteList();
			// Parties are added out of order; the site keeps them sorted, Lab1 before Lab2.
			sites.AddParty(NewParty("Lab2", "rpx", "connected"));
			sites.AddParty(NewParty("Lab1", "rpx", "connected"));
			// A party in mode none keeps its full name as the site name, so Desk1 forms a site of
			// its own.
			sites.AddParty(NewParty("Desk1", "none", "connected"));

			Assert.Equal(2, sites.Count);
			Site lab;
			Assert.True(sites.FindSite("Lab", out lab));
			Assert.Equal(2, lab.numParties);
			Assert.Equal("Lab1", lab.partyInfo[0].name);
			Assert.Equal("Lab2", lab.partyInfo[1].name);
			Assert.Equal(Site.SiteType.RPX_200, lab.Type);
			Site desk;
			Assert.True(sites.FindSite("Desk1", out desk));
			Assert.Equal(1, desk.numParties);
		}

		/// <summary>
		/// The type follows mode and count: tpx with 1 party gives TPX_100 but with 4 gives
		/// RPX_400; with mode none the first party's name decides, a RIS_ name giving CTS_3000, a
		/// TPX_ name TPX_200 and a plain name RPX_200.
		/// </summary>
		[Theory]
		[InlineData("tpx", 1, "Room1", Site.SiteType.TPX_100)]
		[InlineData("tpx", 4, "Room1", Site.SiteType.RPX_400)]
		[InlineData("rpx", 3, "Room1", Site.SiteType.RPX_400)]
		[InlineData("cts", 2, "Room1", Site.SiteType.CTS_3000)]
		[InlineData("maui", 1, "Room1", Site.SiteType.CTS_1000)]
		[InlineData("none", 3, "Board RIS_1", Site.SiteType.CTS_3000)]
		[InlineData("none", 2, "Board TPX_1", Site.SiteType.TPX_200)]
		[InlineData("none", 2, "Board", Site.SiteType.RPX_200)]
		public void SiteType_FromModeAndPartyCount(string mode, int parties, string firstName, Site.SiteType expected)
		{
			Site s = new Site();
			s.partyInfo[0].name = firstName;
			s.partyInfo[0].setTpMode(mode);
			s.SetNumParties(parties);
			Assert.Equal(expected, s.Type);
		}

		[Fact]
		public void SetStatus_DebouncesAttendance()
		{
			Party p = new Party();
			// An "inconf" report starts the count at INCONF1, and the next two connected reports
			// without it step on to INCONF2 and INCONF3.
			Assert.True(p.setStatus("connected", "inconf"));
			Assert.Equal(Party.ATTEND_STATE.INCONF1, p.attendState);
			Assert.True(p.setStatus("connected", ""));
			Assert.Equal(Party.ATTEND_STATE.INCONF2, p.attendState);
			Assert.True(p.setStatus("connected", ""));
			Assert.Equal(Party.ATTEND_STATE.INCONF3, p.attendState);
			// An empty status reports no change.
			Assert.False(p.setStatus("", ""));
			// An "idle" report drops the party from INCONF3 back to PRECONF.
			Assert.True(p.setStatus("connected", "idle"));
			Assert.Equal(Party.ATTEND_STATE.PRECONF, p.attendState);
			// A disconnected status resets to INITIAL and clears connected and recvInConfState
			// even though "inconf" is passed.
			Assert.True(p.setStatus("disconnected", "inconf"));
			Assert.Equal(Party.ATTEND_STATE.INITIAL, p.attendState);
			Assert.False(p.connected);
			Assert.False(p.recvInConfState);
		}

		[Fact]
		public void LayoutInfo_EqualsComparesCellsAndCountsCells()
		{
			LayoutInfo a = new LayoutInfo { layoutType = "personal", layoutArrangement = "1x2" };
			LayoutInfo b = new LayoutInfo { layoutType = "personal", layoutArrangement = "1x2" };
			// Equal type and arrangement with no cells compare equal; cells on one side only, or a
			// different value in a cell, make them unequal.
			Assert.True(a.Equals(b));
			a.initForce(2);
			Assert.False(a.Equals(b));
			b.initForce(2);
			b.setForce(2, 7);
			Assert.False(a.Equals(b));
			a.setForce(2, 7);
			Assert.True(a.Equals(b));
			// setForce(2, 7) filled one of the two cells, so one is left blank.
			Assert.Equal(1, a.getNumBlank());
			Assert.Equal(13, LayoutInfo.CellCountInArrangement("1and12"));
			Assert.Equal(9, LayoutInfo.CellCountInArrangement("1and8Lower"));
			// An arrangement name not in the table counts as a single cell.
			Assert.Equal(1, LayoutInfo.CellCountInArrangement("unknown"));
		}

		/// <summary>
		/// Conference token 5 with two connected rpx parties and party 1 as the audio source.
		/// </summary>
		const string Detail1 = "<CONFERENCE><OBJ_TOKEN>5</OBJ_TOKEN><AUDIO_SOURCE_ID>1</AUDIO_SOURCE_ID><ONGOING_PARTY_LIST>"
			+ "<ONGOING_PARTY><PARTY><NAME>Lab1</NAME><ID>1</ID><TELEPRESENCE_MODE>rpx</TELEPRESENCE_MODE></PARTY>"
			+ "<ONGOING_PARTY_STATUS><DESCRIPTION>connected</DESCRIPTION></ONGOING_PARTY_STATUS></ONGOING_PARTY>"
			+ "<ONGOING_PARTY><PARTY><NAME>Lab2</NAME><ID>2</ID><TELEPRESENCE_MODE>rpx</TELEPRESENCE_MODE></PARTY>"
			+ "<ONGOING_PARTY_STATUS><DESCRIPTION>connected</DESCRIPTION></ONGOING_PARTY_STATUS></ONGOING_PARTY>"
			+ "</ONGOING_PARTY_LIST></CONFERENCE>";
		/// <summary>
		/// Token 6: Lab1 now has a personal 1x2 layout, cell 1 forced to 9 and cell 2 auto, and
		/// party 2 is listed as deleted.
		/// </summary>
		const string Detail2 = "<CONFERENCE><OBJ_TOKEN>6</OBJ_TOKEN><ONGOING_PARTY_LIST>"
			+ "<ONGOING_PARTY><PARTY><NAME>Lab1</NAME><ID>1</ID><LAYOUT_TYPE>personal</LAYOUT_TYPE></PARTY>"
			+ "<FORCE><LAYOUT>1x2</LAYOUT><CELL><ID>1</ID><FORCE_STATE>forced</FORCE_STATE><FORCE_ID>9</FORCE_ID></CELL>"
			+ "<CELL><ID>2</ID><FORCE_STATE>auto</FORCE_STATE><FORCE_ID>-1</FORCE_ID></CELL></FORCE></ONGOING_PARTY>"
			+ "</ONGOING_PARTY_LIST><DELETED_PARTIES><PARTY_ID>2</PARTY_ID></DELETED_PARTIES></CONFERENCE>";

		[Fact]
		public void UpdateDetail_AddsRemovesPartiesAndReadsLayout()
		{
			RmxApi.RmxApi api = new RmxApi.RmxApi();
			List<RmxApi.RmxApi.ConfEventArgs> events = new List<RmxApi.RmxApi.ConfEventArgs>();
			List<RmxApi.RmxApi.TelepresenceConfEventArgs> tpEvents = new List<RmxApi.RmxApi.TelepresenceConfEventArgs>();
			api.OnConfEvent += (s, e) => events.Add(e);
			api.OnTelepresenceConfEvent += (s, e) => tpEvents.Add(e);
			Conference conf = new Conference(api);
			conf.ID = 3;

			conf.UpdateDetail(Xml(Detail1));
			Assert.Equal(2, conf.partyList.Count);
			Assert.Equal(1, conf.speakerID);
			// The first detail adds both parties, sets the speaker from AUDIO_SOURCE_ID and turns
			// telepresence on, all reported in one event.
			Assert.True(events[0].PartyAdded && events[0].SpeakerChanged && events[0].TelepresenseModeChanged);
			Assert.Single(tpEvents[0].Conf.sites);
			Assert.Equal("Lab", tpEvents[0].Conf.sites[0].name);
			// The two numbered Lab parties form one site, and that first telepresence event counts
			// as a major change.
			Assert.True(tpEvents[0].MajorChange);

			conf.UpdateDetail(Xml(Detail2));
			Assert.Single(conf.partyList);
			Assert.True(events[1].PartyRemoved);
			Assert.False(events[1].PartyAdded);
			LayoutInfo layout = conf.partyList[0].LayoutInfo;
			Assert.Equal("1x2", layout.layoutArrangement);
			// The auto cell is read as CELL_AUTO from its state, not as its FORCE_ID of -1.
			Assert.Equal(new[] { 9, LayoutInfo.CELL_AUTO }, layout.forceIDs);
			// confToken follows the latest OBJ_TOKEN.
			Assert.Equal(6, conf.confToken);

			// Changing only the forced party of one cell is enough for the next event to report a
			// layout change.
			conf.UpdateDetail(Xml(Detail2.Replace("<FORCE_ID>9", "<FORCE_ID>8")));
			Assert.True(events[2].LayoutChanged);
			Assert.Equal(8, conf.partyList[0].LayoutInfo.forceIDs[0]);
		}

		[Fact]
		public void ConferenceList_RaisesListAndDeletedEvents()
		{
			RmxApi.RmxApi api = new RmxApi.RmxApi();
			int listEvents = 0;
			List<Conference> deleted = new List<Conference>();
			api.OnConfListEvent += (s, e) => listEvents++;
			api.OnConfDeletedEvent += (s, e) => deleted.Add(e.deletedConf);
			// The second summary has a DISPLAY_NAME, which is used over NAME, and is in
			// telepresence mode.
			XmlNode summary = Xml("<L><CONF_SUMMARY><NAME>a</NAME><ID>1</ID></CONF_SUMMARY>"
				+ "<CONF_SUMMARY><NAME>b</NAME><DISPLAY_NAME>Bee</DISPLAY_NAME><ID>2</ID><IS_TELEPRESENCE_MODE>true</IS_TELEPRESENCE_MODE></CONF_SUMMARY></L>");
			bool added;
			api.confList.ConfInfoUpdate(summary.SelectNodes("CONF_SUMMARY"), out added);
			Assert.True(added);
			// One list event is raised for each new conference.
			Assert.Equal(2, listEvents);
			Assert.Equal("a", api.confList[0].name);
			Assert.Equal("Bee", api.confList[1].name);
			Assert.True(api.confList[1].isTPMode);

			// Feeding the same summaries again adds nothing and raises no list event.
			api.confList.ConfInfoUpdate(summary.SelectNodes("CONF_SUMMARY"), out added);
			Assert.False(added);
			Assert.Equal(2, listEvents);

			bool removed;
			// A deleted ID removes that conference from the list and hands it to the deleted
			// event.
			api.confList.UpdateDeleted(Xml("<DELETED_CONF_LIST><ID>1</ID></DELETED_CONF_LIST>"), out removed);
			Assert.True(removed);
			Assert.Equal(1, deleted[0].ID);
			Assert.Single(api.confList);
		}
	}
}
