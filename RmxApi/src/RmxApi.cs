/*
 * Drives a conferencing bridge (MCU) by posting XML transactions over HTTP or HTTPS and reading
 * XML replies, and keeps a local conference list in step with it by polling. A LOGIN exchange
 * stores the bridge's tokens in mcuInfo, and BuildCommonRequest stamps them, with a rising message
 * ID, onto every later request. SendReqGetResp is the one path for all traffic: it posts the
 * document, decompresses and parses the reply, checks RETURN_STATUS, and logs in again once when
 * the session is reported expired. One System.Threading.Timer runs confListTimerCB, which polls
 * conferences while connected and retries the login while retrying. Transport failures surface as
 * MCUCommException, which the timer treats as a lost connection; changes reach consumers through
 * the events raised by the fire methods.
 */
using System;
using System.Collections;
using System.Net;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Diagnostics;
using System.Runtime.Serialization;

using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Ionic.Zlib;
using System.Windows.Forms;

namespace RmxApi
{
	/// <summary>
	/// Summary description for RmxApi.
	/// </summary>
    public class RmxApi
	{
		/// <summary>
		/// Log categories passed to TraceLine: the one-argument TraceLine writes to LOG_GENERAL,
		/// per-request tracing uses LOG_DEBUG, and telepresence event tracing uses LOG_VERBOSE.
		/// </summary>
		public const string LOG_GENERAL = "General";
		public const string LOG_VERBOSE = "McuApiVerbose";
		public const string LOG_DEBUG = "McuApiDebug";

		/// <summary>
		/// Raised by SendReqGetResp once for the request and once for the response, only while
		/// SaveXmlTransactions is on; the documents themselves go into listXML.
		/// </summary>
		public event transXmlEvent OnTransXmlEvent;
		public delegate void transXmlEvent(object sender, transXmlEventArgs ev);

		/// <summary>
		/// Raised with true after each successful login and with false when polling hits an
		/// MCUCommException; Disconnect raises nothing.
		/// </summary>
		public event connectionEvent OnConnectionEvent;
		public delegate void connectionEvent(object sender, connectionEventArgs ev);

		public event confEvent OnConfEvent;
		public delegate void confEvent(object sender, ConfEventArgs ev);
		public event telepresenceConfEvent OnTelepresenceConfEvent;
		public delegate void telepresenceConfEvent(object sender, TelepresenceConfEventArgs ev);

		public event confListEvent OnConfListEvent;
		public delegate void confListEvent(object sender, ConfListEventArgs ev);

		public event confDeletedEvent OnConfDeletedEvent;
		public delegate void confDeletedEvent(object sender, ConfDeletedEventArgs ev);

		//a web exception will be caught and translated to one of these
		[Serializable]
		public class MCUCommException : Exception 
		{
			public MCUCommException()  : base() {}
			public MCUCommException(string message) : base(message) {}
			public MCUCommException(string message, Exception inner) : base(message, inner) {}
			protected MCUCommException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		}

		/// <summary>
		/// Carries only the root element name of the logged document, for example "TRANS_MCU" for a
		/// login request.
		/// </summary>
		public class transXmlEventArgs : EventArgs
		{
			private string _name;

			public transXmlEventArgs(string name)
			{
				_name = name;
			}

			public string Name
			{
				get { return _name; }
			}

		}

		public class connectionEventArgs : EventArgs
		{
			private bool _connected;

			public connectionEventArgs(bool connected)
			{
				_connected = connected;
			}

			public bool Connected
			{
				get { return _connected; }
			}
		}

		/// <summary>
		/// Flags describing one conference update; several can be true at once, and the Conference
		/// object is passed as is.
		/// </summary>
		public class ConfEventArgs : EventArgs
		{
			private Conference _conf;
			private bool _partyAdded;
			private bool _partyRemoved;
			private bool _connectionChanged;
			private bool _layoutChanged;
			private bool _speakerChanged;
			private bool _partyNameChanged;
			private bool _telepresenseModeChanged;

			public ConfEventArgs(Conference conf, bool partyAdded, bool partyRemoved, 
				bool connectionChanged, bool layoutChanged, 
				bool speakerChanged, bool partyNameChanged,
				bool telepresenseModeChanged)
			{
				_conf = conf;
				_partyAdded = partyAdded;
				_partyRemoved = partyRemoved;
				_connectionChanged = connectionChanged;
				_layoutChanged = layoutChanged;
				_speakerChanged = speakerChanged;
				_partyNameChanged = partyNameChanged;
				_telepresenseModeChanged = telepresenseModeChanged;
			}

			public Conference Conf
			{
				get { return _conf; }
			}

			public bool PartyAdded
			{
				get { return _partyAdded; }
			}

			public bool PartyRemoved
			{
				get { return _partyRemoved; }
			}

			public bool ConnectionChanged
			{
				get { return _connectionChanged; }
			}

			public bool LayoutChanged
			{
				get { return _layoutChanged; }
			}

			public bool SpeakerChanged
			{
				get { return _speakerChanged; }
			}

			public bool PartyNameChanged
			{
				get { return _partyNameChanged;	}
			}

			public bool TelepresenseModeChanged
			{
				get { return _telepresenseModeChanged; }
			}
		}

		/// <summary>
		/// Same flags as ConfEventArgs but for an autoConf; the last flag is exposed as
		/// ActiveCascadeLinkChanged, and MajorChange combines the flags.
		/// </summary>
		public class TelepresenceConfEventArgs : EventArgs
		{
			private autoConf _conf;
			private bool _partyAdded;
			private bool _partyRemoved;
			private bool _connectionChanged;
			private bool _layoutChanged;
			private bool _speakerChanged;
			private bool _partyNameChanged;
			private bool _telepresenseModeChanged;

			public TelepresenceConfEventArgs(autoConf conf, bool partyAdded, bool partyRemoved, 
				bool connectionChanged, bool layoutChanged, 
				bool speakerChanged, bool partyNameChanged, 
				bool telepresenseModeChanged)
			{
				_conf = conf;
				_partyAdded = partyAdded;
				_partyRemoved = partyRemoved;
				_connectionChanged = connectionChanged;
				_layoutChanged = layoutChanged;
				_speakerChanged = speakerChanged;
				_partyNameChanged = partyNameChanged;
				_telepresenseModeChanged = telepresenseModeChanged;
			}

			public bool PartyAdded
			{
				get { return _partyAdded; }
			}

			public bool PartyRemoved
			{
				get { return _partyRemoved; }
			}

			public bool ConnectionChanged
			{
				get { return _connectionChanged; }
			}

			public bool LayoutChanged
			{
				get { return _layoutChanged; }
			}

			public bool SpeakerChanged
			{
				get { return _speakerChanged; }
			}

			public bool PartyNameChanged
			{
				get { return _partyNameChanged;	}
			}

			/// <summary>
			/// Returns the value passed as telepresenseModeChanged to the constructor.
			/// </summary>
			public bool ActiveCascadeLinkChanged
			{
				get { return _telepresenseModeChanged; }
			}

			/// <summary>
			/// True when a party was added, removed, renamed or changed connection, or the last
			/// flag is set; layout and speaker changes alone give false. Example: only
			/// layoutChanged and speakerChanged true gives false.
			/// </summary>
			public bool MajorChange
			{
				get { return _partyAdded || _partyRemoved || _connectionChanged || _partyNameChanged || _telepresenseModeChanged ; }
			}

			public autoConf Conf
			{
				get { return _conf; }
			}
		}

		public class ConfListEventArgs : EventArgs
		{
			private ConferenceList _conflist;

			public ConfListEventArgs(ConferenceList confList)
			{
				_conflist = confList;
			}

			public ConferenceList confList
			{
				get { return _conflist; }
			}
		}
		
