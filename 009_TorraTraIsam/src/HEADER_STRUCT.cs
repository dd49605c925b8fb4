/// HEADER_STRUCT.cs (header.cs)
/// 
/// C# definition of the header for the raw files managed by the TorraTra Server.

using System;
using System.Runtime.InteropServices;

namespace TorraTra.Isam
{
	/// <summary>
	/// Field order and widths follow the engine header layout; reordering or resizing a field
	/// shifts every later one for code that maps this struct onto header bytes.
	/// </summary>
	public struct HEADER_STRUCT
	{
	// File Header in Data File, normally is "seg0"
	public Int32 phyrec1; // hdrlng1 - Number of physical records (from hdrlng1 in header)
	/// <summary>
	/// Offsets in this part are Int32, so they cannot hold positions above 2 GB.
	/// </summary>
	public Int32 delstk1; // hdrdel1 - First delete stack record offset / reserved for future use
	public Int32 numrec1; // hdrnrc1 - Number of data records in file (from hdrnrc1 in header)
	public Int32 reshdr1; // Offset to the first reserved or deleted record in this file / prereserved for future use
	public Int32 lstmbr1; // hdrlmb1 - offset to the last record in the main data file.
	public Int32 sernum1; // hdrlfn1 - The auto increment serial number which increments with each record. Increment serial number value can be retrieved and set using the CTSRIALNUM operation. Prereserved for future use.
	public Int32 nument1; // Total record header which includes all data
	public Int32 root1; // Keeps track of the first node of the root index in this file / prereserved for future use
	public Int32 fileid; // Keeps track which file this record belongs to


	// File Header in Separate Extension File, normally is "seg1" if present.
	public Int32 servid; // hdrsvid - File ID for cross checking

    /// <summary>
    /// Fields from here on mix 16-bit, 8-bit and 32-bit widths, so their order also sets where
    /// padding falls.
    /// </summary>
    public UInt16 verson; // hdrfver

	//Maximum length of physical record (VBR TO CHECK)
    public UInt16 recszh; // hdrpsz
    //Maximum length of primary data record.
    public UInt16 reclen; // hdrreclen
	//Size of extents to use for data and nodes.
	public UInt16 extsiz; // hdrextsize
	//File mode flags, which is a combination of CTFILE_xxx defines.
	//*** 24Bit data file flag - do not alter
	public UInt16 flmode; //hdrfmod1
	//Type of transaction logging to use (see LOGTYPE_x, above).
	public UInt16 logtyp; //hdrltyp1
	//Number of spillover blocks to use for index key expansion (if index supported spillover blocks).
	public UInt16 maxkbl; // hdrkblks
	//Number of nodes to allocate when expanding the index.
	public UInt16 maxkbn; // hdrknods
	//Type of file maintenance (see ctupdfl(), above).
	public SByte updflg; //hdrupd
	//Index key type (see ctCreateIndex(), “index key types”).
	public SByte ktype; // hdrktyp
	//1 to allow duplicates in index key.
	public SByte keydup; // hdrkdup
	//Type of deleted space management to use (see ctdelty(), above).
	public SByte deltyp; // hdrdlt
	//Character used to fill the key space (see ctCreateIndex()).
	public Byte keypad; // hdrkfil
	//extended file flavor
	public Byte flflvr; // hdrfflav
	//Alignment (MCHAR, ICHAR).
	public Byte flalgn; // hdrnalign
	//Pointer size (see POINTER_SIZE_xxx, above).
	public Byte flpntr; // herptro
	//Clustering type (see CLUSTERED_RECORD, above).
	public UInt16 clstyp; // hdrclust
	//Size of the segment for raw data files.
	//"rsisiz" - Length in bytes of a raw segment file extension.
	/*
		(HDRSEGSIZ2*256)+HDRSEGSIZ1 is the COMBINED Raw Segment Extension Size
		* in bytes ... if all zeros this is H4SEGMAX and only H4SEGMAX is used
		* to control extension size in terms of extsiz.  So a zero setting here
		* implies old server behavior.
	 */
	public Int16 length; // 28 Low byte, see above longer explanation, this can be zero

