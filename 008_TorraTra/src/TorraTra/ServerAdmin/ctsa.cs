/*
 * Wraps a native administration library through P/Invoke: managed strings are copied into
 * unmanaged ANSI buffers, passed as sbyte pointers, and the native status comes back unchanged.
 * The SSL Logon overload first sets protocol option 1 to the certificate text and appends a suffix
 * to the server name. It then follows the same marshal, call and free path as the plain overload.
 * GetError and Logof forward straight to parameterless imports.
 */
namespace TorraTra.ServerAdmin
{
    using System;
    using System.Runtime.InteropServices;

    public partial class ctsa
    {
        private static unsafe _saUSRI* sp_usr_list;
        private static unsafe _saGRPI* sp_grp_list;

        /// <summary>
        /// Every import uses Cdecl, so the caller pops the arguments; a mismatched convention would
        /// unbalance the stack on x86.
        /// </summary>
        [DllImport("mtclient.dll", EntryPoint = "SA_ERROR", CallingConvention = CallingConvention.Cdecl)]
        private static extern int SA_ERROR();

        [DllImport("mtclient.dll", EntryPoint = "SA_LOGOF", CallingConvention = CallingConvention.Cdecl)]
        private static extern int SA_LOGOF();

        [DllImport("mtclient.dll", EntryPoint = "SA_LOGON", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int SA_LOGON(sbyte* uid, sbyte* pwd, sbyte* fpwd, sbyte* server);

        [DllImport("mtclient.dll", EntryPoint = "ctSetCommProtocolOption", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe short ctSetCommProtocolOption(short option, sbyte* text);

        [DllImport("mtclient.dll", EntryPoint = "SA_FILES", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int SA_FILES(short action, saFILINFO* filinfo);

        [DllImport("mtclient.dll", EntryPoint = "SA_GROUP", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int SA_GROUP(short action, _saGRPI* grpinfo);

        [DllImport("mtclient.dll", EntryPoint = "SA_USERS", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int SA_USERS(short action, _saUSRI* usrinfo);

        public static int GetError()
        {
            return SA_ERROR();
        }

        public static int Logof()
        {
            return SA_LOGOF();
        }

        public static unsafe int Logon(string admnuid, string admnpwd, string filepwd, string servername, int SslMode, string SslCert)
        {
            // Only a positive SslMode turns on SSL; a zero or negative SslMode behaves exactly
            // like the four-argument overload.
            if (SslMode > 0)
            {
                // The suffix is appended before conversion, so "srv" is sent as "srv^fssltcp".
                servername = servername + "^fssltcp";
                IntPtr certPtr = Marshal.StringToHGlobalAnsi(SslCert);
                // The short result is ignored, so logon goes ahead whether or not the option was
                // accepted.
                ctSetCommProtocolOption(1, (sbyte*)certPtr.ToPointer());
            }
            // Each string becomes a separately allocated, null-terminated ANSI copy, and
            // characters outside the system code page may be altered during conversion.
            IntPtr userPtr = Marshal.StringToHGlobalAnsi(admnuid);
            IntPtr passwordPtr = Marshal.StringToHGlobalAnsi(admnpwd);
            IntPtr filePasswordPtr = Marshal.StringToHGlobalAnsi(filepwd);
            IntPtr serverPtr = Marshal.StringToHGlobalAnsi(servername);
            int result = SA_LOGON((sbyte*)userPtr.ToPointer(), (sbyte*)passwordPtr.ToPointer(), (sbyte*)filePasswordPtr.ToPointer(), (sbyte*)serverPtr.ToPointer());
            // The buffers are freed only after SA_LOGON returns, because the native call reads
            // them while it runs.
            Marshal.FreeHGlobal(userPtr);
            Marshal.FreeHGlobal(passwordPtr);
            Marshal.FreeHGlobal(filePasswordPtr);
            Marshal.FreeHGlobal(serverPtr);
            return result;
        }

        /// <summary>
        /// Uses the same marshal, call and free sequence as the SSL overload, but sets no protocol
        /// option and leaves the server name unchanged.
        /// </summary>
        public static unsafe int Logon(string admnuid, string admnpwd, string filepwd, string servername)
        {
            IntPtr userPtr = Marshal.StringToHGlobalAnsi(admnuid);
            IntPtr passwordPtr = Marshal.StringToHGlobalAnsi(admnpwd);
            IntPtr filePasswordPtr = Marshal.StringToHGlobalAnsi(filepwd);
            IntPtr serverPtr = Marshal.StringToHGlobalAnsi(servername);
            int result = SA_LOGON((sbyte*)userPtr.ToPointer(), (sbyte*)passwordPtr.ToPointer(), (sbyte*)filePasswordPtr.ToPointer(), (sbyte*)serverPtr.ToPointer());
            Marshal.FreeHGlobal(userPtr);
            Marshal.FreeHGlobal(passwordPtr);
            Marshal.FreeHGlobal(filePasswordPtr);
            Marshal.FreeHGlobal(serverPtr);
            return result;
        }

        /// <summary>
        /// Passes Option through unchanged, with Text as an ANSI buffer, and returns the native
        /// short result.
        /// </summary>
        public static unsafe int SetCommProtocolOption(short Option, string Text)
        {
            IntPtr textPtr = Marshal.StringToHGlobalAnsi(Text);
            return ctSetCommProtocolOption(Option, (sbyte*)textPtr.ToPointer());
        }

        /// <summary>
        /// These info structs hold only managed strings, so a default instance has every field
        /// null.
        /// </summary>
        public struct FILINFO
        {
            public string fil_pass;
            public string fil_group;
            public string fil_name;
            public string fil_mask;
            public string fil_owner;
        }

        public struct GRPINFO
        {
            public string grp_id;
            public string grp_desc;
            public string grp_memory;
            public string grp_memrule;
            public string grp_user;
        }

        public struct USRINFO
        {
            public string usr_pass;
            public string usr_group;
            public string usr_id;
            public string usr_desc;
            public string usr_memory;
            public string usr_memrule;
            public string usr_xbegdat;
            public string usr_xenddat;
            public string usr_xlgnlmt;
            public string usr_xlgnrsm;
            public string usr_xmstlgn;
        }
    }
}