		public class ConfDeletedEventArgs : EventArgs
		{
			private Conference _deletedConf;

			public ConfDeletedEventArgs(Conference deletedConf)
			{
				_deletedConf = deletedConf;
			}

			public Conference deletedConf
			{
				get { return _deletedConf; }
			}

		}
		

		// count number of commands used for message ID elements
		private int messageID = 1;

		/// <summary>
		/// Public conference list; its api back-reference is set in the constructor, and it is
		/// cleared on each fresh connect and, through ClearList, when polling loses the bridge.
		/// </summary>
		public ConferenceList confList = new ConferenceList();
		/// <summary>
		/// Change token for the conference list: -1 means none is known yet. GET_LS sends it as
		/// OBJ_TOKEN and GetConferenceList replaces it with the token the bridge returns, e.g. -1
		/// is sent first, 12 comes back, and the next poll sends 12.
		/// </summary>
		private int confListToken = -1;
		/// <summary>
		/// One timer serves both polling and reconnecting; confListTimerCB stops it on entry and
		/// re-arms it with the interval that fits the new connection state.
		/// </summary>
		System.Threading.Timer confListTimer;
		int confListPeriod = 3000; // 3 secs
		int retryPeriod = 30000;  // 30 secs
		// MCU communication timeout in millisecs
		private int commTimeout = 10000;
		/// <summary>
		/// Milliseconds, applied as HttpWebRequest.Timeout when each request is created, so a
		/// change affects only later requests.
		/// </summary>
		public int CommTimeout 
		{
			get { return commTimeout; }
			set { commTimeout = value; }
		}

		/// <summary>
		/// Counts consecutive failed logins; only the first failure is written as a critical log
		/// entry, and a success resets it to 0.
		/// </summary>
		private int retryCount;
		private bool autoReconnect;
		/// <summary>
		/// When true, a failed Connect or a communication failure during polling switches to the
		/// retrying state and the timer tries to log in again every retryPeriod.
		/// </summary>
		public bool AutoReconnect 
		{
			get { return autoReconnect; }
			set { autoReconnect = value; }
		}

		// mcu info
		private struct McuInfo
		{
			/// <summary>
			/// Session tokens returned by LOGIN, copied into every request's TRANS_COMMON_PARAMS,
			/// plus the product type and a version string of the form MAIN.MAJOR.MINOR.INTERNAL.
			/// </summary>
			public int McuIdToken;
			public int McuUsrToken;
			public string McuVersion;
			public string McuType;
		}
		/// <summary>
		/// Live session data; previousMcuInfo is a copy saved when polling fails, restored if a
		/// later login succeeds but its details cannot be parsed.
		/// </summary>
		private McuInfo mcuInfo;
		private McuInfo previousMcuInfo;

		public string McuType
		{
			get { return mcuInfo.McuType; }
		}

		/// <summary>
		/// Set while SendReqGetResp re-logs in after an expired session, so ConnectInternal keeps
		/// the conference list and timer and a second expiry throws instead of recursing.
		/// </summary>
		bool reAuthenticating = false;
		/// <summary>
		/// disconnected: idle and timer stopped; connected: tokens valid and polling; retrying: the
		/// timer is attempting new logins.
		/// </summary>
		public enum connectionState
		{
			disconnected = 0,
			connected = 1,
			retrying = 2
		}
		connectionState connState;
		public connectionState ConnectionState
		{
			get { return connState; }
		}

		/// <summary>
		/// Bridge host, optionally followed by ":port"; it is appended to httpAddress to form the
		/// request URL, and the port is stripped for the LOGIN IP element.
		/// </summary>
		public string mcuAddress;
		/// <summary>
		/// Scheme prefix for every request; it starts as https and SendReqGetResp flips it between
		/// http and https when opening the request stream fails, and the new value stays for later
		/// requests.
		/// </summary>
		public string httpAddress = "https://";
		/// <summary>
		/// Every certificate from the current user's personal store, read once in the constructor
		/// and attached to each HTTPS request.
		/// </summary>
		public X509Certificate2Collection AllPersonalcertificates;
		public string username;
		public string password;

		public bool bLogXmlTrans = false;
		/// <summary>
		/// Request and response XmlDocuments collected by SendReqGetResp while SaveXmlTransactions
		/// is on.
		/// </summary>
		public ArrayList listXML;
		private bool saveXmlTransactions;
		public bool SaveXmlTransactions
		{
			get { return saveXmlTransactions; }
			set { saveXmlTransactions = value; }
		}

		/// <summary>
		/// Serializes Disconnect with the timer callback so a logout and a poll or reconnect never
		/// run at the same time.
		/// </summary>
		private object disconnectMutex = new object();
		private SiteManager siteManager;

		public RmxApi()
		{
			listXML = new ArrayList();
			confList.api = this;

			// The timer is created stopped (infinite due time); it only runs once a login succeeds
			// or a failed Connect with AutoReconnect arms it.
			confListTimer = new System.Threading.Timer(confListTimerCB, null, Timeout.Infinite, confListPeriod);
			siteManager = new SiteManager(this);

			mcuInfo = new McuInfo();

			X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
			store.Open(OpenFlags.ReadOnly);
			AllPersonalcertificates = store.Certificates;
			store.Close();

			initForNextConnect();

			// Gives each instance its own number from the static counter; TraceLine writes it
			// after the address to tell instances apart in the log.
			thisId = id + 1;
			id = thisId;

		}

		/// <summary>
		/// Clears the session tokens and version data so the LOGIN request carries fresh zero
		/// tokens, forgets the list token, and empties the conference list.
		/// </summary>
		void initForNextConnect()
		{
			mcuInfo.McuIdToken = 0;
			mcuInfo.McuUsrToken = 0;
			mcuInfo.McuVersion = "";
			mcuInfo.McuType = "";
			confListToken = -1;

			confList.Clear();
		}

		/// <summary>
		/// Public login: on failure with AutoReconnect it does not report back later; it switches
		/// to retrying and lets the timer call ConnectInternal every retryPeriod.
		/// </summary>
		public bool Connect(out string reasonText)
		{
			bool success = ConnectInternal(out reasonText);
			if (!success && autoReconnect)
			{
				connState = connectionState.retrying;
				confListTimer.Change(retryPeriod, retryPeriod);
			}
			return success;
		}

