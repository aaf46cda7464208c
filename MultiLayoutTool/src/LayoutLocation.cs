/*
 * Records a destination display and cell along with a cell size derived from a named arrangement
 * string. The size is worked out once, at construction, and Size is read-only afterwards. The copy
 * constructor carries the size over without working it out again.
 */
using System.Diagnostics;

namespace MultiLayoutTool
{
    public class LayoutLocation
    {
        public int destDisplay;
        public int destCell;
        public int Size
        {
            get
            {
                return size;
            }
        }
        /// <summary>
        /// The parameterless constructor takes no arrangement, so it keeps this default of 9.
        /// </summary>
        private int size = 9;

        public LayoutLocation()
        {
            destDisplay = 1;
            destCell = 1;
        }

        public LayoutLocation(int display, int cell, string arrangement)
        {
            destDisplay = display;
            destCell = cell;
            // destCell must be assigned before this call, because several arrangements choose the
            // size from the cell number.
            size = GetCellSize(arrangement);
        }

        public LayoutLocation(LayoutLocation l)
        {
            destDisplay = l.destDisplay;
            destCell = l.destCell;
            size = l.size;
        }

        private int GetCellSize(string arrangement)
        {
            int retval = 9; // default 3x3
            switch (arrangement)
            {
                case "4x4":
                    retval = 9;
                    break; //3x3
                case "1and8Lower":
                    // For example, 1and8Lower gives 72 for cell 1 and 9 for any other cell.
                    if (destCell == 1)
                        retval = 72;
                    else
                        retval = 9;
                    break;
                case "2and8":
                    // Cells 1 and 2 get 36, and cells 3 and above get 9.
                    if (destCell > 2)
                        retval = 9; //3x3
		    else
                        retval = 36; // 6x6
                    break;
                case "3x3":
                    retval = 16;
                    break; // 4x4
                case "2x2":
                    retval = 36;
                    break; // 6x6
                case "1and2HorUpper":
                    if (destCell == 1)
                        retval = 72;
                    else
                        retval = 36;
                    break;
                case "1x2Hor":
                // All three 1x2 names share the size 72.
                case "1x2":
		case "1x2Flex":
                    retval = 72;
                    break;
                case "1x1":
                    retval = 144;
                    break; //12x12
                default:
                    // An unknown arrangement fails this assertion, and if execution continues the
                    // default of 9 is returned.
                    Trace.Assert(false, "unhandled arrangement " + arrangement);
                    break; // can't handle this size - must be error
            }


            return (retval);
        }
    }
}
