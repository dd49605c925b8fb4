/*
 * Defines the code access permission for this SQL client on top of DBDataPermission. The factory's
 * CreatePermission builds one from a PermissionState, and internal constructors build one from a
 * connection string or copy an existing permission.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Security;
using System.Security.Permissions;

namespace Veltalin.Data.SqlClient
{
    [Serializable]
    public sealed class VeltalinSqlClientPermission : DBDataPermission
    {
        /// <summary>
        /// Marked as a compile error, so callers must pass a PermissionState explicitly.
        /// </summary>
        [Obsolete("VeltalinSQLClientPermission() is obsolte call FbPermission(PermissionState.None)", true)]
        public VeltalinSqlClientPermission()
            : this(PermissionState.None)
        { }

        public VeltalinSqlClientPermission(PermissionState state)
            : base(state)
        {
        }


        [Obsolete("VeltalinSQLClientPermission(PermissionState, bool) is obsolete", true)]
        public VeltalinSqlClientPermission(PermissionState state, bool allowBlankPassword)
            : base(state, allowBlankPassword)
        {
        }

        internal VeltalinSqlClientPermission(String connectionString)
            : base(PermissionState.None)
        {
            // Empty restrictions with AllowOnly allow only the keywords in this connection string.
            this.Add(connectionString, "", KeyRestrictionBehavior.AllowOnly);
        }

        internal VeltalinSqlClientPermission(DBDataPermission permission)
            : base(permission)
        {
        }

        public override System.Security.IPermission Copy()
        {
            // The DBDataPermission copy constructor carries over the added connection string
            // entries.
            return new VeltalinSqlClientPermission(this);
        }

        public override void Add(String connectionString, String restrictions, KeyRestrictionBehavior behavior)
        {
            base.Add(connectionString, restrictions, behavior);
        }
    }
}