	//Maximum number of keys to be searched in any index.
	public Int16 nmem; // hdrnmem
	//Maximum key buffer length.
	public Int16 kmem; // hdrkmem
	//Lanchr1, Low" value of logical EOF ... used for multiple user sync with shared HV.
	public Int32 lanchr1; // 32
	//If the file is enabled for automatic supers, -1 indicates that no supers are active,
	//	otherwise -supid- is the user with the longest running transaction.
	public Int32 supid; // hdrrie
	//File highwater mark header position HW1.
	public Int32 hdrpos1; // hdrhdp1
	//Sign position.
	public Int32 sihdr;
	//self identifying file type, prereserved for future use
	public Int32 timeid; // hdrstyp1
	//Super image point, prereserved for future use
	public UInt16 suptyp; // hdrstyp2
	//Record locked,high water mark, lockout in MRMLOCK format.
	public UInt16 maxmrk; // hdrmarks
	//String length of query (for optimizer)
	public UInt16 namlen; // hdrpadsch 
	//Data File Format Flag Word 2
	public UInt16 xflmod; // hdrfflags
	//Default paramaters for "Open" as defined by ctFILOPNEX or ctFILOPEN
	public Int32 defrel;
	//New path used to determine file is on same machine, prereserved for future use
	public Int32 hghtrn; // extpath
	//Header sequence number, prereserved for future use
	//Note:  this is needed to handle cross open, since some TorraTra servers started
	//		data/index files at 30, standard for proper sequence numbers
	//		is 2.
	public Int32 hdrseq1; // hdrseq1
	//Timestamp, for each transaction done.
	public Int32 tstamp; // hdrts1
	//Record cache manager address (private).
	public Int32 camanc; // hdrads1
	//The header position of the xtd file (File ID for cross checking).
	public Int32 xtdhdr1; // 160
	//To store the physical file creation time expressed in seconds elapsed since Jan 1, 1970
	public Int32 cretrn;
	//Do not use; this is not in the current file version
	//File logical record address on file server.
	public Int32 phyrec2; // hdrlogrec1
	//Do not use; this is not in the current file version
	public Int32 delstk2; // hdrdel2 // fdelbm - Unused on Win/UNIX.
	//Do not use; this is not in the current file version
	public Int32 numrec2; // hdrnrc2
	//Do not use; this is not in the current file version
	public Int32 reshdr2; // hdrnfree
	//Do not use; this is not in the current file version
	public Int32 lstmbr2; // hdrlmb2
	//Do not use; this is not in the current file version
	public Int32 sernum2; // hdrlfn2
	//Do not use; this is not in the current file version
	public Int32 nument2; // hdrhval
	//Do not use; this is not in the current file version
	public Int32 root2; // hdrrnd2
	//Do not use; this is not in the current file version
	//Starting record on file server.
	public Int32 seganc2; // hdrseg1
	//Do not use; this is not in the current file version
	public Int32 seganc1; // hdradr
	//control reads/ writes/ seeks for long extents (option - default off)
	public Int32 lxtsiz; // hdrlxt
	//control reads/ writes/ seeks for file extents (option - default off)
	public Int32 fxtsiz; // hdrsxt
	//Extended file mode flag word 1
	public Int32 flmode2; // hdrfmod2
	//Do not use; this is not in the current file version
	public Int32 segsiz2; // hdrapsz1
	//Do not use; this is not in the current file version
	public Int32 segsiz1; // hdrapsz2
	//Do not use; this is not in the current file version
	public Int32 mxfilz2; // hdractn1
	//Do not use; this is not in the current file version
	public Int32 mxfilz1; // hdractn2
	//if > 0, identifies segmenter daemons section in system configuration file
	public Int32 sghdrz; // segment
	//Do not use; this is not in the current file version
	public Int32 lanchr2; // segment
	//optional argument override segmax (from SEGMAX)
	public Int32 segmax; //hdrsofs1, hdrsofs2
	//Do not use; this is not in the current file version
	public Int32 hdrpos2;
	//Do not use; this is not in the current file version
	public Int32 x8sign;
	//Do not use; this is not in the current file version
	public Int32 timeid2; // hdrstyp3 self identifying file type
	//Segment list, prereserved for future use.
	public Int32 seglst;
	//Do not use; this is not in the current file version
	public Int32 prawno; // hdrspace
	//Do not use; this is not in the current file version - Extended file flags word 1 again
	public Int32 flmode3; // hdremf4
	//Do not use; this is not in the current file version
	public Int32 hghtrn2; //hdrext1, hdrext2
	//Do not use; this is not in the current file version
	public Int32 hdrseq2; // hdrapp4
	//Do not use; this is not in the current file version
	public Int32 tstamp2; // hdrlyt
	//Do not use; this is not in the current file version
	public UInt32 dskful; // hdrldf
	//Do not use; this is not in the current file version
	public Int32 xtdhdr2; // hdrldf2
	//Do not use; this is not in the current file version
	public Int32 cretrn2;
	//Reserved for Future Use
	public UInt16 hsrlpos; // hdrhsr1
	//Do not use; this is not in the current file version
	public Int16 hsrllen; // hdrhsr2
	//Reserved for Future Use
	public UInt16 crsv1; // hdrcrsv1
	//Reserved for Future Use
	//ID of the Schema when this table/file was created
	public UInt16 schmid; // hdrSID 

