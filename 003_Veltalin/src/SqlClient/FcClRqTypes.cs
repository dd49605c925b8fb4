namespace Veltalin.SqlClient
{
    /// <summary>
    /// Request codes sent to the server; each value is fixed by the wire protocol and must not be
    /// renumbered.
    /// </summary>
    internal class FcClRqTypes
    {
        public static int SQLM_PREPARE = 0;
        public static int SQLM_EXECUTE = 1; // Prepare and Execute combined together
        public static int SQLM_OPEN = 2;
        public static int SQLM_DESCRIBE = 3;      // Describe returned stuff.
        public static int SQLM_DESCRIBE_PARAM = 4; // Describe input params
        public static int SQLM_FETCH = 5;
        public static int SQLM_CLOSE = 6;
        public static int SQLM_SELECT = 7; /* Prepare and open a cursor  */
        public static int SQLM_GETDATA = 8;
        public static int SQLM_FETCHRID = 9;
        public static int SQLM_BEGIN_TRANS = 10;
        public static int SQLM_COMMIT_TRANS = 11;
        public static int SQLM_ABORT_TRANS = 12;
        public static int SQLM_MARK_ABORT = 13;
        public static int SQLM_TMSYNC = 14;
        public static int SQLM_TMABORTALL = 15;
        public static int SQLM_TSALLOCINFO = 16;
        public static int SQLM_GET_ATTACHID = 17;
        public static int SQLM_PUTDATA = 18;
        public static int SQLM_TM_TRANS_CLEANUP = 19;
        public static int SQLM_EXECDIRECT = 20; /* Execute direct */
        public static int SQLM_ABORT_QRY = 21; /* ASYNC */
        public static int SQLM_EXECDIRECTBATCH = 22; /* Execute direct for multiple statements as a batch */
        public static int SQLM_EXECBATCH = 23;
        public static int SQLM_FETCH1 = 24; /* Fix for signed cursor row ordering */
        public static int SQLM_EXECDIRECT1 = 25;
        public static int SQLM_OPEN1 = 26;     /* PTS 1132991; NOTE: 1st argument is the Prepared Id */
        /// <summary>
        /// Count of request codes, one more than the highest; it must be updated when a code is
        /// added.
        /// </summary>
        public static int NSQLM_TYPES = 27; /* ABSOLUTE LIMIT! NOTE: reorganize type query once this number changes */
    }
}
