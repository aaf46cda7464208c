/*
 * Plain data holder for a site's id, name, type, generic flag and its list of parties.
 */
using System;

namespace MultiLayoutTool
{
    class TempSite
    {

        public int id;
        public string name;
        public RmxApi.Site.SiteType type;
        public Boolean generic;
        public System.Collections.ArrayList sitepartylist;
        public int GetSiteID { get { return id; } }

        public TempSite(int id, string name, RmxApi.Site.SiteType type, Boolean generic, System.Collections.ArrayList partylist)
        {
            this.id = id;
            this.name = name;
            this.type = type;
            this.generic = generic;
            sitepartylist = new System.Collections.ArrayList();
            // Stores the caller's list itself, so parties added or removed through either
            // reference are seen by both.
            sitepartylist = partylist;
        }
    }
}