	//Reseerved for Future Use
	//map .dat to .key header field, used only in data file [invalid reference offset for pgdat]
	public Int32 prtkey;

	//serial number for split files - Unused on Win/UNIX
	public UInt32 splcnt;

	//Related to how v8 compresses strings, by mapping the top x% words to something encoding.
	//Example - "THE" might be mapped to "3" retuires 1 character instead of three.
	public Int32 xtdcmp;

	//Index height.
	public Int32 idxhgt;
	//Additional directory entry, prereserved for future use
	public Int32 dstent1;
	//Additional directory entry, prereserved for future use
	public Int32 dstent2;

	//Maximum length of segment for raw data files.
	public Int32 dstsegx;
	//Name Base - offset for names of segment files.
	public Int32 dstsegn;

	/*
	 Prior to version 10.3: For Transaction ID # - would be flocks. (flocks is no longer supported)
	*/
	public Int32 dstsegs_0;
	//Segment Starting Number (_ptblk for partitioning blocks?).
	public Int32 dstsegs_1;
	//last segment number in semgnet array that has been used
	public Int32 dstsegs_2;
	/// <summary>
	/// Each dstsegs_n, dstsegl_n, dstseg1_n and dstseg2_n group stands for a four-entry array
	/// flattened into separate fields so the struct keeps a fixed size.
	/// </summary>
	public Int32 dstsegs_3; //hdrmflags/hghtrn (? NOT USED AFTER 10.3)




	/* For Transaction/record lock ID process. */
	public Int32 dstsegl_0; // reserved
	//valid number of entries in segment array
	public Int32 dstsegl_1;
	//default max size of segment files
	public Int32 dstsegl_2;
	//Serial Number with cross-index transaction increment
	public Int32 dstsegl_3;
	//Unpinned catalog "id"
	public Int32 dstseg1_0;
	/// <summary>
	/// These are kept only to hold their place in the header.
	/// </summary>
	public Int32 dstseg1_1;
	public Int32 dstseg1_2;
	public Int32 dstseg1_3; // hdrprtkey    ... note: sqlid used to be at rspad + 4024


	/* For Transaction/record lock ID process. The next one...*/
	public Int32 dstseg2_0;
	/// <summary>
	/// Placeholders that keep the following fields at their positions.
	/// </summary>
	public Int32 dstseg2_1;
	public Int32 dstseg2_2;
	public Int32 dstseg2_3;
	//limit # records -- applies to tables not just files
	public Int32 dstrsvd_0;
	/// <summary>
	/// These reserved fields hold the layout in place and carry no meaning of their own.
	/// </summary>
	public Int32 dstrsvd_1;
	public Int32 dstrsvd_2;
	public Int32 dstrsvd_3;
	public Int32 dstrsvd_4;
	public Int32 dstrsvd_5;
	public Int32 dstrsvd_6;
	public Int32 dstrsvd_7; //hdrorigid1- for MySQL 5.1.5, this is where to point with MySQL to "identify" the newer IsamXtd model

	//Backup Archive file position.
	public Int32 darhdr2;
	//Backup Archive file position - darhdr1.
	public Int32 darhdr1;
	//Data for file identification, for Tables>V6.0.3, or V3.0.1 (unknown), otherwise older.
	public Byte darnbr_0;
	/// <summary>
	/// The eight darnbr bytes are separate fields so they keep a fixed byte layout without a
	/// managed array.
	/// </summary>
	public Byte darnbr_1;
	public Byte darnbr_2;
	public Byte darnbr_3;
	public Byte darnbr_4;
	public Byte darnbr_5;
	//unused - has been reserved for offset_t page next known empty page Seems to be unused now.
	public Byte darnbr_6;
	//unknonwn
	public Byte darnbr_7;
	//Page # of prior empy page.
	public Int32 pinstnc;
	//Instance number of open table with clone sharing locks index.
	public UInt32 dfrkctr;
	//Node number of the previous entry in program conductor list p-next. Access method reference counter (for v10+)
	//Refers to internal access methods.
	public Int64 pprgent8;
	//Conductor node access conductor count (for v10+), counter for folderes access methods.
	//In other words, Node number of the next entry in program conductor list p-prev.
	public Int64 pachent8;
	//Darkops Fork ops counter (for v10+) More internal use counters.
	public Int64 dfrkops;

	 // hdrpad, dummy space, reserved space at once
	 //Used for MySQL engine options.
	public static byte[] rspad = new Byte[72];
	}
}
