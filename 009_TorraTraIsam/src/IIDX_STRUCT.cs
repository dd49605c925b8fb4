/*
 * Describes one index: key length, key type, duplicate and null-key settings, padding character,
 * segment count, segment list, and raw and alternate index file names. The constructor stores its
 * arguments unchanged. It keeps the seg list by reference and does not check inumseg against
 * seg.Count. altseq stays null and pvbyte stays 0 from this().
 */
using System;
using System.Collections.Generic;

namespace TorraTra.Isam
{
    public struct IIDX_STRUCT
    {
        public System.Int16 ikeylen;
        public KEY_TYPE ikeytyp;
        public System.Int16 ikeydup;
        public System.Int16 inulkey;
        public System.Int16 iempchr;
        public System.Int16 inumseg;

        /// <summary>
        /// Segment data
        /// </summary>
        public List<ISEG_STRUCT> seg;
        public string ridxnam; // name of raw index file
        public string aidxnam; // name of alternate index file
        public System.Int16[] altseq;
        public byte pvbyte;

        public IIDX_STRUCT(
            System.Int16 ikeylen,
            KEY_TYPE ikeytyp,
            System.Int16 ikeydup,
            System.Int16 inulkey,
            System.Int16 iempchr,
            System.Int16 inumseg,
            List<ISEG_STRUCT> seg,
            string ridxnam,
            string aidxnam
       ) : this()
        {
            this.ikeylen = ikeylen;
            this.ikeytyp = ikeytyp;
            this.ikeydup = ikeydup;
            this.inulkey = inulkey;
            this.iempchr = iempchr;
            this.inumseg = inumseg;
            this.seg = seg;
            this.ridxnam = ridxnam;
            this.aidxnam = aidxnam;

        }
    }
}
