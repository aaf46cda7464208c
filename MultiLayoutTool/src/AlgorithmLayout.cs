using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RmxApi;

using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Diagnostics;



namespace MultiLayoutTool
{
    class AlgorithmLayout
    {
        // The public interface to this algorithm. Only call this to do regular layouts.
        // Note that this overwrites the user's layout for the destination site.
        public static void CreateLayoutForAllSites(System.Collections.ArrayList sitesInConf)
        {
            // The stopwatch is static and never reset, so it accumulates time across every call.
            swCreateLayoutForAllSites.Start();

            foreach (ConfSite s in sitesInConf)
            {
                CreateLayoutForSite( s, sitesInConf );
            }

            swCreateLayoutForAllSites.Stop();
        }



        ////////////////////////////////////////////////////////////////((//
        // ConfSite browse screen layout algorithm
        ////////////////////////////////////////////////////////////////((//
        // Find the AutoSiteLayout such that:
        //      - it fits and
        //      - the size (*) that is unused is as small as possible.
        //
        //  (*) a site that takes up 6 cells and doesn't fit the layout because the destination is too small is 6 cells "unused" on that layout.
        //      On the auto layout, we can split the 6-cell site into several smaller sites that fill up the extra space on the layout.
        //      However, if the 6-cell site serves as the baseline for the layout (i.e. it doesn't fit), a 7 or 8-cell layout may 
        //      fit the other sites better without wasting as many cells. So we need to find the autolayout where the smaller sites unused
        //      cells is minimized as well.
        //
        // if there is a tie, keep the earlier layout in the list
        public static void CreateLayoutForSite( ConfSite destination, ArrayList sitesInConf )
        {
            if( destination == null || sitesInConf == null )
            {
                return;
            }

            bool doesItFit = false;
            int trashDestTPXRemains;
            // Sentinel larger than any expected unused-cell count, so the first layout that fits
            // always replaces it.
            int minNumCellsUnused = 9999;
            AutoSiteLayout layoutToUse = null;

            // Iterate through the roster list of parties, considering all sites other than the destination
            ArrayList sitesInConfExcluded = new ArrayList(sitesInConf);
            // ArrayList.Remove drops only the first element equal to destination. Without it, the
            // destination would be placed into its own layout and counted against the fit.
            sitesInConfExcluded.Remove(destination);

            foreach (AutoSiteLayout autoLayout in AutoSiteLayout.autoLayouts)
            {
                doesItFit = autoLayout.DoesItFit( destination, sitesInConfExcluded, out trashDestTPXRemains );
                if( doesItFit )
                {
                    int numCellsUnused;
                    // Dry run with dontChangeDest true. It only counts unused cells and leaves the
                    // destination's cells untouched, so every candidate layout can be scored.
                    CreateLayoutFromAutolayout( autoLayout, destination, sitesInConfExcluded, true, out numCellsUnused );

                    // Strict less-than keeps the earlier layout in the list when two layouts tie
                    // on unused cells.
                    if( numCellsUnused < minNumCellsUnused )
                    {
                        minNumCellsUnused = numCellsUnused;
                        layoutToUse = autoLayout;
                    }

                }

            }

            // Reached only when no auto layout fits, so the room gets the default for its own
            // type.
            if( layoutToUse == null )
            {
                // only get here if dest is crazy like HDX when there are > 4 party in roster
                layoutToUse = AutoSiteLayout.GetDefaultLayout(destination.enumType);
            }

            // The real pass that writes the cells. The unused count is not needed here and goes
            // into a throwaway variable.
            CreateLayoutFromAutolayout( layoutToUse, destination, sitesInConfExcluded, false, out trashDestTPXRemains );
        }


        // calling this will replace the layout changed by a user on a site that 
        // already exists in the conference
        public static void CreateLayoutForAllSitesRoomSwitch(ArrayList sitesInConf,
                            int speakerCurrent, int speakerPrevious)
        {
            foreach (ConfSite s in sitesInConf)
            {
                CreateLayoutForSiteRoomSwitch(s, sitesInConf, speakerCurrent, speakerPrevious);
            }
        }


