/*
 * Holds one party's name, codec, layout, source cells and display position. CompareTo orders
 * parties by codec or by display position. The choice comes from a static field shared by all
 * instances, so it must be set before a list is sorted.
 */
using System;

namespace MultiLayoutTool
{

    class TempParty : IComparable
    {
        public String partyname;
        public String codec;
        public String layout;
        public String[] sources;
        public int dispposition;

        public static eSortBy sortby = eSortBy.CODEC;
        public enum eSortBy { CODEC, DISPLAYPOSITION };

        public TempParty(String name, String codec, String layout, String[] srcCells, int dispposition)
        {
            partyname = name;
            this.codec = codec;
            this.layout = layout;
            // Copies the array, so later changes to the caller's array are not seen. A null
            // srcCells throws.
            this.sources = new String[srcCells.Length];
            for (int i = 0; i < srcCells.Length; i++)
                this.sources[i] = srcCells[i];
            this.dispposition = dispposition;

        }
        public static eSortBy SortBy
        {
            set
            {
                sortby = value;
            }
            get
            {
                return sortby;
            }
        }



        public int CompareTo(object obj)
        {
            // A null argument also fails this test and throws.
            if (!(obj is TempParty)) throw new InvalidCastException("Invalid object type!");

            TempParty other = (TempParty)obj;

            switch (sortby)
            {
                case eSortBy.DISPLAYPOSITION:
                    return this.dispposition.CompareTo(other.dispposition);

                case eSortBy.CODEC:
                    // Ordinary string comparison. If this party's codec is null, the call throws.
                    return this.codec.CompareTo(other.codec);
            }
            // Reached only for sortby values outside the enum's named members.
            return this.codec.CompareTo(other.codec);
        }

    }
}
