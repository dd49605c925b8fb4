using System;

namespace TorraTra.Isam
{
    /// <summary>
    ///	Structure class that defines the data fields, which can contain index segments, for SDAT definitions.
    /// </summary>
    public class DATOBJ_STRUCT
    {
        /// <summary>
        /// Symbolic name of the data field.
        /// </summary>
        public String fsymb;

        /// <summary>
        /// Size of a fixed length vector. This allows for data fields that contain "tables of data."
        /// </summary>
        public int fadr;

        /// <summary>
        /// Field type
        /// </summary>
        public TorraTra.Isam.FIELD_TYPE ftype;

        /// <summary>
        /// Length of field in structure.
        /// </summary>
        public System.UInt16 flen;

        /// <summary>
        /// Miscellaneous usage.
        /// </summary>
        public System.Int16 fwhat; // Miscellaneous useage

        /// <summary>
        /// - Set to "0" for the top level data field
        /// - Set to "1" for all index segments.
        /// </summary>
        public System.Int16 flev;

        /// <summary>
        /// Used to store field expression heap locations
        /// </summary>
        public System.UInt16 fhrc;

        /// <summary>
        /// Reserved.
        /// </summary>
        public System.Int16 frsv;

        /// <summary>
        /// Developer defined data.
        /// </summary>
        unsafe public void* fusrp;

        /// <summary>
        /// Reserved
        /// </summary>
        unsafe public void* frsrv;

        /// <summary>
        /// Symbolic association.
        /// </summary>
        public object data;

        /// <summary>
        /// Data in formatted form, when returned by TorraTra Server API
        /// </summary>
		public string formattedValue;

        /// <summary>
        /// Constructor
        /// </summary>
        public DATOBJ_STRUCT()
        {
            // Both constructors start formattedValue as an empty string rather than null, so
            // readers can use it without a null check.
            this.data = null;
            this.formattedValue = "";
        }

        /// <summary>
        /// Constructor that takes symbol name, data type, and length
        /// </summary>
        /// <param name="fsymb"></param>
        /// <param name="ftype"></param>
        /// <param name="flen"></param>
        public DATOBJ_STRUCT( String fsymb, TorraTra.Isam.FIELD_TYPE ftype, UInt16 flen )
        {
            // The remaining fields keep their defaults, including null for fusrp and frsrv and 0
            // for flev.
            this.fsymb = fsymb;
            this.ftype = ftype;
            this.flen = flen;
            this.data = null;
            this.formattedValue = "";
        }
    }
}