		/// <summary>
		/// Sends LOGIN and, on success, records the tokens and product data, raises the connection
		/// event and starts polling; on failure it sets disconnected and counts the attempt.
		/// reasonText carries the bridge's description or the exception message.
		/// </summary>
		private bool ConnectInternal(out string reasonText)
		{
			bool success = false;     // overall success: from server? or file gather?
			XmlDocument req;
			XmlElement respElem = null;

			// A second call while connected does nothing; the re-login in SendReqGetResp sets
			// retrying first so it gets past this check.
			if (connState == connectionState.connected)
			{
				reasonText = "already connected";
				return true;
			}

			// During a re-login the conference list and its token survive, so polling resumes
			// without rebuilding the list.
			if (!reAuthenticating) initForNextConnect();

			BuildLoginRequest(out req);

			// initiate login attempt with the server, and parse the result
			TraceLine("connecting...");
			string reason;
			try
			{
				success = SendReqGetResp(req, out respElem, out reason);

				//special case
				string id = GetTextElement(respElem, "RETURN_STATUS//ID");
				// A return status ID of "7000" is also taken as a successful login, overriding
				// what SendReqGetResp returned.
				if(id.Equals("7000"))
				{
					success = true;
					reason = "ok";
				}
			}
			catch (MCUCommException ex)
			{
				reason = ex.Message;
			}
			
			if (success)
			{
				connState = connectionState.connected;
				retryCount = 0;
				Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write("Successfully connected to MCU " + mcuAddress,
					"Information" //category
					, 0 //priority
					, 0 //event id
					, TraceEventType.Information);

				// get interesting data from the response
				try
				{
					// Token and product parsing throws if an element is missing; the catch then
					// restores the saved previousMcuInfo while the login itself still counts as
					// successful.
					mcuInfo.McuIdToken = int.Parse(respElem.SelectSingleNode("ACTION//LOGIN//MCU_TOKEN").InnerText);
					mcuInfo.McuUsrToken = int.Parse(respElem.SelectSingleNode("ACTION//LOGIN//MCU_USER_TOKEN").InnerText);
					mcuInfo.McuType = respElem.SelectSingleNode("ACTION//LOGIN//PRODUCT_TYPE").InnerText;
					mcuInfo.McuVersion = GetTextElement(respElem, "ACTION//LOGIN//VERSION_LIST//MCU_VERSION//MAIN") + ".";
					mcuInfo.McuVersion += GetTextElement(respElem, "ACTION//LOGIN//VERSION_LIST//MCU_VERSION//MAJOR") + ".";
					mcuInfo.McuVersion += GetTextElement(respElem, "ACTION//LOGIN//VERSION_LIST//MCU_VERSION//MINOR") + ".";
					mcuInfo.McuVersion += GetTextElement(respElem, "ACTION//LOGIN//VERSION_LIST//MCU_VERSION//INTERNAL");
				}
				catch (System.Exception)
				{
					// non-essential
					// if we got here then the login succeeded, but this stuff failed. 

					// keep prev data if init of new data failed

					mcuInfo = previousMcuInfo;
				}

				TraceLine("MCU type: " + mcuInfo.McuType + " version: " + mcuInfo.McuVersion);

				// Forces the next GET_LS to ask for the full list again.
				confListToken = -1;
				fireConnectionEvent(success);
				// A re-login leaves the timer alone because the request that triggered it is still
				// in flight; a normal login schedules the first poll after 100 ms.
				if (!reAuthenticating)
				{
					// start the timer proc
					confListTimer.Change(100, confListPeriod);
				}
			}
			else
			{
				connState = connectionState.disconnected;
				retryCount++;
				if (retryCount == 1)
				{
					Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write("Failed to connect to MCU " + mcuAddress + ": " + reason,
						"Critical" //category
						, 100 //priority
						, 1 //event id
						, TraceEventType.Critical);
				}
				else
				{
					TraceLine("Failed to connect to MCU " + mcuAddress + ": " + reason);
				}
			}

			reasonText = reason;
			return success;
		}

		/// <summary>
		/// Sends LOGOUT when connected and stops polling or retrying; returns the logout result
		/// when connected, otherwise true. Tokens are not cleared here but at the next Connect.
		/// </summary>
		public bool Disconnect()
		{
			// avoid dups: I think this happens from the conf list timer if disconnect coincides with a comm failure
			bool success = true;

			lock (disconnectMutex)
			{
			  if (connState == connectionState.connected)
			  {
				  // "logout" 
				  XmlDocument req = new XmlDocument();
				  string reason;
				  try
				  {
					  success = false;
					  // Polling is stopped before the logout is sent so the timer does not start a
					  // poll against a session being closed.
					  confListTimer.Change(Timeout.Infinite, Timeout.Infinite); // stop polling
					  XmlElement actionElem;
					  XmlElement e = BuildCommonRequest(req, "TRANS_MCU", "LOGOUT", out actionElem);

					  XmlElement respElem;
					  success = SendReqGetResp(req, out respElem, out reason);
				  }
				  catch (Exception ex)
				  {
					  // it doesn't matter if this fails, we are trying to logout
				  }
				  // The state becomes disconnected whether or not the logout exchange worked.
				  connState = connectionState.disconnected;
				  Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write("Disconnected from MCU " + mcuAddress,
					  "Information" //category
					  , 0 //priority
					  , 0 //event id
					  , TraceEventType.Information);
			  } //if connected 
				else if (connState == connectionState.retrying)
				{
					// stop retrying
					confListTimer.Change(Timeout.Infinite, Timeout.Infinite); // stop polling
					connState = connectionState.disconnected;
					Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write("Was retrying, now disconnected from MCU  " + mcuAddress,
						"Information" //category
						, 0 //priority
						, 0 //event id
						, TraceEventType.Information);
				}
			}
			return success;
		}

		/// <summary>
		/// Polls the conference summary list: it sends the stored token, keeps the token the bridge
		/// returns, and only when CHANGED is "true" applies new or updated summaries and the
		/// deleted list to confList, dumping it if either reports a change. An error status returns
		/// false without touching the list.
		/// </summary>
		public bool GetConferenceList()
		{
			bool success = false;
			string reason;
			XmlDocument req;

			BuildConferenceListReq(out req);

			XmlElement respElem;
			success = SendReqGetResp(req, out respElem, out reason);

			if (success)
			{
				XmlNode confSummaryLst = respElem.SelectSingleNode("ACTION//GET_LS//CONF_SUMMARY_LS");

				int foundToken = int.Parse(confSummaryLst.SelectSingleNode("OBJ_TOKEN").InnerText);
				if (foundToken != confListToken)
				{
					TraceLine(LOG_DEBUG, "Got new confListToken " + foundToken.ToString() + " was " + confListToken.ToString());
					confListToken = foundToken;
				}

				XmlNodeList confSummaryNodeList = confSummaryLst.SelectNodes("CONF_SUMMARY");

				// With CHANGED not "true" the summaries are ignored entirely, so an unchanged poll
				// costs no list work.
				bool changed = confSummaryLst.SelectSingleNode("CHANGED").InnerText=="true";
				if (changed)
				{
					bool updated;
					confList.ConfInfoUpdate(confSummaryNodeList, out updated);

					bool removed;
					XmlNode deleted = confSummaryLst.SelectSingleNode("DELETED_CONF_LIST");
					confList.UpdateDeleted(deleted, out removed);

					if (updated || removed) confList.Dump();
				}
			}
			return success;
		}

		// post login, keep reading allconf data
		private void GetAndUpdateConfList()
		{
			// get confList
			GetConferenceList();

			// for each detailed conf
			foreach (Conference conf in confList)
			{
				// Each conference is fetched with its own stored token; this loop runs even if the
				// list request returned an error status.
				GetAndUpdateConference(conf);
			}
		}

		/// <summary>
		/// A conference whose GET fails with an error status returns no details and is left as it
		/// was.
		/// </summary>
		private void GetAndUpdateConference(Conference conf)
		{
			XmlNode details;
			GetConference(conf.ID, conf.confToken, out details);
			if (details != null)
			{
				conf.UpdateDetail(details);
			}
		}

		/// <summary>
		/// Sends a TRANS_CONF_2 GET for one conference; confNode stays null unless the status is
		/// success.
		/// </summary>
		private void GetConference(int confID, int token, out XmlNode confNode)
		{
			confNode = null;

			bool success;
			string reason;
			XmlDocument req;

			BuildConfRequest(confID, token, out req);

			XmlElement respElem;
			success = SendReqGetResp(req, out respElem, out reason);

			if (success)
			{
				confNode = respElem.SelectSingleNode("ACTION//GET//CONFERENCE");
			}
		}

		/// <summary>
		/// Sends a TRANS_PARTY GET for one party in a conference; partyNode stays null unless the
		/// status is success.
		/// </summary>
		public void GetParty(int confID, int partyID, out XmlNode partyNode)
		{
			partyNode = null;

			bool success;
			string reason;
			XmlDocument req;

			BuildPartyRequest(confID, partyID, out req);

			XmlElement respElem;
			success = SendReqGetResp(req, out respElem, out reason);

			if (success)
			{
				partyNode = respElem.SelectSingleNode("ACTION//GET//ONGOING_PARTY");
			}
		}

