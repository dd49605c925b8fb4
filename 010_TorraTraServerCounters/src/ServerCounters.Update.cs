using System;
using System.Collections;
using System.Globalization;
using TorraTra.ServerMonitor;


namespace TorraTra.ServerCounters
{
    public partial class ServerCounters
    {
        #region PRIVATE FIELDS
        /// <summary>
        /// Shared by every ServerCounters instance because it is static. The system, user, file and
        /// function snapshots overwrite it. The SQL cache snapshot only reads it, so it uses
        /// whatever base the last of those snapshots stored.
        /// </summary>
        static internal long scthrtimbas = 0;
        #endregion


        #region ENUM DEFINITIONS

        public  enum AUTOSCALE_MODE
        {
            OFF = 0,
            ADD,
            ADD_RETURN_SCALED,
            MULTIPLY,
            MULTIPLY_RETURN_SCALED,
            NO_AUTOSCALE = OFF,
            AUTOSCALE_MODE_SMOOTH = ADD
        }


        public enum SYSCFG_IDX
        {
            cfgFILES = 0,	            /* virtual files value */
            cfgUSERS,		            /* users in system value */
            cfgIDX_MEMORY,	            /* hash cache memory value */
            cfgDAT_MEMORY,	            /* deferred cache memory value */
            cfgTOT_MEMORY,	            /* total cache memory value */
            cfgUSR_MEMORY,	            /* deferred memory value */
            cfgPREIMAGE_FILE,	        /* pre-image log file name */
            cfgPAGE_SIZE,	            /* file 0 node size */
            cfgCOMMIT_DELAY_USEC,	    /* transaction commit log flush delay (IN MICROSECONDS) */
            cfgLOG_SPACE,	            /* log buffer memory value */
            cfgLOG_EVEN,	            /* transaction log 0 file name */
            cfgLOG_ODD,	                /* transaction log 1 file name */
            cfgSTART_EVEN,	            /* start up file 0 */
            cfgSTART_ODD,	            /* start up file 1 */
            cfgSERVER_DIRECTORY,	    /* current server data directory printable */
            cfgLOCAL_DIRECTORY,	        /* current server local directory printable */
            cfgSERVER_NAME,	            /* NetWare server name printable */
            cfgDUMP,	                /* active file dump */
            cfgSQL_DATABASE,	        /* Novell relational file ID */
            cfgKEEP_LOGS,	            /* maximum log files to keep */
            cfgCOMM_PROTOCOL,	        /* communication protocol bit flags */
            cfgMPAGE_CACHE,	            /* extra mini page cache space */
            cfgLIST_MEMORY,	            /* OS/2 list buffer size */
            cfgSORT_MEMORY,	            /* OS/2 sort buffer size */
            cfgBUFR_MEMORY,	            /* OS/2 general buffer size */
            cfgPREIMAGE_HASH,	        /* system hash array value */
            cfgLOCK_HASH,	            /* system hash array value */
            cfgUSR_MEM_RULE,	        /* deferred memory dynamic allocation */
            cfgGUEST_MEMORY,   	        /* guest change memory allocation */
            cfgQUERY_MEMORY,	        /* guest change memory allocation */
            cfgTRAN_TIMEOUT,	        /* max time a transaction can remain logged */
            cfgMAX_DAT_KEY,	            /* maximum size of FAR DAT key value */
            cfgBUFFER_RUNLENGTH,	    /* buffer increment unit */
            cfgSEMAPHORE_BLK,   	    /* process semaphore enqueue blocking rule */
            cfgSESSION_TIMEOUT, 	    /* time betweeen client requests for unused connections */
            cfgTASKER_SLEEP,	        /* dormant timer in centi-seconds for tasker process */
            cfgFILE_HANDLES,	        /* number of open files per client process */
            cfgMEMORY_MONITOR,	        /* rescan rate for expired file handles */
            cfgTASKER_PC,	            /* Pink Current multitasking priority */
            cfgTASKER_SP,	            /* Spare time multitasking priority */
            cfgTASKER_NP,	            /* Normal Priority multitasking priority */
            cfgNODE_DELAY,	            /* waiting time for NODE answer for guaranteed delivery */
            cfgDEADLOCK_MONITOR,	    /* deadlock time out timer */
            cfgNODEQ_MONITOR,	        /* resend packet timer */
            cfgCOMMIT_DELAY,	        /* transaction commit log flush delay (IN DELAY UNITS) */
            cfgCHECKPOINT_MONITOR,	    /* checkpoint timer interval */
            cfgNODEQ_SEARCH,	        /* timout time between search packets */
            cfgMAX_KEY_SEG,	            /* maximum number of key segments for normal database calls */
            cfgFUNCTION_MONITOR,	    /* local usage monitor dump period */
            cfgTASKER_LOOP,	            /* internal tasker loop counter */
            cfgREQUEST_DELAY,	        /* request wait time in centi-seconds */
            cfgREQUEST_DELTA,	        /* request wait time between repeats in centi-seconds */
            cfg9074_MONITOR,	        /* lta timer Function 116 support */
            cfg9477_MONITOR,	        /* flush the cache data files timer - Function 114 support */
            cfgSKIP_MISSING_FILES,  	/* bypass any missing file during file open */
            cfgTMPNAME_PATH,	        /* path to system tmpnam files */
            cfgLOG_EVEN_MIRROR,	        /* transaction log 0 mirror file name */
            cfgLOG_ODD_MIRROR,	        /* transaction log 1 mirror file name */
            cfgSTART_EVEN_MIRROR,	    /* startup file 0 mirror file name */
            cfgSTART_ODD_MIRROR,	    /* startup file 1 mirror file name */
            cfgADMIN_MIRROR,	        /* admin file mirror file name */
            cfgSKIP_MISSING_MIRRORS,	/* bypass operation if a mirror file is missing */
            cfgCOMMENTS,	            /* console message display with echo parameter */
            cfgMIRRORS,	                /* defined file mirrors */
            cfg749X_MONITOR,	        /* system server cleanup cycle (1 minute unit) */
            cfgCOMPATIBILITY,	        /* allow version 5 database compatibility */
            cfgDIAGNOSTICS,	            /* developer diagnostics capture condition */
            cfgCONTEXT_HASH,	        /* context cache hash table size */
            cfgGUEST_LOGON,	            /* guest login is defined */
            cfgTRANSACTION_FLUSH,   	/* transaction commit log flush rule default */
            cfgCHECKPOINT_FLUSH,	    /* checkpoint database flush rule default */
            cfgLOCK_MONITOR,	        /* hold deadlock withoiut lock control */
            cfgMEMORY_TRACK,	        /* memory tracking rule */
            cfgSUPPRESS_LOG_FLUSH,  	/* transaction suppress log flush rule */
            cfgPREIMAGE_DUMP,	        /* preimage logging dump rule */
            cfgRECOVER_MEMLOG,	        /* in memory log automatic hash cache rebuild */
            cfgRECOVER_DETAILS,	        /* rebuild transaction logging when hash cache rebuild used */
            cfgCHECKPOINT_INTERVAL,	    /* checkpoint normal cycle interval time (centisecs) */
            cfgRECOVER_SKIPCLEAN,	    /* defined skipped rebuild of files logged clean */
            cfgSIGNAL_READY,	        /* give signal through response queue in OS/2 */
            cfgSIGNAL_MIRROR_EVENT, 	/* OS/2 event semaphore normally used to signal offline mirros missing */
            cfgCHECKPOINT_IDLE,	        /* perform checkpoint during idle tasker timeout rule */
            cfgSIGNAL_DOWN,	            /* event semaphore name for OS/2 active gracefully brought down */
            cfgFORCE_LOGIDX,	        /* force a checkpoint during transaction logging based on logidx res*/
            cfgCHECKPOINT_PREVIOUS,	    /* perform checkpoint at initial startup */
            cfgTRAN_HIGH_MARK,	        /* transaction logging file high water mark */
            cfgCTSTATUS_MASK,	        /* ctstatus() fcall mask, bits off file, log, dat/mpx, config */
            cfgCTSTATUS_SIZE,	        /* max size of ctstatus() fcallbfr output */
            cfgMONITOR_MASK,	        /* system monitor error message mask */
            cfgRECOVER_FILES,	        /* report operation ctrecover executable name */
            cfgSYNC_DELAY,	            /* file synchronous write throttle */
            cfgDIAGNOSTIC_INT,	        /* integer aux. diagnostic value */
            cfgDIAGNOSTIC_STR,	        /* characeer aux. diagnostic value */
            cfgMAX_VIRTUAL_FILES,	    /* maximum number of virtual files */
            cfgFIXED_LOG_SIZE,	        /* fixed size log file rule */
            cfgLANGUAGE,	            /* server console and defaults language */
            cfgMAX_FILES_PER_USER,	    /* maximum number of open files for one client */
            cfgLOG_ENCRYPT,	            /* log file encryption rule */
            cfgCONSOLE,	                /* server console device NetWare loadable module setting */
            cfgSKIP_MISSING_LOG_MIRRORS,	/* bypass operation if a log file mirror is missing from active set and allow missing at recovery */
            cfgCONNECTIONS,	            /* defined client branding history entries */
            cfgNULL_STRING,	            /* null termination character to append to GDECHAR strings */
            cfgLOGON_FAIL_LIMIT,	    /* consecutive logon failure login prevention values (count) */
            cfgLOGON_FAIL_TIME,	        /* consecutive logon failure login prevention values (way) */
            cfgADMIN_ENCRYPT,	        /* connection supervisor permission scanning encryption host */
            cfgDISK_FULL_LIMIT,	        /* disk full retry count */
            cfgDISK_FULL_VOLUME,	    /* disk full retry volume */
            cfgSESSCHG_ENABLE,	        /* system administrator implict sesschg rule */
            cfgADMIN_WORD,	            /* connection supervisor permission required string */
            cfgADMIN_KEY,	            /* connection supervisor keyboard interrupt numeric */
            cfgSYSLOG,	                /* ctlog function files used */
            cfgLOGON_MUST_TIME,	        /* create a milestone after a successful logon */
            cfgBROADCAST_PORT,	        /* broadcast port number outbound listening requests */
            cfgBROADCAST_DATA,	        /* broadcast info on NetWare SAP, all NetWare rules */
            cfgBROADCAST_INTERVAL,	    /* seconds between SAP broadcasts */
            cfgLMT_MEMORY,	            /* NetWare 32 bit multitasking shell old memory estimate value */
            cfgMIRROR_DIRECTORY,	    /* server file mirror local direcory */
            cfgCTSRVR_CFG,	            /* configuration file referenced */
            cfgCACHE_LINE,              /* cache memory alignment policy */
            cfgSYSVIEW_WHAT,	        /* no longer used, reserved for compatibility */
            cfgSYSVIEW_WHEN,	        /* no longer used, reserved for compatibility */
            cfgDEAD_CLIENT_INTERVAL,	/* set second interval to periodically find clients that have died unexpectedly at an interval set */
            cfgSERVER_SDK,	            /* for internal testing */
            cfgSTARTUP_BLOCK_LOGONS,	/* startup will block user logons at open startup files */
            cfgPROCESS_PRIORITY,	    /* other process priority when !EQUAL_SPEEDS */

