/*
 * Translates between site type names, enum values and party counts, and keeps a working list of
 * sites and their parties consistent while layouts are edited. A site's parties are named after
 * it: the bare site name for a single-party type, or the site name plus a codec digit 1 to 4. Each
 * layout cell holds a source that is such a party name, "Auto" or "Blank". The rename, retype and
 * delete helpers walk every party of every site in the list and rewrite those strings in place, so
 * they rely on the naming rule that BuildPartySelectionList and GetWhichCodec share. A party's
 * index within its site maps to a screen position and grid column, and GetLayoutControlName maps a
 * position back to an index.
 */
using RmxApi;
using System;
using System.Collections;

namespace MultiLayoutTool
{
    class SiteLayoutHelper
    {
        /// <summary>
        /// Gives the number of cells a layout arrangement shows. Arrangements with the same cell
        /// count share a case. Any unlisted name, including "unknown" and null, falls to the
        /// default and counts as one cell, the same as "1x1".
        /// </summary>
        public static int CellCountInArrangement(string arrangement)
        {
            int cell = 0;
            switch (arrangement)
            {
                case "1x1":
                    cell = 1;
                    break;
                case "1x2":
                case "1x2Hor":
                case "1x2Flex":
                    cell = 2;
                    break;
                case "1and2Hor":
                case "1and2HorUpper":
                case "1and2HorRFlex":
                case "1and2HorLFlex":
                case "1and2HorUpperRFlex":
                case "1and2HorUpperLFlex":
                    cell = 3;
                    break;
                case "2x2":
                case "2x2UpperRFlex":
                case "2x2UpperLFlex":
                case "2x2DownRFlex":
                case "2x2DownLFlex":
                case "2x2RFlex":
                case "2x2LFlex":
                    cell = 4;
                    break;
                case "1and4Hor":
                case "1and4HorUpper":
                    cell = 5;
                    break;
                case "1and5":
                    cell = 6;
                    break;
                case "1and7":
                    cell = 8;
                    break;
                case "3x3":
                case "1and8Lower":
                case "1and8Central":
                case "1and8Upper":
                    cell = 9;
                    break;
                case "2and8":
                    cell = 10;
                    break;
                case "1and12":
                    cell = 13;
                    break;
                case "4x4":
                    cell = 16;
                    break;
                default:
                    cell = 1;
                    break;
            }
            return cell;
        }

        /// <summary>
        /// Tells whether cellA is placed before cellB. For every listed arrangement except
        /// "1and8Lower", the order of the cell numbers decides, so cellA is left when cellA &lt;=
        /// cellB. An arrangement matching no case returns true.
        /// </summary>
        public bool CellLeftOf(int cellA, int cellB, string arrangement)
        {
            bool isLeft = true;

            switch (arrangement)
            {
                case "1and2Hor":
                case "1and2HorUpper":
                case "1and2HorRFlex":
                case "1and2HorLFlex":
                case "1and2HorUpperRFlex":
                case "1and2HorUpperLFlex":
                case "2x2":
                case "1and4Hor":
                case "1and5":
                case "1and7":
                case "1and12":
                case "1and4HorUpper":
                case "1and8Central":
                case "1and8Upper":
                case "1x2":
                case "1x2Flex":
                case "1x2Hor":
                case "1x1":
                case "4x4":
                case "2and8":
                case "3x3":
                case "2x2UpperRFlex":
                case "2x2UpperLFlex":
                case "2x2DownRFlex":
                case "2x2DownLFlex":
                case "2x2RFlex":
                case "2x2LFlex":
                    if(cellA > cellB)
                        isLeft = false;
                    break;
                // Cells up to 5 keep numeric order, but for a cellA above 5 the test is reversed.
                // For example, cellA 7 and cellB 6 give 7 < 6, which is false, so isLeft stays
                // true and cell 7 counts as left of cell 6.
                case "1and8Lower":
                    if (cellA <= 5)
                    {
                        if(cellA > cellB)isLeft = false;
                    }
                    else
                    {
                        if (cellA < cellB) isLeft = false;
                    }
                        break;
            }

            return isLeft; 
        }

