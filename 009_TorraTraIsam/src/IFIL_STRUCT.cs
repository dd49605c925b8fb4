/*
 * Describes a data file together with its indexes: file name and number, record length, extension
 * size, mode, index count, and a list of IIDX_STRUCT index definitions. Both constructors chain to
 * this(), which zeroes every field, and then set isValid to true. A default IFIL_STRUCT therefore
 * has isValid false, so callers can tell a filled definition from an empty one. The tfilno field
 * stays 0 after either constructor unless it is set later.
 */
using System;
using System.Collections.Generic;

namespace TorraTra.Isam
{
    public struct IFIL_STRUCT
    {
        public string pfilnam;
        public System.Int16 dfilno;
        public System.UInt16 dreclen;
        public System.UInt16 dxtdsiz;
        public TorraTra.Isam.FILE_MODE dfilmod;
        public System.Int16 dnumidx;
        public System.UInt16 ixtdsiz;
        public TorraTra.Isam.FILE_MODE ifilmod;

        /// <summary>
        /// Index data
        /// </summary>
        public List<IIDX_STRUCT> ix;
        public string rfstfld;
        public string rlstfld;
        public Int16 tfilno;
        public bool isValid;


        /// <summary>
        /// Unboxes the argument for each field. A boxed value of another type throws
        /// InvalidCastException, and null throws NullReferenceException.
        /// </summary>
        public IFIL_STRUCT(System.ValueType ifil) : this()
        {
            this.pfilnam = ((IFIL_STRUCT)ifil).pfilnam;
            this.dfilno = ((IFIL_STRUCT)ifil).dfilno;
            this.dreclen = ((IFIL_STRUCT)ifil).dreclen;
            this.dxtdsiz = ((IFIL_STRUCT)ifil).dxtdsiz;
            this.dfilmod = ((IFIL_STRUCT)ifil).dfilmod;
            this.dnumidx = ((IFIL_STRUCT)ifil).dnumidx;
            this.ixtdsiz = ((IFIL_STRUCT)ifil).ixtdsiz;
            this.ifilmod = ((IFIL_STRUCT)ifil).ifilmod;
            // Only the list reference is copied, so index changes made through either struct show
            // in both.
            this.ix = ((IFIL_STRUCT)ifil).ix;
            this.rfstfld = ((IFIL_STRUCT)ifil).rfstfld;
            this.rlstfld = ((IFIL_STRUCT)ifil).rlstfld;
            isValid = true;
        }

        public IFIL_STRUCT(
            string pfilnam,
            System.Int16 dfilno,
            System.UInt16 dreclen,
            System.UInt16 dxtdsiz,
            TorraTra.Isam.FILE_MODE dfilmod,
            System.Int16 dnumidx,
            System.UInt16 ixtdsiz,
            TorraTra.Isam.FILE_MODE ifilmod,
            List<IIDX_STRUCT> ix,
            string rfstfld,
            string rlstfld
            ) : this()
        {
            this.pfilnam = pfilnam;
            this.dfilno = dfilno;
            this.dreclen = dreclen;
            this.dxtdsiz = dxtdsiz;
            this.dfilmod = dfilmod;
            this.dnumidx = dnumidx;
            this.ixtdsiz = ixtdsiz;
            this.ifilmod = ifilmod;
            // Neither constructor checks dnumidx against ix.Count.
            this.ix = ix;
            this.rfstfld = rfstfld;
            this.rlstfld = rlstfld;
            isValid = true;
        }
    }

}