		/// <summary>
		/// Static counter shared by all instances; thisId takes the next value in the constructor.
		/// </summary>
		private static int id = 0; // static
		private int thisId = 0; // instance id

		/// <summary>
		/// Sets one party's video layout: forceIDs lists the cell contents in cell order, using
		/// LayoutInfo.CELL_BLANK and CELL_AUTO for blank and automatic cells. Returns false on an
		/// error status.
		/// </summary>
		public bool SetPersonalLayout(int confID, int partyID, string layoutType, string layoutArrangement, int[] forceIDs)
		{
			bool success;
			string reason;
			XmlDocument req;
			XmlElement respElem;

			// kludge to avoid mcu610 bug: layout type always set to 'conference' for mcu610s
			Conference conf = confList.Find(new confmatch(confID).matchID);
			// When the conference is in the local list and is not transcoded, the requested layout
			// type is replaced by "conference"; unknown conference IDs keep the caller's type.
			if (conf != null)
			{
				if (! conf.transcoded)
				{
					layoutType = "conference";
				}
			}

			BuildLayoutRequest(confID, out req, partyID, layoutType, layoutArrangement, forceIDs);
			success = SendReqGetResp(req, out respElem, out reason);
			if (success)
			{
				TraceLine("Got successful layout response for confID " + confID.ToString() 
					+ " partyID " + partyID.ToString());
			}
			else
			{
				TraceLine("Got failed layout response for confID " + confID.ToString() 
					+ " partyID " + partyID.ToString());
			}
			return success;
		}

		/// <summary>
		/// Requests a personal 1x1 layout whose single cell is automatic; the result is ignored.
		/// </summary>
		private void SetAutoLayout(int confID, int partyID)
		{
			string reason;
			XmlDocument req;
			int[] forceIDs = new int[] {LayoutInfo.CELL_AUTO}; // all auto
			BuildLayoutRequest(confID, out req, partyID, "personal", "1x1", forceIDs);
			XmlElement respElem;
			SendReqGetResp(req, out respElem, out reason);
		}

		/// <summary>
		/// Starts an ad hoc conference with the given parties; confID is -1 unless the bridge
		/// answers success, in which case it is the reservation ID from the reply.
		/// </summary>
		public bool CreateConf(string confName, partyAddrInfo[] partyAddrs, out int confID)
		{
			bool success = false;
			confID = -1;
			string reason;
			XmlDocument req;

			BuildCreateConfRequest(out req, confName, partyAddrs);

			XmlElement respElem;
			success = SendReqGetResp(req, out respElem, out reason);

			if (success)
			{
				XmlNode idNode = respElem.SelectSingleNode("ACTION//START//RESERVATION//ID");
				confID = int.Parse(idNode.InnerText);
				// the conf list will update shortly
			}
			return success;
		}

		/// <summary>
		/// Ends a conference by ID; returns whether the bridge answered success.
		/// </summary>
		public bool TerminateConf(int confID)
		{
			bool success = false;
			string reason;
			XmlDocument req;

			BuildTerminateConfRequest(out req, confID);

			XmlElement respElem;
			success = SendReqGetResp(req, out respElem, out reason);
			return success;
		}

		/// <summary>
		/// Dials one party into an existing conference using the same PARTY element as conference
		/// creation.
		/// </summary>
		public bool AddParty(int confID, partyAddrInfo party)
		{
			bool success = false;
			string reason;
			XmlDocument req;

			BuildAddPartyRequest(out req, confID, party);

			XmlElement respElem;
			success = SendReqGetResp(req, out respElem, out reason);

			return success;
		}

		/// <summary>
		/// Removes one party, named by its ID within the conference.
		/// </summary>
		public bool DeleteParty(int confID, int partyID)
		{
			bool success = false;
			string reason;
			XmlDocument req;

			BuildDeletePartyRequest(out req, confID, partyID);

			XmlElement respElem;
			success = SendReqGetResp(req, out respElem, out reason);
			return success;
		}

		// build a get request: app then inserts specific transaction data from specific XML node files
		private XmlElement BuildCommonRequest(XmlDocument req, string transaction, string action, out XmlElement actionNode)
		{
			// Builds the envelope shared by every transaction: root element named by transaction,
			// TRANS_COMMON_PARAMS with the current tokens, an empty SYNC and the message ID, then
			// ACTION with the action element handed back through actionNode for the caller to
			// fill.
			XmlElement transNode = req.CreateElement(transaction);	// TRANS_MCU etc
			req.AppendChild(transNode);

			XmlElement commonParams = req.CreateElement("TRANS_COMMON_PARAMS");	// common params: login token etc
			transNode.AppendChild(commonParams);
			AddTextElement(req, commonParams, "MCU_TOKEN", mcuInfo.McuIdToken.ToString());
			AddTextElement(req, commonParams, "MCU_USER_TOKEN", mcuInfo.McuUsrToken.ToString());
			AddTextElement(req, commonParams, "SYNC", "");
			// The message ID rises with each request built, not each send; a request resent after
			// re-login keeps its original ID.
			AddTextElement(req, commonParams, "MESSAGE_ID", messageID.ToString());
			messageID++;

			XmlElement actionElem = req.CreateElement("ACTION");					// the command: logout, get user etc
			transNode.AppendChild(actionElem);

			actionNode = req.CreateElement(action);				
			actionElem.AppendChild(actionNode);

			return transNode;

		}

		/// <summary>
		/// LOGIN request: bridge IP, credentials, a station name made of "MLA." and this computer's
		/// name, and COMPRESSION set to true, which is why replies may arrive zlib-encoded.
		/// </summary>
		private void BuildLoginRequest(out XmlDocument req)
		{
			req = new XmlDocument();
			XmlElement loginElem;

			BuildCommonRequest(req, "TRANS_MCU", "LOGIN", out loginElem);

			XmlElement ipElem = req.CreateElement("MCU_IP");
			loginElem.AppendChild(ipElem);
			//nned to strip port suffix before inserting in xml
			string addr = mcuAddress;
			if (mcuAddress.Contains(":"))
			{
				string[] parts = mcuAddress.Split(addrDelims, 2);
				addr = parts[0];
			}
			AddTextElement(req, ipElem, "IP", addr);

			AddTextElement(req, loginElem, "USER_NAME", username);
			AddTextElement(req, loginElem, "PASSWORD", password);
			AddTextElement(req, loginElem, "STATION_NAME", "MLA." + SystemInformation.ComputerName);
			AddTextElement(req, loginElem, "COMPRESSION", "true");
		}

		/// <summary>
		/// GET_LS request carrying the current list token.
		/// </summary>
		private void BuildConferenceListReq(out XmlDocument req)
		{
			req = new XmlDocument();
			XmlElement getLsElemNode;

			BuildCommonRequest(req, "TRANS_CONF_LIST", "GET_LS", out getLsElemNode);

			// note confListToken member tracks the change state, started at 0
			AddTextElement(req, getLsElemNode, "OBJ_TOKEN", confListToken.ToString());
		}

		/// <summary>
		/// GET request for one conference; the token lets the bridge know which version the client
		/// already holds.
		/// </summary>
		private void BuildConfRequest(Int32 confID, int token, out XmlDocument req)
		{
			req = new XmlDocument();
			XmlElement getElemNode;

			BuildCommonRequest(req, "TRANS_CONF_2", "GET", out getElemNode);

			//   <ID>3123</ID> - conf ID. must match
			//   <OBJ_TOKEN>0</OBJ_TOKEN>
			AddTextElement(req, getElemNode, "ID", confID.ToString());
			AddTextElement(req, getElemNode, "OBJ_TOKEN", token.ToString());
		}

