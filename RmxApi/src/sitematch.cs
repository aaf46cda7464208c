#region Using Directives
#endregion

namespace RmxApi
{
    /// <summary>
    /// This class is passed into the FindSite method if you want to find a site by name
    /// </summary>
    internal class sitematch
    {
        public string name;
        public sitematch(string n)
        {
            name = n;
        }
        //Site find function to match by name
        public bool matchName(Site s)
        {
            // String == compares ordinally and case-sensitively, so names differing only in case
            // do not match; two null names do.
            if (name == s.name)
                return true;
            return false;
        }
    }

    /// <summary>
    /// This class is passed into the FindSite method if you want to find a site by participant ID
    /// </summary>
    internal class sitematchByID
    {
        public int ID;
        /// <summary>
        /// Receives the index HasPartyID reports through its out parameter; matchID never reads it.
        /// </summary>
        private int dummyIndex;
        public sitematchByID(int id)
        {
            ID = id;
        }
        //Site find function to match by participant ID
        public bool matchID(Site s)
        {
            if (s.HasPartyID(ID, out dummyIndex))
                return true;
            return false;
        }
    }
}