        ////////////////////////////////////////////////////////////////((//
        //  ConfSite room switch layout algorithm (1.1)
        ////////////////////////////////////////////////////////////////((//
        public static void CreateLayoutForSiteRoomSwitch( ConfSite destination, ArrayList sitesInConf, 
                                                        int speakerCurrent, int speakerPrevious )
        {
            // An empty roster leaves the destination's layout as it was.
            if (destination == null || sitesInConf.Count== 0)
            {
                return;
            }
            ConfSite speakerSite;

            AutoSiteLayout layoutToUse = null;

            // Iterate through the roster list of parties, considering all sites other than the destination
            ArrayList sitesInConfExcluded = new ArrayList(sitesInConf);
            sitesInConfExcluded.Remove(destination);

            //Find speaker and use their layout
            speakerSite = FindSpeakerSite(destination,  sitesInConfExcluded, speakerCurrent, speakerPrevious);
            // Null only when no other site is in the roster. The destination then acts as its own
            // speaker, and its cells are blanked further down.
            if (speakerSite == null)
            {
                speakerSite = destination;
            }

            //match layout to speaker site
            foreach (AutoSiteLayout layout in AutoSiteLayout.roomSwitchLayouts)
            {
                // There is no break, so when several room-switch layouts match both types, the
                // last match in the list wins.
                if (layout.destinationSiteType == destination.enumType &&
                    layout.speakerSrcSiteType == speakerSite.enumType)
                {
                    layoutToUse = layout;
                }
            }

            //populate the tmp dest
            if (layoutToUse != null)
            {
                int numParties = speakerSite.Numofparties;
                List<LayoutLocation[]> srcSiteList;
                // Every TPX type shares the TPX slot list. Any other type falls back to standalone.
                switch (speakerSite.enumType)
                {
                    case Site.SiteType.RPX_200:
                        srcSiteList = layoutToUse.sitesRPX200;
                        break;
                    case Site.SiteType.RPX_400:
                        srcSiteList = layoutToUse.sitesRPX400;
                        break;
                    case Site.SiteType.TPX_100:
                    case Site.SiteType.TPX_200:
                    case Site.SiteType.TPX_300:
                        srcSiteList = layoutToUse.sitesTPX;
                        break;
                    case Site.SiteType.STANDALONE:
                        srcSiteList = layoutToUse.sitesStandalone;
                        break;
                    case Site.SiteType.CTS_3000:
                        srcSiteList = layoutToUse.sitesCTS3;
                        break;
                    case Site.SiteType.CTS_1000:
                        srcSiteList = layoutToUse.sitesCTS1;
                        break;
                    default:
                        srcSiteList = layoutToUse.sitesStandalone;
                        break;
                }

                //init all cells to "personal"
                for (int dispIndex = 0; dispIndex < destination.Numofparties; dispIndex++)
                {
                    destination.initLayout(dispIndex,
                        "personal", layoutToUse.arrangement[dispIndex]);
				}
				try
				{
					//init the cells for speaker site. source, dest, and delay
					for (int srcParty = 0; srcParty < numParties && srcParty < srcSiteList[0].Length;
												srcParty++)
					{
						String speakerName;
						int speakerID;
						speakerSite.GetNameID(srcParty, out speakerName, out speakerID);
						// A room whose only candidate speaker is itself would see its own cameras,
						// so those cells are set blank instead.
						if (destination == speakerSite)
						{
							speakerID = LayoutInfo.CELL_BLANK;
						}

						int destDisplay = srcSiteList[0][srcParty].destDisplay;
						int destCell = srcSiteList[0][srcParty].destCell;

						// destDisplay is 1-based and setCellSource takes a 0-based display, hence
						// the -1. Display 2 writes index 1.
						destination.setCellSource(destDisplay - 1, destCell, speakerID);
					}
				}
				catch (System.Exception e)
				{
					// The exception is logged and swallowed. Cells set before the failure stay as
					// written.
					Logger.Write("CreateLayoutForSiteRoomSwitch() Exception setting cell sources: " + e.Message);
				}

            }
        }