		/// <summary>
		/// GET request for one party, addressed by conference ID and party ID.
		/// </summary>
		private void BuildPartyRequest(Int32 confID, int partyID, out XmlDocument req)
		{
			//   <TRANS_PARTY>
			//   <TRANS_COMMON_PARAMS>
			//   <MESSAGE_ID>3</MESSAGE_ID>
			//   <MCU_TOKEN>2</MCU_TOKEN>
			//   <MCU_USER_TOKEN>800</MCU_USER_TOKEN>
			//   <SYNC/>
			//   </TRANS_COMMON_PARAMS>
			//   <ACTION>
			//   <GET>
			//   <CONF_ID>3123</CONF_ID>  ACTIVE_CONF
			//   <PARTY_ID></PARTY_ID>
			//   </GET>
			//   </ACTION>
			//   </TRANS_PARTY>

			req = new XmlDocument();
			XmlElement getElemNode;

			BuildCommonRequest(req, "TRANS_PARTY", "GET", out getElemNode);

			AddTextElement(req, getElemNode, "CONF_ID", confID.ToString());
			AddTextElement(req, getElemNode, "PARTY_ID", partyID.ToString());

		}

		private void BuildCreateConfRequest(out XmlDocument req, string confName, partyAddrInfo[] partyAddrs)
		{
			//   <TRANS_RES_1>
			//   <TRANS_COMMON_PARAMS>
			//   <MESSAGE_ID>22</MESSAGE_ID>
			//   <MCU_TOKEN>6</MCU_TOKEN>
			//   <MCU_USER_TOKEN>805</MCU_USER_TOKEN>
			//   <SYNC />
			//   </TRANS_COMMON_PARAMS>
			//   <ACTION>
			//   <START>
			//   <RESERVATION>
			//   <ID>-1</ID>
			//   <NAME>baboo</NAME>
			//   <TYPE>AD_HOC</TYPE>
			//   <RESV_DEST_TYPE>CONFERENCE</RESV_DEST_TYPE>
			//   <AD_HOC_PROFILE_ID>-1</AD_HOC_PROFILE_ID>
			//   <AD_HOC_PROFILE_NAME>chairman0</AD_HOC_PROFILE_NAME>
			//   <AD_HOC_DISPLAY_NAME>verysuspicious</AD_HOC_DISPLAY_NAME>
			//   <PARTY_LIST>
			//   
			//   <PARTY>
			//	 <NAME>oneonone</NAME>
			//	 <ID>0</ID>
			//	 <IP></IP>
			//   INTERFACE?
			//	 </PARTY> 
			//
			//	<PARTY>
			//	  <NAME>oneonone</NAME>
			//	  <ID>0</ID>
			//	  <ALIAS>
			//	  <NAME></NAME>
			//	  <ALIAS_TYPE>h323_alias_id</ALIAS_TYPE>
			//	</ALIAS>
			//	</PARTY>
			//	</PARTY_LIST >
			//	</RESERVATION>
			//	</START>
			//	</ACTION>
			//	</TRANS_RES_1>


			req = new XmlDocument();
			XmlElement startElemNode;

			BuildCommonRequest(req, "TRANS_RES_1", "START", out startElemNode);

			XmlElement resElem = req.CreateElement("RESERVATION");
			startElemNode.AppendChild(resElem);

			AddTextElement(req, resElem, "NAME", confName);
			// ID -1 asks the bridge to assign a new ID, which CreateConf reads back from the
			// reply.
			AddTextElement(req, resElem, "ID", "-1");
			// Fixed ad hoc profile ID used for every conference created here.
			AddTextElement(req, resElem, "AD_HOC_PROFILE_ID", "18");
			AddTextElement(req, resElem, "DISPLAY_NAME", confName);

			XmlElement partyListElem = req.CreateElement("PARTY_LIST");
			resElem.AppendChild(partyListElem);

			for (int i = 0; i < partyAddrs.Length; i++)
			{
				//add the parties to the list
				AddPartyElement(req, partyListElem, partyAddrs[i]);
			}

		}

		/// <summary>
		/// Appends one PARTY element: name, ID 0, interface h323, and the telepresence mode for the
		/// site type, then either an IP element or an ALIAS element depending on the address type.
		/// </summary>
		private void AddPartyElement(XmlDocument req, XmlElement parent, partyAddrInfo partyAddr)
		{
			XmlElement partyElem = req.CreateElement("PARTY");
			parent.AppendChild(partyElem);

			AddTextElement(req, partyElem, "NAME", partyAddr.name);
			AddTextElement(req, partyElem, "ID", "0");
			AddTextElement(req, partyElem, "INTERFACE", "h323"); // only diff between sip and h323, can be "h323" or "sip"
			AddTextElement(req, partyElem, "TELEPRESENCE_MODE", Site.getTelepresenceMode(partyAddr.sitetype));

			// Only IP_ADDRESS puts the address in IP; every other type goes into ALIAS.
			if (partyAddr.addrtype == Site.AddressType.IP_ADDRESS)
			{
				AddTextElement(req, partyElem, "IP", partyAddr.addr);
			}
			else  //alias
			{
				XmlElement aliasElem = req.CreateElement("ALIAS");
				partyElem.AppendChild(aliasElem);

				AddTextElement(req, aliasElem, "NAME", partyAddr.addr);

				// note need to add new e164 E123, H323_ID etc to Address.Type
				// ALIAS_NAME ALIAS_TRANSPORT_ADDRESS ALIAS_H323_PARTY_NUMBER ALIAS_E164_PARTY_NUMBER
				// alias types in rmx api xml doc are as follows
				// TELEPHONE_NUMBER_DIALING (only E164 and IP can dial out)
				// H323_PARTY_NUMBER (alone or with IP)
				// H323_ID (alone or with ip)
				// E164 (alone or with IP)
				// TRANSPORT_ADDRESS (only with alias E164)
				// on the 8510 there is also a PARTY_ALIAS_TYPE = numeric id (???) 
				// messageservice type is e164

				string aliasType = "none";
				// E164 maps to "e164", H323_ID to "323_id", and any other alias type sends "none".
				if (partyAddr.addrtype == Site.AddressType.E164) aliasType = "e164";
				else if (partyAddr.addrtype == Site.AddressType.H323_ID) aliasType = "323_id";

				AddTextElement(req, aliasElem, "ALIAS_TYPE", aliasType); // e164 or 323_id etc
			}
		}

		/// <summary>
		/// TERMINATE_CONF request naming the conference ID.
		/// </summary>
		private void BuildTerminateConfRequest(out XmlDocument req, int confID)
		{
			//<TRANS_CONF_2>
			//<TRANS_COMMON_PARAMS>
			//<MESSAGE_ID>9</MESSAGE_ID>
			//<MCU_TOKEN>1</MCU_TOKEN>
			//<MCU_USER_TOKEN>4060</MCU_USER_TOKEN>
			//<SYNC />
			//</TRANS_COMMON_PARAMS>
			//<ACTION>
			//<TERMINATE_CONF>
			//<ID>7002</ID>
			//</TERMINATE_CONF>
			//</ACTION>
			//</TRANS_CONF_2>

			req = new XmlDocument();
			XmlElement termElem;

			BuildCommonRequest(req, "TRANS_CONF_2", "TERMINATE_CONF", out termElem);

			AddTextElement(req, termElem, "ID", confID.ToString());
		}

