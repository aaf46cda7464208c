using RmxApi;
using System;
using Microsoft.Practices.EnterpriseLibrary.Logging;


namespace MultiLayoutTool
{
    //*********************CONFERENCE SITE CLASS*****************************//
    public class ConfSite
    {
        private Site apiSite = null;
        private string conference = null;
        
        /// <summary>
        /// This function will return the site class variable apiSite
        /// </summary>
        /// <returns></returns>
        public Site getSite()
        {
            return apiSite;
        }

        /// <summary>
        /// Getter for the Conferencename
        /// </summary>
        public string Conference
        {
            get { return conference; }
        }

        /// <summary>
        /// Constructor for confsite
        /// </summary>
        /// <param name="conference"></param>
        /// <param name="site"></param>
        public ConfSite(string conference, Site site)
        {
            this.conference = conference;
            // The incoming Site is copied, so later changes the caller makes to its own Site
            // object are not seen by this ConfSite.
            apiSite = new Site(site);
        }

        /// <summary>
        /// This will initialize the apiSite with the new Site
        /// </summary>
        /// <param name="s">The Site object that will be added to object confSite</param>
        public void SetSite(Site s)
        {
            // Replaces the whole copy, so any layout set through initLayout or setCellSource on
            // the previous Site is discarded.
            apiSite = new Site(s);
        }

        /// <summary>
        /// Returns the number of parties disconnected
        /// </summary>
        /// <returns></returns>
        public int GetNumPartiesDisconnected()
        {
            int disconnect = 0;

            // Counts against numParties rather than the array length, so only the populated slots
            // are examined.
            for (int i = 0; i < apiSite.numParties; i++)
            {
                if (!apiSite.IsPartyConnected(i))
                    disconnect++;
            }

            return disconnect;
        }//end of getNumPartiesDisconnect

        /// <summary>
        /// Get the Name and ID for a particular Site in a conference
        /// </summary>
        /// <param name="i">Index of Party</param>
        /// <param name="name">Name of Party</param>
        /// <param name="ID">ID of Party</param>
        public void GetNameID(int i, out string name, out string ID)
        {
            int iID = 0;
            GetNameID(i, out name, out iID);

            // The int overload supplies the value, so an out-of-range index yields the string "-1"
            // rather than null or an empty string.
            ID = iID.ToString ();
        }

        /// <summary>
        /// Get the name and ID for a party in a Site within a conference
        /// </summary>
        /// <param name="i">Index of the Party</param>
        /// <param name="name">Name of Party</param>
        /// <param name="ID">ID of the party</param>
        public void GetNameID(int i, out string name, out int ID)
        {
            // Out-of-range indexes never throw here; callers get the sentinel name "unknown" and
            // ID -1 instead, so check for -1 rather than catching an exception.
            if (i >= 0 && i < apiSite.numParties)
            {
                name = apiSite.partyInfo[i].name;
                ID = apiSite.partyInfo[i].ID;
            }
            else
            {
                name = "unknown";
                ID = -1;
            }

        }//end of getnameID

        /// <summary>
        /// Check whether the party name exists in the Site
        /// </summary>
        /// <param name="name">Name of the Party</param>
        /// <param name="index">Index of the party</param>
        /// <returns></returns>
        public bool HasPartyName(string name, out int index)
        {
            // index is -1 whenever the method returns false, so callers can rely on it as a
            // not-found marker.
            index = -1;

            bool hasName = false;

            for ( int i = 0; i < apiSite.numParties; i++)
            {
                // Matching is exact and case-sensitive, and only the first match is reported when
                // names repeat; a party with a null name would throw here.
                if (apiSite.partyInfo[i].name.Equals(name))
                {
                    hasName = true;
                    index = i;
                    break;
                }
            }

            return hasName;
        }
        /// <summary>
        /// This function will check for the party ID in the current site
        /// </summary>
        /// <param name="ID">ID of the party to check</param>
        /// <param name="index">index of the party</param>
        /// <returns>True if the party exists in the site otherwise false</returns>
        public bool HasPartyID(int ID, out int index)
        {
            index = -1;

            bool hasID = false;

            for (int i = 0; i < apiSite.numParties; i++)
            {
                // Stops at the first matching ID; index stays -1 when none is found.
                if (apiSite.partyInfo[i].ID == ID)
                {
                    hasID = true;
                    index = i;
                    break;
                }
            }

            return hasID;
        }