        /// <summary>
        /// Maps a template save/load result code to a message for the user. Any code without a case
        /// gives an empty string, not "Success".
        /// </summary>
        public static string GetErrTypeFromEnum(TemplateDataAccess.TemplateErrCode err)
        {
            string status = "";
            switch (err)
            {
                case TemplateDataAccess.TemplateErrCode.NoError:
                    status = "Success";
                    break;
                case TemplateDataAccess.TemplateErrCode.LockFailed:
                    status = "Accessing template file failed.";
                    break;
                case TemplateDataAccess.TemplateErrCode.Dirty:
                    status = "Template is changed by other user.";
                    break;
                case TemplateDataAccess.TemplateErrCode.Exception:
                    status = "Exception caught while saving the template file.";
                    break;
                case TemplateDataAccess.TemplateErrCode.ExceptionReading:
                    status = "Exception caught while reading the template file.";
                    break;
                case TemplateDataAccess.TemplateErrCode.ExceptionWriting:
                    status = "Exception caught while writing to the template file.";
                    break;
                default:
                    status = "";
                    break;
            }
            return status;
        }

        /// <summary>
        /// The checks run in sequence and a later match overwrites an earlier one. "Standalone"
        /// starts with "S" and gives "none", and "OTX/TPX 100" and "OTX/ATX/TPX 300" match "OTX"
        /// and give "tpx". A name matching no prefix stays "none".
        /// </summary>
        public static string GetSiteModefromType(string siteType)
        {
            string mode = "none";

            if (siteType.StartsWith("TPX"))
            {
                mode = "tpx";
            }
            if (siteType.StartsWith("RPX"))
            {
                mode = "rpx";
            }
            if(siteType.StartsWith("CTS") || siteType.StartsWith("3 screen"))
            {
                mode = "cts";
            }
            if (siteType.StartsWith("S"))
            {
                mode = "none";
            }
            if (siteType.StartsWith("OTX"))
            {
                mode = "tpx";
            }
            return mode;
        }

        /// <summary>
        /// This takes a type display name and gives the number of screens (parties) for it. Any
        /// name not listed, including "TPX 100", gives 1.
        /// </summary>
        public static int GetNumPartiesFromType(string siteType)
        {
            // These names are the display names GetTypeNameFromSiteType produces, plus OTX/ATX and
            // "3 screen" variants. For every enum value, the round trip through
            // GetTypeNameFromSiteType gives 1 exactly for the three types IsSingleParty accepts.
            // ReplaceSiteType depends on this match.
            int numParties = 0;
            switch (siteType)
            {
                case "Standalone":
                case "OTX/TPX 100":
                case "CTS 1000":
                    numParties = 1;
                    break;
                case "RPX 200":
                case "TPX 204":
                    numParties = 2;
                    break;
                case "OTX/ATX/TPX 300":
                case "TPX 306":
                case "3 screen":
                case "CTS 3000":
                    numParties = 3;
                    break;
                case "RPX 400":
                    numParties = 4;
                    break;
                default:
                    numParties = 1;
                    break;
            }

            return numParties;
        }

        /// <summary>
        /// Enum value to display name. An enum value without a case returns "Unknown", which
        /// GetNumPartiesFromType counts as one party.
        /// </summary>
        public static string GetTypeNameFromSiteType(Site.SiteType siteType)
        {
            string TypeName = "Unknown";
            switch (siteType)
            {
                case Site.SiteType.STANDALONE:
                    TypeName = "Standalone";
                    break;
                case Site.SiteType.RPX_400:
                    TypeName = "RPX 400";
                    break;
                case Site.SiteType.RPX_200:
                    TypeName = "RPX 200";
                    break;
                case Site.SiteType.TPX_300:
                    TypeName = "TPX 306";
                    break;
                case Site.SiteType.TPX_200:
                    TypeName = "TPX 204";
                    break;
                case Site.SiteType.TPX_100:
                    TypeName = "TPX 100";
                    break;
                case Site.SiteType.CTS_3000:
                    TypeName = "CTS 3000";
                    break;
                case Site.SiteType.CTS_1000:
                    TypeName = "CTS 1000";
                    break;
            }
            return TypeName;
        }

