/*
 * Describes one party's video layout: a type, an arrangement name and an array that says what each
 * cell is forced to show. Cells are numbered from 1 in setForce and Dump but stored from index 0,
 * and each entry is a party ID, CELL_AUTO or CELL_BLANK. Equals compares all three parts and is
 * what Party.setLayoutInfo uses to detect a layout change, while CellCountInArrangement sizes the
 * array when no cells are reported.
 */
using System;

using Microsoft.Practices.EnterpriseLibrary.Logging;



namespace RmxApi
{
    public class LayoutInfo
    {
        /// <summary>
        /// Counter shared by all instances, so each instance gets a distinct sequence number that
        /// is shown in Dump.
        /// </summary>
        private static int idNum = 1;
        private int thisIdNum;

        /// <summary>
        /// Negative markers that are stored in forceIDs in place of a party ID.
        /// </summary>
        public static int CELL_BLANK = -1;
        public static int CELL_AUTO = -2;
        public string layoutType = "unknown";
        public string layoutArrangement = "unknown";
        /// <summary>
        /// Stays null until initForce runs, and getNumBlank, Dump and Equals all handle the null
        /// case.
        /// </summary>
        public int[] forceIDs = null;

        public LayoutInfo()
        {
            thisIdNum = idNum++;

        }

        /// <summary>
        /// Replaces any earlier array and marks every cell blank. A count of 0 gives an empty
        /// array.
        /// </summary>
        public void initForce(int numCells)
        {
            forceIDs = new int[numCells];
            for (int i = 0; i < numCells; i++)
            {
                forceIDs[i] = CELL_BLANK;

            }

        }
        /// <summary>
        /// cellID is 1-based, so with length 4, cell 4 writes index 3. Calls before initForce, and
        /// cell IDs above the length, are ignored.
        /// </summary>
        public void setForce(int cellID, int forceID)
        {
            if ((forceIDs != null) && cellID <= forceIDs.Length)
            {
                forceIDs[cellID - 1] = forceID;

            }
        }


        /// <summary>
        /// Counts the cells with no assignment, returning 0 when the array is null.
        /// </summary>
        public int getNumBlank()
        {
            int numBlank = 0;
            if (forceIDs != null)
            {
                foreach (int id in forceIDs)
                {
                    if (id == CELL_BLANK)
                    {
                        numBlank++;
                    }
                }
            }


            return numBlank;
        }

        public void Dump()
        {
            Logger.Write("  Layout: " + thisIdNum + " " + layoutType + " " + layoutArrangement, "McuApiDebug");
            if (forceIDs != null && forceIDs.Length > 0)
            {
                for (int i = 1; i <= forceIDs.Length; i++)
                {
                    Logger.Write("    cell:" + i + " forceID:" + forceIDs[i - 1], "McuApiDebug");

                }
            }


        }

        /// <summary>
        /// An overload taking LayoutInfo rather than an override of object.Equals, so l must not be
        /// null. Arrays match only when both are null or when they have the same length and the
        /// same entries.
        /// </summary>
        public bool Equals(LayoutInfo l)
        {
            bool isEqual = true;
            if (!layoutType.Equals(l.layoutType))
            {
                isEqual = false;
            }
            else if (!layoutArrangement.Equals(l.layoutArrangement))
            {
                isEqual = false;
            }
            else if (forceIDs == null && l.forceIDs == null)
            {
                isEqual=true; //both null are equal
            }
            else if (forceIDs == null || l.forceIDs == null)
            {
                isEqual = false; //one is null but not the other
            }
            else if (forceIDs.Length != l.forceIDs.Length)
            {
                isEqual = false;
            }
            else
            {

                for (int i = 0; i < forceIDs.Length; i++)
                {
                    if (forceIDs[i] != l.forceIDs[i])
                    {
                        isEqual = false;
                    }

                }

            }

            return isEqual;
        }


        /// <summary>
        /// Maps an arrangement name to its cell count. "1x1" and unknown names give 1, and the
        /// match is case-sensitive. Example: "1and5" gives 6.
        /// </summary>
        public static int CellCountInArrangement(string arrangement)
        {
            int cellCount = 1;

            switch (arrangement)
            {
                case "1x1":
                    cellCount = 1;
                    break;
                case "1x2":
                case "1x2Hor":
                case "1x2Flex":
                    cellCount = 2;
                    break;
                case "1and2Hor":
                case "1and2HorUpper":
                case "1and2HorRFlex":
                case "1and2HorLFlex":
                case "1and2HorUpperRFlex":
                case "1and2HorUpperLFlex":
                    cellCount = 3;
                    break;
                case "2x2":
                case "2x2UpperRFlex":
                case "2x2UpperLFlex":
                case "2x2DownRFlex":
                case "2x2DownLFlex":
                case "2x2RFlex":
                case "2x2LFlex":
                    cellCount = 4;
                    break;
                case "1and4Hor":
                case "1and4HorUpper":
                    cellCount = 5;
                    break;
                case "1and5":
                    cellCount = 6;
                    break;
                case "1and7":
                    cellCount = 8;
                    break;
                case "3x3":
                case "1and8Lower":
                case "1and8Central":
                case "1and8Upper":
                    cellCount = 9;
                    break;
                case "2and8":
                    cellCount = 10;
                    break;
                case "1and12":
                    cellCount = 13;
                    break;
                case "4x4":
                    cellCount = 16;
                    break;
                default:
                    cellCount = 1;
                    break;
            }
            return cellCount;

        }

    }

}
