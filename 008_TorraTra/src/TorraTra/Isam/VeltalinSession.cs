using System;

namespace TorraTra.Isam
{
	/// <summary>
	/// VeltalinSession encapsulates the server registration, initialization and logoff.
	/// In the majority of cases, VeltalinSession can be easily extended to allow for
	/// multiple concurrent sessions with a CT-TREE(c) server.  This is useful in
	/// applications where multiple asynchronous connections to the same server are most
	/// appropriate.  An example might be a GUI application where all requests to the
	/// server must be performed from a background thread.  In those cases, it is better
	/// to establish a separate connection to the server for the GUI thread and a
	/// background thread where all requests to the server are performed.
	/// </summary>
	public class VeltalinSession
	{
		//static fields
		private static short START_SECT	   = 16;
		/// <summary>
		/// These static sizing defaults are not read by any constructor shown; the constructors
		/// pass literal sizes such as 32, 128, 16, 32 instead.
		/// </summary>
		private static short END_SECT	   = 1024;
		private static short VELTALIN_FILES   = 128;
		private static short DATA_BUFFERS  = 32;
		private static short INDEX_BUFFERS = 32;
		private static bool autoSizeBuffers = false;
		private static String logPath;
		private static LOG_MODE logMode;
		/// <summary>
		/// Shared by every session in the process: set by the first constructor and cleared only
		/// when the last open session closes.
		/// </summary>
		private static bool veltalinInitialized = false;
		/// <summary>
		/// True when ThrdInit returned 125, meaning threading was already set up elsewhere, so
		/// Close must not call ThrdTerm.
		/// </summary>
		private static bool alreadyInitialized = false;
		/// <summary>
		/// Count of sessions whose InitISAMXtd succeeded; it is not raised when a constructor
		/// throws.
		/// </summary>
		private static int instances = 0;

		//instance fields
		private String regId;
		bool sessionInitialized = false;

		/// <summary>
		/// Closes a connection to the server.
		/// </summary>
		public void Close()
		{
			// A session that failed to construct or was already closed does nothing here, so
			// calling Close twice is harmless.
			if( veltalinInitialized && sessionInitialized )
			{
				// The native layer acts on the currently selected instance, so this session's
				// regId must be made current before CloseIsam.
				mVeltalin.SwitchVeltalin(regId);
				mVeltalin.CloseIsam ();
				mVeltalin.UnRegisterVeltalin(regId);
				sessionInitialized = false;
				// Only the last remaining session tears down threading. For example, with two
				// sessions open, the first Close leaves threading running.
				instances--;
				if( instances == 0 )
				{
					// Threading is terminated only if this class started it.
					if( !alreadyInitialized && mVeltalin.IsMultiThreaded )
						mVeltalin.ThrdTerm();
					veltalinInitialized = false;
				}
			}
		}


		/// <overloaded_functions>
		/// Creates a new client/server session with a new multi-tasking CT-TREE server.
		/// This is the most appropriate function overload if no additional motion
		/// toward full thread safety is sought.  This is a nearly simple overload which
		/// still requires full knowledge of all arguments for InitISAMXtd.
		/// </overloaded_functions>
		/// <include file="../veltalin_help.xml" path="class[@name='TorraTra.Isam.VeltalinSession']/method[@name='VeltalinSession']/*" />
		public VeltalinSession(String regId,short bufs, short fils,short sect, short dbufs,
			USER_PROF userProf,String userId,String userPassword,String serverName,
			int sslMode, String sslCert)
		{
			_VeltalinSession(regId, bufs, fils, sect, dbufs, userProf, userId,
						  userPassword, serverName, sslMode, sslCert);
		}


		/// <include file="../veltalin_help.xml" path="class[@name='TorraTra.Isam.VeltalinSession']/method[@name='VeltalinSession#2']/*"/>
		public VeltalinSession(short bufs, short fils,short sect, short dbufs,
			USER_PROF userProf, String userId, String userPassword, String serverName )
		{
			_VeltalinSession( "myVeltalin", bufs, fils, sect, dbufs, userProf,
				userId, userPassword, serverName, 0, "" );
		}

