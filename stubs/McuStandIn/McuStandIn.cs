// Stand-in for the video bridge (MCU) that RmxApi (RmxApi.cs) talks to in XML over HTTP; none can be
// had here. Usage: McuStandIn.exe PORT STATEFILE. It listens on http://127.0.0.1:PORT/ (plain HTTP), holds
// the login and the conferences of STATEFILE (see sample.xml beside this file), answers every transaction
// RmxApi builds from that state and changes the state as the requests ask. Each change raises the object
// token of the conference list or of the conference, so a poll with an older token gets the news.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using Ionic.Zlib;

namespace McuStandIn
{
	/// <summary>
	/// Main builds an Mcu from the state file, starts the listener and runs Serve, which hands each
	/// request to Answer until the listener is closed. Answer reads the transaction and its action,
	/// builds the matching RESPONSE_ document and lets Do fill its ACTION body. An McuError thrown
	/// in Do becomes the RETURN_STATUS ID and description and drops the body; any other exception
	/// gives HTTP 400. Every transaction other than the TRANS_MCU ones needs an MCU_USER_TOKEN
	/// handed out by LOGIN. Conferences and parties record the token at which they were added and
	/// deleted, so a GET lists as deleted only those added at or before the caller's token and
	/// removed after it.
	/// </summary>
	public class Party
	{
		public int ID, Added, Deleted;
		public string Name, Mode, Status, Attending, Content, LayoutType, Rate;
		public XmlElement Force;
	}

	public class Conf
	{
		public int ID, Token, Added, Deleted, Speaker = -1;
		public string Name, Display, Telepresence, TpConfig, TpLayout, ManageLayouts;
		public List<Party> Parties = new List<Party>(), Gone = new List<Party>();
	}

	public class McuError : Exception
	{
		public int ID;
		public McuError(int id, string text) : base(text) { ID = id; }
	}

	public class Mcu
	{
		public TextWriter Log;
		XmlDocument doc = new XmlDocument();
		string user, password, product, version;
		List<Conf> confs = new List<Conf>(), gone = new List<Conf>();
		int listToken = 1, nextConfID = 1, logins;
		Dictionary<string, bool> sessions = new Dictionary<string, bool>(); // MCU_USER_TOKEN -> compression asked
		HttpListener listener = new HttpListener();

