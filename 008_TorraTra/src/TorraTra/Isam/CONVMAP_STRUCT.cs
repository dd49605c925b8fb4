/*
 * Sequential value type of four signed bytes followed by three ints, sixteen bytes with default
 * packing.
 */
namespace TorraTra.Isam
{
    public struct CONVMAP_STRUCT
    {
        public sbyte flavor;
        public sbyte align;
        public sbyte flddelm;
        public sbyte padding;
        public int maplen;
        public int nbrflds;
        public int nbrblks;
    }
}