		/// <include file="../veltalin_help.xml" path="class[@name='TorraTra.Isam.VeltalinSession']/method[@name='VeltalinSession#4']/*"/>
		public VeltalinSession(USER_PROF userProf, String userId, String userPassword, String serverName )
		{
			// Uses the same defaults as the other short overloads: 32 buffers, 128 files, 16
			// sectors, 32 data buffers, no SSL.
			_VeltalinSession( "myVeltalin", 32, 128, 16, 32, userProf, userId, userPassword, serverName, 0, "" );
		}

		/// <include file="../veltalin_help.xml" path="class[@name='TorraTra.Isam.VeltalinSession']/method[@name='VeltalinSession#3']/*"/>
		public VeltalinSession( String regId, USER_PROF userProf, String userId,
			String userPassword, String serverName )
		{
			_VeltalinSession( regId, 32, 128, 16, 32, userProf, userId, userPassword, serverName, 0, "" );
		}


		/// <overloaded_functions>
		/// Creates a new client/server session with a local c-treeDB server.
		/// </overloaded_functions>
		/// <include file="../veltalin_help.xml" path="class[@name='TorraTra.Isam.VeltalinSession']/method[@name='VeltalinSession#5']/*"/>
		public VeltalinSession( String regId )
		{
			// An empty server name selects the local server.
			String sn = "";
			String adm = "ADMIN";

			_VeltalinSession( regId, 32, 128, 16, 32, USER_PROF.NTKEY, adm, adm, sn, 0, "" );
		}

		/// <include file="../veltalin_help.xml" path="class[@name='TorraTra.Isam.VeltalinSession']/method[@name='VeltalinSession#6']/*"/>
		public VeltalinSession()
		{
			String sn = "";
			String adm = "ADMIN";

			_VeltalinSession( "myVeltalin", 32, 128, 16, 32, USER_PROF.NTKEY, adm, adm, sn, 0, "" );
		}

		///<hidden>
		private void _VeltalinSession(String regId,short bufs, short fils,short sect, short dbufs,
			USER_PROF userProf,String userId,String userPassword,String serverName,
			int sslMode, String sslCert)
		{
			int retCode = 0;
			// Runs once per process until the last Close. veltalinInitialized is set before the error
			// check, so a failed ThrdInit still marks it true.
			if( !veltalinInitialized )
			{
				if(mVeltalin.IsMultiThreaded)
					retCode = mVeltalin.ThrdInit(3, THREAD_MODE.AUTO);
				veltalinInitialized = true;
				if( retCode != 0 )
				{
					// Code 125 is accepted as "already initialized" rather than treated as an
					// error.
					if( retCode == 125 )
						alreadyInitialized = true;
					else throw new VeltalinException("ThrdInit",retCode);
				}
			}

			retCode = mVeltalin.RegisterVeltalin(regId);
			// regId is stored before the result is checked, but a failed registration throws, so
			// the object is never usable.
			this.regId = regId;
			if( retCode != 0 ) throw new VeltalinException("RegisterVeltalin",retCode);

			// The log path is applied only if SetLogFilesPath was called before this session was
			// created.
			if( logPath != null )
			{
				mVeltalin.SetLogPath(logPath,logMode);
			}
			// SSL is requested by appending "^fssltcp" to the server name and passing the
			// certificate path as protocol option 1; this must happen before InitISAMXtd.
			if (sslMode > 0) {
				serverName = serverName + "^fssltcp";
				mVeltalin.SetCommProtocolOption(1, sslCert);
			}

			retCode = mVeltalin.InitISAMXtd(bufs, fils, sect, dbufs,
				userProf, userId, userPassword, serverName);
			// On failure the registration is undone so the regId can be registered again, and
			// instances is left unchanged.
			if( retCode != 0 )
			{
				mVeltalin.UnRegisterVeltalin(regId);
				throw new VeltalinException("InitISAMXtd",retCode);
			}

			sessionInitialized = true;
			instances++;
		}

		/// <overloaded_functions>
		/// Creates a new veltalin file with specified attributes.
		/// </overloaded_functions>
		/// <include file="../veltalin_help.xml" path="class[@name='TorraTra.Isam.mVeltalin']/method[@name='CreateIFile']/*"/>
		public int CreateIFile( ref IFIL_STRUCT ifilStruct )
		{
			// Every per-session call first selects this session's instance, because other sessions
			// may have switched the current one.
			mVeltalin.SwitchVeltalin(regId);
			return mVeltalin.CreateIFile( ref ifilStruct );
		}

