/*
 * Wraps one registered Veltalin instance per object and keeps process-wide state so that the
 * threading layer is started once and stopped with the last session. Every constructor funnels
 * into _VeltalinSession, which runs ThrdInit on first use, registers regId, applies any static log
 * path and SSL option, then calls InitISAMXtd. Only a fully successful setup sets
 * sessionInitialized and bumps the static instances count. The active instance is shared, so each
 * instance method switches to this session's regId before calling mVeltalin. Close reverses the
 * setup and, when the count reaches zero, calls ThrdTerm if needed and clears veltalinInitialized
 * so that the next session initializes again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorraTra.Isam
{
    public class VeltalinSession
    {
        private static Int16 START_SECT = 16;
        private static Int16 END_SECT = 1024;
        private static Int16 VELTALIN_FILES = 128;
        private static Int16 DATA_BUFFERS = 32;
        private static Int16 INDEX_BUFFERS = 32;
        /// <summary>
        /// Set when ThrdInit returns 125; when the last session closes, Close then skips ThrdTerm.
        /// </summary>
        private static bool alreadyInitialized = false;
        /*
        * Static variables to coordinate session state and initialization.
        */
        private static int instances = 0;
        private static bool autoSizeBuffers = false;
        private static string logPath = null;
        private static LOG_MODE logMode = LOG_MODE.NONE;
        private static bool veltalinInitialized = false; // used for ThrdInit run once per process 
        
        /*
        * 
        * Instance variables
        */
        private string regId;
        private bool sessionInitialized = false;  // used for each session register/deregister ref count 

        /*
        * 
        * Public API
        */
        public void Close()
        {
            // 
            // Important to only close if this specific session is initialized 
            //
            if (veltalinInitialized && sessionInitialized)
            {
                // Makes this session's registration current, so CloseIsam and UnRegisterVeltalin
                // act on it rather than on whichever session switched last.
                mVeltalin.SwitchVeltalin(regId);
                mVeltalin.CloseIsam();
                mVeltalin.UnRegisterVeltalin(regId);
                // Clearing the flag makes a second Close on the same object do nothing, so the
                // count drops only once per session.
                sessionInitialized = false;
                instances--;
                // Two open sessions closing take instances from 2 to 1 to 0, and only the second
                // Close reaches this branch.
                if( instances == 0)
                {
                    if (!alreadyInitialized && mVeltalin.IsMultiThreaded)
                    {
                        mVeltalin.ThrdTerm();                    
                    }
                    // Resetting the flag lets the next constructor run ThrdInit again.
                    veltalinInitialized = false;
                }
            }
        }

        /*
         * Session 1
         */
        public VeltalinSession(string regId, Int16 bufs, Int16 fils, Int16 sect, Int16 dbufs, USER_PROF userProf, string userId, string userPassword, string serverName, int sslMode, string sslCert)
        { 
            _VeltalinSession(regId,bufs,fils,sect,dbufs,userProf,userId,userPassword,serverName, sslMode, sslCert);
        }

        public VeltalinSession(Int16 bufs, Int16 fils, Int16 sect, Int16 dbufs, USER_PROF userProf, string userId, string userPassword, string serverName)
        {
              // Default registration id "myVeltalin" is shared by every constructor that omits regId,
              // so two such sessions register the same id.
              _VeltalinSession("myVeltalin",bufs,fils,sect,dbufs,userProf,userId,userPassword,serverName,0,"");
        }

        public VeltalinSession(USER_PROF userProf,string userId, string userPassword, string serverName)
        {
              _VeltalinSession("myVeltalin",32,128,16,32,userProf,userId,userPassword,serverName,0,"");

        }

        public VeltalinSession(string regId, USER_PROF userProf, string userId, string userPassword, string serverName)
        {
            _VeltalinSession(regId, 32, 128, 16, 32, userProf, userId, userPassword, serverName, 0, "");
        }

        public VeltalinSession(string regId)
        {
            string serverName = "";
            string userId = "ADMIN";
            // The user id doubles as the password, with an empty server name and the NTKEY
            // profile.
            _VeltalinSession(regId, 32, 128, 16, 32, USER_PROF.NTKEY, userId, userId, serverName, 0, "");
        }

        public VeltalinSession()
        {
            string serverName = "";
            string userId = "ADMIN";
            _VeltalinSession("myVeltalin", 32, 128, 16, 32, USER_PROF.NTKEY, userId, userId, serverName, 0, "");
        }

        /*
         * Session 2
         */
        private void _VeltalinSession(string regId, Int16 bufs, Int16 fils, Int16 sect, Int16 dbufs, USER_PROF userProf, string userId, string userPassword, string serverName, int sslMode, string sslCert)
        {
            // Runs ThrdInit once per process before any RegisterVeltalin; later sessions skip it
            // while veltalinInitialized is true.
            int ret_code;

            // Only the first session in the process, or the first after the count returned to
            // zero, enters this block.
            if (veltalinInitialized == false)
            {
                if (mVeltalin.IsMultiThreaded)
                {
                    // Runs only when IsMultiThreaded is true; otherwise setup counts as success
                    // with code 0.
                    ret_code = mVeltalin.ThrdInit(3, THREAD_MODE.AUTO);
                }
                else 
                {
                    ret_code = 0;
                }
                
                veltalinInitialized = true;
            
                if (ret_code != 0)
                {
                    // Code 125 is not thrown; it is recorded so that Close leaves thread
                    // termination alone.
                    if (ret_code == 125)
                        {
                            alreadyInitialized = true;  // Made this a static so all the session are exception safe. 
                        }
                        else
                        {
                            throw new VeltalinException("ThrdInit", ret_code);
                        }
                }
            }

            //////////////////////////////////////////////////
            //
            // Register session
            //
            ret_code = mVeltalin.RegisterVeltalin(regId );
            // regId is stored before the result check, so the field is set even when registration
            // fails and throws.
            this.regId = regId;
            if (ret_code != Error.VELTALIN_OK)
            {
                throw new VeltalinException("RegisterVeltalin", ret_code);
            }
            // Applied after registering, so the static log settings attach to this registration.
            if (logPath != null)
            {
                mVeltalin.SetLogPath(logPath, logMode);
            }

            // For SSL the server name gains a suffix (for example "SRV" becomes "SRV^fssltcp"),
            // and protocol option 1 is set with sslCert before logon.
            if (sslMode > 0)
            {
                // Make SSL work:
                serverName = serverName+ "^fssltcp";
                Int16 protocol = 1; // ctPRIVATE_ONLY
                mVeltalin.SetCommProtocolOption(protocol, sslCert);
            }

            // 
            // This API call will take default settings from the cfg.c files. 
            // It will override parameters that are > 0
            //
            ret_code = mVeltalin.InitISAMXtd(bufs, fils, sect, dbufs, userProf, userId, userPassword, serverName);
            if (ret_code != Error.VELTALIN_OK)
            {
                // On logon failure the registration is undone before throwing, and
                // sessionInitialized and instances stay unchanged, so the count reflects only
                // sessions that finished setup.
                mVeltalin.UnRegisterVeltalin(regId);
                throw new VeltalinException("InitISAMXtd", ret_code);
            }

            sessionInitialized = true;
            instances++;
        }

        public int CreateIFile(ref IFIL_STRUCT ifilStruct)
        {
            // Switching first routes the call to this session's instance; the same pattern holds
            // in every wrapper below that calls mVeltalin.
            mVeltalin.SwitchVeltalin(regId);
            return mVeltalin.CreateIFile(ref ifilStruct);
        }

        public int CreateIFileXtd(ref IFIL_STRUCT ifilStruct, string dataextn, string indxextn, int permmask, string groupid, string fileword)
        {
            mVeltalin.SwitchVeltalin(regId);
            return mVeltalin.CreateIFileXtd(ref ifilStruct, dataextn, indxextn, permmask, groupid, fileword);
        }

        public int CreateIFileXtd8(ref IFIL_STRUCT ifilStruct, string dataextn, string indxextn, int permmask, string groupid, string fileword, List<XCREBLK_STRUCT> xcreblkArray)
        {
            mVeltalin.SwitchVeltalin(regId);
            return mVeltalin.CreateIFileXtd8(ref ifilStruct, dataextn, indxextn, permmask, groupid, fileword, xcreblkArray);
        }

        public uint GetRebuildMemory()
        {
            mVeltalin.SwitchVeltalin(regId);
            return mVeltalin.GetRebuildMemory();
        }

        /// <summary>
        /// Static: applies to all later sessions and VeltalinFile allocations in the process.
        /// </summary>
        public static void SetLogFilesPath(string path, LOG_MODE mode)
        {
            logPath = path;
            logMode = mode;
        }

        public void SetRebuildMemory(uint value)
        {
            mVeltalin.SwitchVeltalin(regId);
            mVeltalin.SetRebuildMemory(value);
        }

        /// <summary>
        /// The VeltalinFile gets this session's regId and current log settings; the parameter shadows
        /// the unused static autoSizeBuffers.
        /// </summary>
        public VeltalinFile AllocateVeltalinFile(string fileName, Boolean autoSizeBuffers)
        {
            // No SwitchVeltalin call happens here; this session's regId is passed to the
            // VeltalinFile instead.
            return new VeltalinFile(regId, fileName, logPath, logMode, autoSizeBuffers);
        }

        public VeltalinFile AllocateVeltalinFile(string fileName)
        {
            return new VeltalinFile(regId, fileName, logPath, logMode);
        }
    }
}
