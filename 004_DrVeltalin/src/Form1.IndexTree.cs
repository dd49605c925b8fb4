/*
 * Shows the B-tree index structure of a file in this form. One grid lists the header fields of an
 * index member, and a panel draws a node tree that can be expanded node by node, with leaf entries
 * read from a data file. HeaderDescriptions pairs each header field name with a short description,
 * HeaderDescSetup copies these pairs into HeaderDesc, and RefreshIndexHeaderGrid looks each row's
 * description up there by field name. RefreshWalkTree starts a walk: it reads the root position of
 * IndexMember through GetRootNode, builds a fresh Nodes collection and expands the root.
 * ExpandNode then continues from a chosen node, using the member of the node that Nodes reports
 * for GetSelectedNode(0). The shared veltalinFile is opened when needed and closed only by a call
 * that opened it, and the plugin members give the host fixed answers, with ConnectionString
 * raising BeforeConnection.
 */
namespace DrVeltalin {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    using TorraTra.Helper;
    using TorraTra.Isam;
    using System.Reflection;

    /// <summary>
    /// Class       : Form1
    /// Description : Class for showing TorraTra B-Tree data file structure
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form, IPlugin {

        /// <summary>
        /// Header field names and their descriptions.
        /// </summary>
        private static readonly string[,] HeaderDescriptions = {
            { "lstlnk", "CTFILE link for getlst ONLY" },
            { "nxtfcb", "CTFILE link" },
            { "phyrec1", "last byte offset of file" },
            { "delstk1", "top of delete stack: fixed len data" },
            { "numrec1", "last byte offset written" },
            { "reshdr1", "resource header" },
            { "lstmbr1", "last super file member/position" },
            { "sernum1", "serial number" },
            { "nument1", "active entries" },
            { "root1", "B-Tree root" },
            { "fileid", "unique file id" },
            { "servid", "unique server id" },
            { "verson", "configuration options at create" },
            { "recszh", "node record size" },
            { "reclen", "data record length" },
            { "extsiz", "extend file (chunk) size" },
            { "flmode", "file mode (virtual, etc)" },
            { "logtyp", "permanent components of file mode" },
            { "maxkbl", "maximum key bytes leaf-var" },
            { "maxkbn", "maximum key bytes non leaf-var" },
            { "updflg", "update (corrupt) flag" },
            { "ktype", "file type flag" },
            { "keydup", "duplicate flag" },
            { "deltyp", "flag for type of idx delete" },
            { "keypad", "padding byte" },
            { "flflvr", "file flavor" },
            { "flalgn", "file alignment" },
            { "flpntr", "file pointer size" },
            { "clstyp", "flag for file type" },
            { "length", "key length" },
            { "nmem", "number of members" },
            { "kmem", "member number" },
            { "lanchr1", "left most leaf anchor" },
            { "supid", "super file member #" },
            { "hdrpos1", "header position" },
            { "sihdr", "superfile header index hdr position" },
            { "timeid", "time id#" },
            { "suptyp", "super file type" },
            { "maxmrk", "maximum exc mark entries per leaf" },
            { "namlen", "MAX_NAME at creation" },
            { "xflmod", "extended file mode info" },
            { "defrel", "file def release mask" },
            { "hghtrn", "tran# high water mark for idx" },
            { "hdrseq1", "wrthdr sequence #" },
            { "tstamp", "update time stamp" },
            { "camanc", "camo anchor (4 bytes only)" },
            { "xtdhdr1", "extended header anchor" },
            { "cretrn", "dependent transaction ID" },
            { "phyrec2", "last byte offset of file" },
            { "delstk2", "top of delete stack: fixed len data" },
            { "numrec2", "last byte offset written" },
            { "reshdr2", "resource header" },
            { "lstmbr2", "last super file member/position" },
            { "sernum2", "serial number" },
            { "nument2", "active entries" },
            { "root2", "B-Tree root" },
            { "seganc2", "offset in 1st segment to segmap anchr" },
            { "seganc1", "low word" },
            { "lxtsiz", "large extent size" },
            { "fxtsiz", "first extent size" },
            { "flmode2", "x8 only additional file mode bits" },
            { "segsiz2", "host segment size" },
            { "segsiz1", "host segment size low word" },
            { "mxfilz2", "max file size high word" },
            { "mxfilz1", "low word" },
            { "sghdrz", "segment header size" },
            { "lanchr2", "left most leaf anchor" },
            { "segmax", "maximum # of segments" },
            { "hdrpos2", "header position" },
            { "x8sign", "extended header verify signature" },
            { "timeid2", "reserved for eventual 8-byte time" },
            { "seglst", "# activated segments" },
            { "prawno", "partition raw member # | host shift" },
            { "flmode3", "extended hdr file mode bits" },
            { "hghtrn2", "reserved for eventual 8-byte tran" },
            { "hdrseq2", "matching hdr sequence number" },
            { "tstamp2", "reserved for eventual 8-byte time" },
            { "dskful", "disk full threshold" },
            { "xtdhdr2", "extended header anchor high word" },
            { "cretrn2", "available for extended tfil# range" },
            { "hsrlpos", "offset to serial # in record (ISAM)" },
            { "hsrllen", "length of serial number field" },
            { "crsv1", "reserve for future COUNT value" },
            { "schmid", "flexrec schema ID" },
            { "prtkey", "relative key # for partition key" },
            { "xtdcmp", "extended key compression factor" },
            { "idxhgt", "index height" },
            { "dstent1", "appprox # distinct index entries LW" },
            { "dstent2", "appprox # distinct index entries HW" },
            { "dstsegx", "maxNbr of partial key distinct counts" },
            { "dstsegn", "number of partial key distinct counts" },
            { "dstsegs_0", "# of sgements" },
            { "dstsegs_1", "# of sgements" },
            { "dstsegs_2", "# of sgements" },
            { "dstsegs_3", "# of sgements" },
            { "dstsegl_0", "tot len of segments" },
            { "dstsegl_1", "tot len of segments" },
            { "dstsegl_2", "tot len of segments" },
            { "dstsegl_3", "tot len of segments" },
            { "dstseg1_0", "distinct count low" },
            { "dstseg1_1", "distinct count low" },
            { "dstseg1_2", "distinct count low" },
            { "dstseg1_3", "distinct count low" },
            { "dstseg2_0", "distinct count high" },
            { "dstseg2_1", "distinct count high" },
            { "dstseg2_2", "distinct count high" },
            { "dstseg2_3", "distinct count high" },
            { "dstrsvd_0", "rsrv space for 2 more partial keys" },
            { "dstrsvd_1", "rsrv space for 2 more partial keys" },
            { "dstrsvd_2", "rsrv space for 2 more partial keys" },
            { "dstrsvd_3", "rsrv space for 2 more partial keys" },
            { "dstrsvd_4", "rsrv space for 2 more partial keys" },
            { "dstrsvd_5", "rsrv space for 2 more partial keys" },
            { "dstrsvd_6", "rsrv space for 2 more partial keys" },
            { "dstrsvd_7", "rsrv space for 2 more partial keys" },
            { "darhdr2", "high word DAR anchor position" },
            { "darhdr1", "low word DAR anchor position" },
            { "darnbr_0", "count of each DAR" },
            { "darnbr_1", "count of each DAR" },
            { "darnbr_2", "count of each DAR" },
            { "darnbr_3", "count of each DAR" },
            { "darnbr_4", "count of each DAR" },
            { "darnbr_5", "count of each DAR" },
            { "darnbr_6", "count of each DAR" },
            { "darnbr_7", "count of each DAR" },
            { "pinstnc", "partition member instance number" },
            { "dfrkctr", "deferred index create counter" },
            { "pprgent8", "partition host purged entries" },
            { "pachent8", "partition host archived entries" },
            { "dfrkops", "count of deferred key operations" },
            { "rspad", "padding starts at" },
            { "phyrc8", "last byte offset of file" },
            { "delst8", "top of delete stack: fixed len data" },
            { "numrc8", "last byte offset written" },
            { "reshd8", "resource header" },
            { "lstmb8", "last super file member/position" },
            { "sernm8", "serial number" },
            { "numen8", "active entries" },
            { "root8", "B-Tree root" },
            { "lanch8", "left most leaf anchor" },
            { "hdrps8", "header position" },
            { "sihdr8", "superfile header index hdr position" },
            { "dsten8", "approx # distinct index entries" },
            { "fredops", "file specific # of read  ops" },
            { "fredbyt", "file specific # of bytes read" },
            { "fwrtops", "file specific # of write ops" },
            { "fwrtbyt", "file specific # of bytes written" },
            { "mhghbyt2", "memory file high water bytes hw" },
            { "mhghbyt1", "memory file high water bytes lw" },
            { "fredtim", "file specific disk read call time" },
            { "fwrttim", "file specific disk write call time" },
            { "floktry", "" },
            { "flokhlk", "" },
            { "flokblk", "" },
            { "flokhbk", "" },
            { "flokdlk", "" },
            { "flokkil", "" },
            { "flokdny", "" },
            { "flokfre", "" },
            { "flokrel", "" },
            { "srlpos", "offset to serial # in record (ISAM)" },
            { "srllen", "length of serial number field" },
            { "wrtmrk2", "" },
            { "wrtmrk1", "" },
            { "hdroff1", "index member header offset" },
            { "nodstk1", "temporary index delete stk ptr" },
            { "botstk1", "temporary index delete stk ptr" },
            { "hdroff2", "index member header offset" },
            { "nodstk2", "temporary index delete stk ptr" },
            { "botstk2", "temporary index delete stk ptr" },
            { "splcnt", "split counter" },
            { "tmptrn2", "" },
            { "tmptrn", "temporary tran# high water mark" },
            { "tflmod", "temporary file attributes" },
            { "tflmod2", "temporary file attributes2" },
            { "tflmod3", "temporary file attributes3" },
            { "tflstt", "temporary file status: mtx controlled" },
            { "memcnt", "number of memory records" },
            { "hghcnt", "high water # of memory records" },
            { "camthr", "(4 bytes only)" },
            { "camlen", "" },
            { "camver", "" },
            { "camblk", "" },
            { "camptr", "" },
            { "unchnd", "file-wide handle" },
            { "uncdef", "default to resource" },
            { "uncseg", "ptr to array of kseg handles" },
            { "ixlist", "vulnerable node list head ptr" },
            { "cresav", "savepoint at time of creation" },
            { "lstent2", "" },
            { "lstent1", "nument at last clean point" },
            { "loghnd", "unique id entered into tran log" },
            { "tmphnd", "unique id entered into tran log" },
            { "dellog", "delete file high water mark log#" },
            { "delpos", "  \"    \"    \"     \"    \"   position" },
            { "opnlog", "  open file high water mark log#" },
            { "opnpos", "  \"     \"    \"     \"    \"   position" },
            { "omitcp", "omit from checkpoint (flag)" },
            { "resrv1", "" },
            { "timout", "> 0 is timeout in seconds" },
            { "wlkcnt", "write lock count" },
            { "redlzr", "user who can stay read serializer" },
            { "datlmt", "max number of special cache pages" },
            { "datspl", "actual number of special cache pages" },
            { "retnod1", "current node" },
            { "nent", "incremental chg to nument" },
            { "ndst", "within tran distinct delete count" },
            { "curp1", "current byte position" },
            { "curt1", "temporary byte position" },
            { "curtf", "temporary file mode" },
            { "curr1", "current resource position" },
            { "curpt", "current ISAM partition" },
            { "curtt", "temporary ISAM partition" },
            { "retnod2", "current node" },
            { "curp2", "current byte position" },
            { "curt2", "temporary byte position" },
            { "curr2", "current resource position" },
            { "keyp", "current key value ptr" },
            { "keyt", "temporary key value ptr" },
            { "keyl", "low level key result" },
            { "concur", "current context" },
            { "prange", "index range query" },
            { "hmem", "host member ptr" },
            { "semaf", "permanent info semaphore" },
            { "thdrf", "temporary info semaphore" },
            { "pnotify", "notify list anchor" },
            { "notism", "count of current ISMUPD notifiers" },
            { "nottch", "count of current TOUCH  notifiers" },
            { "chnary", "aligned array of channel struct" },
            { "chnbas", "base address" },
            { "xiosema", "" },
            { "iosema", "" },
            { "ruslst", "time stamped node re-use list" },
            { "buflst", "list of buffer pages" },
            { "datlst", "list of  cache pages" },
            { "bufcnt", "number of buffer pages" },
            { "datcnt", "number of data cache pages" },
            { "trnlst", "multiple log channel" },
            { "ablset", "prior log channel: resetabtnod" },
            { "rlokh", "head of record locks" },
            { "rlokt", "tail of record locks" },
            { "xmem", "next member ptr" },
            { "dbg_lhsh_f", "" },
            { "altlist", "" },
            { "oflname", "orig filname during pending delete" },
            { "ofluser", "user initiating pending delete" },
            { "mhlhdr", "MHL anchor info" },
            { "updnum", "# of updaters on file during prot dmp" },
            { "typflt", "filter type" },
            { "lstext2", "SUPERFILE offset of last LOGEXTFIL in log" },
            { "lstext1", "SUPERFILE offset of last LOGEXTFIL in log" },
            { "lenext", "last LOGEXTFIL trclen" },
            { "dttflt", "type of data filter" },
            { "datflt", "pointer to data filter" },
            { "rctflt", "type of read security filter" },
            { "recflt", "pointer to read security filter" },
            { "wctflt", "type of write security filter" },
            { "wecflt", "pointer to write security filter" },
            { "psuper", "ptr to super file control struct" },
            { "puse", "prev link for use list" },
            { "nuse", "next link for use list" },
            { "idxflt", "pointer to index filter" },
            { "ablist", "node abort list pointer" },
            { "altseq", "alternative sequence" },
            { "schema", "record schema Map" },
            { "mflname", "pointer to mirror file name" },
            { "mfd", "" },
            { "mstatus", "mirror status" },
            { "xafd", "" },
            { "afd", "" },
            { "dmpflg", "track clean dyn dump for non-ctTRNLOG" },
            { "alcchn", "number of channels allocated" },
            { "numchn", "number of channels" },
            { "toggle", "multi channel toggle" },
            { "segupd", "seg definition update flag (iosema)" },
            { "ctfd", "file descriptor" },
            { "retelm", "current node element" },
            { "rcnum", "ptr to data file with RECBYT index" },
            { "unqnum", "ptr to replication-capable unique key" },
            { "rvnum", "ptr to ISAM associated data file" },
            { "hrlkey", "relative key # of rep unique key" },
            { "phost", "ptr to host data file" },
            { "ptmbr", "partition member file numbers" },
            { "ptrul", "ptr to parsed partition rule\tCTPRULE" },
            { "ptcur", "ctdallc current index" },
            { "pttot", "ctdallc total available" },
            { "ptlow", "current low raw partition number" },
            { "ptlst", "last partition in key search" },
            { "ptcre", "Thrd ID for current crethrd call" },
            { "sgfd", "segmented file descriptors" },
            { "sgfn", "segmented file names" },
            { "sghz", "segmented file size limit: hw" },
            { "sglz", "segmented file size limit: lw" },
            { "sgcn", "segmented file cretrn" },
            { "sgskipsave", "" },
            { "sgslst", "shadow seglst value for undos" },
            { "sgpaghw", "last page that fits in last seg hw" },
            { "sgpaglw", "last page that fits in last seg lw" },
            { "recsiz", "recszh converted to proper UINT val" },
            { "hshshf", "hash shift factor" },
            { "dskvol", "findvol result indicator" },
            { "opncnt", "track file opens (e.g., see iCTFLUSH)" },
            { "cointoss", "randomizing element on 1st in node" },
            { "dnctflg", "status of in-process ctDISTINCTset" },
            { "schlen", "Map length" },
            { "usrcnt", "number of users with file open" },
            { "filnum", "file number assigned by user" },
            { "rcvcre", "recovery create flag" },
            { "rcvwrt", "recovery update flag" },
            { "dncthrd", "ctDISTINCTset update thread ID" },
            { "fupd", "per transaction update flag" },
            { "plen", "keyp length flag" },
            { "tlen", "keyt length flag" },
            { "savprm", "save virtual/permanent info" },
            { "lokcnt", "" },
            { "tstmbr", "" },
            { "uniqid", "" },
            { "autodup", "" },
            { "distinct", "" },
            { "chnacs", "'y' 'n' 'v'" },
            { "flname", "file name" },
            { "UsrData", "" }
        };


        #region plugin members

        /// <summary>
        /// Backs the event with the beforeConnection field through explicit accessors, so that
        /// ConnectionString can invoke the combined handler list directly.
        /// </summary>
        public event BeforeConnected BeforeConnection {
            add {
                // Combining with a null beforeConnection yields value alone. Removing the last
                // handler leaves beforeConnection null again.
                beforeConnection = (BeforeConnected)Delegate.Combine (beforeConnection, value);
            }
            remove {
                // Delegate.Remove takes out the last occurrence of value's invocation list;
                // removing a handler that was never added leaves beforeConnection unchanged.
                beforeConnection = (BeforeConnected)Delegate.Remove (beforeConnection, value);
            }
        }


        /// <summary>
        /// A fixed name that identifies this plugin to the host.
        /// </summary>
        public string PluginName {
            get {
                return "DrVeltalin";
            }
        }


        public string ConnectionString {
            get {
                // At least one BeforeConnection handler must be attached before this is read,
                // because beforeConnection is invoked directly. The returned string is always empty.
                beforeConnection ();
                return "";
            }
        }


        /// <summary>
        /// No tool bar is handed back; every caller gets null.
        /// </summary>
        public ToolBar HideToolBar () {
            return null;
        }


        /// <summary>
        /// This flag and the two below are constants: not advanced, needs a server, and logged.
        /// </summary>
        public bool IsAdvanced {
            get {
                return false;
            }
        }


        public bool NeedsServer {
            get {
                return true;
            }
        }


        public bool IsLogged {
            get {
                return true;
            }
        }


        /// <summary>
        /// Has an empty body, so calling it changes no state of the form.
        /// </summary>
        public void SetIsPlugin () {
        }
        #endregion plugin members


        /// <summary>
        /// Fills the header description dictionary.
        /// </summary>
        private void HeaderDescSetup () {
            // Walks the rows of the two-column table: column 0 is the field name used as the key
            // and column 1 the description shown later in the header grid.
            for (int i = 0; i < HeaderDescriptions.GetLength (0); i++) {
                HeaderDesc.Add (HeaderDescriptions[i, 0], HeaderDescriptions[i, 1]);
            }
        }


        /// <summary>
        /// Rebuilds the whole tree walk for IndexMember from its root. The three grids are cleared
        /// first, so a read that fails leaves them empty instead of showing rows from an earlier
        /// walk.
        /// </summary>
        private void RefreshWalkTree () {
            this.indexHeaderDataGridView.Rows.Clear ();
            this.indexKeyDataGridView.Rows.Clear ();
            this.indexNodeDataGridView.Rows.Clear ();
            // Tracks whether this call opened veltalinFile, so that only a file opened here is closed
            // again. A file already open on entry stays open.
            bool isOpenHere = false;
            try {
                // Opens in the mode the rest of the form uses: a resource open when
                // openWithResource is set, a plain open otherwise, both with openMode.
                if (!this.veltalinFile.IsOpen) {
                    if (this.openWithResource) {
                        this.veltalinFile.OpenFileWithResource (this.openMode);
                    }
                    else {
                        this.veltalinFile.OpenFile (this.openMode);
                    }
                    isOpenHere = true;
                }
                // Update is true, so besides returning the root position this refills the header
                // grid from the same header read. The result is 0 when the file is not open or the
                // root could not be read.
                ulong rootNode = this.GetRootNode (this.IndexMember, true);
                // A new Nodes replaces any earlier tree, so nodes from a previous walk are
                // dropped, and ExpandNode later works on this instance.
                nodes = new Nodes (this);
                // AddNode registers the node at rootNode in the new collection and returns it; the
                // list view update and the expansion below both start from this node.
                Node root = nodes.AddNode (this.veltalinFile, this.IndexMember, rootNode, true);
                nodes.UpdateNodeListView (this.veltalinFile, this.IndexMember, root);
                nodes.ExpandNode (this, this.veltalinFile, this.IndexMember, root);
                if (isOpenHere) {
                    if (this.openWithResource) {
                        this.veltalinFile.CloseFileWithResource ();
                    }
                    else {
                        this.veltalinFile.CloseFile ();
                    }
                }
            }
            catch (VeltalinException ex) {
                // Only VeltalinException is handled; it is shown to the user and the scroll bars
                // are still reset below.
                this.ShowException (ex);
            }
            // Resets the tree view scroll position whether or not the walk succeeded, horizontal
            // to 50 and vertical to 0, then repaints the panel.
            this.treeViewHScrollBar.Value = 50;
            this.treeViewVScrollBar.Value = 0;
            this.treeViewPanel.Refresh ();
        }


        /// <summary>
        /// Reads the header of member memberNo and returns its B-tree root position, built by Get64
        /// from root2 and root1 with root2 passed first. With Update true it also refills the
        /// header grid from that same header.
        /// </summary>
        private ulong GetRootNode (int memberNo, bool Update) {
            ulong root = 0;
            // Returns 0 without reading a header when veltalinFile is not open.
            if (this.veltalinFile.IsOpen) {
                HEADER_STRUCT header = this.veltalinFile.GetHeader (memberNo);
                // Only the Get64 call is guarded; an exception from GetHeader itself propagates to
                // the caller.
                try {
                    root = this.veltalinFile.Get64 (header.root2, header.root1);
                }
                catch (Exception ex) {
                    // The message shows the exception text and root1. Returning here also skips
                    // the header grid update, and callers get the same 0 as for a closed file.
                    MessageBox.Show (ex.Message + "\nGetHeader: " + header.root1, "Error");
                    return 0;
                }
                if (Update) {
                    this.RefreshIndexHeaderGrid (header);
                }
            }
            return root;
        }


        /// <summary>
        /// Lists the header fields in the index header grid, one row per field holding description,
        /// hex and decimal value. Each field is read out of raw memory at the offset
        /// Marshal.OffsetOf reports for it, with the read width picked from the field's type name.
        /// </summary>
        private unsafe void RefreshIndexHeaderGrid (HEADER_STRUCT header) {
            // The grid is cleared before the open check, so with the file closed it is left empty.
            this.indexHeaderDataGridView.Rows.Clear ();
            if (!this.veltalinFile.IsOpen) {
                return;
            }
            // Takes the address of this method's own parameter, which stays valid for the whole
            // method since header lives in this call's frame.
            IntPtr headerPtr = (IntPtr)(void*)(&header);
            // GetFields with no arguments returns the public fields of HEADER_STRUCT, and the loop
            // takes them in the order this array holds them.
            FieldInfo[] fields = typeof (HEADER_STRUCT).GetFields ();
            int fieldCount = 0;
            foreach (FieldInfo field in fields) {
                if (fieldCount == 34) {
                    return;
                }
                // The first field in the array is skipped and gets no row.
                if (fieldCount == 0) {
                    fieldCount++;
                    continue;
                }
                string typeName = field.FieldType.ToString ();
                IntPtr offset;
                try {
                    // Fields for which Marshal.OffsetOf throws are skipped without a row.
                    offset = Marshal.OffsetOf (typeof (HEADER_STRUCT), field.Name);
                }
                catch (Exception) {
                    continue;
                }
                string description = "";
                // The description is looked up by field name in HeaderDesc, which HeaderDescSetup
                // fills from the table.
                HeaderDesc.TryGetValue (field.Name, out description);
                string decimalValue = "";
                string hexValue = "";
                int fieldOffset = (int)offset;
                // The width of the read follows the type name, and signed and unsigned types of
                // one size share a case and are read as the signed type. Example: an Int32 field
                // whose bytes hold 0x1234 yields decimal "4660" and hex "1234".
                switch (typeName) {
                    case "System.SByte":
                    case "System.Byte": {
                            byte value = Marshal.ReadByte (headerPtr, fieldOffset);
                            decimalValue = value.ToString ();
                            hexValue = value.ToString ("X");
                            break;
                        }
                    case "System.Int16":
                    case "System.UInt16": {
                            short value = Marshal.ReadInt16 (headerPtr, fieldOffset);
                            decimalValue = value.ToString ();
                            hexValue = value.ToString ("X");
                            break;
                        }
                    case "System.Int32":
                    case "System.UInt32": {
                            int value = Marshal.ReadInt32 (headerPtr, fieldOffset);
                            decimalValue = value.ToString ();
                            hexValue = value.ToString ("X");
                            break;
                        }
                    // A field whose type name matches this case leaves both value strings empty.
                    case "wfils*":
                        break;
                    // Any other type gets "Unknow type" in the decimal column and an empty hex
                    // string, so its hex cell shows just "0x".
                    default:
                        decimalValue = "Unknow type";
                        break;
                }
                if (typeName.StartsWith ("System.")) {
                    typeName = typeName.Replace ("System.", "");
                }
                // Column order is description, hex prefixed with "0x", then decimal.
                this.indexHeaderDataGridView.Rows.Add (new object[] { description, "0x" + hexValue, decimalValue });
            }
        }


        /// <summary>
        /// Expands node n in the tree. A node whose Key is not 1 is expanded from the index file
        /// named by fileName; the Key 1 branch calls ExpandLeaf on a data file or, in resource
        /// mode, on veltalinFile. A null n does nothing, not even a repaint.
        /// </summary>
        private void ExpandNode (Node n) {
            if (n != null) {
                try {
                    if (n.Key != 1) {
                        // RemoveNodes is called with n.Level before any file is opened, so it runs
                        // even when the open below then fails.
                        nodes.RemoveNodes (n.Level);
                        // This path reads through its own VeltalinFile for fileName, opened and
                        // closed here, rather than through veltalinFile. If it fails to open, nothing
                        // is expanded.
                        VeltalinFile file = this.mySession.AllocateVeltalinFile (this.fileName, true);
                        // Same open mode as the other paths; file.IsOpen below decides whether
                        // anything else runs.
                        if (this.openWithResource) {
                            file.OpenFileWithResource (this.openMode);
                        }
                        else {
                            file.OpenFile (openMode);
                        }
                        if (file.IsOpen) {
                            // The wait cursor is set only after a successful open, just before the
                            // reads.
                            Cursor.Current = Cursors.WaitCursor;
                            Node node = nodes.GetSelectedNode (0);
                            // The member number comes from the node Nodes returns for
                            // GetSelectedNode(0), not from n itself.
                            int memberNo = node.ItemNum;
                            // With Update true this refills the header grid for memberNo. It reads
                            // through veltalinFile, so the grid is refilled only when that file is
                            // open.
                            ulong value = this.GetRootNode (memberNo, true);
                            // The list view is updated for n before it is expanded, both with the
                            // locally opened file and memberNo.
                            nodes.UpdateNodeListView (file, memberNo, n);
                            nodes.ExpandNode (this, file, memberNo, n);
                            // Closing uses the same mode as the open above and is reached only
                            // when that open succeeded.
                            if (this.openWithResource) {
                                file.CloseFileWithResource ();
                            }
                            else {
                                file.CloseFile ();
                            }
                        }
                    }
                    else if (n.Key == 1) {
                        // Without resource mode and with no table file name yet, the user is asked
                        // to pick the data file: the flash moves from the previous currentNode to
                        // n, selectingDataFile is set and focus goes to directoryTree.
                        if (!this.openWithResource && this.tableFileName.Length == 0) {
                            currentNode.Flash (false);

                            SelectDataFile opdf = new SelectDataFile();
                            // ShowDialog is modal, so the lines below run only after the dialog is
                            // closed.
                            opdf.ShowDialog();
                            selectingDataFile = true;

                            currentNode = n;
                            currentNode.Flash (true);
                            directoryTree.Select ();
                        }
                        // A separate check rather than an else, so tableFileName is read again
                        // after the branch above.
                        if (!this.openWithResource && this.tableFileName.Length > 0) {
                            currentNode.Flash (false);
                            // The entries of this node are read from the data file named by
                            // tableFileName, opened and closed within this branch.
                            VeltalinFile file = this.mySession.AllocateVeltalinFile (this.tableFileName, true);
                            if (this.openWithResource) {
                                file.OpenFileWithResource (this.openMode);
                            }
                            else {
                                file.OpenFile (openMode);
                            }
                            // If the data file does not open, n is not expanded, and currentNode
                            // has already been unflashed above.
                            if (file.IsOpen) {
                                Cursor.Current = Cursors.WaitCursor;
                                Node node = nodes.GetSelectedNode (0);
                                int memberNo = node.ItemNum;
                                // ExpandLeaf gets the node's Pointer and Level together with the
                                // data file and the member number of the selected node.
                                nodes.ExpandLeaf (this, file, memberNo, n.Pointer, n.Level);
                                if (this.openWithResource) {
                                    file.CloseFileWithResource ();
                                }
                                else {
                                    file.CloseFile ();
                                }
                            }
                        }
                        // In resource mode, leaves are read through veltalinFile. It is opened only
                        // if needed and closed only if it was opened here.
                        if (this.openWithResource) {
                            bool isOpenHere = false;
                            if (!this.veltalinFile.IsOpen) {
                                this.veltalinFile.OpenFileWithResource (this.openMode);
                                isOpenHere = true;
                            }
                            Cursor.Current = Cursors.WaitCursor;
                            Node node = nodes.GetSelectedNode (0);
                            int memberNo = node.ItemNum;
                            // Here the entries are read through veltalinFile itself, for the
                            // member of the selected node.
                            nodes.ExpandLeaf (this, this.veltalinFile, memberNo, n.Pointer, n.Level);
                            if (isOpenHere) {
                                if (this.openWithResource) {
                                    this.veltalinFile.CloseFileWithResource ();
                                }
                                else {
                                    this.veltalinFile.CloseFile ();
                                }
                            }
                        }
                    }
                    else {
                        this.indexKeyDataGridView.Rows.Clear ();
                    }
                }
                catch (VeltalinException ex) {
                    // A VeltalinException from any branch is shown to the user, and the repaint
                    // below still runs.
                    this.ShowException (ex);
                }
                // Refresh repaints the panel at once, and Invalidate marks it to be painted again
                // on the next paint cycle.
                this.treeViewPanel.Refresh ();
                this.treeViewPanel.Invalidate ();
            }
        }
    }
}