        /// <summary>
        /// Reverses GetTypeNameFromSiteType for the eight names it produces. Any other string,
        /// including "OTX/TPX 100", "3 screen" or "Unknown", leaves the STANDALONE starting value
        /// and so counts as single-party in IsSingleParty.
        /// </summary>
        public static Site.SiteType GetEnumValueFromSiteType(string typename)
        {
            Site.SiteType siteType = Site.SiteType.STANDALONE;
            switch (typename)
            {
                case "Standalone":
                    siteType = Site.SiteType.STANDALONE;
                    break;
                case "RPX 400":
                    siteType = Site.SiteType.RPX_400;
                    break;
                case "RPX 200":
                    siteType = Site.SiteType.RPX_200;
                    break;
                case "TPX 306":
                    siteType = Site.SiteType.TPX_300;
                    break;
                case "TPX 204":
                    siteType = Site.SiteType.TPX_200;
                    break;
                case "TPX 100":
                    siteType = Site.SiteType.TPX_100;
                    break;
                case "CTS 3000":
                    siteType = Site.SiteType.CTS_3000;
                    break;
                case "CTS 1000":
                    siteType = Site.SiteType.CTS_1000;
                    break;
            }
            return siteType;

        }

        /// <summary>
        /// Reverses GetLayoutControlPosition: it takes a screen position and gives the party name
        /// at the list index that GetLayoutControlPosition maps to that position. With four
        /// parties, index 0 goes to position 2, and position 2 here returns list[0]. With one party
        /// the site name itself is used. A list count outside 1 to 4 returns null.
        /// </summary>
        public static string GetLayoutControlName(string selectedSite, ArrayList SelectedPartyList, int partyPosition)
        {
            string layoutControlName = null;

            switch (SelectedPartyList.Count)
            {
                case 1:
                    layoutControlName = selectedSite;
                    break;
                case 2:
                    if (partyPosition == 0)
                    {
                        layoutControlName = (string)SelectedPartyList[1];
                    }
                    else
                    {
                        layoutControlName = (string)SelectedPartyList[0];
                    }
                    break;
                case 3:
                    if (partyPosition == 0)
                    {
                        layoutControlName = (string)SelectedPartyList[1];
                    }
                    else if (partyPosition == 1)
                    {
                        layoutControlName = (string)SelectedPartyList[0];
                    }
                    else
                    {
                        layoutControlName = (string)SelectedPartyList[2];
                    }
                    break;
                case 4:
                    if (partyPosition == 0)
                    {
                        layoutControlName = (string)SelectedPartyList[3];
                    }
                    else if (partyPosition == 1)
                    {
                        layoutControlName = (string)SelectedPartyList[1];
                    }
                    else if (partyPosition == 2)
                    {
                        layoutControlName = (string)SelectedPartyList[0];
                    }
                    else
                    {
                        layoutControlName = (string)SelectedPartyList[2];
                    }
                    break;
            }
            return layoutControlName;
        }

        /// <summary>
        /// Takes the codec number from a party name's last character. Only a final '2', '3' or '4'
        /// changes the result, so "Room1", "Room5" and the bare "Room" all give "1", and "Room12"
        /// gives "2". The result is therefore always "1" to "4", which keeps int.Parse in
        /// ReplaceSiteType from failing.
        /// </summary>
        public static string GetWhichCodec(string party)
        {
            string whichCodec = "1";
            if(party.EndsWith("2"))
            {
                whichCodec = "2";
            }
            if(party.EndsWith("3"))
            {
                whichCodec = "3";
            }
            if(party.EndsWith("4"))
            {
                whichCodec = "4";
            }

            return whichCodec;
        }

        /// <summary>
        /// Maps a party's index within its site to its screen position. The first party sits second
        /// from the left with two or three parties and third with four, and the last party takes
        /// position 0 with four parties. Any endpoint count outside 1 to 4 gives 0.
        /// </summary>
        public static int GetLayoutControlPosition(int controlIndex, int numOfEndpoints)
        {
            int position = 0;
            switch (numOfEndpoints)
            {
                case 1:
                    position = 0;
                    break;
                case 2:
                    if (controlIndex == 0)
                    {
                        position = 1;
                    }
                    else
                    {
                        position = 0;
                    }
                    break;
                case 3:
                    if (controlIndex == 0)
                    {
                        position = 1;
                    }
                    else if (controlIndex == 1)
                    {
                        position = 0;
                    }
                    else
                    {
                        position = 2;
                    }
                    break;
                case 4:
                    if (controlIndex == 0)
                    {
                        position = 2;
                    }
                    else if (controlIndex == 1)
                    {
                        position = 1;
                    }
                    else if (controlIndex == 2)
                    {
                        position = 3;
                    }
                    else
                    {
                        position = 0;
                    }
                    break;
            }
            return position;
        }