		public static void Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: McuStandIn.exe PORT STATEFILE");
				Environment.Exit(2);
			}
			Mcu mcu = new Mcu(args[1]);
			mcu.Log = Console.Out;
			mcu.Start(int.Parse(args[0]));
			Console.WriteLine("MCU stand-in listening on http://127.0.0.1:" + args[0] + "/");
			mcu.Serve();
		}

		public Mcu(string stateFile)
		{
			XmlDocument file = new XmlDocument();
			file.Load(stateFile);
			XmlElement m = file.DocumentElement;
			user = m.GetAttribute("user");
			password = m.GetAttribute("password");
			product = m.GetAttribute("product");
			version = m.GetAttribute("version");
			foreach (XmlElement ce in m.SelectNodes("CONF"))
			{
				Conf c = NewConf(ce, ce.GetAttribute("name"), Attr(ce, "display", ce.GetAttribute("name")));
				c.Telepresence = Attr(ce, "telepresence", "false");
				c.Speaker = int.Parse(Attr(ce, "speaker", "-1"));
				foreach (XmlElement pe in ce.SelectNodes("PARTY"))
					NewParty(c, pe, pe.GetAttribute("name"), Attr(pe, "mode", "none"));
			}
		}

		public void Start(int port)
		{
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		public void Serve()
		{
			while (true)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); }
				catch (Exception) { return; } // listener closed
				try { Answer(ctx); }
				catch (Exception e)
				{
					if (Log != null) Log.WriteLine(e);
					ctx.Response.StatusCode = 400;
					ctx.Response.Close();
				}
			}
		}

		void Answer(HttpListenerContext ctx)
		{
			XmlDocument req = new XmlDocument();
			req.Load(ctx.Request.InputStream);
			XmlElement trans = req.DocumentElement;
			XmlElement act = (XmlElement)trans.SelectSingleNode("ACTION/*");
			string userToken = Text(trans, "TRANS_COMMON_PARAMS/MCU_USER_TOKEN");
			bool zip; // replies go compressed to a session whose login asked for it
			sessions.TryGetValue(userToken, out zip);

			XmlDocument resp = new XmlDocument();
			XmlElement root = Add(resp, "RESPONSE_" + trans.Name);
			XmlElement status = Add(root, "RETURN_STATUS");
			XmlElement body = Add(Add(root, "ACTION"), act.Name);
			int id = 0;
			string text = "Status OK";
			try
			{
				Do(trans.Name + " " + act.Name, act, body, userToken);
			}
			catch (McuError e)
			{
				id = e.ID;
				text = e.Message;
				body.ParentNode.RemoveChild(body);
			}
			Add(status, "ID", id);
			Add(status, "DESCRIPTION", text);
			Add(status, "MESSAGE_ID", Text(trans, "TRANS_COMMON_PARAMS/MESSAGE_ID"));
			if (Log != null) Log.WriteLine(trans.Name + " " + act.Name + ": " + id + " " + text);

			byte[] bytes = Encoding.UTF8.GetBytes(resp.OuterXml);
			if (zip)
			{
				// zlib data, labelled with the word RmxApi's SendReqGetResp looks for
				bytes = ZlibStream.CompressBuffer(bytes);
				ctx.Response.AddHeader("Content-Encoding", "zip");
			}
			ctx.Response.ContentType = "text/xml";
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}

		void Do(string what, XmlElement a, XmlElement r, string userToken)
		{
			Conf c;
			Party p;
			int since;
			if (!what.StartsWith("TRANS_MCU ") && !sessions.ContainsKey(userToken))
				throw new McuError(65561, "Session authentication failed"); // no login holds this token
			switch (what)
			{
				case "TRANS_MCU LOGIN":
					if (Text(a, "USER_NAME") != user || Text(a, "PASSWORD") != password)
						throw new McuError(7003, "Wrong user name or password");
					logins++;
					sessions[(1000 + logins).ToString()] = Text(a, "COMPRESSION") == "true";
					Add(r, "MCU_TOKEN", logins);
					Add(r, "MCU_USER_TOKEN", 1000 + logins);
					Add(r, "PRODUCT_TYPE", product);
					XmlElement v = Add(Add(r, "VERSION_LIST"), "MCU_VERSION");
					string[] parts = version.Split('.'), names = { "MAIN", "MAJOR", "MINOR", "INTERNAL" };
					for (int i = 0; i < names.Length && i < parts.Length; i++)
						Add(v, names[i], parts[i]);
					break;
				case "TRANS_MCU LOGOUT":
					sessions.Remove(userToken);
					break;
				case "TRANS_CONF_LIST GET_LS":
					since = int.Parse(Text(a, "OBJ_TOKEN"));
					XmlElement ls = Add(r, "CONF_SUMMARY_LS");
					Add(ls, "OBJ_TOKEN", listToken);
					Add(ls, "CHANGED", since != listToken ? "true" : "false");
					if (since == listToken) break;
					foreach (Conf x in confs)
					{
						XmlElement s = Add(ls, "CONF_SUMMARY");
						Add(s, "NAME", x.Name);
						Add(s, "ID", x.ID);
						Add(s, "DISPLAY_NAME", x.Display);
						Add(s, "IS_TELEPRESENCE_MODE", x.Telepresence);
					}
					XmlElement dl = Add(ls, "DELETED_CONF_LIST");
					foreach (Conf x in gone)
						if (x.Added <= since && since < x.Deleted) Add(dl, "ID", x.ID);
					break;
				case "TRANS_CONF_2 GET":
					c = FindConf(a, "ID");
					since = int.Parse(Text(a, "OBJ_TOKEN"));
					XmlElement ce = Add(r, "CONFERENCE");
					Add(ce, "OBJ_TOKEN", c.Token);
					if (since == c.Token) break;
					Add(ce, "ID", c.ID);
					Add(ce, "AUDIO_SOURCE_ID", c.Speaker);
					XmlElement res = Add(ce, "RESERVATION");
					Add(res, "TELEPRESENCE_MODE_CONFIGURATION", c.TpConfig);
					Add(res, "TELEPRESENCE_LAYOUT_MODE", c.TpLayout);
					Add(ce, "MANAGE_TELEPRESENCE_LAYOUTS_INTERNALLY", c.ManageLayouts);
					XmlElement ol = Add(ce, "ONGOING_PARTY_LIST");
					foreach (Party x in c.Parties) Ongoing(ol, x);
					XmlElement dp = Add(ce, "DELETED_PARTIES");
					foreach (Party x in c.Gone)
						if (x.Added <= since && since < x.Deleted) Add(dp, "PARTY_ID", x.ID);
					break;
				case "TRANS_CONF_2 TERMINATE_CONF":
					c = FindConf(a, "ID");
					confs.Remove(c);
					gone.Add(c);
					c.Deleted = ++listToken;
					break;
				case "TRANS_CONF_2 DELETE_PARTY":
					c = FindConf(a, "ID");
					p = FindParty(c, a);
					c.Parties.Remove(p);
					c.Gone.Add(p);
					p.Deleted = ++c.Token;
					break;
				case "TRANS_PARTY GET":
					c = FindConf(a, "CONF_ID");
					p = FindParty(c, a);
					XmlElement ch = Add(Add(Ongoing(r, p), "IP_MONITOR_CHANNELS"), "IP_MONITOR_CHANNEL");
					XmlElement bp = Add(Add(Add(Add(ch, "ADVANCED_VIDEO_IN"), "ADVANCED_VIDEO_PARAM"), "GLOBAL_PARAM"), "BASIC_PARAM");
					Add(bp, "CHANNEL_TYPE", "video_in");
					Add(bp, "BIT_RATE", VideoMember(p) ? p.Rate : "0");
					break;
				case "TRANS_RES_1 START":
					XmlElement rv = (XmlElement)a.SelectSingleNode("RESERVATION");
					listToken++;
					c = NewConf(rv, Text(rv, "NAME"), Text(rv, "DISPLAY_NAME"));
					c.Telepresence = "false";
					foreach (XmlElement pe in rv.SelectNodes("PARTY_LIST/PARTY"))
						if (NewParty(c, pe, Text(pe, "NAME"), Text(pe, "TELEPRESENCE_MODE")).Mode != "none")
							c.Telepresence = "true";
					Add(Add(r, "RESERVATION"), "ID", c.ID);
					break;
				case "TRANS_CONF_1 ADD_PARTY":
					c = FindConf(a, "ID");
					XmlElement ap = (XmlElement)a.SelectSingleNode("PARTY");
					c.Token++;
					NewParty(c, ap, Text(ap, "NAME"), Text(ap, "TELEPRESENCE_MODE"));
					break;
				case "TRANS_CONF_1 SET_PARTY_VIDEO_LAYOUT_EX":
					c = FindConf(a, "ID");
					p = FindParty(c, a);
					p.LayoutType = Text(a, "LAYOUT_TYPE");
					p.Force = (XmlElement)doc.ImportNode(a.SelectSingleNode("FORCE"), true);
					c.Token++;
					break;
				default:
					throw new McuError(1, "Unknown transaction " + what);
			}
		}

		// a conference from the state file (attributes) or from a START request's RESERVATION (elements)
		Conf NewConf(XmlElement e, string name, string display)
		{
			Conf c = new Conf();
			c.ID = int.Parse(Attr(e, "id", nextConfID.ToString()));
			nextConfID = Math.Max(nextConfID, c.ID + 1);
			c.Name = name;
			c.Display = display;
			c.TpConfig = e.GetAttribute("tpConfig");
			c.TpLayout = e.GetAttribute("tpLayout");
			c.ManageLayouts = Attr(e, "manageLayoutsInternally", "false");
			c.Added = listToken;
			c.Token = 1;
			confs.Add(c);
			return c;
		}

		// a party from the state file (attributes) or from a request's PARTY: a dialled party answers and joins
		Party NewParty(Conf c, XmlElement e, string name, string mode)
		{
			Party p = new Party();
			int next = 1;
			foreach (Party x in c.Parties) next = Math.Max(next, x.ID + 1);
			foreach (Party x in c.Gone) next = Math.Max(next, x.ID + 1);
			p.ID = int.Parse(Attr(e, "id", next.ToString()));
			p.Name = name;
			p.Mode = mode;
			p.Status = Attr(e, "status", "connected");
			p.Attending = Attr(e, "attending", "inconf");
			p.Content = Attr(e, "content", "video");
			p.Rate = Attr(e, "rate", "1920");
			p.LayoutType = Attr(e, "layoutType", "conference");
			p.Force = doc.CreateElement("FORCE");
			Add(p.Force, "LAYOUT", Attr(e, "layout", "1x1"));
			p.Added = c.Token;
			c.Parties.Add(p);
			return p;
		}

		XmlElement Ongoing(XmlElement parent, Party p)
		{
			XmlElement o = Add(parent, "ONGOING_PARTY");
			XmlElement pe = Add(o, "PARTY");
			Add(pe, "NAME", p.Name);
			Add(pe, "ID", p.ID);
			Add(pe, "TELEPRESENCE_MODE", p.Mode);
			Add(pe, "CALL_CONTENT", p.Content);
			Add(pe, "LAYOUT_TYPE", p.LayoutType);
			Add(Add(o, "ONGOING_PARTY_STATUS"), "DESCRIPTION", p.Status);
			Add(o, "ATTENDING_STATE", p.Attending);
			Add(o, "VIDEO_MEMBER", VideoMember(p) ? "true" : "false");
			o.AppendChild(parent.OwnerDocument.ImportNode(p.Force, true));
			return o;
		}

		static bool VideoMember(Party p)
		{
			return p.Status == "connected" && p.Content != "voice";
		}

		Conf FindConf(XmlElement a, string idName)
		{
			int id = int.Parse(Text(a, idName));
			Conf c = confs.Find(x => x.ID == id);
			if (c == null) throw new McuError(1, "Conference " + id + " not found");
			return c;
		}

		static Party FindParty(Conf c, XmlElement a)
		{
			int id = int.Parse(Text(a, "PARTY_ID"));
			Party p = c.Parties.Find(x => x.ID == id);
			if (p == null) throw new McuError(1, "Party " + id + " not found");
			return p;
		}

		static string Attr(XmlElement e, string name, string dflt)
		{
			return e.HasAttribute(name) ? e.GetAttribute(name) : dflt;
		}

		static string Text(XmlNode n, string path)
		{
			XmlNode t = n.SelectSingleNode(path);
			return t == null ? "" : t.InnerText;
		}

		static XmlElement Add(XmlNode parent, string name, object text = null)
		{
			XmlElement e = (parent as XmlDocument ?? parent.OwnerDocument).CreateElement(name);
			if (text != null) e.InnerText = text.ToString();
			parent.AppendChild(e);
			return e;
		}
	}
}
