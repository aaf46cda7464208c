using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using RmxApi;
using Xunit;

namespace Tests
{
	// The library's calls through RmxApi.RmxApi against stubs/McuStandIn holding sample.xml:
	// conference 1 "Board meeting" with Lab1, Lab2 (rpx) and Desk (none), login admin/admin.
	public class McuStandInTests : IDisposable
	{
		McuStandIn.Mcu mcu;
		RmxApi.RmxApi api = new RmxApi.RmxApi();
		/// <summary>
		/// Handlers append here from the API's own threads while the test thread reads, so every
		/// access takes the lock on this list.
		/// </summary>
		List<string> seen = new List<string>();

		public McuStandInTests()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			mcu = new McuStandIn.Mcu(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.xml"));
			mcu.Start(port);
			// A background thread does not keep the test process alive if Serve never returns.
			new Thread(mcu.Serve) { IsBackground = true }.Start();
			api.mcuAddress = "127.0.0.1:" + port;
			api.username = "admin";
			api.password = "admin";
		}

		public void Dispose()
		{
			api.Disconnect();
			mcu.Stop();
		}

		void Seen(string s)
		{
			lock (seen) seen.Add(s);
		}

		// waits (bounded) until an event line starting with the given text was seen; polls come every 3 s
		string WaitFor(string start)
		{
			// 200 waits of 100 ms give up after about 20 s, which leaves room for several 3 s
			// polls.
			for (int i = 0; i < 200; i++)
			{
				lock (seen)
				{
					string s = seen.FirstOrDefault(x => x.StartsWith(start));
					if (s != null) return s;
				}
				Thread.Sleep(100);
			}
			// The lock is held while the message is built, so handlers cannot change the list
			// during the join.
			lock (seen) throw new Exception("no event " + start + " in:\n" + string.Join("\n", seen));
		}

		void Connect()
		{
			string reason;
			Assert.True(api.Connect(out reason), reason);
		}

		[Fact]
		public void ConnectReadsLoginReplyAndDisconnectLogsOut()
		{
			StringWriter trace = new StringWriter();
			TextWriterTraceListener listener = new TextWriterTraceListener(TextWriter.Synchronized(trace));
			Trace.Listeners.Add(listener);
			api.SaveXmlTransactions = true;
			api.OnConnectionEvent += (s, e) => Seen("connected " + e.Connected);
			try
			{
				Connect();
				Assert.Equal(RmxApi.RmxApi.connectionState.connected, api.ConnectionState);
				Assert.Equal("BRIDGE1", api.McuType);
				WaitFor("connected True");
				// The trace must hold a line with the bridge address followed by a space, together
				// with the bridge type and version.
				Assert.Contains(trace.ToString().Split('\n'), l => l.Contains(api.mcuAddress + " ") && l.Contains("MCU type: BRIDGE1 version: 7.6.0.165"));
				Assert.True(api.Disconnect());
				Assert.Equal(RmxApi.RmxApi.connectionState.disconnected, api.ConnectionState);
			}
			finally
			{
				Trace.Listeners.Remove(listener);
			}
			// the logout carries the tokens the login reply gave
			XmlDocument login = (XmlDocument)api.listXML[1], logout = (XmlDocument)api.listXML[api.listXML.Count - 2];
			Assert.Equal("LOGOUT", logout.SelectSingleNode("//ACTION/*").Name);
			foreach (string token in new[] { "MCU_TOKEN", "MCU_USER_TOKEN" })
				Assert.Equal(login.SelectSingleNode("//ACTION/LOGIN/" + token).InnerText, logout.SelectSingleNode("//TRANS_COMMON_PARAMS/" + token).InnerText);
		}

		[Fact]
		public void WrongPasswordFailsWithAuthenticationError()
		{
			api.password = "wrong";
			string reason;
			Assert.False(api.Connect(out reason));
			Assert.Equal("authentication failed: 7003", reason);
			Assert.Equal(RmxApi.RmxApi.connectionState.disconnected, api.ConnectionState);
		}

		[Fact]
		public void HttpsThatTimesOutIsNotTriedOverHttp()
		{
			// The listener takes connections but nothing ever answers them, so the https request
			// can only time out.
			TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
			silent.Start();
			try
			{
				api.mcuAddress = "127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port;
				api.CommTimeout = 1000;
				string reason;
				Assert.False(api.Connect(out reason));
				// The scheme is still https, so the failure was reported without a second try over
				// plain http.
				Assert.Equal("https://", api.httpAddress);
			}
			finally
			{
				silent.Stop();
			}
		}

