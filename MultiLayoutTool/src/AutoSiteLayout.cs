using System;
using System.Collections;
using System.Collections.Generic;
using RmxApi;

namespace MultiLayoutTool
{
    /// <summary>
    /// The cell that AlgorithmLayout placed last: display (from 1) and cell.
    /// </summary>
    class lastPlacedInfo
    {
        public int numPlaced;
        public int destParty;
        public int destCell;
    }

    /// <summary>
    /// A layout for a destination room: an arrangement per display, and slot lists of where the
    /// sites of each kind go (an entry per source site, a LayoutLocation per party of it).
    /// </summary>
    class AutoSiteLayout
    {
        public static List<AutoSiteLayout> autoLayouts = new List<AutoSiteLayout>();
        public static List<AutoSiteLayout> roomSwitchLayouts = new List<AutoSiteLayout>();

        public Site.SiteType destinationSiteType;
        public Site.SiteType speakerSrcSiteType;
        public bool canUseAuto;
        public string[] arrangement = new string[Site.MAX_PARTIES_IN_SITE];
        public List<LayoutLocation[]> sitesRPX400 = new List<LayoutLocation[]>();
        public List<LayoutLocation[]> sitesRPX200 = new List<LayoutLocation[]>();
        public List<LayoutLocation[]> sitesTPX = new List<LayoutLocation[]>();
        public List<LayoutLocation[]> sitesStandalone = new List<LayoutLocation[]>();
        public List<LayoutLocation[]> sitesCTS3 = new List<LayoutLocation[]>();
        public List<LayoutLocation[]> sitesCTS1 = new List<LayoutLocation[]>();

        /// <summary>
        /// The arrangements of the browse layouts, the smallest first so that a tie keeps it.
        /// </summary>
        private static readonly string[] grids = { "1x1", "1x2", "2x2", "3x3", "4x4" };

        static AutoSiteLayout()
        {
            initLayoutsFromCode();
        }

        /// <summary>
        /// For each destination type a browse layout per grid, and a room switch layout per
        /// speaker type.
        /// </summary>
        public static void initLayoutsFromCode()
        {
            autoLayouts.Clear();
            roomSwitchLayouts.Clear();
            foreach (Site.SiteType dest in Enum.GetValues(typeof(Site.SiteType)))
            {
                foreach (string grid in grids)
                {
                    autoLayouts.Add(new AutoSiteLayout(dest, grid, false));
                }
                foreach (Site.SiteType speaker in Enum.GetValues(typeof(Site.SiteType)))
                {
                    roomSwitchLayouts.Add(new AutoSiteLayout(dest, speaker));
                }
            }
        }

        /// <summary>
        /// Used when no layout fits: the biggest grid, its last placed cell made the auto cell
        /// when all cells are taken.
        /// </summary>
        public static AutoSiteLayout GetDefaultLayout(Site.SiteType type)
        {
            return new AutoSiteLayout(type, grids[grids.Length - 1], true);
        }

        public AutoSiteLayout(AutoSiteLayout l)
        {
            destinationSiteType = l.destinationSiteType;
            speakerSrcSiteType = l.speakerSrcSiteType;
            canUseAuto = l.canUseAuto;
            arrangement = (string[])l.arrangement.Clone();
            sitesRPX400 = new List<LayoutLocation[]>(l.sitesRPX400);
            sitesRPX200 = new List<LayoutLocation[]>(l.sitesRPX200);
            sitesTPX = new List<LayoutLocation[]>(l.sitesTPX);
            sitesStandalone = new List<LayoutLocation[]>(l.sitesStandalone);
            sitesCTS3 = new List<LayoutLocation[]>(l.sitesCTS3);
            sitesCTS1 = new List<LayoutLocation[]>(l.sitesCTS1);
        }

        /// <summary>
        /// Browse layout: every display in the same grid, its cells taken left to right as the
        /// room is seated, four by four into 400 slots, the rest into one CTS3000, 200 or
        /// standalone slot. TPX sites take standalone slots.
        /// </summary>
        private AutoSiteLayout(Site.SiteType dest, string grid, bool auto)
        {
            destinationSiteType = dest;
            canUseAuto = auto;
            int numDisplays = Site.getNumParties(dest);
            List<LayoutLocation> cells = new List<LayoutLocation>();
            for (int d = 0; d < arrangement.Length; d++)
            {
                arrangement[d] = grid;
            }
            for (int pos = 0; pos < numDisplays; pos++)
            {
                for (int cell = 1; cell <= SiteLayoutHelper.CellCountInArrangement(grid); cell++)
                {
                    cells.Add(new LayoutLocation(ConfHelper.PartyNumFromIndex(numDisplays, pos) + 1, cell, grid));
                }
            }
            for (int first = 0; first < cells.Count; first += 4)
            {
                AddSlot(cells.GetRange(first, Math.Min(4, cells.Count - first)));
            }
        }

        /// <summary>
        /// Room switch layout: the speaker's party k on display k % D (D displays), cell k / D + 1.
        /// </summary>
        private AutoSiteLayout(Site.SiteType dest, Site.SiteType speaker)
        {
            destinationSiteType = dest;
            speakerSrcSiteType = speaker;
            int numDisplays = Site.getNumParties(dest);
            int numParties = Site.getNumParties(speaker);
            for (int d = 0; d < arrangement.Length; d++)
            {
                // the number of parties on display d
                int n = (d < numDisplays) ? (numParties - d + numDisplays - 1) / numDisplays : 0;
                arrangement[d] = (n <= 1) ? "1x1" : (n == 2) ? "1x2" : "2x2";
            }
            LayoutLocation[] slot = new LayoutLocation[numParties];
            for (int k = 0; k < numParties; k++)
            {
                slot[k] = new LayoutLocation(k % numDisplays + 1, k / numDisplays + 1, arrangement[k % numDisplays]);
            }
            SlotList(speaker).Add(slot);
        }