		/// <summary>
		/// ADD_PARTY request: conference ID followed by one PARTY element.
		/// </summary>
		private void BuildAddPartyRequest(out XmlDocument req, int confID, partyAddrInfo party)
		{
			//<TRANS_CONF_1> <TRANS_COMMON_PARAMS> <MESSAGE_ID>23</MESSAGE_ID> 
			//<MCU_TOKEN>6</MCU_TOKEN> <MCU_USER_TOKEN>8004</MCU_USER_TOKEN> 
			//<SYNC /> </TRANS_COMMON_PARAMS> 
			//<ACTION> <ADD_PARTY> <ID>7003</ID> 
			//<PARTY> ... same as for create conf ... 
			//</PARTY>
			//</ADD_PARTY> 
			//</ACTION> 
			//</TRANS_CONF_1>
			//<TRANS_CONF_1>
			//<TRANS_COMMON_PARAMS>
			//<MESSAGE_ID>18</MESSAGE_ID>
			//<MCU_TOKEN>6</MCU_TOKEN>
			//<MCU_USER_TOKEN>8044</MCU_USER_TOKEN>
			//<SYNC />
			//</TRANS_COMMON_PARAMS>
			//<ACTION>
			//<ADD_PARTY>
			//<ID>7003</ID>
			//<PARTY>
			//<NAME></NAME>
			//<ID>0</ID>
			//<IP></IP>
			//</PARTY>
			//</ADD_PARTY>
			//</ACTION>
			//</TRANS_CONF_1>

			req = new XmlDocument();
			XmlElement confElem;

			//confID is conference ID

			BuildCommonRequest(req, "TRANS_CONF_1", "ADD_PARTY", out confElem);

			AddTextElement(req, confElem, "ID", confID.ToString());
			AddPartyElement(req, confElem, party);

		}

		/// <summary>
		/// DELETE_PARTY request naming the conference and party IDs.
		/// </summary>
		private void BuildDeletePartyRequest(out XmlDocument req, int confID, int partyID)
		{
			//<TRANS_CONF_2>
			//<TRANS_COMMON_PARAMS>
			//<MESSAGE_ID>16</MESSAGE_ID>
			//<MCU_TOKEN>5</MCU_TOKEN>
			//<MCU_USER_TOKEN>807</MCU_USER_TOKEN>
			//<SYNC />
			//</TRANS_COMMON_PARAMS>
			//<ACTION>
			//<DELETE_PARTY>
			//<ID>7003</ID>
			//<PARTY_ID>2</PARTY_ID>
			//</DELETE_PARTY>
			//</ACTION>
			//</TRANS_CONF_2>

			req = new XmlDocument();
			XmlElement confElem;
			BuildCommonRequest(req, "TRANS_CONF_2", "DELETE_PARTY", out confElem);

			AddTextElement(req, confElem, "ID", confID.ToString());
			AddTextElement(req, confElem, "PARTY_ID", partyID.ToString());

		}

		/// <summary>
		/// Reads a whole file and parses it as the inner XML of resNode, replacing its current
		/// children; the text must be a well-formed fragment or the assignment throws.
		/// </summary>
		private void FillFromFile(XmlElement resNode, string fileName)
		{
			string xmlSource;

			FileStream fs = new FileStream(fileName, FileMode.Open, 
				FileAccess.Read, FileShare.Read);

			StreamReader reader = new StreamReader(fs);

			xmlSource = reader.ReadToEnd();

			resNode.InnerXml = xmlSource;
		}

		/// <summary>
		/// SET_PARTY_VIDEO_LAYOUT_EX request: conference, party, layout type, then a FORCE element
		/// holding the arrangement name and one CELL per entry of forceIDs.
		/// </summary>
		private void BuildLayoutRequest(int confID, out XmlDocument req, int partyID, string layoutType, string layoutArrangement, int[] forceIDs)
		{
			//  <TRANS_CONF_1>
			//    <TRANS_COMMON_PARAMS>
			//      <MESSAGE_ID>29</MESSAGE_ID>
			//      <MCU_TOKEN>11</MCU_TOKEN>
			//      <MCU_USER_TOKEN>1806</MCU_USER_TOKEN>
			//      <SYNC />
			//    </TRANS_COMMON_PARAMS>
			//    <ACTION>
			//      <SET_PARTY_VIDEO_LAYOUT_EX>
			//        <ID>1200</ID>
			//        <PARTY_ID>2</PARTY_ID>
			//        <LAYOUT_TYPE>personal</LAYOUT_TYPE>
			//        <FORCE>
			//          <LAYOUT>2x2</LAYOUT>
			//        </FORCE>
			//      </SET_PARTY_VIDEO_LAYOUT_EX>
			//    </ACTION>
			//  </TRANS_CONF_1>

			req = new XmlDocument();
			XmlElement getElemNode;

			BuildCommonRequest(req, "TRANS_CONF_1", "SET_PARTY_VIDEO_LAYOUT_EX", out getElemNode);

			AddTextElement(req, getElemNode, "ID", confID.ToString());
			AddTextElement(req, getElemNode, "PARTY_ID", partyID.ToString());

			AddTextElement(req, getElemNode, "LAYOUT_TYPE", layoutType);

			XmlElement forceElem = req.CreateElement("FORCE");
			getElemNode.AppendChild(forceElem);
			AddTextElement(req, forceElem, "LAYOUT", layoutArrangement);

			// Cells are numbered from 1 in array order; e.g. {7, CELL_BLANK, CELL_AUTO} gives cell
			// 1 forced to 7, cell 2 blank and cell 3 auto, the last two with FORCE_ID -1.
			for (int i = 0; i < forceIDs.Length; i++)
			{
				AddForcedCell(req, forceElem, i+1, forceIDs[i]);
			}

		}

		/// <summary>
		/// Writes one CELL; the two marker values become the blank and auto states, and any other
		/// value is a forced cell showing that ID.
		/// </summary>
		private void AddForcedCell(XmlDocument req, XmlElement forceElem, int cellID, int forceID)
		{
			//			  <CELL>
			//					<ID>1</ID>
			//					<FORCE_STATE>forced</FORCE_STATE>
			//					<FORCE_ID>0</FORCE_ID>
			//				  </CELL>

			XmlElement cellElem = req.CreateElement("CELL");
			forceElem.AppendChild(cellElem);

			AddTextElement(req, cellElem, "ID", cellID.ToString());

			// blank cells are encoded in the int forceID as forceID == LayoutInfo.CELL_BLANK 
			// auto cells are encoded in the int forceID as forceID == LayoutInfo.CELL_AUTO 

			if (forceID == LayoutInfo.CELL_BLANK)
			{
				AddTextElement(req, cellElem, "FORCE_STATE", "blank");
				forceID = -1;
			}
			else if (forceID == LayoutInfo.CELL_AUTO)
			{
				AddTextElement(req, cellElem, "FORCE_STATE", "auto");
				forceID = -1;
			}
			else
			{
				AddTextElement(req, cellElem, "FORCE_STATE", "forced");
			}

			AddTextElement(req, cellElem, "FORCE_ID", forceID.ToString());
		}

		// XML helper functions that MCU manager will make use of - allow public
		private void AddTextElement(XmlDocument doc, XmlElement parent, string elemID, string elemText)
		{
			// The text is set through InnerText, so characters such as < and & in names or
			// passwords are escaped rather than read as markup.
			XmlElement newElem = doc.CreateElement(elemID);
			newElem.InnerText = elemText;
			parent.AppendChild(newElem);
		}

		/// <summary>
		/// Returns the text of the first node matching path, or an empty string when there is none,
		/// so callers can compare the result without a null check.
		/// </summary>
		public static string GetTextElement(XmlNode node, string path)
		{
			string result = "";
			XmlNode textNode = node.SelectSingleNode(path);
			if (textNode != null)
			{
				result = textNode.InnerText;
			}
			return result;
		}