        //Pick the current speaker first, if the speaker hasn't spoken, the 
        //site that disconnected most recently is the speaker (or first site if nobody disconnected)
        private static ConfSite FindSpeakerSite(ConfSite destination, ArrayList sitesInConf, int speakerCurrent, int speakerPrevious)
        {
            ConfSite speakerSite = null;
            int trashIndex;
            String trashName;

            // When the current speaker is in the destination room, that room is shown the previous
            // speaker instead of itself.
            if (destination.HasPartyID(speakerCurrent, out trashIndex))
            {
                ConfHelper.FindPartyFromID(sitesInConf, speakerPrevious, out speakerSite, out trashIndex, out trashName);
            }
            else
            {
                ConfHelper.FindPartyFromID(sitesInConf, speakerCurrent, out speakerSite, out trashIndex, out trashName);
            }
            // If no party ID matches, for example -1 before anyone has spoken, the first other
            // site in the roster is used.
            if (speakerSite == null && sitesInConf.Count > 0)
            {
                speakerSite = (ConfSite)(sitesInConf[0]);
            }
            return speakerSite;
        }



        ////////////////////////////////////////////////////////////////((//
        //  Actual display layout algorithm
        ////////////////////////////////////////////////////////////////((//
        // Update the site's layout based on the given auto layout and roster list of parties
        private static void CreateLayoutFromAutolayout(AutoSiteLayout autoLayout, ConfSite destination, ArrayList sitesInConf, bool dontChangeDest, out int sizeUnused)
        {
            // make a temporary new autolayout that we can adjust and modify without changing the "global" autolayout used for preloads
            AutoSiteLayout batavia = new AutoSiteLayout( autoLayout );

            // Make required changes
            lastPlacedInfo lastPlaced = new lastPlacedInfo();

            // Only the final pass resets the displays. Dry runs must not disturb the cells.
            if( !dontChangeDest )
            {
                for (int displayIndex = 0; displayIndex < destination.Numofparties; ++displayIndex)
                {
                    destination.initLayout(displayIndex, 
                        "personal", batavia.arrangement[displayIndex]);
                }
            }
            // Iterate through the roster list of parties, first place the 400, CTS3000 and 200s
            // Then "cannibalize" the autolayout by converting extra layouts to smaller sites
            int iPlacedRPX400 = 0;
            // The order matters: 400s, then CTS3000, then 200/HDX, then TPX slots, then standalone
            // slots. Each convertExcess turns the slots left unused by one type into slots for
            // smaller types before those types are placed.
            PlaceSites(Site.SiteType.RPX_400, batavia.sitesRPX400, destination, sitesInConf, ref iPlacedRPX400, 0, dontChangeDest, ref lastPlaced);
            // The number of CTS3000 sites in the roster decides how spare 400 slots are converted.
            batavia.convertExcess400(iPlacedRPX400, ConfHelper.GetSiteTypesInConf(sitesInConf)[(int)Site.SiteType.CTS_3000]);

            int iPlacedCTS3 = 0;
            PlaceSites(Site.SiteType.CTS_3000, batavia.sitesCTS3, destination, sitesInConf, ref iPlacedCTS3, 0, dontChangeDest, ref lastPlaced);
            batavia.convertExcess3Cam(iPlacedCTS3);


            int iPlacedRPX200 = 0;
            // The 200 slots take the RPX 200 sources.
            PlaceSites(Site.SiteType.RPX_200, batavia.sitesRPX200, destination, sitesInConf, ref iPlacedRPX200, 0, dontChangeDest, ref lastPlaced);
            batavia.convertExcess200(iPlacedRPX200);


            // we require frame of reference for TPX, converting standalone to TPX frame of reference
            // works better than converting the TPX sites to frame of reference
            int iPlacedTPX = 0;
            // Standalone type with the TPX slot list. PlaceSites accepts TPX sources here, and any
            // standalone sites fill leftover TPX frames. iPlacedTPX counts how many TPX slots were
            // used.
            PlaceSites(Site.SiteType.STANDALONE, batavia.sitesTPX, destination, sitesInConf, ref iPlacedTPX, 0, dontChangeDest, ref lastPlaced);

            int iPlacedStandaloneHD = 0;
            // numPlaced is reset so the auto cell below fires only if the standalone or CTS1000
            // pass placed something. lastPlaced then points at the last of those.
            lastPlaced.numPlaced = 0;
            // Handing over iPlacedTPX makes the standalone pass skip the first iPlacedTPX TPX
            // sources, which already sit in TPX slots.
            PlaceSites(Site.SiteType.STANDALONE, batavia.sitesStandalone, destination, sitesInConf, ref iPlacedStandaloneHD, iPlacedTPX, dontChangeDest, ref lastPlaced);
			int iStandalonePlaced = 0;
			// CTS1000 reuses iPlacedStandaloneHD as the slot index, so it fills the
			// standalone slots after those already taken. The fourth argument matters only when
			// siteType is STANDALONE. (VARS is STANDALONE, placed by the pass above.)
			PlaceSites(Site.SiteType.CTS_1000, batavia.sitesStandalone, destination, sitesInConf, ref iPlacedStandaloneHD, iStandalonePlaced, dontChangeDest, ref lastPlaced);

            // The last placed cell becomes the auto cell only when the layout allows auto and
            // every cell is already filled. destParty is 1-based, hence the -1.
            if (batavia.canUseAuto && lastPlaced.numPlaced > 0 && destination.numBlankCells() == 0)
            {
				destination.setCellSource(lastPlaced.destParty - 1, lastPlaced.destCell, LayoutInfo.CELL_AUTO);
            }

            // Count the number of cells that did not get replaced in this layout (only applies to standalone / TPX sites)
            sizeUnused = 0;
            for (int i = iPlacedTPX; i < batavia.sitesTPX.Count; ++i)
            {
                // Each unfilled slot adds the Size of its first location. With three TPX slots and
                // one placed, slots of size 6 and 1 left over give 7.
                sizeUnused += batavia.sitesTPX[i][0].Size;
            }
            for (int i = iPlacedStandaloneHD; i < batavia.sitesStandalone.Count; ++i)
            {
                sizeUnused += batavia.sitesStandalone[i][0].Size;
            }
        }



