namespace TorraTra.Isam
{

    /// <summary>
    ///	Used to manipulate index segment information.
    /// </summary>

    public struct ISEG_STRUCT
    {
        /// <summary>
        /// Offset to field in index segments.
        /// </summary>
        public System.Int16 soffset;

        /// <summary>
        /// Size of field in index segments.
        /// </summary>
        public System.Int16 slength;

        /// <summary>
        /// Descending or ascending.
        /// </summary>
        public TorraTra.Isam.SEG_MODE segmode;

        /// <summary>
        /// Offset and length are Int16, so a segment cannot start at or span more than 32767 bytes
        /// of the record.
        /// </summary>
        public ISEG_STRUCT(System.Int16 soffset, System.Int16 slength, TorraTra.Isam.SEG_MODE segmode)
        {
            this.soffset = soffset;
            this.slength = slength;
            this.segmode = segmode;
        }
    }
}
