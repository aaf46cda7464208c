/*
 * Keeps the client-side state of one MCU conference, filled from XML nodes returned through the
 * RmxApi object. UpdateSummary reads the name, ID, HD flag and telepresence flag from a
 * conference-list entry. UpdateDetail reads a full conference node: it applies the speaker and
 * telepresence settings, removes deleted parties, then walks each ongoing party, creating or
 * updating Party objects in partyList and collecting change flags. Layout data for each party is
 * parsed into a LayoutInfo by UpdateLayoutStatus, and the cascade-link party gets an extra party
 * query for its incoming video bit rate. When any change flag is set, one conference event
 * carrying the flags is raised through the api.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace RmxApi
{
    public class Conference
    {
        /// <summary>
        /// Binds a party ID so that matchID can be passed to List.Find as a Predicate&lt;Party&gt;.
        /// </summary>
        class partymatch
        {
            private int ID;
            public partymatch(int a)
            {
                ID = a;
            }

            public bool matchID(Party p)
            {
                if (p.ID == ID)
                {
                    return true;
                }
                else
                {
                    return false;
                }


            }

        }

        /// <summary>
        /// Owning API object, set only by the constructor; it is used for tracing, for per-party
        /// detail queries and for raising conference events.
        /// </summary>
        private RmxApi api = null;

        /// <summary>
        /// Stays -1 until UpdateSummary parses the ID element.
        /// </summary>
        public int ID = -1;
        /// <summary>
        /// Set only by UpdateDetail, from OBJ_TOKEN.
        /// </summary>
        public int confToken = -1;
        public string name = "";
        /// <summary>
        /// Starts true and becomes false only when the HD element reads "true".
        /// </summary>
        public bool transcoded = true;
        /// <summary>
        /// -1 means no AUDIO_SOURCE_ID has been reported yet; speakerIDPrevious holds the value
        /// before the latest change.
        /// </summary>
        public int speakerID = -1;
        public int speakerIDPrevious = -1;
        public string tpModeConfiguration = "";
        public string tpLayoutMode = "";
        public bool isTPMode = false;
        public bool isMcuManagesLayoutInternally = false;
        /// <summary>
        /// Parties currently in the conference; entries are added and removed only by UpdateDetail.
        /// </summary>
        public List<Party> partyList = new List<Party>();

        public Conference(RmxApi a)
        {
            api = a;
        }

        //gets name and ID values from the conf list all conf node
        public void UpdateSummary( XmlNode confNode)
        {

            string myNameElement = RmxApi.GetTextElement(confNode, "NAME");
            string myDisplayName = RmxApi.GetTextElement(confNode, "DISPLAY_NAME");
            api.TraceLine ("McuApiDebug","Conf name <" + myNameElement + "> display name <" + myDisplayName + ">");

            // A non-empty DISPLAY_NAME takes priority over NAME.
            if (myDisplayName.Length > 0)
            {
                myNameElement = myDisplayName;
            }

            string myHD = RmxApi.GetTextElement(confNode, "HD").ToLower();

            // The ID element is required: if it is missing, SelectSingleNode returns null and a
            // NullReferenceException follows, and non-numeric text gives a FormatException.
            ID = int.Parse(confNode.SelectSingleNode("ID").InnerText);

            // NAME is taken only while no name is stored, but a display name overwrites it on
            // every call. Example: NAME "A" with no display name gives "A"; a later NAME "B" with
            // no display name keeps "A"; display name "C" gives "C".
            if (name.Length == 0 || myDisplayName.Length > 0)
            {
                name = myNameElement;
            }

            // The HD flag is inverted into transcoded. A value other than "true" or "false" leaves
            // the earlier value unchanged.
            if (myHD.Equals("false"))
            {
                transcoded = true;
            }
            else if (myHD.Equals("true"))
            {
                transcoded = false;
            }

            // The same variable is reused for the telepresence flag. As with HD, only "true" or
            // "false" change isTPMode, and any other text keeps the earlier value.
            myHD = RmxApi.GetTextElement(confNode, "IS_TELEPRESENCE_MODE").ToLower();
            if (myHD != null)
            {
                if (myHD.Equals("true"))
                {
                    isTPMode = true;
                }
                else if (myHD.Equals("false"))
                {
                    isTPMode = false;
                }

            }


        }
        public void UpdateDetail( XmlNode confNode)
        {

            // Each flag maps to one argument of fireConfEvent, while isSiteChanged decides whether
            // the event is raised at all.
            bool isSiteChanged = false;
            bool isConnectionChanged = false;
            bool isLayoutChanged = false;
            bool isSpeakerChanged = false;
            bool isPartyAdded = false;
            bool isPartyNameChanged = false;
            bool isTelepresenseModeChanged = false;
            bool isPartyRemoved = false;

            // The speaker is replaced only when AUDIO_SOURCE_ID is non-empty and differs from the
            // stored value. Example: with speakerID 5, an input of "7" gives previous 5 and
            // speakerID 7; a repeated "7" changes nothing.
            string tempSpeakerID = RmxApi.GetTextElement(confNode, "AUDIO_SOURCE_ID");

            if (tempSpeakerID.Length > 0)
            {
                int newID = int.Parse(tempSpeakerID);
                if (newID != speakerID)
                {
                    speakerIDPrevious = speakerID;
                    speakerID = newID;
                    api.TraceLine("McuApiVerbose", "CURRENT SPEAKER conf name: " + this.name + " speakerID: " + tempSpeakerID + " previous: " + speakerIDPrevious);
                    isSiteChanged = true;
                    isSpeakerChanged = true;
                }
            }

            // Empty values keep the earlier configuration. Stored values are lowercased, so later
            // comparisons must use lowercase text.
            string tempConfig = RmxApi.GetTextElement(confNode, "RESERVATION//TELEPRESENCE_MODE_CONFIGURATION").ToLower();
            if(tempConfig.Length >0)
            {
                tpModeConfiguration = tempConfig;
            }

            string tempLayoutMode = RmxApi.GetTextElement(confNode, "RESERVATION//TELEPRESENCE_LAYOUT_MODE").ToLower();
            if (tempLayoutMode.Length > 0)
            {
                tpLayoutMode = tempLayoutMode;
            }

            // This is a tri-state read: only "true" or "false" change the flag, and empty or other
            // text keeps it.
            string tempIsManageLayout = RmxApi.GetTextElement(confNode, "MANAGE_TELEPRESENCE_LAYOUTS_INTERNALLY").ToLower();
            if (tempIsManageLayout.Length > 0)
            {
                if (tempIsManageLayout.Equals("true"))
                {
                    this.isMcuManagesLayoutInternally = true;
                }
                else if (tempIsManageLayout.Equals("false"))
                {
                   this.isMcuManagesLayoutInternally = false;

                }
            }

            // OBJ_TOKEN must be present and numeric, or the parse throws.
            XmlNode confTokenNode = confNode.SelectSingleNode("OBJ_TOKEN");
            confToken = int.Parse(confTokenNode.InnerText);


            // Without ONGOING_PARTY_LIST, the party list is left untouched and only a speaker
            // change can raise the event.
            XmlNode ongoingPartyList = confNode.SelectSingleNode("ONGOING_PARTY_LIST");


            if (ongoingPartyList!=null)
            {


                 // Collects the parties removed in this call, so that a party both deleted and
                 // listed in the same node can be told apart below.
                 List<Party> deletedPartyList = new List<Party>();
          


                //get deleted parties
                XmlNode deletedPartiesList = confNode.SelectSingleNode("DELETED_PARTIES");

                // Every PARTY_ID found in partyList is removed. IDs that are not present are
                // ignored.
                if (deletedPartiesList != null)
                {
                    XmlNodeList deletedPartyIDs = deletedPartiesList.SelectNodes("PARTY_ID");



                    foreach (XmlNode deletedParty in deletedPartyIDs)
                    {
                        Party p = partyList.Find(new partymatch(int.Parse(deletedParty.InnerText)).matchID);
                        if (p != null)
                        {
                            deletedPartyList.Add(p);
                            partyList.Remove(p);
                            isSiteChanged = true;
                            isPartyRemoved = true;
                            api.TraceLine("McuApiDebug", "Removing party ID :" + p.ID + " " + p.name);

                        }
                    }

                }



                XmlNodeList partyNodes = ongoingPartyList.SelectNodes("ONGOING_PARTY");
                foreach (XmlNode party in partyNodes)
                {
                    // Takes a snapshot of AudioOnly before this update, so it can be compared at
                    // the end of the loop.
                    bool wasAudioOnly = false;

                    string connected = RmxApi.GetTextElement(party, "ONGOING_PARTY_STATUS//DESCRIPTION");

                   
                    string partyName = RmxApi.GetTextElement(party, "PARTY//NAME");
                    // PARTY//ID is required for every ongoing party, or the parse throws.
                    int partyID = int.Parse(party.SelectSingleNode("PARTY//ID").InnerText);
                    string partyUndefined = RmxApi.GetTextElement(party, "PARTY//UNDEFINED");
                    string visualName = RmxApi.GetTextElement(party, "VISUAL_NAME");
                    string aliasName = RmxApi.GetTextElement(party, "PARTY//ALIAS//NAME");
                    string tpMode = RmxApi.GetTextElement(party, "PARTY//TELEPRESENCE_MODE");
                    string callContent = RmxApi.GetTextElement(party, "PARTY//CALL_CONTENT");
                    string recordingLink = RmxApi.GetTextElement(party, "PARTY//IS_RECORDING_LINK_PARTY");
                    string attendingState = RmxApi.GetTextElement(party, "ATTENDING_STATE").ToLower();
                    string vsm = RmxApi.GetTextElement(party, "VIDEO_SELF_MUTE");
                    string vmm = RmxApi.GetTextElement(party, "VIDEO_MCU_MUTE");

                    string ongoingPartyChange = RmxApi.GetTextElement(party, "ONGOING_PARTY_CHANGE");

                    api.TraceLine("McuApiDebug","ConfID "+ ID+ " partyID " +partyID + " " + partyName + " vname <" + visualName + "> alias <" + aliasName + "> video self mute <" + vsm + "> video mcu mute <" + vmm + "> undefined <" + partyUndefined + "> attend <" + attendingState + "> recordinglink <" + recordingLink + "> telepresenceMode <" + tpMode + "> ongoingpartychange <" + ongoingPartyChange + ">");

                    //USES visualName (really useraccount) if visualName.Length > 0
                    if (visualName.Length > 0)
                    {
                        partyName = visualName;
                    }


                    // p is the live entry for this ID, and delParty is the entry removed earlier
                    // in this same call, if any.
                    Party p = partyList.Find(new partymatch(partyID).matchID);
                    Party delParty = deletedPartyList.Find(new partymatch(partyID).matchID);


                    //it wasn't earlier in the conf and it wasn't earlier from the observer so make a new one

                    if( (p==null && delParty==null) || (p==null && delParty!=null && ongoingPartyChange.Equals("new")))
                    {
                        // A party is created when its ID is in neither list, or when it was
                        // deleted in this call but is marked ONGOING_PARTY_CHANGE "new". A deleted
                        // party that is listed without "new" leaves p null and is skipped.
                        p = new Party();
                        p.ID = partyID;
                        this.partyList.Add(p);
                         //new member
                        isSiteChanged = true;
                        isPartyAdded = true;
                    }

                    // p is null only in the deleted-and-not-new case.
                    if (p != null)
                    {
                        wasAudioOnly = p.AudioOnly;
                        
                        // The name is written when the party has none yet or when a visual name
                        // exists, so a changed NAME alone never renames a party. A change is
                        // flagged only when the text differs.
                        if (p.name.Length == 0 || visualName.Length > 0)
                        {

                            if (!p.name.Equals(partyName))
                            {
                                isSiteChanged = true;
                                isPartyNameChanged = true;
                            }

                            p.name = partyName;
                        }

                        // setStatus debounces the attended state across updates. It returns true
                        // when either the connected flag or the attend state moved.
                        bool connectionStateChanged = p.setStatus(connected,attendingState);
                        if (connectionStateChanged)
                        {
                            isSiteChanged = true;
                            isConnectionChanged = true;
                        }



                        // Any non-empty VIDEO_MEMBER value other than "true" counts as no video,
                        // while an empty value keeps the stored flag.
                        string videoMemberStr = RmxApi.GetTextElement(party, "VIDEO_MEMBER").ToLower();
                        if (videoMemberStr.Length > 0)  
                        {
                            bool hasVideo;
                            if (videoMemberStr.Equals("true"))
                            {
                                hasVideo = true;
                            }
                            else
                            {
                                hasVideo = false;
                            }

                            bool videoChanged = p.setHasVideo(hasVideo);
                            if (videoChanged)
                            {
                                isSiteChanged = true;
                                isConnectionChanged = true;
                            }
                        }



                        // setTpMode maps unknown strings to NONE and reports true only on an
                        // actual mode change.
                        if (!String.IsNullOrEmpty(tpMode))
                        {
                            if (p.setTpMode(tpMode))
                            {
                                api.TraceLine("McuApiDebug", "ConfID "+ID+" PartyID " + partyID + " changed telepresenceMode to " + p.TpMode);
                                isSiteChanged = true;
                                isTelepresenseModeChanged = true;
                            }
                        }

                        // "voice" means audio only. The change is detected through AudioOnly at
                        // the end of the loop, not through the return value, because for the
                        // cascade link AudioOnly reads a value that setVideoMute and
                        // setVideoInRate also change.
                        if (callContent.Length > 0)
                        {
                            bool newAudioOnly;
                            if (callContent.Equals("voice"))
                            {
                                newAudioOnly = true;
                            }
                            else
                            {
                                newAudioOnly = false;
                            }

                            p.setAudioOnly(newAudioOnly);
                        }
                        
                        // Called for every party. Mute strings other than "true" or "false" keep
                        // the current mute states.
                        p.setVideoMute(vsm,vmm);
                        if (recordingLink.Length > 0)
                        {
                            bool recordingLinkState;
                            if (recordingLink.Equals("true"))
                            {
                                 recordingLinkState= true;
                            }
                            else
                            {
                                recordingLinkState = false;
                            }
                            p.setRecordingLink(recordingLinkState);
                        }

                        LayoutInfo tempLayoutInfo;
                        // A layout is stored when forced cells were found, or when the type is
                        // "conference" even without cells; otherwise the stored layout is kept.
                        // setLayoutInfo reports a change only when a previous layout existed and
                        // differs, so the first assignment raises no layout flag.
                        if (UpdateLayoutStatus(party,out tempLayoutInfo) || tempLayoutInfo.layoutType == "conference")
                        {

                            if (p.setLayoutInfo(tempLayoutInfo))
                            {
                                isSiteChanged = true;
                                isLayoutChanged = true;
                            }

                           

                        }


                        // The cascade-link party costs one extra party query each time it appears
                        // in an update.
                        if (p.isRealConnectLink)
                        {
                            UpdateRealConnectDetail(this.ID, p);
                            
                        }

                        // This compares AudioOnly after every setter has run, which covers changes
                        // from call content, mute and bit rate.
                        if (wasAudioOnly != p.AudioOnly)
                        {
                            isSiteChanged = true;
                            isConnectionChanged = true;
                        }

                    }

                }  //end loop over parties
            }
            
            // At most one event is raised per call, and it covers all flags gathered from the
            // speaker, deletion and party steps.
            if (isSiteChanged)
            {
                api.fireConfEvent(this, isPartyAdded, isPartyRemoved, isConnectionChanged, isLayoutChanged, isSpeakerChanged, isPartyNameChanged, isTelepresenseModeChanged);
            }


        }


       /// <summary>
       /// Requests the party detail node from the api and stores the BIT_RATE of the first
       /// IP_MONITOR_CHANNEL whose type is "video_in". The detail node must contain
       /// IP_MONITOR_CHANNELS, or SelectNodes is called on null.
       /// </summary>
       private void UpdateRealConnectDetail(int confID, Party p)
       {
           //culture fit for avmcu
           XmlNode partyDetailNode;
           api.GetParty(confID,p.ID,out partyDetailNode);
           if(partyDetailNode!=null)
           {



               XmlNode ipMonitorChannelsNode = partyDetailNode.SelectSingleNode("IP_MONITOR_CHANNELS");
               XmlNodeList channelList = ipMonitorChannelsNode.SelectNodes("IP_MONITOR_CHANNEL");


               foreach (XmlNode node in channelList)
               {
                   string channelType = RmxApi.GetTextElement(node, "ADVANCED_VIDEO_IN//ADVANCED_VIDEO_PARAM//GLOBAL_PARAM//BASIC_PARAM//CHANNEL_TYPE");

                   if (channelType.Equals("video_in"))
                   {

                       string srate = RmxApi.GetTextElement(node, "ADVANCED_VIDEO_IN//ADVANCED_VIDEO_PARAM//GLOBAL_PARAM//BASIC_PARAM//BIT_RATE");
                       int irate;
                       // Empty or non-numeric text leaves irate at 0, which setVideoInRate treats
                       // as no incoming video.
                       Int32.TryParse(srate, out irate);
                       p.setVideoInRate(irate);
                       // Only the first video_in channel is used.
                       break;
                   }

               }

           }




       }


        //Updates the layout state of a single party in a conf and returns true and the new layout state and returns
        //true if the layout is different than the last time
        private bool UpdateLayoutStatus(XmlNode partyNode, out LayoutInfo layout)
        {
            // isChanged becomes true only when FORCE lists at least one CELL. No comparison with
            // the party's earlier layout happens here; Party.setLayoutInfo does that.
            bool isChanged = false;
            // A fresh instance is made on every call, so each one gets a new sequence number, and
            // forceIDs stays null unless a FORCE node is present.
            layout = new LayoutInfo();

           layout.layoutType = RmxApi.GetTextElement(partyNode, "PARTY//LAYOUT_TYPE");
          
           // An empty LAYOUT_TYPE leaves the arrangement as "unknown" and the return value false.
           if(!layout.layoutType.Equals(""))
           {
               XmlNode forceNode = partyNode.SelectSingleNode("FORCE");

               if (forceNode != null)
               {
                   layout.layoutArrangement = RmxApi.GetTextElement(forceNode, "LAYOUT");
                  api.TraceLine("McuApiDebug", "##LAYOUT## " + layout.layoutType + " " + layout.layoutArrangement);

                   XmlNodeList cellNodes = forceNode.SelectNodes("CELL");
                   int numCells = cellNodes.Count;

                   if (numCells > 0)
                   {
                       isChanged = true;
                       // The array length equals the number of CELL nodes, and every entry starts
                       // blank.
                       layout.initForce(numCells);

                       string cellIDs;
                       string cellForceState;
                       string cellForceIDs;
                       int icellID;
                       int icellForceID;

                       //Determines the Cell ID and state that this party is put as
                       //It's possible that this party is not on the CURRENT_LAYOUT, but instead gets
                       //forced to a tiny site (first monitor is 2)
                       foreach (XmlNode node in cellNodes)
                       {
                           cellIDs = RmxApi.GetTextElement(node, "ID");
                           cellForceState = RmxApi.GetTextElement(node, "FORCE_STATE");
                           cellForceIDs = RmxApi.GetTextElement(node, "FORCE_ID");

                           // Cell IDs are 1-based, and setForce converts them to array indexes.
                           icellID = int.Parse(cellIDs);
                           icellForceID = LayoutInfo.CELL_BLANK;

                           // "auto" stores CELL_AUTO, "forced" stores the parsed FORCE_ID, and any
                           // other state stays CELL_BLANK. Example: cell 2, forced, FORCE_ID 34
                           // gives forceIDs[1] = 34.
                           if (cellForceState.Equals("auto"))
                           {
                               icellForceID = LayoutInfo.CELL_AUTO;
                           }
                           else if (cellForceState.Equals("forced"))
                           {
                               icellForceID = int.Parse(cellForceIDs);
                           }


                           layout.setForce(icellID, icellForceID);
                           api.TraceLine("McuApiDebug", "##LAYOUT## cellID:" + icellID + " cellForceState:" + cellForceState + " cellForceID:" + icellForceID);




                       }
                   }
                   else
                   {
                       // With no CELL nodes, the array is sized from the arrangement name and left
                       // all blank. Example: "2x2" gives 4 blank entries.
                       layout.initForce(LayoutInfo.CellCountInArrangement(layout.layoutArrangement));
                   }


               }


           }





           return isChanged;
        }

        /// <summary>
        /// Writes the conference ID and name through the api trace.
        /// </summary>
        public void Dump()
        {
            api.TraceLine("Conference ID: " +  ID + " name: " + name);

        }

    }
}