        /// <summary>
        /// The column is always four times the position GetLayoutControlPosition gives for the same
        /// inputs. With four endpoints, index 2 gives position 3 and column 12, and index 3 gives
        /// position 0 and column 0. Counts outside 1 to 4 give column 0.
        /// </summary>
        public static int GetLayoutControlDisplayColumn(int controlIndex, int numOfEndpoints)
        {
            int column = 0;
            switch (numOfEndpoints)
            {
                case 1:
                    column = 0;
                    break;
                case 2:
                    if (controlIndex == 0)
                    {
                        column = 4;
                    }
                    else
                    {
                        column = 0;
                    }
                    break;
                case 3:
                    if (controlIndex == 0)
                    {
                        column = 4;
                    }
                    else if (controlIndex == 1)
                    {
                        column = 0;
                    }
                    else
                    {
                        column = 8;
                    }
                    break;
                case 4:
                    if (controlIndex == 0)
                    {
                        column = 8;
                    }
                    else if (controlIndex == 1)
                    {
                        column = 4;
                    }
                    else if (controlIndex == 2)
                    {
                        column = 12;
                    }
                    else
                    {
                        column = 0;
                    }
                    break;
            }
            return column;
        }

        /// <summary>
        /// Returns the index of the first site whose name matches exactly, compared
        /// case-sensitively, or -1 when none does.
        /// </summary>
        public static int GetSiteIndexInList(ArrayList tempSiteList, string siteName)
        {
            for (int siteIndex = 0; siteIndex < tempSiteList.Count; siteIndex++)
            {
                TempSite tempSite = (TempSite)tempSiteList[siteIndex];
                string tempSname = tempSite.name;

                if (tempSname.Equals(siteName))
                {
                    return siteIndex;
                }
            }
            return -1;
        }

        //Replace all the site name references when modifying site name
        public static ArrayList ReplaceSiteName(ArrayList tempSiteList, string origName, string selectedSite, string selectedSiteType)
        {
            // The list is changed in place and the same list is returned. Party and source checks
            // run for every site, not only the renamed one, so layouts of other sites follow the
            // rename.
            foreach (TempSite tempSite in tempSiteList)
            {
                if (tempSite.name.Equals(origName))
                {
                    //update site name
                    tempSite.name = selectedSite;
                }

                //Loop through all tempParties, update source if applicable
                foreach (TempParty tempParty in tempSite.sitepartylist)
                {
                    // A party of the renamed site is the bare old name (single-party type) or the
                    // old name plus its codec digit, so "RoomB1" stays when "Room" is renamed.
                    // A party name keeps at most its last character, which is its codec digit.
                    // With a single-party site type, Substring(Length) is empty, so the party
                    // takes the bare new site name; otherwise "Room2" renamed to "Hall" becomes
                    // "Hall2".
                    if (tempParty.partyname.Equals(IsSingleParty(tempSite.type) ? origName : origName + GetWhichCodec(tempParty.partyname)))
                    {
                        if (IsSingleParty(tempSite.type))
                        {
                            //For standalone/CTS1000, replace the origname to the new selected sitename
                            tempParty.partyname = selectedSite + tempParty.partyname.Substring(tempParty.partyname.Length);
                        }
                        else
                        {
                            tempParty.partyname = selectedSite + tempParty.partyname.Substring(tempParty.partyname.Length - 1);
                        }
                    }

                    // Each source matches by the new site type passed in, while party names above
                    // match by each site's own stored type.
                    for (int i = 0; i < tempParty.sources.Length; i++)
                    {
                        // "Auto" and "Blank" are placeholder sources, not party names, so they are
                        // skipped even for a site of that name. Other sources match as party names do.
                        if (!tempParty.sources[i].Equals("Auto") && !tempParty.sources[i].Equals("Blank") && tempParty.sources[i].Equals(IsSingleParty(GetEnumValueFromSiteType(selectedSiteType)) ? origName : origName + GetWhichCodec(tempParty.sources[i])))
                        {
                            // The same suffix rule as for party names: a single-party type gives
                            // the bare new name, and otherwise the codec digit is kept, as "Room3"
                            // becomes "Hall3".
                            if (SiteLayoutHelper.IsSingleParty(SiteLayoutHelper.GetEnumValueFromSiteType(selectedSiteType)))
                            {
                                //For standalone/CTS1000, replace the origname to the new selected sitename
                                tempParty.sources[i] = selectedSite + tempParty.sources[i].Substring(tempParty.sources[i].Length);
                            }
                            else
                            {
                                tempParty.sources[i] = selectedSite + tempParty.sources[i].Substring(tempParty.sources[i].Length - 1);
                            }
                        }
                    }
                }
            }
            return tempSiteList;
        }