		/// <include file="../veltalin_help.xml" path="class[@name='TorraTra.Isam.mVeltalin']/method[@name='SetRebuildMemory']/*"/>
		public void SetRebuildMemory(uint value)
		{
			mVeltalin.SwitchVeltalin(regId);
			mVeltalin.SetRebuildMemory(value);
		}

		/// <overloaded_functions>
		/// Creates a new veltalin file with extended attributes.
		/// </overloaded_functions>
		/// <include file="../veltalin_help.xml" path="class[@name='TorraTra.Isam.VeltalinSession']/method[@name='CreateIFileXtd']/*"/>
		public int CreateIFileXtd( ref IFIL_STRUCT ifilStruct,
			String dataextn, String indxextn, int permmask, String groupid, String fileword)
		{
			mVeltalin.SwitchVeltalin(regId);
			return mVeltalin.CreateIFileXtd( ref ifilStruct, dataextn, indxextn, permmask,
				                          groupid, fileword );
		}

		/// <include file="../veltalin_help.xml" path="class[@name='TorraTra.Isam.mVeltalin']/method[@name='CreateIFileXtd_8']/*"/>
		public int CreateIFileXtd8( ref IFIL_STRUCT ifilStruct, String dataextn, String indxextn,
									int permmask, String groupid, String fileword,
									System.Collections.Generic.List<XCREBLK_STRUCT> xcreblkArray)
		{
			mVeltalin.SwitchVeltalin(regId);
			return mVeltalin.CreateIFileXtd8(ref ifilStruct, dataextn, indxextn,
										  permmask, groupid, fileword, xcreblkArray);
		}

		/// <summary>
		/// Rebuilds the closed data file and indexes that the IFIL describes.
		/// </summary>
		public int RebuildIFile( ref IFIL_STRUCT ifilStruct )
		{
			mVeltalin.SwitchVeltalin(regId);
			return mVeltalin.RebuildIFile( ref ifilStruct );
		}

		/// <summary>
		/// Compacts the closed data file that the IFIL describes and rebuilds its indexes.
		/// </summary>
		public int CompactIFile( ref IFIL_STRUCT ifilStruct )
		{
			mVeltalin.SwitchVeltalin(regId);
			return mVeltalin.CompactIFile( ref ifilStruct );
		}

		/// <summary>
		/// Sets the folder the engine uses for its temporary files (sorts, rebuilds).
		/// </summary>
		public void SetTempPath(String path)
		{
			mVeltalin.SwitchVeltalin(regId);
			mVeltalin.SetTempPath(path);
		}

		/// <include file="../veltalin_help.xml" path="class[@name='TorraTra.Isam.mVeltalin']/method[@name='GetRebuildMemory']/*"/>
		public uint GetRebuildMemory()
		{
			mVeltalin.SwitchVeltalin(regId);
			return mVeltalin.GetRebuildMemory();
		}

		/// <summary>
		/// Sets the log file path and log mode used by sessions and files
		/// created afterwards.
		/// </summary>
		/// <param name="path">log file path</param>
		/// <param name="mode">c-treeDB's log mode</param>
		public static void SetLogFilesPath(String path, LOG_MODE mode)
		{
			// This is static, so it affects every session and file created after the call, not
			// those already made.
			logPath = path;
			logMode = mode;
		}

		/// <overloaded_functions>
		/// Allocates a new VeltalinFile which provides encapsulation of
		/// mVeltalin methods.
		/// </overloaded_functions>
		/// <include file="../veltalin_help.xml" path="class[@name='TorraTra.Isam.VeltalinSession']/method[@name='AllocateVeltalinFile']/*"/>
		public VeltalinFile AllocateVeltalinFile(String fileName,
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			bool autoSizeBuffers  )
		{
			// The autoSizeBuffers parameter hides the static field of the same name; the parameter
			// is the value passed on.
			return new VeltalinFile(regId, fileName, logPath, logMode, autoSizeBuffers);
		}

		/// <include file="../veltalin_help.xml" path="class[@name='TorraTra.Isam.VeltalinSession']/method[@name='AllocateVeltalinFile#2']/*" />
		public VeltalinFile AllocateVeltalinFile(String fileName)
		{
			return new VeltalinFile(regId, fileName, logPath, logMode);
		}
	}
}
