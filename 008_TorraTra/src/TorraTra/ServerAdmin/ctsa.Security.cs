/*
 * Security records move between the managed USRINFO, GRPINFO and FILINFO values and fixed native
 * byte layouts through Put and Get, one field at a time at fixed offsets. Show, Add, Remove and
 * Change calls go through Users, Groups or Files, which build the native record on the stack and
 * always copy it back after the call, whatever the status. The First/Next walks instead keep their
 * native record in unmanaged memory held in sp_usr_list or sp_grp_list. That memory is allocated
 * on first use and reused, so Next continues whatever walk the last First started, across all
 * callers.
 */
namespace TorraTra.ServerAdmin
{
    using System;
    using System.Text;

    /// <summary>
    /// The user, group and file security calls. Each copies the managed record into the native
    /// one, calls SA_USERS, SA_GROUP or SA_FILES with the action, and copies the native record
    /// back, so a Show or First/Next fills the caller's record. Native layouts (fixed ANSI text
    /// fields, zero terminated):
    ///   _saUSRI (0x1f8): usr_id[32] 0, usr_pass[64] 32, usr_group[200] 96, usr_desc[64] 296,
    ///                    usr_memory[16] 360, usr_memrule[8] 376, usr_xbegdat[24] 384,
    ///                    usr_xenddat[24] 408, usr_xlgnlmt[24] 432, usr_xlgnrsm[24] 456,
    ///                    usr_xmstlgn[24] 480
    ///   _saGRPI (0xb0):  grp_id[32] 0, grp_desc[64] 32, grp_memory[16] 96, grp_memrule[8] 112,
    ///                    grp_user[56] 120
    ///   saFILINFO (0x1a0): fil_name[256] 0, fil_pass[64] 256, fil_group[32] 320,
    ///                    fil_owner[32] 352, fil_mask[32] 384
    /// </summary>
    public partial class ctsa
    {
        /// <summary>
        /// Actions of SA_USERS, SA_GROUP and SA_FILES.
        /// </summary>
        public const short SA_ADD = 1;
        public const short SA_REMOVE = 2;
        public const short SA_FIRST = 3;
        public const short SA_NEXT = 4;
        public const short SA_SHOW = 5;
        public const short SA_CHANGE_GROUP = 6;
        public const short SA_REMOVE_GROUP = 7;
        public const short SA_CHANGE_DESC = 8;
        public const short SA_CHANGE_MEMORY = 9;
        public const short SA_CHANGE_EXTINFO = 10;
        public const short SA_CHANGE_PASSWORD = 11;
        public const short SA_CHANGE_OWNER = 12;
        public const short SA_CHANGE_MASK = 13;
        public const short SA_ADD_USER = 14;
        public const short SA_REMOVE_USER = 15;

        /// <summary>
        /// ISO-8859-1 maps each character to exactly one byte, so a string's byte count equals its
        /// length. Characters outside that range are replaced by the encoding's fallback.
        /// </summary>
        private static Encoding ansi = Encoding.GetEncoding("iso-8859-1");

        /// <summary>
        /// The whole field is zeroed, then at most size-1 bytes are copied, so the last byte always
        /// stays a terminator. A 70-character string put into the 64-byte usr_pass keeps its first
        /// 63 bytes, and null leaves the field empty.
        /// </summary>
        private static unsafe void Put(byte* p, int size, string s)
        {
            for (int i = 0; i < size; i++) p[i] = 0;
            if (s == null)
                return;
            byte[] b = ansi.GetBytes(s);
            for (int i = 0; i < b.Length && i < size - 1; i++) p[i] = b[i];
        }

        /// <summary>
        /// Reads up to the first zero byte. A field with no zero is read at its full size, so this
        /// never runs past the field.
        /// </summary>
        private static unsafe string Get(byte* p, int size)
        {
            int len = 0;
            while (len < size && p[len] != 0) len++;
            return ansi.GetString(p, len);
        }