        //Replace all the site name refrences when modifying site type
        public static ArrayList ReplaceSiteType(ArrayList tempSiteList, int siteIndex, string siteName, string siteType)
        {
            // siteIndex must be a valid index into tempSiteList. currentParties comes from the
            // type stored on the site, which this method reads but does not assign, through the
            // name round trip described at GetNumPartiesFromType.
            TempSite tempSite = (TempSite)tempSiteList[siteIndex];
            int newParties = GetNumPartiesFromType(siteType);
            int currentParties = GetNumPartiesFromType(GetTypeNameFromSiteType(tempSite.type));

            // newParties is the party count of the new type, and currentParties is the count
            // of the type the site has now. Shrinking keeps the first newParties parties and
            // drops the rest from the end.
            if (currentParties > newParties)
            {
                //if origially multi-party, need to remove the party from the end and also change
                //sources that come from those party to blank
                tempSite.sitepartylist.RemoveRange(newParties, currentParties - newParties);

                // A single remaining party takes the bare site name, the form
                // BuildPartySelectionList gives for one party.
                if (newParties == 1)
                {
                    TempParty tempParty = (TempParty)tempSite.sitepartylist[0];
                    tempParty.partyname = siteName;
                }

                foreach (TempSite site in tempSiteList)
                {
                    {
                        foreach (TempParty tempParty in site.sitepartylist)
                        {
                            {
                                for (int i = 0; i < tempParty.sources.Length; i++)
                                {
                                    // Sources are checked in every site's parties, because any
                                    // layout may show this site's parties. "Auto" and "Blank" only
                                    // match if they happen to equal the site name plus a codec
                                    // digit.
                                    if (tempParty.sources[i].Equals(siteName + GetWhichCodec(tempParty.sources[i])))
                                    {
                                        // When collapsing to one party, a source that named party
                                        // 1 ("Site1") is rewritten to the bare site name. A source
                                        // that named a dropped party becomes "Blank"; one naming a
                                        // kept party stays.
                                        if (newParties == 1 && tempParty.sources[i].EndsWith("1"))
                                        {
                                            tempParty.sources[i] = siteName;
                                        }
                                        else if (int.Parse(GetWhichCodec(tempParty.sources[i])) > newParties)
                                        {
                                            tempParty.sources[i] = "Blank";
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            //Add new party(s)
            {
                // The equal-count case also lands here: no parties are added, but positions are
                // still recomputed below. Each new party starts as a one-cell "1x1" layout with
                // its one source set to "Blank".
                string[] tempSources = new string[1];
                tempSources[0] = "Blank";

                // A single party had the bare site name; growing makes it party 1 ("Site1"), as
                // BuildPartySelectionList lists it, in the sources too.
                if (currentParties == 1 && newParties > 1)
                {
                    ((TempParty)tempSite.sitepartylist[0]).partyname = siteName + "1";
                    foreach (TempSite site in tempSiteList)
                    {
                        foreach (TempParty tempParty in site.sitepartylist)
                        {
                            for (int i = 0; i < tempParty.sources.Length; i++)
                            {
                                if (tempParty.sources[i].Equals(siteName))
                                {
                                    tempParty.sources[i] = siteName + "1";
                                }
                            }
                        }
                    }
                }

                while (tempSite.sitepartylist.Count < newParties)
                {
                    // New parties are numbered after the existing count, so a site with one party
                    // growing to three adds "<name>2" and "<name>3". The name comes from the
                    // stored site name, not the siteName argument.
                    string tempPartyName = tempSite.name + (tempSite.sitepartylist.Count + 1).ToString();

                    tempSite.sitepartylist.Add(new TempParty(tempPartyName, SiteLayoutHelper.GetWhichCodec(tempPartyName), "1x1", tempSources, 0));
                }

                // Positions are recomputed for every site in the list from each party's index and
                // the site's party count, so the added parties and any shifted parties get the
                // placement GetLayoutControlPosition defines.
                foreach (TempSite site in tempSiteList)
                {
                    {
                        for (int i = 0; i < site.sitepartylist.Count; i++)
                        {
                            {
                                TempParty tempParty = (TempParty)site.sitepartylist[i];
                                tempParty.dispposition = SiteLayoutHelper.GetLayoutControlPosition(i, site.sitepartylist.Count);
                            }
                        }
                    }
                }
            }

            return tempSiteList;
        }

        /// <summary>
        /// Sets to "Blank" any layout source that refers to the deleted site. siteType is the
        /// deleted site's type name, and it decides how sources are matched.
        /// </summary>
        public static void RemoveDeletedSiteFromSource(string siteTodelete, string siteType, ArrayList tempSiteList)
        {
            foreach (TempSite tempSite in tempSiteList)
            {
                foreach (TempParty tempParty in tempSite.sitepartylist)
                {
                    for (int i = 0; i < tempParty.sources.Length; i++)
                    {
                        // A single-party type's only party is the bare site name, so the source
                        // must match it exactly.
                        if (IsSingleParty(GetEnumValueFromSiteType(siteType)))
                        {
                            if (tempParty.sources[i].Equals(siteTodelete))
                            {
                                tempParty.sources[i] = "Blank";
                            }
                        }
                        else
                        {
                            // For a multi-party type, the last character, the codec digit, is
                            // dropped before comparing, so "Room2" matches "Room". A bare "Room"
                            // source does not match in this branch.
                            if (tempParty.sources[i].Substring(0, tempParty.sources[i].Length - 1).Equals(siteTodelete))
                            {
                                tempParty.sources[i] = "Blank";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds a site that matches either the name or the ID, whichever comes first in list
        /// order. Returns null when neither matches.
        /// </summary>
        public static TempSite TempSiteExist(ArrayList tempSiteList, int sId, string sName)
        {
            TempSite site = null;

            foreach (TempSite tempSite in tempSiteList)
            {
                if (tempSite.name.Equals(sName) || tempSite.id == sId)
                {
                    site = tempSite;
                    return site;
                }
            }
            return site;
        }

        /// <summary>
        /// Returns the site's own party list, not a copy, so callers that change the result change
        /// the site. When no site has the name, a new empty list is returned.
        /// </summary>
        public static ArrayList GetTempPartiesFromTempSite(ArrayList tempSiteList, string selectedSite)
        {
            ArrayList tempPartyList = new ArrayList();
            for (int siteIndex = 0; siteIndex < tempSiteList.Count; siteIndex++)
            {
                TempSite tempSite = (TempSite)tempSiteList[siteIndex];
                if (tempSite.name.Equals(selectedSite))
                {
                    tempPartyList = tempSite.sitepartylist;
                    break;
                }
            }
            return tempPartyList;
        }

        /// <summary>
        /// Converts the parties of a conference site into TempParty entries and adds them to the
        /// given list, which is also returned. For each party, the number of cell sources comes
        /// from the layout arrangement.
        /// </summary>
        public static ArrayList BuildSitePartyList(ArrayList tempPartyList, ArrayList confSiteList, ConfSite site)
        {
            for (int j = 0; j < site.Numofparties; j++)
            {
                LayoutInfo layout = site.getLayout(j);
                int cellcount = SiteLayoutHelper.CellCountInArrangement(layout.layoutArrangement);
                int[] forceIds = layout.forceIDs;
                string[] sources = new string[cellcount];

                for (int i = 0; i < cellcount; i++)
                {
                    ConfSite from = null;
                    int partyIndex = -1;
                    int forceId = LayoutInfo.CELL_BLANK;
                    // The starting value "unknown" never survives. Each branch below assigns
                    // source, and FindPartyFromID must set it because it is an out parameter.
                    string source = "unknown";
                    // When forceIds is null, every cell stays at CELL_BLANK and is shown as "Blank".
                    if (forceIds != null)
                    {
                        // forceIds is indexed up to the arrangement's cell count, so it needs at
                        // least that many entries when it is not null.
                        forceId = forceIds[i];
                    }
                    // CELL_BLANK means a blank cell and CELL_AUTO an automatically chosen source. Any
                    // other value is looked up as a party ID.
                    if (forceId == LayoutInfo.CELL_BLANK)
                    {
                        source = "Blank";
                    }
                    else if (forceId == LayoutInfo.CELL_AUTO)
                    {
                        source = "Auto";
                    }
                    else
                    {
                        ConfHelper.FindPartyFromID(confSiteList, forceId, out from, out partyIndex, out source);
                    }

                    sources[i] = source;
                }

                String partyName = site.getSite().partyInfo[j].name;
                // An "unknown" arrangement was already counted as one cell by
                // CellCountInArrangement, so changing it to "1x1" keeps the arrangement and the
                // sources array in agreement. The change is written back into the site's layout
                // object.
                if (layout.layoutArrangement.Equals("unknown"))
                {
                    layout.layoutArrangement = "1x1";
                }
                // The screen position comes from the party's index and the site's party count, the
                // same way ReplaceSiteType recomputes it.
                tempPartyList.Add(new TempParty(partyName, SiteLayoutHelper.GetWhichCodec(partyName), layout.layoutArrangement, sources, SiteLayoutHelper.GetLayoutControlPosition(j, site.Numofparties)));
            }
            return tempPartyList;
        }

        /// <summary>
        /// Tells whether the site name appears in the conference's original site list, matched
        /// exactly against each ConfSite.Site.
        /// </summary>
        public static bool siteInOrigSiteList(ArrayList origSiteList, string siteTODelete)
        {
            foreach (ConfSite site in origSiteList)
            {
                if (site.Site.Equals(siteTODelete))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares the name stored for the row with the name now selected. rowIndex must be a
        /// valid index into tempSiteList.
        /// </summary>
        public static bool IsSiteNameChanged(int rowIndex, ArrayList tempSiteList, string selectedSite)
        {
            TempSite tempSite = (TempSite)tempSiteList[rowIndex];
            if (tempSite.name.Equals(selectedSite))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the ID of the first site with this exact name, or 0 when none matches. This
        /// differs from GetSiteIndexInList, which returns -1.
        /// </summary>
        public static int GetSiteIDFromName(string siteName, ArrayList tempSiteList)
        {
            foreach (TempSite tempSite in tempSiteList)
            {
                if (tempSite.name.Equals(siteName))
                {
                    return tempSite.id;
                }
            }
            return 0;
        }

        /// <summary>
        /// Builds the party names a site of nParties offers: the bare site name for one party,
        /// otherwise name1 to nameN, as "Room1", "Room2". Zero or a negative count gives an empty
        /// list.
        /// </summary>
        public static ArrayList BuildPartySelectionList(string siteName, int nParties)
        {
            ArrayList partyList = new ArrayList();
            if (nParties == 1)
            {
                partyList.Add(siteName);
            }
            else
            {
                for (int i = 1; i < nParties + 1; i++)
                {
                    partyList.Add(siteName + i);
                }
            }
            return partyList;
        }

        /// <summary>
        /// Reads the columns "CellSource1" to "CellSource&lt;cellcount&gt;" of a layout row as
        /// strings, so the row needs at least cellcount such columns.
        /// </summary>
        public static string[] GetCellSource(templatesDataSet.partylayoutRow layoutrow, int cellcount)
        {
            string[] temp = new string[cellcount];
            for (int i = 0; i < cellcount; i++)
            {
                temp[i] = layoutrow["CellSource" + (i + 1).ToString()].ToString();
            }
            return temp;
        }

        /// <summary>
        /// The three single-party types, whose one party is named by the bare site name instead of
        /// the name plus a codec digit.
        /// </summary>
        public static bool IsSingleParty(Site.SiteType type)
        {
            if (type == Site.SiteType.STANDALONE || type == Site.SiteType.CTS_1000 || type == Site.SiteType.TPX_100)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