            cfgSQL_PORT,                /* sql port number */
            cfgLAST,
            /// <summary>
            /// These members are positions in the array filled by SysCfg. The explicit offsets from
            /// cfgLAST leave gaps, so inserting or reordering a member shifts every index after it.
            /// </summary>
            cfgDISKIO_MODEL = (cfgLAST+2),   /* diskio method, 0 is original 1 is new */
            cfgTRANPROC,
            cfgRESOURCE,
            cfgCTBATCH,
            cfgCTSUPER,
            cfgFUTURE1,
            cfgVARLDATA,
            cfgVARLKEYS,
            cfgPARMFILE,
            cfgRTREE,
            cfgCTS_ISAM,
            cfgBOUND,
            cfgNOGLOBALS,
            cfgPROTOTYPE,
            cfgPASCALst,
            cfgPASCAL24,
            cfgWORD_ORDER,
            cfgFUTURE2,
            cfgUNIFRMAT,
            cfgLOCLIB,
            cfgANSI,
            cfgFILE_SPECS,
            cfgPATH_SEPARATOR,
            cfgLOGIDX,
            cfgHISTORY,
            cfgCONDIDX,
            cfgSRV_MODEL,
            /// <summary>
            /// The application block starts 32 positions after cfgTRANPROC, not right after
            /// cfgSRV_MODEL.
            /// </summary>
            cfgTRANPROCapp = cfgTRANPROC + 32,
            cfgRESOURCEapp,
            cfgCTBATCHapp,
            cfgCTSUPERapp,
            cfgFUTURE1app,
            cfgVARLDATAapp,
            cfgVARLKEYSapp,
            cfgPARMFILEapp,
            cfgRTREEapp,
            cfgCTS_ISAMapp,
            cfgTHREADapp,
            cfgINIT_CTREEapp,
            cfgPROTOTYPEapp,
            cfgPASCALstapp,
            cfgPASCAL24app,
            cfgWORD_ORDERapp,
            cfgFUTURE2app,
            cfgANSIapp,
            cfgPATH_SEPARATORapp,
            cfgLOGIDXapp,
            cfgHISTORYapp,
            cfgCONDIDXapp,
            cfgSERIALNBR,
            cfgVERSIONID,
            cfgPORTID,
            cfgMAX_CONNECT,
            cfgVERSIONID2,
            cfgVERSIONID_BASE,
            /// <summary>
            /// This block starts at a fixed 66 past cfgLAST, independent of how many members come
            /// before it.
            /// </summary>
            cfgMEMORY_USAGE = (cfgLAST + 66),
            cfgMEMORY_HIGH,
            cfgNET_ALLOCS,
            cfgDNODE_QLENGTH,
            cfgCHKPNT_QLENGTH,
            cfgSYSMON_QLENGTH,
            cfgMONAL1_QLENGTH,
            cfgMONAL2_QLENGTH,
            cfgLOGONS,
            cfgNET_LOCKS,
            cfgPHYSICAL_FILES,
            cfgOPEN_FILES,
            cfgOPEN_FCBS,
            cfgUSER_FILES,
            cfgUSER_MEMORY,
            cfgLOG_RECORD_LIMIT,
            cfgFEACHK,
            cfgMAX_LOGONS,
            cfgMAX_NET_LOCKS,
            cfgMAX_PHYSICAL_FILES,
            cfgMAX_OPEN_FILES,
            cfgMAX_OPEN_FCBS,
            cfgFLEX_FCBS,
            cfgSYSLOG_QLENGTH,
            cfgRSPACE_QLENGTH,
            cfgCACHE_PAGES,
            cfgCACHE_PAGES_INUSE,
            cfgCACHE_PAGES_MXUSE,
            cfgCACHE_PAGES_DED,
            cfgCACHE_PAGES_DEDINUSE,
            cfgCACHE_PAGES_DEDMXUSE,
            cfgBUFFER_PAGES,
            cfgBUFFER_PAGES_INUSE,
            cfgBUFFER_PAGES_MXUSE,
            cfgMAX_CLIENT_NODES,
            cfgMAX_CONN_PER_NODE,
            cfgLOCAL_CONN_ONLY,
            cfgPROCESS_ID,
            cfgCOUNTED_LOGONS,
            cfgCFGCHK,
            cfgCACHE_STAT_ARRAY_SIZE,
            cfgDATA_LRU_LISTS,
            cfgINDEX_LRU_LISTS,
            cfgMEMORY_HASH,
            cfgCACHE_PAGES_SCN,
            cfgCACHE_PAGES_SCNINUSE,
            cfgCACHE_PAGES_SCNMXUSE,
            cfgFEACHK2
        };