		[Fact]
		public void RequestOfAnEndedSessionLogsInAgainAndGoesWithTheNewTokens()
		{
			api.SaveXmlTransactions = true;
			api.OnConfEvent += (s, e) => Seen("conf " + e.Conf.ID);
			Connect();
			WaitFor("conf 1");
			// the bridge ends the session (as it does on a restart or a time-out)
			string token = ((XmlDocument)api.listXML[1]).SelectSingleNode("//ACTION/LOGIN/MCU_USER_TOKEN").InnerText;
			new WebClient().UploadString("http://" + api.mcuAddress + "/", "<TRANS_MCU><TRANS_COMMON_PARAMS><MCU_USER_TOKEN>" + token
				+ "</MCU_USER_TOKEN></TRANS_COMMON_PARAMS><ACTION><LOGOUT /></ACTION></TRANS_MCU>");
			Assert.True(api.SetPersonalLayout(1, 3, "personal", "1x2", new[] { 2, 1 }));
			Assert.Equal(RmxApi.RmxApi.connectionState.connected, api.ConnectionState);
		}

		[Fact]
		public void PollingReportsConferenceAndSiteManagerGroupsSites()
		{
			api.OnConfEvent += (s, e) => Seen("conf " + e.Conf.ID + " " + e.Conf.name + " tp=" + e.Conf.isTPMode + " speaker=" + e.Conf.speakerID + ": "
				+ string.Join(",", e.Conf.partyList.Select(p => p.ID + "=" + p.name + "/" + p.TpMode + "/" + p.connected)));
			api.OnTelepresenceConfEvent += (s, e) => Seen("tp " + e.Conf.confID + " added=" + e.PartyAdded + ": "
				+ string.Join(",", e.Conf.sites.Select(x => x.name + "/" + x.numParties + "/" + x.Type)));
			Connect();
			// The sample conference reports telepresence on, speaker 1 and all three parties
			// connected, with Desk in mode NONE.
			Assert.Equal("conf 1 Board meeting tp=True speaker=1: 1=Lab1/RPX/True,2=Lab2/RPX/True,3=Desk/NONE/True", WaitFor("conf 1"));
			// Lab1 and Lab2 are grouped into one site Lab of two parties typed RPX_200, while Desk
			// stays alone as a standalone site.
			Assert.Equal("tp 1 added=True: Lab/2/RPX_200,Desk/1/STANDALONE", WaitFor("tp 1"));
		}

		[Fact]
		public void SetPersonalLayoutIsReadBackByNextPoll()
		{
			// Only party 3 is printed, labelled "layout" when the event reports a layout change
			// and "conf" otherwise.
			api.OnConfEvent += (s, e) => Seen((e.LayoutChanged ? "layout " : "conf ") + string.Join(",", e.Conf.partyList.Where(p => p.ID == 3)
				.Select(p => p.LayoutInfo.layoutType + " " + p.LayoutInfo.layoutArrangement + " " + string.Join(" ", p.LayoutInfo.forceIDs))));
			Connect();
			Assert.Equal("conf conference 2x2 -1 -1 -1 -1", WaitFor("conf"));
			Assert.True(api.SetPersonalLayout(1, 3, "personal", "1x2", new[] { 2, LayoutInfo.CELL_AUTO }));
			// The cell passed as CELL_AUTO comes back as -2 from the next poll, which raises the
			// event as a layout change.
			Assert.Equal("layout personal 1x2 2 -2", WaitFor("layout"));
		}

		[Fact]
		public void CreateAddDeleteAndTerminateChangeWhatThePollReports()
		{
			api.OnConfEvent += (s, e) => Seen("conf " + e.Conf.ID + " +" + e.PartyAdded + " -" + e.PartyRemoved + ": "
				+ string.Join(",", e.Conf.partyList.Select(p => p.ID + "=" + p.name)));
			api.OnConfDeletedEvent += (s, e) => Seen("deleted " + e.deletedConf.ID);
			Connect();
			// The trailing space keeps this from matching a conference whose ID merely starts with
			// 1.
			WaitFor("conf 1 ");
			int id;
			Assert.True(api.CreateConf("Fresh", new[] { new partyAddrInfo("Room1", "127.0.0.1", Site.SiteType.TPX_200),
				new partyAddrInfo("Room2", "127.0.0.1", Site.SiteType.TPX_200) }, out id));
			Assert.Equal("conf " + id + " +True -False: 1=Room1,2=Room2", WaitFor("conf " + id + " "));
			Assert.True(api.AddParty(id, new partyAddrInfo("Guest", "guest@example", Site.SiteType.STANDALONE, Site.AddressType.H323_ID)));
			// The prefix runs up to party 3 because events from earlier polls already start with
			// the first two parties.
			Assert.Equal("conf " + id + " +True -False: 1=Room1,2=Room2,3=Guest", WaitFor("conf " + id + " +True -False: 1=Room1,2=Room2,3"));
			Assert.True(api.DeleteParty(id, 1));
			// Party IDs are not renumbered: deleting party 1 leaves parties 2 and 3.
			Assert.Equal("conf " + id + " +False -True: 2=Room2,3=Guest", WaitFor("conf " + id + " +False -True"));
			Assert.True(api.TerminateConf(id));
			WaitFor("deleted " + id);
			Assert.DoesNotContain(api.confList.ToArray(), c => c.ID == id);
			// Terminating the ended conference a second time returns false.
			Assert.False(api.TerminateConf(id));
		}
	}
}