		private bool SendReqGetResp(XmlDocument req, out XmlElement respElem, out string reason)
		{
			// Posts one request and returns true only for return status ID "0"; any other status
			// returns false with the bridge's DESCRIPTION as reason. Transport and parse failures
			// throw MCUCommException, expired sessions trigger one re-login and resend, and the
			// statuses "7003" and "7004" throw.
			TraceLine(LOG_DEBUG, "SendReqGetResp() enter");
			bool success = false;     // overall success: from server? or file gather?

			// encode in utf
			UTF8Encoding encoding = new UTF8Encoding();
			byte[] bytes = encoding.GetBytes(req.OuterXml);

			Stream requestStream = null;
			Stream responseStream = null;
			Stream zlibStream = null;
			StreamReader readStream = null;
			HttpWebRequest http = null;

			XmlDocument respDoc = new XmlDocument();
			// With no resolver, the response parser does not fetch external DTDs or entities.
			respDoc.XmlResolver = null;
			respElem = null;
			reason = "unknown";

			try
			{
				// in off-board sqisa cluster scenarios, during normal api calls, this lock limits us to a single call
				// at a time, even if the calls are to different mcus. should be redone to be threaded per mcu.
				lock (this)
				{
					// All HTTP work runs under a lock on this instance, so concurrent callers of
					// one RmxApi wait their turn for a full request and response.
					http = InitializeHTTPRequest();
					http.ContentLength = bytes.Length;
					TraceLine(LOG_DEBUG, "SendReqGetResp() get request stream");
					try
					{
						// Opening the request stream is where an unreachable address or a scheme
						// mismatch shows up, so the scheme fallback is decided here.
						requestStream = http.GetRequestStream();
					}
					catch (WebException e)
					{
						// From http any WebException moves to https; from https only a refused
						// connection or a TLS failure moves to http, and any other status is
						// rethrown and ends as MCUCommException.
						if (String.Compare(httpAddress, "http://", false) == 0)
						{
							// think HTTPS may not fail...
							TraceException("communicating with MCU using http failed:", e);
							TraceLine("Changing to https for communication");
							httpAddress = "https://";
						}
						else
						{
							// only a bridge that serves no https on this address is tried over http; a time-out
							// or any other failure keeps https
							if (e.Status != WebExceptionStatus.ConnectFailure && e.Status != WebExceptionStatus.SecureChannelFailure)
								throw;
							TraceException("communicating with MCU using https failed:", e);
							TraceLine("Changing to http for communication");
							httpAddress = "http://";
						}
						// A fresh request is needed because the failed one cannot be reused; a
						// failure on this second try propagates without another switch.
						http = InitializeHTTPRequest();
						http.ContentLength = bytes.Length;
						requestStream = http.GetRequestStream();
					}
					catch (Exception)
					{
						throw;
					}

					// streams set up, send xml request
					TraceLine(LOG_DEBUG, "SendReqGetResp() write request stream");
					// The request is written before it is logged, so the saved copy and the trace
					// reflect what was actually sent, with the password masked in the trace.
					requestStream.Write(bytes, 0, bytes.Length);

					//logging
					if (saveXmlTransactions) listXML.Add(req);
					TraceLine(LOG_DEBUG, RemovePasswordFromXml(req.OuterXml));
					if (saveXmlTransactions && (OnTransXmlEvent != null))
					{
						OnTransXmlEvent(this, new transXmlEventArgs(req.DocumentElement.Name));
					}

					// Blocks until the reply arrives or commTimeout expires; a timeout throws a
					// WebException that becomes MCUCommException.
					HttpWebResponse response = (HttpWebResponse)http.GetResponse(); // waits here until the response comes back
					try
					{
						responseStream = response.GetResponseStream();

						// check to see if its zcompressed
						if (response.ContentEncoding.ToLower().Contains("zip"))
						{
							// Any Content-Encoding containing "zip", in any case, is read through
							// a zlib decompressor; otherwise the body is read as plain UTF-8.
							zlibStream = new ZlibStream(responseStream, CompressionMode.Decompress);

							readStream = new StreamReader(zlibStream, encoding);
							respDoc.Load(readStream);

						}
						else
						{
							readStream = new StreamReader(responseStream, encoding);
							respDoc.Load(readStream);
						}


						// log it
						if (saveXmlTransactions) listXML.Add(respDoc);
						TraceLine(LOG_DEBUG, respDoc.OuterXml);

						if (saveXmlTransactions && (OnTransXmlEvent != null))
						{
							OnTransXmlEvent(this, new transXmlEventArgs(respDoc.DocumentElement.Name));
						}

						//close the response stream
						response.Close();



					}
					finally
					{
						// The response is disposed even when reading or parsing it throws.
						if (response != null)
						{
							response.Dispose();
						}
					}
				}
			}
			catch (WebException webEx)  // we got here if server could not be reached, or rejected https attempt
			{
				TraceException("ERROR communicating with MCU:", webEx);
				// Every failure, WebException or other, leaves as MCUCommException with the
				// original as inner exception.
				throw new MCUCommException("comm error", webEx);
			}
			catch (Exception ex)
			{
				TraceException("ERROR communicating with MCU:", ex);
				throw new MCUCommException("comm error", ex);
			}
			finally
			{
				// Streams are closed and the request aborted on both paths so the connection is
				// released even after an exception.
				if (requestStream != null)
					requestStream.Close();
				if (responseStream != null)
					responseStream.Close();
				if (zlibStream != null)
					zlibStream.Close();
				if (readStream != null)
					readStream.Close();

				// Abort after the exchange releases the request's connection whether or not it
				// completed.
				if (http != null)
					http.Abort();
			}

			// process output buffer / show user what happened, write to parent XmlDocuments
			respElem = respDoc.DocumentElement;

			// A missing RETURN_STATUS ID yields an empty string and therefore a failure status
			// rather than an exception.
			string id = GetTextElement(respElem, "RETURN_STATUS//ID");
			if (id.Equals("0"))
			{
				success = true;
				reason = "ok";
			}
			else
			{
				string descEx = "";

				XmlNode desc = respElem.SelectSingleNode("RETURN_STATUS//DESCRIPTION");
				if (desc != null) reason = desc.InnerText;

				desc = respElem.SelectSingleNode("RETURN_STATUS//DESCRIPTION_EX");
				if (desc != null) descEx = desc.InnerText;

				TraceLine("WARNING MCU response is " + id + " " + reason + " : " + descEx);
			}

			// add optional message id.
			XmlNode mid = respElem.SelectSingleNode("RETURN_STATUS//MESSAGE_ID");
			if (mid != null) TraceLine(LOG_DEBUG, "response MESSAGE_ID " + mid.InnerText);

			// id 65561 is authentication failed.  / retry once in this case
			if (id == "65561")
			{
				// Status "65561" means the session is no longer accepted: the first time, the
				// client logs in again and resends; if it recurs while re-logging in, it throws
				// instead.
				TraceLine("WARNING authentication failed : " + id + " response so re-authenticating user,  connState : " + connState);
				// avoid endless recursion
				if (! reAuthenticating)
				{
					// The state must leave connected, or ConnectInternal would return at once
					// without sending LOGIN.
					connState = connectionState.retrying;
					reAuthenticating = true;
					try
					{
						// Connect goes through ConnectInternal with reAuthenticating set, so the
						// list and timer are kept; if the login fails and AutoReconnect is on,
						// Connect also arms the timer for retries.
						bool reconnected = Connect(out reason);
						if (reconnected && connState == connectionState.connected)
						{
							// the request goes again with the tokens of the new login
							req.SelectSingleNode("//TRANS_COMMON_PARAMS/MCU_TOKEN").InnerText = mcuInfo.McuIdToken.ToString();
							// The same document is resent with the new login's tokens written over
							// the old ones; the recursive call's result replaces success and
							// respElem.
							req.SelectSingleNode("//TRANS_COMMON_PARAMS/MCU_USER_TOKEN").InnerText = mcuInfo.McuUsrToken.ToString();
							success = SendReqGetResp(req, out respElem, out reason);
						}
					}
					finally
					{
						// Reset in finally so a thrown exception cannot leave later requests
						// unable to re-login.
						reAuthenticating = false;
					}
				}
				else 
				{
					// Reached when the login itself or the resent request during a re-login
					// answers "65561" again.
					throw new MCUCommException("re-authentication failed: " + id);
				}
			}
			//7/23/09 7004 is another version of the auth failed response

			if (id == "7003" || id == "7004")
				throw new MCUCommException("authentication failed: " + id);

			// If the re-login fails, success stays false, reason holds the login failure text, and
			// respElem is still the original reply.
			return success;
		}