        ////////////////////////////////////////////////////////////////((//
        // Algorithm helpers
        ////////////////////////////////////////////////////////////////((//
        // Place all the srcSites on the destination's template according to the given srcSiteList, for each party in sitesInConf.
        // Handles both the case dontChangeDest == false, when it actually makes changes to the displayed template, and the case
        // dontChangeDest == true, when it calculates whether something will fit but doesn't actually modify the template.
        // Increments numSrc for each site placed.
        private static void PlaceSites(Site.SiteType siteType, List<LayoutLocation[]> srcSiteList, ConfSite destination, 
                                       ArrayList sitesInConf, ref int numSrc, int numTPXAlreadyPlaced, bool dontChangeDest, ref lastPlacedInfo lastInfo)
        {
            bool isTPX = Site.isTPX(siteType);
            // Counts TPX sources seen during the standalone pass. It is compared against
            // numTPXAlreadyPlaced to skip TPX sites that already have a TPX slot.
            int numAccessedTPX = 0;     // used in the standalone case so that we don't place too many standalone sites (in place of TPX)

            foreach (ConfSite src in sitesInConf)
            {
                bool isTPXsrc = Site.isTPX(src.enumType);

 				bool skipThisSite = false;

                // handles standalone only layouts where we can move site into the TPX place, since we don't have TPX sites available
                if (isTPXsrc && siteType == Site.SiteType.STANDALONE)
                {
                    // Counted before the slot-limit check below, so the count covers every TPX
                    // source up to the point of the break.
                    ++numAccessedTPX;
                }

                // Once every slot in the list is used, the remaining sources are not placed by
                // this list.
                if (numSrc >= srcSiteList.Count)
                {
                    break;
                }

                // if we have standalone and TPX sites, that doesn't fit in the TPX layout, move them into
                // the standalone positions
                if (siteType == Site.SiteType.STANDALONE)
                {
                    // The first numTPXAlreadyPlaced TPX sources were placed in the TPX pass. Only
                    // the later ones move into standalone positions.
                    if (isTPXsrc && numAccessedTPX <= numTPXAlreadyPlaced) 
                    {
                        skipThisSite = true;
                    }
                }

                if (!skipThisSite)
                {
	                // if we have TPX sites, they must be placed on all TPX layouts
	                // or they must have the same type as the layout we are looking at
	                if ((!isTPX && src.enumType == siteType)
	                || (isTPX && isTPXsrc)
	                || (siteType == Site.SiteType.STANDALONE && isTPXsrc))
	                {
	                    if (!dontChangeDest)
	                    {
	                        // make the changes
							int numDisplays = src.Numofparties;
                            // A TPX source takes a single cell in these slots, whatever its party
                            // count.
                            if (isTPXsrc)
                            {
                                numDisplays = 1;
                            }
							for (int srcParty = 0; srcParty < numDisplays; srcParty++)
							{
								String srcName;
								int srcID;
                            	src.GetNameID(srcParty, out srcName, out srcID);

	                            //Insert the numSrc-th site of srcSiteList into this position on the destination layout
	                            int destDisplay = srcSiteList[numSrc][srcParty].destDisplay;
	                            int destCell = srcSiteList[numSrc][srcParty].destCell;
	                            // destDisplay is 1-based, so display 1 lands on index 0.
	                            destination.setCellSource(destDisplay - 1, destCell, srcID );

                            	// Remembered so the caller can turn the last placed cell into the
                            	// auto cell.
                            	++lastInfo.numPlaced;
                            	lastInfo.destParty = destDisplay;
                            	lastInfo.destCell = destCell;
							}
	                    }

	                    // next source site
	                    ++numSrc;

	                }
	            }

            }

        }


