/*
 * Groups conference parties into physical sites and keeps site and conference lists in step with
 * MCU data. SiteList.AddParty uses GetSiteNameNumber to split a party name into a site name and a
 * slot number from 1 to 4, then finds or creates the Site with that name and copies the party into
 * that slot. Site.Type then works out a SiteType from slot 0's telepresence mode, name suffix and
 * connected flag, together with the party count. ConferenceList merges XML conference summaries
 * and deletions by ID and raises events through its api field, which must be set before those
 * methods run. DebugTraceListener passes logging entries on to System.Diagnostics.Trace.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;

using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace RmxApi
{
    /// <summary>
    /// Value type holding a party's name, address, site type and address type.
    /// </summary>
    public struct partyAddrInfo
    {
        /// <summary>
        /// The three-argument form defaults the address type to IP_ADDRESS.
        /// </summary>
        public partyAddrInfo(string n, string a, Site.SiteType t)
            : this(n, a, t, Site.AddressType.IP_ADDRESS)
        { 
        }
        public partyAddrInfo(string n, string a, Site.SiteType st, Site.AddressType at)
        {
            name = n;
            addr = a;
            sitetype = st;
            addrtype = at;
        }
        public string name;
        public string addr;
        public Site.SiteType sitetype;
        public Site.AddressType addrtype;
    }
    /// <summary>
    /// Holds the parties of one site in fixed slots; numParties counts the leading slots in use,
    /// and most loops read only slots below it.
    /// </summary>
    public class Site
    {
        /// <summary>
        /// Sizes partyInfo; slot numbers 1-4 taken from party names map to indexes 0-3.
        /// </summary>
        public const int MAX_PARTIES_IN_SITE = 4;
        /// <summary>
        /// Equals the number of SiteType members, which is eight.
        /// </summary>
        public const int NUM_SITE_TYPES = 8;

        public string name = "unknown";
        /// <summary>
        /// Only grows through SetNumParties, capped at the slot count; Validate is the one place
        /// that sets it back to 1.
        /// </summary>
        public int numParties;
        /// <summary>
        /// Both constructors fill every slot, so slots at or past numParties still hold Party
        /// objects rather than null.
        /// </summary>
        public Party[] partyInfo = new Party[MAX_PARTIES_IN_SITE];


        public enum AddressType
        {
            IP_ADDRESS, H323_ID, E164, PHONE
        }
        public enum SiteType { STANDALONE, RPX_200, RPX_400, TPX_100, TPX_200, TPX_300, CTS_1000, CTS_3000 };

        public static bool isTPX(SiteType type)
        {
            return ((type == SiteType.TPX_100) || (type == SiteType.TPX_200) || (type == SiteType.TPX_300));
        }
        /// <summary>
        /// TPX_100 and CTS_1000 fall through to the default and give 1.
        /// </summary>
        public static int getNumParties(SiteType type)
        {
            switch (type)
            {
                case SiteType.RPX_200:
                case SiteType.TPX_200:
                    return 2;
                case SiteType.TPX_300:
                case SiteType.CTS_3000:
                    return 3;
                case SiteType.RPX_400:
                    return 4;
                case SiteType.STANDALONE:
                default:
                    return 1;
            }
        }
        /// <summary>
        /// Searches only the used slots and stops at the first match; when no slot matches, it
        /// returns false and index stays -1.
        /// </summary>
        public bool HasPartyID(int ID, out int index)
        {
            index = -1;
            bool found = false;
            for (int i = 0; i < numParties; i++)
            {
                if (partyInfo[i].ID == ID)
                {
                    found = true;
                    index = i;
                    break;
                }
            }
            return found;
        }
        /// <summary>
        /// Gives the lower-case mode for a site type; STANDALONE and any value not listed give
        /// "none".
        /// </summary>
        public static string getTelepresenceMode(SiteType type)
        {
            string mode = "none";
            switch (type)
            {
                case SiteType.RPX_200:
                case SiteType.RPX_400:
                    mode = "rpx";
                    break;
                case SiteType.TPX_100:
                case SiteType.TPX_200:
                case SiteType.TPX_300:
                    mode = "tpx";
                    break;
                case SiteType.CTS_1000:
                case SiteType.CTS_3000:
                    mode = "cts";
                    break;
                case SiteType.STANDALONE:
                default:
                    mode = "none";
                    break;
            }
            return mode;
        }
        public static string getTelepresenceModeFromName(string siteName)
        {
            // Needs a prefix, then an optional separator such as "_2_", "_" or a space, then a
            // digit 1-4 at the very end; group 1 is the prefix. "Room RPX 2" and "RPX_3_2" give
            // "RPX", while "RPX5" gives null.
            string patternRE= @"(OTX|RPX|ATX|TPX|RIS)(_[1-4]_|[_ ])?[1-4]$";
            Regex r = new Regex(patternRE, RegexOptions.Singleline);
            Match m = r.Match(siteName);
            if (m.Success)
            {
                return m.Groups[1].Value;
            }
            else 
            {
                return null;
            }
        }

        /// <summary>
        /// Every slot gets its own Party, so code can index any slot without a null check.
        /// </summary>
        public Site()
        {
            Logger.Write("new Site()", "McuApiDebug");
            for (int i = 0; i < partyInfo.Length; i++)
            {
                partyInfo[i] = new Party();
            }
        }
        /// <summary>
        /// Each slot gets a new Party object built from the source slot, so the two sites do not
        /// share slot objects.
        /// </summary>
        public Site(Site s)
        {
            name = s.name;
            numParties = s.numParties;
            Logger.Write("new Site(s) " + name + " " + s.Type.ToString(), "McuApiDebug");
            for (int i = 0; i < partyInfo.Length; i++)
            {
                partyInfo[i] = new Party(s.partyInfo[i]);
            }
            
        }
        /// <summary>
        /// Raises the count to num but never lowers it, then caps it at four. With a count of 2,
        /// num 3 gives 3, num 1 keeps 2, and num 7 gives 4.
        /// </summary>
        public void SetNumParties(int num)
        {
            numParties = Math.Max(numParties, num);
            numParties = Math.Min(numParties, partyInfo.Length);
        }
        /// <summary>
        /// Reads only slot 0's TpMode, name and connected flag, plus numParties.
        /// </summary>
        public SiteType Type
        {
            get
            {
                SiteType type = SiteType.STANDALONE;
                string partyName = partyInfo[0].name;
                bool connected = partyInfo[0].connected;
                string TPmode = null;
                switch (partyInfo[0].TpMode)
                {
                    case TELEPRESENCE_MODE.NONE:
                        // With no mode reported, the name suffix decides between kinds that have
                        // the same party count.
                        TPmode = getTelepresenceModeFromName(partyName);
                        // Four or more parties give RPX_400 whatever the name says.
                        if (numParties >= 4)
                        {
                            type = SiteType.RPX_400;
                        }
                        else if (numParties == 3)
                        {
                            // With three parties, only a disconnected party whose name matches RIS
                            // gives CTS_3000; every other case, including no match, gives TPX_300.
                            if (!string.IsNullOrEmpty(TPmode))
                            {
                                if ((TPmode.Equals("TPX") && !connected) ||
                                     (TPmode.Equals("OTX") && !connected) ||
                                    (TPmode.Equals("ATX") && !connected))
                                {
                                    type = SiteType.TPX_300;
                                }
                                else if ((TPmode.Equals("RIS") && !connected))
                                {
                                    type = SiteType.CTS_3000;
                                }
                                else
                                {
                                    type = SiteType.TPX_300;
                                }
                            }
                            else
                            {
                                type = SiteType.TPX_300;
                            }
                        }
                        else if (numParties == 2)
                        {
                            // With two parties, only a disconnected party whose name matches TPX
                            // gives TPX_200; everything else gives RPX_200.
                            if (!string.IsNullOrEmpty(TPmode))
                            {
                                if ((TPmode.Equals("RPX") && !connected))
                                {
                                    type = SiteType.RPX_200;
                                }
                                else if ((TPmode.Equals("TPX") && !connected))
                                {
                                    type = SiteType.TPX_200;
                                }
                                else
                                {
                                    type = SiteType.RPX_200;
                                }
                            }
                            else
                            {
                                type = SiteType.RPX_200;
                            }
                        }
                        else
                        {
                            type = SiteType.STANDALONE;
                        }
                        break;

                    case TELEPRESENCE_MODE.RPX:
                        // In RPX mode, three parties also count as RPX_400.
                        if (numParties >= 3)
                        {
                            type = SiteType.RPX_400;
                        }
                        else if (numParties == 2)
                        {
                            type = SiteType.RPX_200;
                        }
                        else
                        {
                            type = SiteType.STANDALONE;
                        }
                        break;
                    case TELEPRESENCE_MODE.TPX:
                        // Four parties map to RPX_400 here, as in the NONE branch.
                        if (numParties >= 4)
                        {
                            type = SiteType.RPX_400;
                        }
                        else if (numParties == 3)
                        {
                            type = SiteType.TPX_300;
                        }
                        else if (numParties == 2)
                        {
                            type = SiteType.TPX_200;
                        }
                        else
                        {
                            type = SiteType.TPX_100;
                        }
                        break;
                    case TELEPRESENCE_MODE.CTS:
                    case TELEPRESENCE_MODE.MAUI:
                        // CTS and MAUI share one rule: two or three parties give CTS_3000, and any
                        // other count, including four, gives CTS_1000.
                        if ((numParties == 3) || (numParties == 2))
                        {
                            type = SiteType.CTS_3000;
                        }
                        else
                        {
                            type = SiteType.CTS_1000;
                        }
                        break;
                }
                // INACTIVE and UNKNOWN match no case and leave STANDALONE.
                return type;
            }
        }
        /// <summary>
        /// Scans all four slots, not just the first numParties, counting slots whose ID is not -1.
        /// It returns the last such index only when exactly one is found; otherwise it returns -1.
        /// </summary>
        private int IsSingleParty()
        {
            // if this conferenc has one party, return the index
            int cnt = 0;
            int index = -1;
            for (int i = 0; i < partyInfo.Length; i++)
            {
                if (partyInfo[i].ID != -1)
                {
                    cnt++;
                    index = i;
                }
            }
            if (cnt != 1)
            {
                index = -1;
            }
            return index;
        }
        public void Validate()
        {
            // if this conf has one party, make the party and conf names match.
            int index = IsSingleParty();
            // Runs only when exactly one slot carries an ID. For example, if only slot 2 carries
            // an ID and slot 0's name differs from the site name, the site takes slot 2's name,
            // slot 0 copies that party, and the count drops to 1.
            if (index != -1)
            {
                if (name != partyInfo[0].name)
                {
                    name = partyInfo[index].name;
                    // Slot 0 takes a copy, so it and the original slot stay separate objects.
                    partyInfo[0].Copy(partyInfo[index]);
                    numParties = 1;
                }
            }
        }
        /// <summary>
        /// Returns true if any used slot is connected, and false when numParties is 0.
        /// </summary>
        public bool IsConnected()
        {
            bool connected = false;
            for (int i = 0; i < numParties; i++)
            {
                if (partyInfo[i].connected)
                {
                    connected = true;
                }
            }
            return connected;
        }
        public bool IsPartyConnected(int i)
        {
            bool connected = false;
            // An out-of-range index gives false instead of throwing.
            if ((i >= 0) && (i < numParties))
            {
                connected = partyInfo[i].connected;
            }
            return connected;
        }
        /// <summary>
        /// HasVideo, AudioOnly and IsRecordingLink all read slot 0 only.
        /// </summary>
        public bool HasVideo()
        {
            return partyInfo[0].hasVideo;
        }
        public bool AudioOnly()
        {
            return partyInfo[0].AudioOnly;
        }
        public bool IsRecordingLink()
        {
            return partyInfo[0].RecordingLink;
        }
        public override string ToString()
        {
            return name;
        }
        /// <summary>
        /// Adds up the blank layout cells of every used slot.
        /// </summary>
        public int numBlankCells()
        {
            int total = 0;
            for(int i = 0; i < numParties; i++)
            {
                total += partyInfo[i].LayoutInfo.getNumBlank();
            }
            return total;
        }
        public void Dump()
        {
            Logger.Write("Site: <" + name + ">");
            for (int i = 0; i < numParties; i++)
            {
                Logger.Write("  ID " + partyInfo[i].ID + ": "
                            + partyInfo[i].name + " " + partyInfo[i].TpMode 
                            + (partyInfo[i].connected ? " connected" : " not connected")
                            + (partyInfo[i].hasVideo ? ", has video" : ", no video")
                            + (partyInfo[i].AudioOnly ? ", AudioOnly" : ""));
                partyInfo[i].LayoutInfo.Dump();
            }
        }
    }
    /// <summary>
    /// List of sites looked up by name; lookups return the stored Site objects, so callers edit
    /// them in place.
    /// </summary>
    public class SiteList : List<Site>
    {
        /// <summary>
        /// For example, a TPX-mode party named "Board2" goes to site "Board" at index 1, and that
        /// site's count becomes at least 2.
        /// </summary>
        public void AddParty(Party p)
        {
            Site s;
            int num;
            string siteName;
            GetSiteNameNumber(p, out siteName, out num);
            bool found = FindSite(siteName, out s);
            if (!found)
            {
                s = new Site();
            }
            // The count grows to cover this slot, so adding only slot 3 makes numParties 3 while
            // slots 0 and 1 still hold blank parties.
            s.SetNumParties(num);
            s.name = siteName;
            // GetSiteNameNumber always returns 1-4, so this guard passes for its output.
            if ((num >=1 ) && ( num <= 4))
            {
                s.partyInfo[num - 1].Copy(p);
            }
            // A new site is appended only after it is filled; a site that was found is already in
            // the list.
            if (!found)
            {
                Add(s);
            }
        }
        /// <summary>
        /// Counts sites by their number of parties; sites with 0 or more than 4 parties are not
        /// counted.
        /// </summary>
        private void GetNumSites(out int num1, out int num2, out int num3, out int num4)
        {
            int num;
            num1 = num2 = num3 = num4 = 0;
            foreach (Site s in this)
            {
                num = s.numParties;
                if (num == 1)
                {
                    num1++;
                }
                else if (num == 2)
                {
                    num2++;
                }
                else if (num == 3)
                {
                    num3++;
                }
                else if (num == 4)
                {
                    num4++;
                }
            }
        }
        public bool FindSite(string siteNameIn, out Site siteOut)
        {
            // Takes the first site that the sitematch predicate accepts; siteOut is null when none
            // does.
            siteOut = Find(new sitematch(siteNameIn).matchName);
            return ( siteOut != null);
        }
        public bool FindSiteByID(int partyID, out Site siteOut)
        {
            siteOut = Find(new sitematchByID(partyID).matchID);
            return (siteOut != null);
        }
        /// <summary>
        /// A connected party with no telepresence mode and a non-empty name is its own site at slot
        /// 1, even if the name ends in a digit. A connected "Desk3" stays "Desk3" at 1, while a
        /// disconnected one becomes "Desk" at 3.
        /// </summary>
        public static void GetSiteNameNumber(Party inParty, out string siteName, out int num)
        {
            // if you are not on a rpx or tpx, but have a name, then that's your site name.
            num = 0;
            if ((inParty.TpMode == TELEPRESENCE_MODE.NONE) &&
                   (inParty.connected == true) &&
                   (inParty.name.Length > 0))
            {
                siteName = inParty.name;
                num = 1;
            }
            else  // rpx or tpx
            {
                GetSiteNameNumber(inParty.name, out siteName, out num);
            }
        }
        public static void GetSiteNameNumber(string partyName, out string siteName, out int num)
        {
            // look at the last character.  If it is a digit < 5, then return it as the site number
            num = 0;
            // A final digit 1-4 is stripped off and used as the slot. "RPX_Room_2" gives
            // "RPX_Room_" and 2, while "Lab", "Lab7" and "" keep the whole name with slot 1.
            if (partyName.Length > 0)
            {
                string s = partyName.Substring(partyName.Length - 1, 1);
                if (s == "1")
                {
                    num = 1;
                }
                else if (s == "2")
                {
                    num = 2;
                }
                else if (s == "3")
                {
                    num = 3;
                }
                else if (s == "4")
                {
                    num = 4;
                }
            }
            if (num != 0)
            {
// last char is a number, strip that off and return the rest as the site name
                siteName = partyName.Substring(0, partyName.Length - 1);
            }
            else
            {
// no number as last character, the whole string is the site name
                siteName = partyName;
                num = 1;
            }
        }

        /// <summary>
        /// Lets each site move a lone party into slot 0.
        /// </summary>
        public void Validate()
        {
            foreach (Site s in this)
            {
                s.Validate();
            }
        }
        public void Dump()
        {
            Logger.Write("SiteList: num sites: " + Count);
            foreach (Site s in this)
            {
                s.Dump();
            }
        }
    }

   /// <summary>
   /// The attribute lets logging configuration build this listener from CustomTraceListenerData.
   /// </summary>
   [Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ConfigurationElementType(typeof(Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.CustomTraceListenerData ))]
    public class DebugTraceListener : Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners.CustomTraceListener 
    {
        public override void TraceData(System.Diagnostics.TraceEventCache eventCache, string source, System.Diagnostics.TraceEventType eventType, int id, object data)
        {
            // Log entries go through the configured formatter when there is one; any other data is
            // written with ToString.
            if (data is LogEntry && this.Formatter != null)
            {
                WriteLine(this.Formatter.Format(data as LogEntry));
            }
            else
            {
                WriteLine(data.ToString());
            }
        }
        public override void Write(string message)
        {
            System.Diagnostics.Trace.Write(message);
        }
        public override void WriteLine(string message)
        {
            System.Diagnostics.Trace.WriteLine(message);
        }
    }
    public class ConferenceList : List<Conference>
    {
        public RmxApi api;
        /// <summary>
        /// Adds or updates conferences by the ID in each summary node; conferences missing from the
        /// summary are left in place. NAME is optional and is logged as "null" when absent, but ID
        /// must be present and parse as an int, or the call throws partway through.
        /// </summary>
        public void ConfInfoUpdate(XmlNodeList confSummary, out bool siteAdded)
        {
            siteAdded = false;
            string[] confNames = new string[confSummary.Count];
            for (int i = 0; i < confSummary.Count; i++)
            {
                confNames[i] = (confSummary[i].SelectSingleNode("NAME") != null)?confSummary[i].SelectSingleNode("NAME").InnerText:"null";
                int ID = int.Parse(confSummary[i].SelectSingleNode("ID").InnerText);

                api.TraceLine("McuApiDebug", "Conf name " + confNames[i] + " ID " + ID);
                Conference c = this.Find(new confmatch(ID).matchID);
                if (c != null)
                {
                    c.UpdateSummary(confSummary[i]);
                }
                else
                {
                    c = new Conference(api);
                    c.UpdateSummary(confSummary[i]);
                    api.TraceLine("General", "new conf added");
                    this.Add(c);
                    siteAdded = true;
                    // The list event fires once for each new conference, carrying the whole list
                    // as it stands at that point.
                    api.fireConfListEvent(this);
                }
            }
        }
        /// <summary>
        /// Handles each ID child of the node. When no conference has that ID, Find returns null,
        /// Remove does nothing, and the deleted event still fires with null.
        /// </summary>
        public void UpdateDeleted(XmlNode delNode, out bool siteDeleted)
        {
            siteDeleted = false;
            if (delNode == null)
            {
                return;
            }
            string num;
            XmlNodeList idList = delNode.SelectNodes("ID");
            foreach (XmlNode idnode in idList)
            {
                num = idnode.InnerText;
                Conference deleted = this.Find(new confmatch(Int32.Parse(num)).matchID);
                this.Remove(deleted);
                siteDeleted = true;
                api.fireConfDeletedEvent(deleted);
            }
        }
        /// <summary>
        /// Each conference is removed before its event fires, so handlers see a list that no longer
        /// contains it.
        /// </summary>
        public void ClearList()
        {
            while (this.Count > 0)
            {
                Conference c = this[0];
                this.RemoveAt(0);
                api.fireConfDeletedEvent(c);
            }
        }
        public void Dump()
        {
            api.TraceLine("ConferenceList: count " + Count);
            foreach (Conference c in this)
            {
                c.Dump();
            }
        }
    }
}