        // Pass through most of the api information

        /// <summary>
        /// A getter for the name of the site
        /// </summary>
        public string Site
        {
            get { return apiSite.name; }
        }

        /// <summary>
        /// Getter for the site type
        /// </summary>
        public Site.SiteType enumType
        {
            get { return apiSite.Type; }
        }

        /// <summary>
        /// A Getter for the display name of the site type
        /// </summary>
        public string Type
        {
            get 
            {
                // Any site type not listed below, including a new one, displays as "Unknown".
                string typeName = "Unknown";

                switch (apiSite.Type)
                {
                    case RmxApi.Site.SiteType.STANDALONE:
                        typeName = "Standalone";
                        break;
                    case RmxApi.Site.SiteType.RPX_400:
                        typeName = "RPX 400";
                        break;
                    case RmxApi.Site.SiteType.RPX_200:
                        typeName = "RPX 200";
                        break;
                    case RmxApi.Site.SiteType.TPX_300:
                        typeName = "TPX 306";
                        break;
                    case RmxApi.Site.SiteType.TPX_200:
                        typeName = "TPX 204";
                        break;
                    case RmxApi.Site.SiteType.TPX_100:
                        typeName = "TPX 100";
                        break;
                    case RmxApi.Site.SiteType.CTS_3000:
                        typeName = "CTS 3000";
                        break;
                    case RmxApi.Site.SiteType.CTS_1000:
                        typeName = "CTS 1000";
                        break;
                    default:
                        break;
                }
                return typeName;
            }
        }//end of get

        /// <summary>
        /// Getter the number of parties in the Site
        /// </summary>
        public int Numofparties
        {
            get { return apiSite.numParties; }
        }//end of get

        /// <summary>
        /// This function checks whether the site called this function is connected or not
        /// </summary>
        /// <returns>True is site is connected otherwise returns false</returns>
        public bool IsConnected()
        {
            return apiSite.IsConnected();
        }

        /// <summary>
        /// This function checks whether the Party has been connected or not
        /// </summary>
        /// <param name="i">Index of the party</param>
        /// <returns>True if the party has been connected otherwise False</returns>
        public bool IsPartyConnected(int i)
        {
            return apiSite.IsPartyConnected(i);
        }

        /// <summary>
        /// This function will check whether the site type has video capability or not
        /// </summary>
        /// <returns>If the site has Video Capability return true otherwise return false</returns>
        public bool HasVideo()
        {
            return apiSite.HasVideo();
        }

        /// <summary>
        /// This function will check whether it is an audio only site
        /// </summary>
        /// <returns>True if the site a Audio Only site otherwise return false</returns>
        public bool AudioOnly()
        {
            return apiSite.AudioOnly();
        }

        /// <summary>
        /// This function tell whether the site is a recording link
        /// </summary>
        /// <returns>True if the site is a recording link otherwise return false</returns>
        public bool IsRecordingLink()
        {
            return apiSite.IsRecordingLink();
        }

        /// <summary>
        /// This function will return the number of blank cells in the layout
        /// </summary>
        /// <returns>Number of Blank cells in the layout</returns>
        public int numBlankCells()
        {
            return apiSite.numBlankCells();
        }

        /// <summary>
        /// This function will initialize Layout Information
        /// </summary>
        /// <param name="whichParty">Index of the party in the Site</param>
        /// <param name="type">Type of the Layout</param>
        /// <param name="arrangement">Arrangement of the layout</param>
        public void initLayout(int whichParty, string type, string arrangement)
        {
            // The cell count comes from the arrangement, and initForce resets the forced sources
            // to that many cells; call this before setCellSource so the cell indexes are in range.
            int cnt = SiteLayoutHelper.CellCountInArrangement(arrangement);

            apiSite.partyInfo[whichParty].LayoutInfo.layoutArrangement = arrangement;
            apiSite.partyInfo[whichParty].LayoutInfo.layoutType = type;
            apiSite.partyInfo[whichParty].LayoutInfo.initForce(cnt);
        }