        /// <summary>
        /// These values are stored in CounterType.ID and tested in Update to choose which snapshot
        /// to read.
        /// </summary>
        public  enum COUNTERS_TYPE
        {
            SYSTEM_CONFIG			= 0    ,	//ctcfglmt() and sysupdt()

            SYSTEM_SNAPSHOT                 ,	//GSMS
            USER_SNAPSHOT                   ,   //GUMS
            FILE_SNAPSHOT                   ,	//GFMS
            CONN_USERS                      ,   //array containing MUSRPRF structures
            IO_PERF                         ,	//IOSystem Performance
            FUNCTIONS                       ,	//FUNCTION Statistics (INTERNAL FUNCTIONS have their own category type)

            SQLS_SNAPSHOT                   ,   // SQLCache

            VeltaLinNewCounters = SYSTEM_SNAPSHOT,
            VeltaLinConfigCounters = SYSTEM_CONFIG,
            VeltaLinHQCounters = IO_PERF,
        } ;


        public enum COUNTER_CATEGORY
        {
            NONE                    = 0,
            RW                      ,            //bits rw.RQSTRD, rw.RQSTWT, rw.RQST_TOTAL							//btr cnts
            LOCKS                   ,            // locks.WRKACT, locks.WRKWAIT, locks.LKSACT, locks.LKSWAIT         //lok cnts
            MISC                    ,            // misc.OPENFILES, misc.OPENFCBS			//ccio cnts
            LOGS                    ,            //logs.LOGRECDS, logs.LOGBYTES										//spc fex snapshot group
            DATIDX                  ,            //all other remaining system snapshot counters till END GROUP SYSTEM_SNAPSHOT
            TRANS                   ,            //bits trans.TRANBEG,...,trans.TRAN_TOTAL							//trn cnts
            NO_TRANS                ,            //bits no_trans.NO_TRANBEG,...,															//ntrn cnts
            SYNC                    ,            //same sync.DELGWT array														// sync.DELGT
            ISAM                    ,            //allocations of basisa, basisa2, recsa											//smm
            MEMORY                  ,
            INTERNAL                ,            // bits btr9X's, lok9X's, trn9X's													//fcall.9X
            SQLS                    ,
            DYN_SYS_RES             ,            //dynsys.IDX_NRM, dynsys.IDX_BLB, ...,											//dynsys.
            SRV_IMPL                ,            //unpublished performance measures                                                  //pm.
            COMP_TIME               ,            //performanced indicators                                                           //pi.
            APP                     ,            //setup and run specific                                                            //run.
            CONFIG                  ,
            FEATURE                 ,
            STATS                   ,
            VERSION                 ,
            BROADCAST               ,
            CACHE                   ,
            CONNECTIONS             ,