        /// <summary>
        /// Each offset is the previous offset plus the previous field's size; for example,
        /// usr_group starts at 96 and takes 200 bytes, so usr_desc starts at 296. The last field
        /// ends at 480+24 = 504 = 0x1f8, so every byte of the record is written.
        /// </summary>
        private static unsafe void ToNative(ref USRINFO u, byte* p)
        {
            Put(p, 32, u.usr_id);
            Put(p + 32, 64, u.usr_pass);
            Put(p + 96, 200, u.usr_group);
            Put(p + 296, 64, u.usr_desc);
            Put(p + 360, 16, u.usr_memory);
            Put(p + 376, 8, u.usr_memrule);
            Put(p + 384, 24, u.usr_xbegdat);
            Put(p + 408, 24, u.usr_xenddat);
            Put(p + 432, 24, u.usr_xlgnlmt);
            Put(p + 456, 24, u.usr_xlgnrsm);
            Put(p + 480, 24, u.usr_xmstlgn);
        }

        private static unsafe void FromNative(byte* p, ref USRINFO u)
        {
            u.usr_id = Get(p, 32);
            u.usr_pass = Get(p + 32, 64);
            u.usr_group = Get(p + 96, 200);
            u.usr_desc = Get(p + 296, 64);
            u.usr_memory = Get(p + 360, 16);
            u.usr_memrule = Get(p + 376, 8);
            u.usr_xbegdat = Get(p + 384, 24);
            u.usr_xenddat = Get(p + 408, 24);
            u.usr_xlgnlmt = Get(p + 432, 24);
            u.usr_xlgnrsm = Get(p + 456, 24);
            u.usr_xmstlgn = Get(p + 480, 24);
        }

        private static unsafe void ToNative(ref GRPINFO g, byte* p)
        {
            Put(p, 32, g.grp_id);
            Put(p + 32, 64, g.grp_desc);
            Put(p + 96, 16, g.grp_memory);
            Put(p + 112, 8, g.grp_memrule);
            Put(p + 120, 56, g.grp_user);
        }

        private static unsafe void FromNative(byte* p, ref GRPINFO g)
        {
            g.grp_id = Get(p, 32);
            g.grp_desc = Get(p + 32, 64);
            g.grp_memory = Get(p + 96, 16);
            g.grp_memrule = Get(p + 112, 8);
            g.grp_user = Get(p + 120, 56);
        }

        private static unsafe int Users(short action, ref USRINFO u)
        {
            _saUSRI n;
            // n starts uninitialized on the stack, but ToNative writes all of its bytes before the
            // native call sees it.
            ToNative(ref u, (byte*)&n);
            int ret = SA_USERS(action, &n);
            // The native record is copied back even on failure, so after an error the caller's
            // record holds whatever the native call left in it.
            FromNative((byte*)&n, ref u);
            return ret;
        }

        private static unsafe int Groups(short action, ref GRPINFO g)
        {
            _saGRPI n;
            ToNative(ref g, (byte*)&n);
            int ret = SA_GROUP(action, &n);
            FromNative((byte*)&n, ref g);
            return ret;
        }

        private static unsafe int Files(short action, ref FILINFO f)
        {
            // The five fields end at 384+32 = 416 = 0x1a0, so this record is also fully written
            // before SA_FILES reads it.
            saFILINFO n;
            byte* p = (byte*)&n;
            Put(p, 256, f.fil_name);
            Put(p + 256, 64, f.fil_pass);
            Put(p + 320, 32, f.fil_group);
            Put(p + 352, 32, f.fil_owner);
            Put(p + 384, 32, f.fil_mask);
            int ret = SA_FILES(action, &n);
            f.fil_name = Get(p, 256);
            f.fil_pass = Get(p + 256, 64);
            f.fil_group = Get(p + 320, 32);
            f.fil_owner = Get(p + 352, 32);
            f.fil_mask = Get(p + 384, 32);
            return ret;
        }

        /// <summary>
        /// Starts a walk of the users: the native list record is kept in sp_usr_list between
        /// UserFirst and UserNext. Returns 0 or the error.
        /// </summary>
        public static unsafe int UserFirst(ref USRINFO u)
        {
            // The buffer is allocated once and reused by every later walk. AllocHGlobal does not
            // zero it, but ToNative overwrites every byte.
            if (sp_usr_list == null)
                sp_usr_list = (_saUSRI*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(_saUSRI));
            // The caller's record seeds the SA_FIRST request.
            ToNative(ref u, (byte*)sp_usr_list);
            int ret = SA_USERS(SA_FIRST, sp_usr_list);
            // Unlike Users, the caller's record is updated only when SA_FIRST succeeds.
            if (ret == 0)
                FromNative((byte*)sp_usr_list, ref u);
            return ret;
        }

