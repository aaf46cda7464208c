using System.Collections;
using System.Collections.Generic;
using RmxApi;

namespace MultiLayoutTool
{
    /// <summary>
    /// Look-ups in lists of conference sites.
    /// </summary>
    class ConfHelper
    {
        /// <summary>
        /// Finds the party with this ID in the sites: its site, its index there and its name. On a
        /// miss the site is null, the index -1 and the name "unknown".
        /// </summary>
        public static bool FindPartyFromID(ArrayList sites, int ID, out ConfSite site, out int index, out string name)
        {
            foreach (ConfSite s in sites)
            {
                if (s.HasPartyID(ID, out index))
                {
                    site = s;
                    s.GetNameID(index, out name, out ID);
                    return true;
                }
            }
            site = null;
            index = -1;
            name = "unknown";
            return false;
        }

        /// <summary>
        /// The number of sites of each type, indexed by Site.SiteType.
        /// </summary>
        public static int[] GetSiteTypesInConf(ArrayList sites)
        {
            int[] count = new int[Site.NUM_SITE_TYPES];
            foreach (ConfSite s in sites)
            {
                count[(int)s.enumType]++;
            }
            return count;
        }

        /// <summary>
        /// The sites of conference confName in plist: disconnected ones only if includeDisconnected,
        /// audio-only ones not if videoOnly.
        /// </summary>
        public static ArrayList GetConfSiteListFromSelectedConf(string confName, List<ConfSite> plist, bool includeDisconnected, bool videoOnly)
        {
            ArrayList sites = new ArrayList();
            foreach (ConfSite s in plist.FindAll(new FindConf(confName).confPredicate))
            {
                if ((includeDisconnected || s.IsConnected()) && !(videoOnly && s.AudioOnly()))
                {
                    sites.Add(s);
                }
            }
            return sites;
        }

        /// <summary>
        /// The site of this name, or null.
        /// </summary>
        public static ConfSite FindSiteInList(string siteName, ArrayList sites)
        {
            foreach (ConfSite s in sites)
            {
                if (s.Site.Equals(siteName))
                {
                    return s;
                }
            }
            return null;
        }

        /// <summary>
        /// The party shown by layout control index: the inverse of
        /// SiteLayoutHelper.GetLayoutControlPosition. For 4 endpoints, index 0 gives party 3.
        /// </summary>
        public static int PartyNumFromIndex(int numOfEndpoints, int index)
        {
            for (int party = 0; party < numOfEndpoints; party++)
            {
                if (SiteLayoutHelper.GetLayoutControlPosition(party, numOfEndpoints) == index)
                {
                    return party;
                }
            }
            return index;
        }
    }

    /// <summary>
    /// Predicate for List.FindAll: the sites of one conference.
    /// </summary>
    class FindConf
    {
        private string confName;

        public FindConf(string confName)
        {
            this.confName = confName;
        }

        public bool confPredicate(ConfSite site)
        {
            return site.Conference == confName;
        }
    }
}