		private System.Net.HttpWebRequest InitializeHTTPRequest()
		{
			//Set up the HttpWebRequest
			HttpWebRequest http = (HttpWebRequest)WebRequest.Create(httpAddress + mcuAddress);

			//if its HTTPS, add certificates
			if (String.Compare(httpAddress, "https://", false) == 0)
			{
				int count = AllPersonalcertificates.Count;
				for (int i = 0; i < count; i++)
				{
					http.ClientCertificates.Add(AllPersonalcertificates[i]);
				}
			}
			http.Timeout = commTimeout;
			http.Method = "POST";
			http.ContentType = "text/xml";
			return http;
		}

		/// <summary>
		/// Replaces PASSWORD elements with xxx before tracing; the match is greedy and stops at
		/// line ends, so on one line it spans from the first opening tag to the last closing tag.
		/// </summary>
		private string RemovePasswordFromXml(string inputXML)
		{
			return Regex.Replace(inputXML, "<PASSWORD>.*</PASSWORD>", "<PASSWORD>xxx</PASSWORD>");
		}

		/// <summary>
		/// Timer tick, run on a thread pool thread under disconnectMutex. Connected: poll the list
		/// and conferences. Retrying: try one login. Disconnected: stay stopped. The timer is then
		/// re-armed from intervalMs.
		/// </summary>
		private void confListTimerCB(object stateInfo)
		{
			TraceLine(LOG_DEBUG, "confListTimerCB start. connState " + connState);
			int intervalMs = confListPeriod;
			string reasonText;

			lock (disconnectMutex)
			{
				// Stopping the timer first keeps a slow poll from overlapping the next tick.
				confListTimer.Change(Timeout.Infinite, Timeout.Infinite);

				if (connState == connectionState.connected)
				{
					try
					{
						// Any MCUCommException during the poll counts as a lost connection; other
						// exceptions are only traced and polling continues at the normal period.
						GetAndUpdateConfList();
					}

					catch (MCUCommException)
					{
						// Consumers hear of the loss before the state changes and the list is
						// cleared.
						fireConnectionEvent(false);
						// store these in case they are not fetched successfully in next attempt after re conn lost
						previousMcuInfo = mcuInfo; // don't worry if this copies over the 'new' empty mcuInfo data. new data comes from handling of response to connect command in ConnectInternal(out reasonText)

						if (autoReconnect)
						{
							TraceLine("WARNING trouble with MCU communication, retrying...");
							connState = connectionState.retrying;
							intervalMs = retryPeriod;
						}
						else
						{
							TraceLine("WARNING trouble with MCU communication, disconnected");
							connState = connectionState.disconnected;
							intervalMs = Timeout.Infinite;
						}

						// ClearList empties the local list after a loss, so consumers see no stale
						// conferences while reconnecting.
						confList.ClearList();
					}
					catch (System.Exception ex)
					{
						TraceException("confListTimerCB worker thread error", ex);
					}


				}
				else if (connState == connectionState.retrying)
				{
					// On success ConnectInternal schedules a 100 ms poll, but the Change at the
					// end of this callback overrides it with confListPeriod, so the first poll
					// after reconnecting comes about 3 s later.
					bool success = ConnectInternal(out reasonText);
					if (success)
					{
						connState = connectionState.connected;
					}
					else
					{
						connState = connectionState.retrying;
						intervalMs = retryPeriod;
					}
				}

				else if (connState == connectionState.disconnected)
				{
					// Leaves the timer stopped until Connect is called again.
					intervalMs = Timeout.Infinite;
				}
        
				// Same value for due time and period; the callback resets it on every run anyway.
				confListTimer.Change(intervalMs, intervalMs);
			}

			TraceLine(LOG_DEBUG, "confListTimerCB done");
		}

		/// <summary>
		/// Separator used to split the port off mcuAddress in BuildLoginRequest.
		/// </summary>
		private static char[] addrDelims = new Char[] {':'};
		/// <summary>
		/// The fire methods raise their event only when a handler is attached; handlers run
		/// synchronously on the calling thread, so a slow handler delays that caller, including the
		/// timer's poll.
		/// </summary>
		public void fireConfEvent(Conference conf, bool partyAdded, bool partyRemoved, bool connectionChanged, bool layoutChanged, bool speakerChanged, bool partyNameChanged, bool telepresenseModeChanged)
		{
			if (OnConfEvent != null)
			{
				TraceLine(LOG_DEBUG, "fireConfEvent for conf name " + conf.name);
				OnConfEvent(this, new ConfEventArgs(conf, partyAdded, partyRemoved, connectionChanged, layoutChanged, speakerChanged, partyNameChanged, telepresenseModeChanged));
			}
		}
		public void fireTelepresenceConfEvent(autoConf conf, bool partyAdded, bool partyRemoved, bool connectionChanged, bool layoutChanged, bool speakerChanged, bool partyNameChanged, bool telepresenseModeChanged)
		{
			if (OnTelepresenceConfEvent != null)
			{
				TraceLine(LOG_VERBOSE, "fireTelepresenceConfEvent for conf name " + conf.name + " add:" + partyAdded + " del:" + partyRemoved + " conn:" + connectionChanged + " layout:" + layoutChanged + " speaker:" + speakerChanged + " partyName: " + partyNameChanged);
				OnTelepresenceConfEvent(this, new TelepresenceConfEventArgs(conf, partyAdded, partyRemoved, connectionChanged, layoutChanged, speakerChanged, partyNameChanged, telepresenseModeChanged));
			}
		}


		/// <summary>
		/// Called with true from ConnectInternal and with false from the timer callback on
		/// communication failure.
		/// </summary>
		public void fireConnectionEvent(bool connected)
		{
			if (OnConnectionEvent != null)
			{
				OnConnectionEvent(this, new connectionEventArgs(connected));
			}
		}

		// MCUManager can send this up with any changes to the conf list
		public void fireConfListEvent(ConferenceList confList)
		{
			if (OnConfListEvent != null)
			{
				OnConfListEvent(this, new ConfListEventArgs(confList));
			}

		}
		public void fireConfDeletedEvent(Conference deletedConf)
		{
			if (OnConfDeletedEvent != null)
			{
				OnConfDeletedEvent(this, new ConfDeletedEventArgs(deletedConf));
			}
		}


		/// <summary>
		/// Writes the exception text and, on a separate line, its inner exception, which is where
		/// wrapped WebException details end up.
		/// </summary>
		public void TraceException(string s, Exception e)
		{
			TraceLine(s + " " + e.ToString());
			if (e.InnerException != null)
			{
				TraceLine(e.InnerException.ToString());
			}
		}

		/// <summary>
		/// Shorthand for tracing to the General category.
		/// </summary>
		public void TraceLine(string s)
		{
			TraceLine(LOG_GENERAL, s);
		}

		/// <summary>
		/// Each message is prefixed with the bridge address and this instance's number so logs from
		/// several instances can be told apart.
		/// </summary>
		public void TraceLine(string category, string s)
		{
			string message = mcuAddress + " " + thisId.ToString() + " " + s;
			Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(
				message, category);
		}
	}

}