        private List<LayoutLocation[]> SlotList(Site.SiteType type)
        {
            switch (type)
            {
                case Site.SiteType.RPX_400:
                    return sitesRPX400;
                case Site.SiteType.RPX_200:
                    return sitesRPX200;
                case Site.SiteType.TPX_100:
                case Site.SiteType.TPX_200:
                case Site.SiteType.TPX_300:
                    return sitesTPX;
                case Site.SiteType.CTS_3000:
                    return sitesCTS3;
                case Site.SiteType.CTS_1000:
                    return sitesCTS1;
                default:
                    return sitesStandalone;
            }
        }

        /// <summary>
        /// A slot of 1 to 4 cells (left to right) for a standalone, 200, CTS3000 or 400 site: party
        /// p takes the cell of its seat.
        /// </summary>
        private void AddSlot(List<LayoutLocation> cells)
        {
            Site.SiteType[] types = { Site.SiteType.STANDALONE, Site.SiteType.RPX_200, Site.SiteType.CTS_3000, Site.SiteType.RPX_400 };
            LayoutLocation[] slot = new LayoutLocation[cells.Count];
            for (int p = 0; p < slot.Length; p++)
            {
                slot[p] = cells[SiteLayoutHelper.GetLayoutControlPosition(p, slot.Length)];
            }
            SlotList(types[slot.Length - 1]).Add(slot);
        }

        /// <summary>
        /// Takes the slots from numPlaced on out of the list and splits each into a slot of its
        /// first firstSize cells and one of the rest.
        /// </summary>
        private void SplitSpare(List<LayoutLocation[]> list, int numPlaced, int firstSize, int numCTS3InConf)
        {
            List<LayoutLocation[]> spare = list.GetRange(numPlaced, list.Count - numPlaced);
            list.RemoveRange(numPlaced, spare.Count);
            foreach (LayoutLocation[] slot in spare)
            {
                List<LayoutLocation> cells = new List<LayoutLocation>();
                for (int pos = 0; pos < slot.Length; pos++)
                {
                    cells.Add(slot[ConfHelper.PartyNumFromIndex(slot.Length, pos)]);
                }
                // a 400 slot gives a CTS3000 slot while CTS3000 sites lack one
                int first = (sitesCTS3.Count < numCTS3InConf) ? 3 : firstSize;
                AddSlot(cells.GetRange(0, first));
                AddSlot(cells.GetRange(first, cells.Count - first));
            }
        }

        /// <summary>
        /// Spare 400 slots become a CTS3000 and a standalone slot while the conference has CTS3000
        /// sites without a slot, else two 200 slots.
        /// </summary>
        public void convertExcess400(int numPlaced, int numCTS3InConf)
        {
            SplitSpare(sitesRPX400, numPlaced, 2, numCTS3InConf);
        }

        /// <summary>
        /// Spare CTS3000 slots become a 200 and a standalone slot.
        /// </summary>
        public void convertExcess3Cam(int numPlaced)
        {
            SplitSpare(sitesCTS3, numPlaced, 2, 0);
        }

        /// <summary>
        /// Spare 200 slots become two standalone slots.
        /// </summary>
        public void convertExcess200(int numPlaced)
        {
            SplitSpare(sitesRPX200, numPlaced, 1, 0);
        }

        /// <summary>
        /// True when the destination is of this layout's type and every other site gets a slot,
        /// spare slots converted as AlgorithmLayout converts them. numDestTPXRemains gives the TPX
        /// slots left over.
        /// </summary>
        public bool DoesItFit(ConfSite destination, ArrayList sitesInConf, out int numDestTPXRemains)
        {
            int[] n = ConfHelper.GetSiteTypesInConf(sitesInConf);
            int numTPX = n[(int)Site.SiteType.TPX_100] + n[(int)Site.SiteType.TPX_200] + n[(int)Site.SiteType.TPX_300];
            AutoSiteLayout l = new AutoSiteLayout(this);
            numDestTPXRemains = Math.Max(0, sitesTPX.Count - numTPX);

            if (destination.enumType != destinationSiteType || n[(int)Site.SiteType.RPX_400] > l.sitesRPX400.Count)
            {
                return false;
            }
            l.convertExcess400(n[(int)Site.SiteType.RPX_400], n[(int)Site.SiteType.CTS_3000]);
            if (n[(int)Site.SiteType.CTS_3000] > l.sitesCTS3.Count)
            {
                return false;
            }
            l.convertExcess3Cam(n[(int)Site.SiteType.CTS_3000]);
            if (n[(int)Site.SiteType.RPX_200] > l.sitesRPX200.Count)
            {
                return false;
            }
            l.convertExcess200(n[(int)Site.SiteType.RPX_200]);
            return numTPX + n[(int)Site.SiteType.STANDALONE] + n[(int)Site.SiteType.CTS_1000] <= l.sitesTPX.Count + l.sitesStandalone.Count;
        }
    }
}