        /////////////////////////////////////////////////////////
        // Dump all possible autossite layouts to HTML tables.
        // Tool is useful for inspecting the results of the algorithm.
        ////////////////70////////////////////////////////////////

        public static void WriteLayoutsToHtml()
        {
            ArrayList allSites = new ArrayList();
            ConfSite site;
            ConfSite dest;
            int randomSeed = 1;
            int numUsed;

            DumpLayout dumpLayout = new DumpLayout();

            templatesDataSet generic = TemplateDataAccess.getGenericTemplateInstance().getDataset();

            
            int iTotalAlgorithLayouts = 0;

            AutoSiteLayout.initLayoutsFromCode();

            // Browse layout for a single destination
            dest = ConfSite.CreateConfSite("confname", "dest", "rpx", 4, ref randomSeed);
            site = ConfSite.CreateConfSite("confname", "H", "none", 1, ref randomSeed);
            allSites.Add(site);
            site = ConfSite.CreateConfSite("confname", "200_1_", "rpx", 2, ref randomSeed);
            allSites.Add(site);
            site = ConfSite.CreateConfSite("confname", "TPX_1_", "tpx", 3, ref randomSeed);
            allSites.Add(site);
            CreateLayoutForSite(dest, allSites);

            dumpLayout.Start();
            allSites.Clear();

            // Kinds of site used by the room switch scenarios
            string[] sitePrefixes = { "400", "200", "HDX", "TPX3", "TPX1", "CTS3", "CTS1" };
            string[] siteKinds = { "rpx", "rpx", "rpx", "tpx", "tpx", "maui", "cts" };
            int[] siteParties = { 4, 2, 1, 3, 1, 3, 1 };
            string[] singleTitles = { "VARS, single 400", "VARS, single 200", "VARS, single HDX",
                                      "VARS, single TPX 300", "VARS, single TPX 100",
                                      "VARS, single CTS 3000", "VARS, single CTS 1000" };

            // Room switch with only one site in the conference
            for (int kind = 0; kind < sitePrefixes.Length; ++kind)
            {
                site = ConfSite.CreateConfSite("confname", sitePrefixes[kind] + MakeSiteSuffix(0), siteKinds[kind], siteParties[kind], ref randomSeed);
                allSites.Clear();
                allSites.Add(site);
                // -1 matches no party, so FindSpeakerSite falls back to the first other site. With
                // one site, that site is its own speaker.
                CreateLayoutForAllSitesRoomSwitch(allSites, -1, -1);
                dumpLayout.DumpLayoutList(allSites, -1, singleTitles[kind]);
            }

            // Room switch with two sites of every kind, remembering the first party id of each
            allSites.Clear();
            int[,] firstPartyIDs = new int[sitePrefixes.Length, 2];
            for (int copy = 0; copy <= 1; ++copy)
            {
                for (int kind = 0; kind < sitePrefixes.Length; ++kind)
                {
                    // The seed value is taken before CreateConfSite advances it. The stored value
                    // is then passed as a speaker party ID below.
                    firstPartyIDs[kind, copy] = randomSeed;
                    site = ConfSite.CreateConfSite("confname", sitePrefixes[kind] + MakeSiteSuffix(copy), siteKinds[kind], siteParties[kind], ref randomSeed);
                    allSites.Add(site);
                }
            }

            // Indexes into sitePrefixes, in the order of speakerTitles. For example, entry 2 is
            // HDX, titled Standalone.
            int[] speakerKinds = { 2, 3, 4, 1, 0, 5, 6 };
            string[] speakerTitles = { "VARS, speaker is Standalone", "VARS, speaker is TPX 306",
                                       "VARS, speaker is TPX 100", "VARS, speaker is RPX 200",
                                       "VARS, speaker is RPX 400", "VARS, speaker is CTS 3-screen",
                                       "VARS, speaker is CTS 1-screen" };
            for (int speaker = 0; speaker < speakerKinds.Length; ++speaker)
            {
                int kind = speakerKinds[speaker];
                // The current speaker is the second copy of the kind and the previous speaker is
                // the first. A room holding the current speaker therefore shows the first copy.
                CreateLayoutForAllSitesRoomSwitch(allSites, firstPartyIDs[kind, 1], firstPartyIDs[kind, 0]);
                dumpLayout.DumpLayoutList(allSites, -1, speakerTitles[speaker]);
            }

            // Browse layouts for a range of conference mixes
            int iMax = 4;

            for (int rpx400 = 0; rpx400 <= iMax; ++rpx400)
            {
                for (int rpx200 = 0; rpx200 <= iMax; ++rpx200)
                {
                    for (int tpx300 = 0; tpx300 <= iMax; ++tpx300)
                    {
                        // CTS3000 runs to 6 while the other kinds run to iMax.
                        for (int cts3000 = 0; cts3000 <= 6; ++cts3000)
                        {
                            for (int hdx = 0; hdx <= iMax; ++hdx)
                            {
                                // Upper bound 0, so CTS1000 is always absent in this sweep. The
                                // same holds for tpx100 below.
                                for (int cts1000 = 0; cts1000 <= 0; ++cts1000)
                                {
                                    for (int tpx100 = 0; tpx100 <= 0; ++tpx100)
                                    {
                                        int numParties = rpx400 + rpx200 + tpx300 + cts3000 + cts1000 + hdx + tpx100;
                                        // Empty conferences and mixes over 7 sites are skipped.
                                        if (numParties >= 1 && numParties <= 7)
                                        {
                                            allSites.Clear();

                                            // The order must match sitePrefixes: 400, 200, HDX,
                                            // TPX3, TPX1, CTS3, CTS1.
                                            int[] counts = { rpx400, rpx200, hdx, tpx300, tpx100, cts3000, cts1000 };
                                            for (int kind = 0; kind < sitePrefixes.Length; ++kind)
                                            {
                                                for (int i = 0; i < counts[kind]; ++i)
                                                {
                                                    site = ConfSite.CreateConfSite("confname", sitePrefixes[kind] + MakeSiteSuffix(i), siteKinds[kind], siteParties[kind], ref randomSeed);
                                                    allSites.Add(site);
                                                }
                                            }

                                            // A running total of parties across scenarios. It is
                                            // not read afterwards.
                                            iTotalAlgorithLayouts += numParties;

                                            Logger.Write("Scenario r4:" + rpx400 + " r2:" + rpx200 + " t3:" + tpx300 + " c3:" + cts3000
                                                + " c1:" + cts1000 + " s:" + hdx);

                                            TemplateHandler.AutoBuildLayoutInfo(null, generic, allSites, out numUsed);

                                            dumpLayout.DumpLayoutList(allSites, numUsed, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            dumpLayout.Finish();
        }


        // For layout hints for RPX 400 rooms
        private static void DumpLayoutsAlgorithmTestCTS()
        {
            ArrayList sitesInCnf = new ArrayList();
            ConfSite site;
            int randomSeed = 1;

            DumpLayout dumpLayout = new DumpLayout();

            templatesDataSet generic = TemplateDataAccess.getGenericTemplateInstance().getDataset();


            int iTotalAlgorithLayouts = 0;
            AutoSiteLayout.initLayoutsFromCode();
            dumpLayout.Start();


            int iMax = 5;

            for (int rpx400 = 0; rpx400 <= iMax; ++rpx400)
            {
                for (int rpx200 = 0; rpx200 <= iMax; ++rpx200)
                {
                    for (int tpx300 = 0; tpx300 <= iMax; ++tpx300)
                    {
                        for (int cts3000 = 0; cts3000 <= iMax; ++cts3000)
                        {
                            for (int cts1000 = 0; cts1000 <= iMax; ++cts1000)
                            {
                                for (int vars = 0; vars <= iMax; ++vars)
                                {

                                    int numParties = rpx400 + rpx200 + tpx300 + cts3000 + cts1000 + vars;
                                    // Only mixes of 2 to 5 sites are dumped, so most of the 6^6
                                    // loop combinations are skipped.
                                    if (numParties >= 2 && numParties <= iMax)
                                    {
                                        sitesInCnf.Clear();

                                        for (int i = 0; i < rpx400; ++i)
                                        {
                                            site = ConfSite.CreateConfSite("confname", "400" + MakeSiteSuffix(i), "rpx", 4, ref randomSeed);
                                            sitesInCnf.Add(site);
                                        }

                                        for (int i = 0; i < rpx200; ++i)
                                        {
                                            site = ConfSite.CreateConfSite("confname", "200" + MakeSiteSuffix(i), "rpx", 2, ref randomSeed);
                                            sitesInCnf.Add(site);
                                        }

                                        for (int i = 0; i < vars; ++i)
                                        {
                                            site = ConfSite.CreateConfSite("confname", "HDX" + MakeSiteSuffix(i), "rpx", 1, ref randomSeed);
                                            sitesInCnf.Add(site);
                                        }

                                        for (int i = 0; i < tpx300; ++i)
                                        {
                                            site = ConfSite.CreateConfSite("confname", "TPX" + MakeSiteSuffix(i), "tpx", 3, ref randomSeed);
                                            sitesInCnf.Add(site);
                                        }

                                        for (int i = 0; i < cts3000; ++i)
                                        {
                                            site = ConfSite.CreateConfSite("confname", "CTS3" + MakeSiteSuffix(i), "cts", 3, ref randomSeed);
                                            sitesInCnf.Add(site);
                                        }

                                        for (int i = 0; i < cts1000; ++i)
                                        {
                                            site = ConfSite.CreateConfSite("confname", "CTS1" + MakeSiteSuffix(i), "cts", 1, ref randomSeed);
                                            sitesInCnf.Add(site);
                                        }



                                        iTotalAlgorithLayouts += numParties;

                                        // Test our algorithm

                                        int numUsed;
                                        // The log line names only some of the counts, so scenarios
                                        // that differ in CTS3000 or VARS log the same text.
                                        Logger.Write("Scenario r4:" + rpx400 + " r2:" + rpx200 + " t3:" + tpx300
                                            + " s:" + cts1000);


                                        TemplateHandler.AutoBuildLayoutInfo(null, generic, sitesInCnf, out numUsed);

                                        dumpLayout.DumpLayoutList(sitesInCnf, numUsed, null);

                                    }
                                }
                            }
                        }
                    }
                }
            }


            dumpLayout.Finish();
        }


        ////////////////////////////////////////////////////////////////((//
        // Algorithm test which dumps all permutation of CTS / maui used in with
        // auto cells. Displays also includes VARS / standalones room layout in output for
        // algorithm calculation.
        ////////////////////////////////////////////////////////////////((//
        public static void DumpLayoutsAlgorithmAutoCell(int numOfRpx400, int numOfRpx200, int numOfTpx300, int numOfStandalone)
        {
            ArrayList sitesInCnf = new ArrayList();
            ConfSite site;
            int randomSeed = 1;

            DumpLayout dumpLayout = new DumpLayout();

            templatesDataSet generic = TemplateDataAccess.getGenericTemplateInstance().getDataset();

            AutoSiteLayout.initLayoutsFromCode();

            dumpLayout.Start();



            // Party IDs are recorded for standalone and 400 sites only. They are not read
            // afterwards.
            int[] iPartyLine = new int[numOfStandalone];
            int[] iPartyLineRPX400 = new int[numOfRpx400];

            // Create RPX 400
            for (int i = 0; i < numOfRpx400; ++i)
            {
                iPartyLineRPX400[i] = randomSeed;
                site = ConfSite.CreateConfSite("confname", "400" + MakeSiteSuffix(i), "rpx", 4, ref randomSeed);
                sitesInCnf.Add(site);
            }

            // Create RPX 200
            for (int i = 0; i < numOfRpx200; ++i)
            {
                site = ConfSite.CreateConfSite("confname", "200" + MakeSiteSuffix(i), "rpx", 2, ref randomSeed);
                sitesInCnf.Add(site);
            }

            // Create TPX 300
            for (int i = 0; i < numOfTpx300; ++i)
            {
                site = ConfSite.CreateConfSite("confname", "300" + MakeSiteSuffix(i), "tpx", 3, ref randomSeed);
                sitesInCnf.Add(site);
            }

            // Create Standalone
            for (int i = 0; i < numOfStandalone; ++i)
            {
                iPartyLine[i] = randomSeed;
                site = ConfSite.CreateConfSite("confname", "HDX" + MakeSiteSuffix(i), "hdx", 1, ref randomSeed);
                sitesInCnf.Add(site);
            }

            // Test our algorithm
            int numUsed;
            Logger.Write("Scenario r4:" + numOfRpx400 + " r2:" + numOfRpx200 + " s:" + numOfStandalone);
            TemplateHandler.AutoBuildLayoutInfo(null, generic, sitesInCnf, out numUsed);
            dumpLayout.DumpLayoutList(sitesInCnf, numUsed, null);

            dumpLayout.Finish();
        }




        // Returns a string, used for readability as writing Char is IL expression :)
        private static string MakeSiteSuffix(int i)
        {
            // Letters follow from 'A': 0 gives "A" and 2 gives "C". Past 25, the result is a
            // character that is not a capital letter.
            return new string((Char)('A' + i), 1);
        }



        // Code profiler

        private static Stopwatch swCreateLayoutForAllSites              = new Stopwatch();
        private static Stopwatch swCreateLayoutForSite                  = new Stopwatch();
        private static Stopwatch swCreateLayoutFromAutoLayout           = new Stopwatch();
        private static Stopwatch swDoesItFit                            = new Stopwatch();
        private static Stopwatch swPlaceSites                           = new Stopwatch();
    }
}
