/*
 * Mirrors each RmxApi conference into an autoConf whose SiteList is rebuilt on every conference
 * event, then re-raises the result as a telepresence conference event. The SiteManager constructor
 * subscribes to the conference and conference-deleted events. On each conference event it finds or
 * creates the autoConf by ID, copies the telepresence settings, refills sites from parties that
 * are not INACTIVE, validates them, and updates the speaker only when the event reports a speaker
 * change. A deleted-conference event removes the matching autoConf.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace RmxApi
{
    public class autoConf
    {
        public int confID;
        public int speakerID = -1;
        public int speakerIDPrevious = -1;
        public string name;
        public string tpModeConfiguration = "";
        public string tpLayoutMode = "";
        public bool isTelepresenceMode = false;
        public bool isMcuManagesLayoutInternally = false;
        public SiteList sites = new SiteList();

        /// <summary>
        /// Looks up the site that holds the current speaker. The speaker is replaced only when no
        /// such site exists or that site lacks the new ID. Example: speaker 5 in a site holding 5
        /// and 6, new ID 6, returns false and keeps 5.
        /// </summary>
        public bool SetNewSpeakerID(int newSpeakerID)
        {
            Site s = null;
            int pid;
            sites.FindSiteByID(speakerID, out s);

            bool changed = false;
            if(s==null || !s.HasPartyID(newSpeakerID,out pid))
            {
                speakerIDPrevious = speakerID;
                speakerID = newSpeakerID;
                changed = true;
                Logger.Write("autoConf new Speaker: " + speakerID + " previous: " + speakerIDPrevious, "McuApiVerbose");
            }
            return changed;
        }

    
        public void DumpSummary()
        {
            Logger.Write("autoConf ID: " + confID + " name:" + name);

           

        }
        public void Dump()
        {
            DumpSummary();
            sites.Dump();
            
        }

    }
    public class SiteManager
    {


        /// <summary>
        /// Holds one autoConf for each conference ID, found through aconfmatch.
        /// </summary>
        private List<autoConf> confList = new List<autoConf>();
        RmxApi api;

        class aconfmatch
        {
            private int ID=-1;
            public aconfmatch(int a)
            {
                ID = a;
            }

            public bool matchID(autoConf conf)
            {
                if (ID == conf.confID) return true;
                return false;
            }

        
        }
       
        public SiteManager(RmxApi a)
        {
            api = a;
            // Subscribing here means that constructing the manager is enough to start mirroring.
            api.OnConfEvent += new RmxApi.confEvent(api_OnConfEvent);
            api.OnConfDeletedEvent += new RmxApi.confDeletedEvent(api_OnConfDeletedEvent);

        }

        #region SiteManager
        void api_OnConfDeletedEvent(object sender, RmxApi.ConfDeletedEventArgs ev)
        {
            //find autoconf that matches original conference project, and remove it from list
            autoConf a = confList.Find(new aconfmatch(ev.deletedConf.ID).matchID);
            if (a != null)
            {
                confList.Remove(a);
            }

        }

        void api_OnConfEvent(object sender, RmxApi.ConfEventArgs ev)

        {

            Conference c = ev.Conf;
            int id = c.ID;
            bool speakerChanged = false;

            autoConf s = confList.Find(new aconfmatch(id).matchID);
            if (s == null)
            {
                // The name is copied only on creation and is not refreshed by later events.
                s = new autoConf();
                s.confID = id;
                s.name = c.name;
                confList.Add(s);
            }

            // Sites are rebuilt from scratch on every event, from the conference's full party
            // list.
            s.sites.Clear();
            s.tpModeConfiguration = c.tpModeConfiguration;
            s.tpLayoutMode = c.tpLayoutMode;
            s.isTelepresenceMode = c.isTPMode;
            s.isMcuManagesLayoutInternally = c.isMcuManagesLayoutInternally;

            //add the parties from the conference
            foreach (Party p in c.partyList)
            {
                if (p.TpMode == TELEPRESENCE_MODE.INACTIVE)
                {
                    api.TraceLine("McuApiVerbose", "Ignoring inactive state for : " + p.name);
                    continue;
                }
                s.sites.AddParty(p);
            }

            // Validate runs once, after all parties have been added.
            s.sites.Validate();

            //the speaker changed in the conf
            if (ev.SpeakerChanged)
            {
      
                // Stays false unless the event reported a speaker change and SetNewSpeakerID
                // accepted it.
                speakerChanged = s.SetNewSpeakerID(c.speakerID);
 

            } 

            DumpSummary();

            // Every flag except the speaker flag is passed through from the conference event
            // unchanged.
            api.fireTelepresenceConfEvent(s,  ev.PartyAdded, ev.PartyRemoved,  ev.ConnectionChanged, ev.LayoutChanged, speakerChanged,ev.PartyNameChanged,ev.TelepresenseModeChanged);


        }


        private void DumpSummary()
        {
            api.TraceLine("McuApiVerbose", "SiteManager number autoConf: " + confList.Count);
            
            foreach(autoConf a in confList)
            {
          
                a.DumpSummary();
                
            }
        }


        #endregion
    }

}
