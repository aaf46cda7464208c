using System.Collections;
using System.Collections.Generic;
using RmxApi;

namespace MultiLayoutTool
{
    class TemplateHandler
    {
        /// <summary>
        /// Fills the party layouts of the conference's sites from the first user template whose
        /// sites match them by name and type, else from the first generic template whose sites
        /// match them by type, and gives that template's ID. With no match the layouts come from
        /// AlgorithmLayout and the ID is -1. Either dataset may be null.
        /// </summary>
        public static void AutoBuildLayoutInfo(templatesDataSet user, templatesDataSet generic, ArrayList confSites, out int templateID)
        {
            if (ApplyTemplate(user, true, confSites, out templateID) || ApplyTemplate(generic, false, confSites, out templateID))
            {
                return;
            }
            AlgorithmLayout.CreateLayoutForAllSites(confSites);
        }

        private static bool ApplyTemplate(templatesDataSet ds, bool byName, ArrayList confSites, out int templateID)
        {
            templateID = -1;
            if (ds == null)
            {
                return false;
            }
            foreach (templatesDataSet.templateRow template in ds.template.Rows)
            {
                // matched[i] is the template site that stands for confSites[i]
                List<templatesDataSet.siteRow> sites = new List<templatesDataSet.siteRow>((templatesDataSet.siteRow[])ds.site.Select("TemplateID = " + template.TemplateID));
                if (sites.Count != confSites.Count)
                {
                    continue;
                }
                templatesDataSet.siteRow[] matched = new templatesDataSet.siteRow[confSites.Count];
                for (int i = 0; i < confSites.Count; i++)
                {
                    ConfSite cs = (ConfSite)confSites[i];
                    matched[i] = sites.Find(s => SiteLayoutHelper.GetEnumValueFromSiteType(s.Type) == cs.enumType && (!byName || s.Site == cs.Site));
                    sites.Remove(matched[i]);
                }
                if (System.Array.IndexOf(matched, null) >= 0)
                {
                    continue;
                }

                // A party of the template (as its cells name it) stands for the conference party
                // of the same codec in the matched site.
                Dictionary<string, int> partyIDs = new Dictionary<string, int>();
                for (int i = 0; i < confSites.Count; i++)
                {
                    foreach (templatesDataSet.partyRow party in ds.party.Select("SiteID = " + matched[i].SiteID))
                    {
                        string name;
                        int id;
                        ((ConfSite)confSites[i]).GetNameID(int.Parse(party.Codec) - 1, out name, out id);
                        partyIDs[party.Party] = id;
                    }
                }

                for (int i = 0; i < confSites.Count; i++)
                {
                    ConfSite cs = (ConfSite)confSites[i];
                    foreach (templatesDataSet.partyRow party in ds.party.Select("SiteID = " + matched[i].SiteID))
                    {
                        int whichParty = int.Parse(party.Codec) - 1;
                        templatesDataSet.partylayoutRow layout = (templatesDataSet.partylayoutRow)party.GetParentRow("partylayout_party");
                        cs.initLayout(whichParty, "personal", layout.ArrangementType);
                        for (int cell = 0; cell < SiteLayoutHelper.CellCountInArrangement(layout.ArrangementType); cell++)
                        {
                            string source = layout["CellSource" + (cell + 1)].ToString();
                            int id = LayoutInfo.CELL_BLANK;
                            if (source == "Auto")
                            {
                                id = LayoutInfo.CELL_AUTO;
                            }
                            else if (source != "Blank" && partyIDs.ContainsKey(source))
                            {
                                id = partyIDs[source];
                            }
                            // cells of LayoutInfo are counted from 1
                            cs.setCellSource(whichParty, cell + 1, id);
                        }
                    }
                }
                templateID = template.TemplateID;
                return true;
            }
            return false;
        }
    }
}