            /// <summary>
            /// Equals the number of categories only while it stays the last member and the values
            /// run from 0 without gaps.
            /// </summary>
            SIZE_OF_CATEGORIES_ENUM ,
        } ;





        public enum FORMAT
        {
            CHAR,
            INTDEC,
            INTHEX,
            INTHEX_NO_PREFIX,
            DATE,
            ELAP_TIME_DAY,
            ELAP_TIME_SEC,
            ELAP_TIME_MSEC,
            VERSION_ID,
            PORT_ID,
            IP_ADDRESS,
            IP6_ADDRESS,
            VERSIONID_BASE,
            VERSION_ID2,
            YES_NO
        } ;
        #endregion


        #region PUBLIC STRUCTURES
        public class CounterType
        {
            public ServerCounters.COUNTERS_TYPE ID;
            public string Description;
            public bool InPerfMon;


            // constructor
            public CounterType(ServerCounters.COUNTERS_TYPE ID, string Description, bool InPerfMon)
            {
                this.ID = ID;
                this.Description = Description;
                this.InPerfMon = InPerfMon;
            }
        }


        public class Category
        {
            public ServerCounters.COUNTER_CATEGORY ID;
            public string Description;
            public bool InPerfMon;


            // constructor
            public Category(ServerCounters.COUNTER_CATEGORY ID, string Description, bool InPerfMon)
            {
                this.ID = ID;
                this.Description = Description;
                this.InPerfMon = InPerfMon;
            }
        }