        /// <summary>
        /// This function will return the layout information for the party
        /// </summary>
        /// <param name="whichParty">Index of the Party in the Site</param>
        /// <returns>Layout information for a particular party in the Site</returns>
        public LayoutInfo getLayout(int whichParty)
        {
            return apiSite.partyInfo[whichParty].LayoutInfo;
        }

        /// <summary>
        /// This function will set the Source for a cell in the Site for a particular Party
        /// </summary>
        /// <param name="whichParty">Party whoes cell is to be changed</param>
        /// <param name="cell">Cell whoes source has to be changed</param>
        /// <param name="source">new source of the cell</param>
        public void setCellSource(int whichParty, int cell, int source)
        {
            // whichParty and cell are not range-checked here, so an invalid index fails inside the
            // array access rather than being ignored.
            apiSite.partyInfo[whichParty].LayoutInfo.setForce(cell, source);
        }

        /// <summary>
        /// This function will return the Source of the a particular cell in a party in the Site
        /// </summary>
        /// <param name="whichParty">Which Party in this site</param>
        /// <param name="cell">Cell whoes source has to be known</param>
        /// <returns></returns>
        public int getCellSource(int whichParty, int cell)
        {
            // Returns whatever setCellSource last stored for this cell, or the value initForce
            // left there if none was set.
            return apiSite.partyInfo[whichParty].LayoutInfo.forceIDs[cell];
        }

        /// <summary>
        /// This function will dump the information of the site
        /// </summary>
        public void Dump()
        {
            // Writes this wrapper's type and conference first, then the underlying Site writes its
            // own details.
            Logger.Write("ConfSite type: " + Type + " in conf: " +
                    conference);

            apiSite.Dump();
        }

        /// <summary>
        /// This function will create a ConfSite object and returns it
        /// </summary>
        /// <param name="confName">Name of the Conference</param>
        /// <param name="siteName">Name of the Site</param>
        /// <param name="tpMode">TP Mode : ON or OFF</param>
        /// <param name="numParties">Number of parties</param>
        /// <param name="nextID">Starting ID of the parties</param>
        /// <returns>A ConSite object</returns>
        public static ConfSite CreateConfSite(string confName,
                  string siteName, string tpMode, int numParties,
                  ref int nextID)
        {
            Site s = new Site();
            s.name = siteName;
            // The party array is sized before the loop fills it, so SetNumParties must come first
            // or the slot assignments below have nowhere to go.
            s.SetNumParties(numParties);

            // Party numbering is 1-based for the generated names but the partyInfo slots are
            // 0-based, hence the i - 1 when storing.
            for (int i = 1; i <= numParties; i++)
            {
                Party party = new Party();

                // Only multi-party sites get a numeric suffix; with sites named "Room" and 3
                // parties the names are "Room1", "Room2", "Room3", while a single party is just
                // "Room".
                if (numParties > 1)
                {

                    party.name = s.name + i.ToString();
                }
                else
                {
                    party.name = s.name;
                }

                // nextID is passed by ref so consecutive CreateConfSite calls keep handing out
                // distinct IDs; starting at 10 with 3 parties assigns 10, 11, 12 and leaves nextID
                // at 13.
                party.ID = nextID++;
                party.setTpMode(tpMode);
                s.partyInfo[i - 1] = party;
            }

            return new ConfSite(confName, s);
        }

        /// <summary>
        /// This function will check whether the ConfSite has the Conference Layout
        /// </summary>
        /// <returns>True if the ConfSite has the Conference Layout, false otherwise</returns>
        public bool HasConferenceLayout()
        {
            bool hasConfLayout = false;
            for (int i = 0; i < apiSite.numParties; i++)
            {
                // Exact, case-sensitive comparison against "conference"; a party with no layout
                // type set never matches.
                if (apiSite.partyInfo[i].LayoutInfo.layoutType == "conference")
                {
                    hasConfLayout = true;
                    break;
                }
            }
            return hasConfLayout;
        }

    }//end of confsite class
    //*********************END OF Conference Site CLASS*****************************//
}//End Of Namespace