        /// <summary>
        /// Moves to the next user; false at the end of the list (or with no walk started).
        /// </summary>
        public static unsafe bool UserNext(ref USRINFO u)
        {
            if (sp_usr_list == null)
                return false;
            // Any non-zero status ends the walk, an error as well as the end of the list, and u is
            // left unchanged.
            if (SA_USERS(SA_NEXT, sp_usr_list) != 0)
                return false;
            FromNative((byte*)sp_usr_list, ref u);
            return true;
        }

        /// <summary>
        /// Each of these calls copies u in and out through Users, so fields the action does not
        /// change come back as the native side returns them.
        /// </summary>
        public static int UserShow(ref USRINFO u) { return Users(SA_SHOW, ref u); }
        public static int UserAdd(ref USRINFO u) { return Users(SA_ADD, ref u); }
        public static int UserRemove(ref USRINFO u) { return Users(SA_REMOVE, ref u); }
        public static int UserChangeGroup(ref USRINFO u) { return Users(SA_CHANGE_GROUP, ref u); }
        public static int UserRemoveFromGroup(ref USRINFO u) { return Users(SA_REMOVE_GROUP, ref u); }
        public static int UserChangeDescription(ref USRINFO u) { return Users(SA_CHANGE_DESC, ref u); }
        public static int UserChangeMemory(ref USRINFO u) { return Users(SA_CHANGE_MEMORY, ref u); }
        public static int UserChangeExtendedInfo(ref USRINFO u) { return Users(SA_CHANGE_EXTINFO, ref u); }
        public static int UserChangePassword(ref USRINFO u) { return Users(SA_CHANGE_PASSWORD, ref u); }

        /// <summary>
        /// Starts a walk of the groups, kept in sp_grp_list as UserFirst does for users.
        /// </summary>
        public static unsafe int GroupFirst(ref GRPINFO g)
        {
            // The group walk has its own buffer, separate from the user walk, so the two walks can
            // run interleaved without disturbing each other.
            if (sp_grp_list == null)
                sp_grp_list = (_saGRPI*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(_saGRPI));
            ToNative(ref g, (byte*)sp_grp_list);
            int ret = SA_GROUP(SA_FIRST, sp_grp_list);
            if (ret == 0)
                FromNative((byte*)sp_grp_list, ref g);
            return ret;
        }

        /// <summary>
        /// Works like UserNext, using the group walk buffer.
        /// </summary>
        public static unsafe bool GroupNext(ref GRPINFO g)
        {
            if (sp_grp_list == null)
                return false;
            if (SA_GROUP(SA_NEXT, sp_grp_list) != 0)
                return false;
            FromNative((byte*)sp_grp_list, ref g);
            return true;
        }

        public static int GroupShow(ref GRPINFO g) { return Groups(SA_SHOW, ref g); }
        public static int GroupAdd(ref GRPINFO g) { return Groups(SA_ADD, ref g); }
        public static int GroupRemove(ref GRPINFO g) { return Groups(SA_REMOVE, ref g); }
        public static int GroupAddUser(ref GRPINFO g) { return Groups(SA_ADD_USER, ref g); }
        public static int GroupRemoveUser(ref GRPINFO g) { return Groups(SA_REMOVE_USER, ref g); }
        public static int GroupChangeDescription(ref GRPINFO g) { return Groups(SA_CHANGE_DESC, ref g); }
        public static int GroupChangeMemory(ref GRPINFO g) { return Groups(SA_CHANGE_MEMORY, ref g); }

        /// <summary>
        /// Files have no First/Next walk; each call copies the record in and out through Files.
        /// </summary>
        public static int FileShow(ref FILINFO f) { return Files(SA_SHOW, ref f); }
        public static int FileChangeGroup(ref FILINFO f) { return Files(SA_CHANGE_GROUP, ref f); }
        public static int FileChangeOwner(ref FILINFO f) { return Files(SA_CHANGE_OWNER, ref f); }
        public static int FileChangeMask(ref FILINFO f) { return Files(SA_CHANGE_MASK, ref f); }
        public static int FileChangePassword(ref FILINFO f) { return Files(SA_CHANGE_PASSWORD, ref f); }

        /// <summary>
        /// A server time stamp (seconds since 1970) as local time.
        /// </summary>
        public static DateTime GetDateTime(uint seconds)
        {
            // The seconds are added to the UTC start of 1970 and the result is then converted to
            // the machine's time zone; for example, 3600 gives one hour after that start in UTC
            // before the shift.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
        }
    }
}