        /// <summary>
        /// Fields left unset by GetUserInfo keep their defaults, which is DateTime.MinValue for the
        /// times.
        /// </summary>
        public struct USER_INFO
        {
            public int      TaskId;
            public int    ActiveRequestIndicator;
            public string Name;
            public string CommInfo;
            public string LastFunctionName;
            public int    UserMemory;
            public DateTime LogonTime;
            public DateTime CurrentTime;
            public DateTime TimeOfLastRequest;
            public DateTime TimeOfLastTranBeg;
            public int NumberOfOpenFiles;
            public int LastFunctionNumber;
            public string NodeIdInfo;
        }
        #endregion


        #region PUBLIC FIELDS        
        /// <summary>
        /// These static lists are shared by all instances.
        /// </summary>
        static public ArrayList      Categories = new ArrayList();
        static public ArrayList      CountersTypes = new ArrayList();
        #endregion




        #region PRIVATE METHODS
        /// <summary>
        /// Entries are added in name order, not enum order. Each call appends to the static list,
        /// so a second call adds duplicates.
        /// </summary>
        private void InitializeCountersTypes()
        {
            // second param is "printable name seen by user in each mode"
            CountersTypes.Add(new CounterType(COUNTERS_TYPE.CONN_USERS,		    "Connected Users",	false));
            CountersTypes.Add(new CounterType(COUNTERS_TYPE.FILE_SNAPSHOT,	    "File Snapshot",	false));
            CountersTypes.Add(new CounterType(COUNTERS_TYPE.FUNCTIONS,		    "Function Stats",	false));
            CountersTypes.Add(new CounterType(COUNTERS_TYPE.IO_PERF,			"IO Performances",	false));
            CountersTypes.Add(new CounterType(COUNTERS_TYPE.SQLS_SNAPSHOT,		"Sql Snapshot",     true));
            CountersTypes.Add(new CounterType(COUNTERS_TYPE.SYSTEM_CONFIG,		"System Config",	false));
            CountersTypes.Add(new CounterType(COUNTERS_TYPE.SYSTEM_SNAPSHOT,	"System Snapshot",  true));
            CountersTypes.Add(new CounterType(COUNTERS_TYPE.USER_SNAPSHOT,		"User Snapshot",    true));
        }
        #endregion




