using System;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace RmxApi
{
    //a party is a participant in a conference
    public class Party
    {

        /// <summary>
        /// Attendance debounce states used by setStatus; INCONF1 to INCONF3 all mean the party is
        /// counted as in the conference.
        /// </summary>
        public enum ATTEND_STATE { INITIAL, PRECONF, INCONF1, INCONF2, INCONF3 };

        private const string REALCONNECT_CASCADE_LINK= "AV_MCU_Party";

        private static int idNum=1;
        private int thisIdNum;

        public int ID = -1;
        public string name = "";
        public bool connected;
        public ATTEND_STATE attendState;
        public bool recvInConfState;
        public bool hasVideo;

        private bool videoSelfMute;
        private bool videoMcuMute;
        private bool audioOnly = false;
        private bool avMcuAudioOnly = true;
        private bool videoInRatePositive = false;
        private bool recordingLink = false;

        private TELEPRESENCE_MODE tpMode = TELEPRESENCE_MODE.UNKNOWN;
        private LayoutInfo layoutInfo=null;


        public Party()
        {
            thisIdNum = idNum++;

        }

        /// <summary>
        /// Copies another party but takes a new instance number; the LayoutInfo object is shared,
        /// not duplicated.
        /// </summary>
        public Party(Party p)
        {

            thisIdNum = idNum++;
            Copy(p);
        }

        public void Copy(Party p)
        {
            ID = p.ID;
            name = p.name;
            connected = p.connected;
            attendState = p.attendState;

            recvInConfState = p.recvInConfState;
            hasVideo=p.hasVideo;
            videoSelfMute = p.videoSelfMute;
            videoMcuMute = p.videoMcuMute;
            audioOnly = p.audioOnly;
            avMcuAudioOnly = p.avMcuAudioOnly;
            videoInRatePositive = p.videoInRatePositive;
            recordingLink = p.recordingLink;
            tpMode = p.tpMode;
            layoutInfo=p.layoutInfo;
        }

        /// <summary>
        /// Unknown strings fall back to NONE with a warning. Returns true only when the stored mode
        /// changes; throws on a null string.
        /// </summary>
        public bool setTpMode(string mode)
        {

            TELEPRESENCE_MODE tp = TELEPRESENCE_MODE.UNKNOWN;

            mode = mode.ToLower();
            if (mode.Equals("none"))
            {
                tp = TELEPRESENCE_MODE.NONE;
            }
            else if (mode.Equals("rpx"))
            {
                tp = TELEPRESENCE_MODE.RPX;

            }
            else if (mode.Equals("tpx"))
            {
                tp = TELEPRESENCE_MODE.TPX;

            }
            else if (mode.Equals("cts"))
            {
                tp = TELEPRESENCE_MODE.CTS;
            }
            else if (mode.Equals("inactive"))
            {
                tp = TELEPRESENCE_MODE.INACTIVE;
            }
            else if (mode.Equals("maui"))
            {
                tp = TELEPRESENCE_MODE.MAUI;
            }
            else
            {
                tp = TELEPRESENCE_MODE.NONE;
                Logger.Write("WARNING unknown telepresence mode " + mode, "General");
            }

            if (!tp.Equals(tpMode))
            {
                tpMode = tp;
                return true;
            }
            return false;
        }

        public TELEPRESENCE_MODE TpMode
        {
            get { return tpMode; }
        }

        /// <summary>
        /// A party is treated as a cascade link only when its name matches the constant exactly, so
        /// renaming it changes AudioOnly and setVideoMute logging.
        /// </summary>
        public bool isRealConnectLink
        {
            get
            {
               return  name.Equals(REALCONNECT_CASCADE_LINK);
            }
        }

        public bool videoMuted
        {
            get { return videoSelfMute || videoMcuMute; }
        }

        /// <summary>
        /// For a cascade link the value comes from video mute and incoming video rate rather than
        /// from the call content.
        /// </summary>
        public bool AudioOnly
        {
            get
            {
                bool retAudio=audioOnly;
                if (isRealConnectLink)
                {
                    retAudio = avMcuAudioOnly;
                }
                return retAudio;
            }
        }
        public bool RecordingLink
        {
            get
            {
                return recordingLink;
            }

        }



        /// <summary>
        /// The getter creates an empty LayoutInfo on first read, so it never returns null.
        /// </summary>
        public LayoutInfo LayoutInfo
        {
            get 
            { 
                if(layoutInfo==null)
	            {
                    layoutInfo = new LayoutInfo();
            	}

                return layoutInfo;
            }
            set
            {
                setLayoutInfo(value);
            }
        }

        /// <summary>
        /// Reports no change when no layout was stored before, even if the new one differs; the new
        /// layout is stored in all cases.
        /// </summary>
        public bool setLayoutInfo(LayoutInfo l)
        {
            bool isChanged = false;
            if(layoutInfo!=null && !layoutInfo.Equals(l))
            {
                isChanged = true;
            }
            layoutInfo = l;
            return isChanged;
        }

        /// <summary>
        /// An empty connection string keeps the last connection state, and an empty attending
        /// string keeps the last in-conference report. Returns true when the connection or the
        /// attendance state changes.
        /// </summary>
        public bool setStatus(string s,string attendingStateString)
        {
            bool isChanged = false;
            bool isConnected;
            bool inConfMethod2 = attendingStateString.Equals("inconf");
            bool isUndefinedAttendState = attendingStateString.Equals("");

            ATTEND_STATE myAttendState=this.attendState;//assume the state doesn't change

            //Report the inconfState if it is defined, otherwise keep the last state.  We did it this way
            //in order to get around an endpoint bug that reports "" until the the conference state changes relative
            //to a party.  There was a bug where an unreported and reported state was interpreted as false which
            //lead to a change that was based only on time.
            if (!isUndefinedAttendState)
            {
                this.recvInConfState = inConfMethod2;
            }
           
            if (s.Equals("connected") || s.Equals("connected_with_problem"))
            {
                isConnected = true;
            }
            else if (s.Equals(""))  //empty string means no change in connection state
            {
                isConnected = this.connected;
            }
            else
            {
                isConnected = false;
            }

         

            // This state tracking machine compensates for the delay in updateDetails
            // between the Party thinking it is in the conference the MCU knowing
            // it is truly in the conference.  The event messages report a False, then a true
            // and not necessarily in that order.  In order to properly track the state
            // of the party relative to the MCU, we debounce the reports by going thru a
            // state change.   As long as the MCU doesn't loose communication for multiple
            // seconds with the CTS, then this approach should work.
            // The states are PRECONF - not attended, INCONF1 - possibly attended, INCONF2 - possibly not attended, INCONF3 - not attended
            //
            // note: race conditions still exist with this approach since the message cycle time
            // and hardware issues could create a situation where the party is attended but 
            // the mcu is not aware.

            // PRECONF may immediately transition to INCONF1.
            // INCONF1, INCONF2, INCONF3 transition to PRECONF if a message is received that
            // has that state, regardless if the call is connected.  In addition, if the
            // party has snapped out of conference due to mixing or other reasons, this 
            // gives a change to change the conf state on the party even if it is still attended.


            switch (this.attendState)
            {
                case ATTEND_STATE.INITIAL:
                default:
                    // From INITIAL an empty attending string leaves the state at INITIAL instead
                    // of moving to PRECONF.
                    if (this.recvInConfState && isConnected)
                    {
                        myAttendState = ATTEND_STATE.INCONF1;
                    }
                    else if (!isUndefinedAttendState)
                    {
                        myAttendState = ATTEND_STATE.PRECONF;
                    }
                    break;

                case ATTEND_STATE.PRECONF:
                    if (this.recvInConfState && isConnected)
                    {
                        myAttendState = ATTEND_STATE.INCONF1;
                    }
                    break;

                case ATTEND_STATE.INCONF1:
                    // An empty attending string counts as still attending, so only an explicit
                    // non-inconf report drops back to PRECONF.
                    if (this.recvInConfState || isUndefinedAttendState)
                    {
                        myAttendState = ATTEND_STATE.INCONF2;
                    }
                    else
                    {  //not in conference (recvInConfState==false);
                        myAttendState = ATTEND_STATE.PRECONF;
                    }
                    break;

                case ATTEND_STATE.INCONF2:
                case ATTEND_STATE.INCONF3:
                    if (this.recvInConfState || isUndefinedAttendState)
                    {
                        myAttendState = ATTEND_STATE.INCONF3;
                    }
                    else
                    {  //not in conference
                        myAttendState = ATTEND_STATE.PRECONF;
                    }
                    break;
            }


            //if disconnected move to initial state
            if (s.Equals("disconnected"))
            {
                // A disconnect overrides whatever the state machine chose and also clears the
                // stored in-conference report.
                myAttendState = ATTEND_STATE.INITIAL;
                this.recvInConfState = false;
            }

            //the first time thru, attendState==INITIAL, recvInConfState==false and connected==false
            // isChanged must be set in order to get the conference to list the party in the lists
            if (isConnected != this.connected || myAttendState != this.attendState)
            {
                isChanged = true;
                this.connected = isConnected;
                this.attendState = myAttendState;
                Logger.Write("party status changed: " + this.name + " " + s + " " + this.attendState, "McuApiVerbose");

            }
            return isChanged;
            
        }

        public bool setAudioOnly(bool audio)
        {
            bool isChanged = false;
            
            if(audio != this.audioOnly)
            {
                this.audioOnly = audio;
                isChanged = true;
               Logger.Write("party Audio Only status changed: " + this.name + " " + audio, "McuApiDebug");

            }
            return isChanged;

        }
        public bool setHasVideo(bool v)
        {
            bool isChanged = false;

            if (v != this.hasVideo)
            {
                this.hasVideo = v;
                isChanged = true;
                Logger.Write("party has video: " + this.name + " " + v, "McuApiDebug");

            }
            return isChanged;
        }




        /// <summary>
        /// Only the exact strings "true" and "false" change a flag; any other value, including
        /// empty, leaves it as it was.
        /// </summary>
        public bool setVideoMute(string selfMute, string mcuMute)
        {
            bool isChanged = false;
            bool preMute = videoMuted;

            if (selfMute.Equals("true"))
            {
                videoSelfMute = true;

            }
            else if (selfMute.Equals("false"))
            {
                videoSelfMute = false;
            }


            if (mcuMute.Equals("true"))
            {
                videoMcuMute = true;

            }
            else if (mcuMute.Equals("false"))
            {
                videoMcuMute = false;
            }

            if (preMute != videoMuted)
            {
                isChanged = true;
            }

            //Culture fit for AVMCU
            if (isChanged )
            {
                if (!videoMuted && videoInRatePositive)
                {
                    avMcuAudioOnly = false;
                }
                else 
                {
                    avMcuAudioOnly = true;
                }

                if (isRealConnectLink)
                {
                    Logger.Write("AV MCU Party mute " + this.videoMuted + ", avMcuAudioOnly " + this.avMcuAudioOnly, "McuApiVerbose");
                }
            }

            return isChanged;

        }

        //Culture fit for AVMCU
        public void setVideoInRate(int rate)
        {
            bool isPositive = (rate > 0);
            if(isPositive != this.videoInRatePositive)
            {
                this.videoInRatePositive = isPositive;
                this.avMcuAudioOnly = videoMuted || !videoInRatePositive;
                if(isRealConnectLink)
                {
                    Logger.Write("AV MCU Party rate " + this.videoInRatePositive + ", avMcuAudioOnly " + this.avMcuAudioOnly, "McuApiVerbose");
                }
            }
        }

        public bool setRecordingLink(bool rl)
        {
            bool isChanged = false;

            if (rl != recordingLink)
            {
                this.recordingLink = rl;
                isChanged = true;
                Logger.Write("party is recordingLink: " + this.name + " " + rl, "McuApiDebug");
            }
 
            return isChanged;

        }


    }
}
