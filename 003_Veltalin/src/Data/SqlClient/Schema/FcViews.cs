using System;
using System.Data.Common;
using System.Globalization;
using System.Text;

namespace Veltalin.Data.SqlClient.Schema
{
    /// <summary>
    /// Schema utility class for retrieving information about views.
    /// </summary>
    /// <remarks>
    /// The views table contains
    /// the following columns.
    /// <list type="table">
    /// <listheader><term>Name</term><description>Description</description>
    /// </listheader>
    /// <item><term> VIEW_CATALOG </term><description>Name of the Database
    /// that contains the view; always a null value.</description>
    /// </item>
    /// <item><term> VIEW_SCHEMA </term><description>Owner of the view.
    /// </description></item>
    /// <item><term> VIEW_NAME </term><description>Name of the view.
    /// </description></item>
    /// <item><term> _DEFINITION </term><description>Definition of the view;
    /// always a null value.</description></item>
    /// <item><term> DESCRIPTION </term><description>Description of the view;
    /// always a null value.</description></item>
    /// </list>
    /// <para>One of the options used with this SchemaClass is a
    /// restriction mask.  This mask defines what portion of the schema should
    /// be returned.</para>
    /// </remarks>
    /// <value><code>VIEW_CATALOG, VIEW_SCHEMA, VIEW_NAME
    /// </code></value>
    internal class FcViews : FcSchema
    {
        /// <summary>
        /// See base class for Summary
        /// </summary>
        protected override StringBuilder GetCommandText(
            string[] restrictions)
        {

            // The view filter is placed in criteria before any restriction, so the WHERE clause is
            // always emitted.
            StringBuilder command = new StringBuilder();
            StringBuilder criteria = new StringBuilder();
            // DISTINCT is needed because the join yields one row per permission entry on the same
            // view.
            command.Append("SELECT DISTINCT ");
            command.Append("null AS VIEW_CATALOG, ");
            command.Append("t.owner AS VIEW_SCHEMA, ");
            command.Append("t.tbl AS VIEW_NAME, ");
            command.Append("null AS _DEFINITION, ");
            command.Append("null AS DESCRIPTION ");
            command.Append("FROM admin.systables t join ");
            command.Append("admin.systabauth p ");
            command.Append("on t.tbl = p.tbl and ");
            command.Append("t.owner = p.tblowner ");

            criteria.Append("(t.tbltype = 'V' or ");
            criteria.Append("t.tbltype = 'C')");

            // Restriction 0 (catalog) is never used; a null array lists every view of type V or C.
            if (restrictions != null)
            {
                int i = 0;

                if (restrictions.Length >= 2 && restrictions[1] != null)
                {
                    // Restriction 1 is a grantee, not an owner. It is written into the SQL as a
                    // literal with single quotes doubled, not bound as a parameter.
                    string grantee = restrictions[1].Replace("'", "''");

                    // A view is listed if granted to this user, to public, or if the user appears
                    // in sysdbauth with dba_acc 'y'.
                    criteria.Append("AND (p.grantee = '" +
                        grantee + "' ");
                    criteria.Append("or p.grantee = 'public' ");
                    criteria.Append("or '" + grantee + "' ");
                    criteria.Append("in (select db.grantee ");
                    criteria.Append("from admin.sysdbauth db ");
                    criteria.Append("where db.dba_acc = 'y')) ");

                    // This clears the caller's own array entry so that no value for index 1
                    // remains; the grantee is already in the SQL text.
                    restrictions[1] = null;
                }

                if (restrictions.Length >= 3 && restrictions[2] != null)
                {
                    if (criteria.Length > 0)
                    {
                        criteria.Append(" AND ");
                    }

                    // Because the grantee is inlined, the view name is always :p0 whether or not a
                    // grantee was given.
                    criteria.AppendFormat(CultureInfo.CurrentUICulture,
                        "t.tbl = :p{0}", i++);
                }
            }

            if (criteria.Length > 0)
            {
                command.AppendFormat(CultureInfo.CurrentUICulture,
                    " WHERE {0} ", criteria.ToString());
            }

            // Rows come back in view-name order.
            command.Append(" ORDER BY t.tbl");

            return command;
        }
    }
}