        #region PUBLIC METHODS
        //
        //   List all users logged on.
        //
        public string[] GetUsersTaskId()
        {
            ArrayList users = new ArrayList();

            /* List all users logged on. */
            short[] arr = new short[8192 + 1];
            int status = ctmon.ListUsers(arr);
            // arr[0] holds the number of task ids that follow. The bound against the array size
            // stops the loop at 8192 entries even if the count is larger.
            for (int i = 1; i <= arr[0] && i < 8192+1; i++)
            {
                MUSRPRF result = ctmon.UserInfo(arr[i]);

                // A task id is kept only when UserInfo echoes the same id back, so entries that do
                // not match are dropped.
                if (result.utaskid == arr[i])
                {
                    users.Add(result.utaskid.ToString());
                }
            }
            return (string[]) users.ToArray(typeof (string));
        }


        public USER_INFO GetUserInfo(string TaskId)
        {
            // A TaskId that is null, not numeric or outside the short range leaves 0, and the
            // lookup then runs for task 0.
            short taskId = 0;
            try
            {
                taskId = Convert.ToInt16(TaskId);
            }
            catch{}

            MUSRPRF result = ctmon.UserInfo(taskId);

            USER_INFO uinfo = new USER_INFO();

            uinfo.TaskId = result.utaskid;
            uinfo.ActiveRequestIndicator = result.uactflg;

            // Fields are filled in order. If a parse fails, the fields already set are kept and
            // the rest stay at their defaults.
            try
            {
                uinfo.Name = result.uname;
                uinfo.CommInfo = result.ucominfo;
                uinfo.LastFunctionName = result.urqst;
                uinfo.UserMemory = result.umemsum;
                // The en-US culture makes the day and month names parse the same way whatever the
                // current culture is.
                IFormatProvider provider = new CultureInfo("en-US");

                // ctmon.DateFromTicks() -> returns formatted ticks in a string
                // * "Thu May 8 14:01:57 2008"

                string ticks = ctmon.DateFromTicks(result.ulogtim).Trim();
                uinfo.LogonTime = DateTime.ParseExact(ticks, "ddd MMM d HH:mm:ss yyyy", provider, DateTimeStyles.AllowWhiteSpaces);

                ticks = ctmon.DateFromTicks(result.ucurtim).Trim();
                uinfo.CurrentTime = DateTime.ParseExact(ticks, "ddd MMM d HH:mm:ss yyyy", provider, DateTimeStyles.AllowWhiteSpaces);

                ticks = ctmon.DateFromTicks(result.urqstim).Trim();
                uinfo.TimeOfLastRequest = DateTime.ParseExact(ticks, "ddd MMM d HH:mm:ss yyyy", provider, DateTimeStyles.AllowWhiteSpaces);

                ticks = ctmon.DateFromTicks(result.utrntim).Trim();
                uinfo.TimeOfLastTranBeg = DateTime.ParseExact(ticks, "ddd MMM d HH:mm:ss yyyy", provider, DateTimeStyles.AllowWhiteSpaces);

                uinfo.NumberOfOpenFiles = result.unbrfil;
                uinfo.LastFunctionNumber = result.urqstfn;
                uinfo.NodeIdInfo = result.unodnam;
            }
            catch
            {
            }

            return uinfo;
        }


        //
        //  Clears all counters.
        //
        public void Clear()
        {
            foreach (Counter counter in Counters)
            {
                counter.Clear();
            }
        }


        public void ClearFunctionCounters()
        {
            // Clears timing only while it is active.
            if (IsFunctionTimingActive)
            {
                ctmon.ClearFunctionTiming();
            }
        }


        public void StartFunctionTiming()
        {
            // Starts timing only when it is not already running, so a repeated call does nothing.
            if (!IsFunctionTimingActive)
            {
                ctmon.StartFunctionTiming();
            }
        }


        public void StopFunctionTiming()
        {
            // Stops timing only while it is active, so stopping twice is harmless.
            if (IsFunctionTimingActive)
            {
                ctmon.StopFunctionTiming();
            }
        }


