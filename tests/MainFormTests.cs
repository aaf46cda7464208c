/*
 * Runs the program's main window inside the test process against a McuStandIn bridge listening on
 * a free loopback port. Each test gets a fresh temp folder as XDG_CONFIG_HOME, and Dispose closes
 * every open form, stops the bridge, restores the variable and deletes the folder. Private
 * handlers are called by reflection as if clicked. Any modal window a handler opens is passed, in
 * order, to actions queued by Answer, and a WinForms timer polls for those windows. WaitUntil
 * pumps messages until a condition holds. Results are read from the saved XML files, or from the
 * bridge through a second RmxApi client. The "settings" collection keeps xUnit from running these
 * tests in parallel with other classes in that collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using MultiLayoutTool;
using RmxApi;
using Xunit;

namespace Tests
{
	// The program's main window driven through its own handlers under Xvfb, with its bridge on
	// stubs/McuStandIn (sample.xml: conference 1 "Board meeting", room Lab = Lab1, Lab2 and Desk)
	// and its settings and templates in a folder of its own.
	[Collection("settings")]
	public class MainFormTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance per test, so every test gets its own Guid-named folder.
		/// </summary>
		string dir = Path.Combine(Path.GetTempPath(), "mla-main-" + Guid.NewGuid());
		/// <summary>
		/// Kept so that Dispose can restore it; if it was unset this is null, and setting null
		/// removes the variable again.
		/// </summary>
		string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
		McuStandIn.Mcu mcu;
		string address;
		/// <summary>
		/// Actions for the modal windows still to come, first in first out.
		/// </summary>
		Queue<Action<Form>> dialogs = new Queue<Action<Form>>();

		public MainFormTests()
		{
			Directory.CreateDirectory(dir);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
			StartBridge(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.xml"));
		}

		void StartBridge(string stateFile)
		{
			// A second call replaces the running bridge with one loaded from the new state file.
			if (mcu != null)
				mcu.Stop();
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			mcu = new McuStandIn.Mcu(stateFile);
			mcu.Start(port);
			// Serve runs on a background thread, so it cannot keep the test process alive.
			new Thread(mcu.Serve) { IsBackground = true }.Start();
			address = "127.0.0.1:" + port;
		}

		public void Dispose()
		{
			// Copied to a list first, because closing a form removes it from OpenForms during the
			// loop.
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				f.Close();
			mcu.Stop();
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
			Directory.Delete(dir, true);
		}

		static T Get<T>(object o, string field)
		{
			// Reads an instance field by name, public or not.
			return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		static void Call(object o, string handler)
		{
			// Calls a non-public event handler with a null sender and empty arguments, as if the
			// menu item had been clicked.
			o.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { null, EventArgs.Empty });
		}

		static void WaitUntil(Func<bool> done)
		{
			// At most 300 rounds of 50 ms, about 15 seconds, pumping messages each round; the
			// final assert fails the test if the condition never held.
			for (int i = 0; i < 300 && !done(); i++)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
			Assert.True(done());
		}

		// Each modal window that the handler opens (a dialog or a message box) is handed to the next action.
		void Answer(params Action<Form>[] actions)
		{
			foreach (Action<Form> a in actions)
				dialogs.Enqueue(a);
			// Remembers the window last handled, so one still closing is not handed to the next
			// action.
			Form last = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			// The timer ticks on the UI thread while the handler's modal loop pumps messages, so
			// each dialog is found while its handler is still waiting in it.
			timer.Tick += delegate
			{
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.Visible && x != last);
				if (f == null)
					return;
				last = f;
				dialogs.Dequeue()(f);
				// The timer stops once every queued action has run.
				if (dialogs.Count == 0)
					timer.Stop();
			};
			timer.Start();
		}

		static Action<Form> Fill(params string[] labelsAndValues)
		{
			return d =>
			{
				// Labels and values come in pairs; Controls.Find matches the control's Name,
				// searches all children and takes the first match.
				for (int i = 0; i < labelsAndValues.Length; i += 2)
					d.Controls.Find(labelsAndValues[i], true)[0].Text = labelsAndValues[i + 1];
				Press(d, "OK");
			};
		}

		static void Press(Form d, string button)
		{
			// Looks only at buttons that sit directly inside the dialog's first control.
			d.Controls[0].Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
		}

		mainForm Open()
		{
			mainForm form = new mainForm(false);
			form.Show();
			Application.DoEvents();
			return form;
		}

		// A saved bridge on the stand-in; the window is returned once the conference's sites show.
		mainForm OpenWithBridge(out TreeNode conf, bool automatic = false, int sites = 2)
		{
			// The bridge is saved before the window opens, so the window picks it up as it loads;
			// automatic goes into the saved McuInfo.
			new MCULoginSettings().SaveMcu(new ArrayList { new McuInfo("Bridge", address, "admin", "admin", automatic) }, false);
			mainForm form = Open();
			TreeNodeCollection mcus = Get<TreeView>(form, "treeMcu").Nodes;
			// Waits until the bridge node holds exactly one conference and that conference holds
			// the expected number of sites.
			WaitUntil(() => mcus[0].Nodes.Count == 1 && mcus[0].Nodes[0].Nodes.Count == sites);
			conf = mcus[0].Nodes[0];
			return form;
		}

		string SettingsFile
		{
			get { return UserSettings.getUserDataPath() + "/MCULoginSettings.xml"; }
		}

		[Fact]
		public void BridgeAddedIsSavedAndComesBackWithThePasswordNotInPlainText()
		{
			mainForm form = Open();
			// Queued before the click, because the handler does not return until its dialog
			// closes.
			Answer(Fill("MCU name", "Bridge", "IP address[:port]", address, "Username", "admin", "Password", "admin"));
			Call(form, "addMcuMenuItem_Click");
			form.Close();

			string saved = File.ReadAllText(SettingsFile);
			Assert.Contains("<MCUIp>" + address + "</MCUIp>", saved);
			// The password must not be stored as plain element text.
			Assert.DoesNotContain(">admin</MCUPassword>", saved);
			form = Open();
			// A new window reads the saved file and connects to the bridge again.
			Assert.Equal("Bridge - Connected", Get<TreeView>(form, "treeMcu").Nodes[0].Text);
		}

		[Fact]
		public void EmptyIpAddressIsRefusedAndNothingSaved()
		{
			mainForm form = Open();
			string message = null;
			// Three modal windows in turn: the add dialog without an IP address, the message box
			// (its text read from msgbox_text), then the add dialog again, which is cancelled.
			Answer(Fill("MCU name", "Bridge", "Username", "admin", "Password", "admin"),
				box => { message = Get<string>(box, "msgbox_text"); box.Close(); },
				d => Press(d, "Cancel"));
			Call(form, "addMcuMenuItem_Click");

			Assert.Equal("IP address is required", message);
			Assert.Empty(Get<TreeView>(form, "treeMcu").Nodes);
			Assert.False(File.Exists(SettingsFile));
		}

		[Fact]
		public void ConferenceOfTheBridgeShowsWithItsSites()
		{
			TreeNode conf;
			OpenWithBridge(out conf);
			Assert.Equal("Bridge - Connected", conf.Parent.Text);
			Assert.Equal("Board meeting", conf.Text);
			Assert.Equal(new[] { "Lab (RPX 200)", "Desk (Standalone)" }, conf.Nodes.Cast<TreeNode>().Select(n => n.Text));
		}

		[Fact]
		public void SiteLayoutSavedAsTemplateLandsInTemplatesFile()
		{
			TreeNode conf;
			mainForm form = OpenWithBridge(out conf);
			Get<TreeView>(form, "treeMcu").SelectedNode = conf.Nodes[0];
			Call(form, "siteLayoutMenuItem_Click");
			layoutForm lab = Application.OpenForms.OfType<layoutForm>().Single();
			// the left screen of the room is Lab2: it is given Desk
			lab.layoutControls[0].view1x1.cbCells[0].SelectedItem = "Desk";
			lab.btnSaveClose.PerformClick();

			// With the conference node selected, the template saves the layouts of all of its
			// sites.
			Get<TreeView>(form, "treeMcu").SelectedNode = conf;
			Answer(Fill("Template name", "Board"));
			Call(form, "saveTemplateMenuItem_Click");

			XElement file = XElement.Load(UserSettings.getUserDataPath() + "/templates.xml");
			Assert.Equal("Board", (string)file.Element("template").Element("Template"));
			Assert.Equal(new[] { "Lab", "Desk" }, file.Elements("site").Select(s => (string)s.Element("Site")));
			// LayoutID links Lab2's party element to its partylayout element.
			string layoutID = (string)file.Elements("party").Single(p => (string)p.Element("Party") == "Lab2").Element("LayoutID");
			XElement layout = file.Elements("partylayout").Single(l => (string)l.Element("LayoutID") == layoutID);
			Assert.Equal("1x1", (string)layout.Element("ArrangementType"));
			Assert.Equal("Desk", (string)layout.Element("CellSource1"));
		}

		[Fact]
		public void ApplyingLayoutsSendsEachPartysLayoutToTheBridge()
		{
			TreeNode conf;
			mainForm form = OpenWithBridge(out conf);
			Get<TreeView>(form, "treeMcu").SelectedNode = conf;
			Call(form, "applyMenuItem_Click");

			// each screen shows the other site's parties only
			Dictionary<string, string> shown = Shown();
			// Desk sees Lab's parties 1 and 2, and both Lab screens see Desk's party 3.
			Assert.Equal("1 2", shown["Desk"]);
			Assert.Equal("3", shown["Lab"]);
		}

		// The parties that each site's screens show, read back from the stand-in by a client of its own.
		Dictionary<string, string> Shown()
		{
			RmxApi.RmxApi api = new RmxApi.RmxApi { mcuAddress = address, username = "admin", password = "admin" };
			Dictionary<string, string> shown = null;
			// Maps each site name to its parties' distinct positive forced IDs, sorted and joined
			// by spaces: Desk showing Lab's parties 1 and 2 gives "1 2".
			api.OnTelepresenceConfEvent += (s, e) => shown = e.Conf.sites.ToDictionary(site => site.name, site => string.Join(" ",
				site.partyInfo.Take(site.numParties).SelectMany(p => p.LayoutInfo.forceIDs ?? new int[0]).Where(id => id > 0).Distinct().OrderBy(id => id)));
			string reason;
			Assert.True(api.Connect(out reason), reason);
			try
			{
				// Waits for the first conference event; Disconnect sits in finally so that a
				// timeout still disconnects the client.
				WaitUntil(() => shown != null);
			}
			finally
			{
				api.Disconnect();
			}
			return shown;
		}

		// A room-switch conference: the three-screen room Wall, the two-screen room Lab that holds
		// the speaker (party 4) and the one-screen party Desk.
		void OpenRoomSwitch(string manageLayoutsInternally, out StringWriter log)
		{
			string state = Path.Combine(dir, "roomswitch.xml");
			// Party 4 (Lab1) is the speaker, and manageLayoutsInternally comes from the caller.
			File.WriteAllText(state, "<MCU user='admin' password='admin' product='BRIDGE1' version='7.6.0.165'>"
				+ "<CONF id='1' name='Board' telepresence='true' speaker='4' tpConfig='yes' tpLayout='room_switch' manageLayoutsInternally='" + manageLayoutsInternally + "'>"
				+ "<PARTY id='1' name='Wall1' mode='tpx'/><PARTY id='2' name='Wall2' mode='tpx'/><PARTY id='3' name='Wall3' mode='tpx'/>"
				+ "<PARTY id='4' name='Lab1' mode='rpx'/><PARTY id='5' name='Lab2' mode='rpx'/><PARTY id='6' name='Desk' mode='none'/></CONF></MCU>");
			StartBridge(state);
			log = new StringWriter();
			mcu.Log = TextWriter.Synchronized(log);
			TreeNode conf;
			// Automatic connection, and three sites to wait for.
			OpenWithBridge(out conf, true, 3);
		}

		[Fact]
		public void RoomSwitchConferenceGetsTheSpeakingRoomsLayoutsByItself()
		{
			StringWriter log;
			OpenRoomSwitch("false", out log);
			// Waits until the bridge log shows a layout request that succeeded.
			WaitUntil(() => log.ToString().Contains("SET_PARTY_VIDEO_LAYOUT_EX: 0 Status OK"));

			Dictionary<string, string> shown = Shown();
			// Desk and the Wall screens show the speaking room Lab, parties 4 and 5.
			Assert.Equal("4 5", shown["Desk"]);
			Assert.Equal("4 5", shown["Wall"]);
		}

		[Fact]
		public void ConferenceThatTheBridgeLaysOutGetsNoLayouts()
		{
			StringWriter log;
			OpenRoomSwitch("true", out log);
			// Checked once the three sites show: no layout request may reach the bridge's log.
			Assert.DoesNotContain("SET_PARTY_VIDEO_LAYOUT_EX", log.ToString());
		}

		[Fact]
		public void DumpLayoutsToHtmlWritesATablePerRoomTypeAndEnds()
		{
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MultipointLayoutApplication.exe");
			// Runs the program under mono with the dumplayoutstohtml argument; the page is then
			// read from dir, the working folder.
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" dumplayoutstohtml") { UseShellExecute = false, WorkingDirectory = dir };
			// a temp folder of its own, so that no other copy's lock stops it
			start.EnvironmentVariables["TMPDIR"] = dir;
			Process p = Process.Start(start);
			// Waits at most 60 seconds for the program to exit on its own.
			Assert.True(p.WaitForExit(60000));

			string page = File.ReadAllText(Path.Combine(dir, "MLA_auto_layouts.htm"));
			foreach (string room in new[] { "400", "200", "HDX", "TPX 300", "TPX 100", "CTS 3000", "CTS 1000" })
				Assert.Contains("<p>VARS, single " + room + "</p>\n<table frame=\"border\">", page.Replace("\r", ""));
		}
	}
}