        public void ClearFunctionTiming()
        {
            if (!IsFunctionTimingActive)
            {
                ctmon.ClearFunctionTiming();
            }
        }


        public void Update()
        { Update(null); }
        
        
        public bool IsServerActive()
        {
            // Any nonzero status counts as the server not being active.
            int iStatus = ctmon.KeepAlive();

            if (iStatus != 0)
                return false;

            return true;
        }

        
        //
        // Update
        //
        // * for user snapshots the task id selects the connection,
        // * for file snapshots it selects the file
        public unsafe void Update(string taskID)
        {
            // Local wall-clock time, so a clock change alters the measured interval.
            DateTime currentTime = DateTime.Now;
            TimeSpan lastRefresh = currentTime - previousUpdateTime;
            // Despite the name, this holds whole milliseconds, truncated from TotalMilliseconds.
            int iSecondElapsed = (int)lastRefresh.TotalMilliseconds;

            // The interval and timestamp change only when more than 900 ms have passed. Quicker
            // calls keep the old values. For example, with calls at 0, 500 and 1000 ms, the call
            // at 500 changes nothing and the call at 1000 sets refreshInterval to 1000.
            if (iSecondElapsed > 900)
            {
                previousUpdateTime = currentTime;
                refreshInterval = iSecondElapsed;
            }

            if (cType == COUNTERS_TYPE.SYSTEM_SNAPSHOT)
            {
                GSMS smssts = ctmon.SystemSnapShot();

                // An sflvr of 1 sets highLow, and the multi-byte snapshot values are then
                // byte-reversed with RevInt64 or RevInt32 before use.
                if (smssts.sflvr == 1) highLow = true;
                else                   highLow = false;

                if (highLow) scthrtimbas = ctmon.RevInt64(smssts.scthrtimbas);
                else         scthrtimbas = smssts.scthrtimbas;

                // A zero base becomes 1 so that later divisions by it cannot fail.
                if (scthrtimbas == 0) scthrtimbas = 1; // avoid divide by 0

                // Every counter reads from the same snapshot taken just above, so all values
                // belong to one moment.
                foreach (Counter counter in Counters)
                {
                    // Counters read their fields at offsets from this address. For the system and
                    // SQL snapshots the base is the client_ver field, while the user and file
                    // snapshots pass the whole struct. Changing either base moves every offset.
                    counter.SetValue((byte*)(&smssts.client_ver), highLow, scthrtimbas, refreshInterval);
                }
            }
            else if (cType == COUNTERS_TYPE.SQLS_SNAPSHOT)
            {
                SQLS sqlsts = ctmon.SqlCacheSnapShot();

                if (sqlsts.sflvr == 1)
                    highLow = true;
                else
                    highLow = false;

                foreach (Counter counter in Counters)
                {
                    // This block never reads a time base from the SQL snapshot. It passes on the
                    // static scthrtimbas as the last system, user, file or function snapshot left
                    // it, which is 0 if none has run yet.
                    counter.SetValue((byte*)(&sqlsts.client_ver), highLow, scthrtimbas, refreshInterval);
                }
            }
            else if (cType == COUNTERS_TYPE.USER_SNAPSHOT)
            {
                GUMS usersts;
                // A null taskID asks for the default user snapshot. Otherwise the snapshot is
                // taken for that task id.
                if (taskID == null)
                     usersts = ctmon.UserSnapShot();
                else
                     usersts = ctmon.UserSnapShotByTaskId(taskID);

                if (usersts.sflvr == 1)
                    highLow = true;
                else
                    highLow = false;

                if (highLow) scthrtimbas = ctmon.RevInt64(usersts.scthrtimbas);
                else scthrtimbas = usersts.scthrtimbas;

                if (scthrtimbas == 0) scthrtimbas = 1; // avoid divide by 0

                foreach (Counter counter in Counters)
                {
                    counter.SetValue((byte*)(&usersts), highLow, scthrtimbas, refreshInterval);
                }
            }
            else if (cType == COUNTERS_TYPE.FILE_SNAPSHOT)
            {
                GFMS filests;

                try
                {
                    // A taskID that is not numeric throws. The catch then leaves every counter
                    // with its previous value.
                    int fileId = Convert.ToInt32(taskID);
                    filests = ctmon.FileSnapShot(fileId);

                    if (filests.sflvr == 1)
                        highLow = true;
                    else
                        highLow = false;

                    if (highLow) scthrtimbas = ctmon.RevInt64(filests.scthrtimbas);
                    else scthrtimbas = filests.scthrtimbas;

                    if (scthrtimbas == 0) scthrtimbas = 1; // avoid divide by 0

                    foreach (Counter counter in Counters)
                    {
                        counter.SetValue((byte*)(&filests), highLow, scthrtimbas, refreshInterval);
                    }
                }
                catch
                {
                    // * might occur when no file is open
                }
            }
            else if (cType == COUNTERS_TYPE.SYSTEM_CONFIG)
            {
                // ArrayIndex values come from SYSCFG_IDX, so they must stay below ctmon.CFGLMT.
                int[] cfglmt = new int[ctmon.CFGLMT];

                ctmon.SysCfg(cfglmt);

                foreach (Counter counter in Counters)
                {
                    // A nonzero BitMask keeps only the selected bits. For example, 0x1F & 0x04
                    // gives 4. A zero mask keeps the whole word.
                    if (counter.BitMask != 0)
                        counter.m_Value = cfglmt[(int)counter.ArrayIndex] & counter.BitMask;
                    else
                        counter.m_Value = cfglmt[(int)counter.ArrayIndex];
                }
            }
            else if (cType == COUNTERS_TYPE.IO_PERF)
            {
                uint[] ioperf = new uint[ctmon.IXPLMT];

                ctmon.IOPerformanceX(ioperf);

                int j = 0;
                foreach (Counter counter in Counters)
                {
                    // Counters take the ioperf entries in list order, so the nth counter gets the
                    // nth entry. The highLow and scthrtimbas passed here are whatever the last
                    // snapshot left.
                    counter.SetValue(ioperf[j++], highLow, scthrtimbas, refreshInterval);
                }
            }
            else if (cType == COUNTERS_TYPE.FUNCTIONS)
            {
                // function stats
                GSMS SysSts = ctmon.SystemSnapShot();

                if (SysSts.sflvr == 1) highLow = true;
                else highLow = false;

                // The reversed 64-bit value is cast to uint before it is stored, so only its low
                // 32 bits remain. The other snapshots keep the full 64 bits.
                if (highLow) scthrtimbas = (uint)ctmon.RevInt64(SysSts.scthrtimbas);
                else scthrtimbas = SysSts.scthrtimbas;

                if (scthrtimbas == 0)
                    scthrtimbas = 1; // avoid divide by 0

                WRKSTT[] functions = ctmon.FunctionsSnapShot();
                int breakOut;
                // The cnt of element 0 gives the bound for the loop below. The loop runs from 0 to
                // breakOut inclusive, so it visits breakOut + 1 entries.
                if (highLow) breakOut = ctmon.RevInt32((int)functions[0].cnt);
                else         breakOut = (int) functions[0].cnt;

                for (int i = 0; i <= breakOut; i++)
                {
                    try
                    {
                        int fnc;
                        if (highLow) fnc = ctmon.RevInt32((int) functions[i].fnc);
                        else         fnc = (int)functions[i].fnc;

                        // Function numbers below 512 stop the loop once they exceed
                        // Counters.Count. Numbers of 512 and above skip this check and go straight
                        // to the indexer, where an index out of range throws and the catch below
                        // absorbs it.
                        if (fnc < 256)
                        { // 0 is valid bucket (tells total for the rest of the functions)
                            if (fnc > Counters.Count)
                                break;
                        }
                        else
                        {
                            if (fnc < 512 && fnc > Counters.Count)
                                break;
                        }

                        // The function number picks the counter by position in Counters, not the
                        // position i in the returned array.
                        Counters[fnc].SetValue((int)functions[i].cnt, highLow, scthrtimbas, refreshInterval);

                        long elapsed;
                        if (highLow) elapsed = ctmon.RevInt64(functions[i].tim);
                        else         elapsed = functions[i].tim;

                        double totalElapsed = 0;
                        try
                        {
                            // The result is the elapsed ticks divided by the time base. For
                            // example, 5000 ticks with a base of 1000 gives 5.0. A failed
                            // conversion leaves 0.
                            totalElapsed = Convert.ToDouble(elapsed) / scthrtimbas;
                        }
                        catch
                        {
                        }
                        Counters[fnc].m_FunctionTotalElapsedTime = totalElapsed;
                    }
                    catch (Exception)
                    {
                        // let it slide ...
                    }

                    // The loop also stops once i reaches the number of counters, even if breakOut
                    // is larger.
                    if (i >= Counters.Count)
                        break;
                }
            }
        }
        #endregion
    }
}
