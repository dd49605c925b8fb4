using System;
using System.Collections.Generic;
using System.Data.Metadata.Edm;
using System.Globalization;

namespace Veltalin.Data.SqlClient.Entity
{
    /// <summary>
    /// A symbol (e.g., table name, query variable) in a SqlSelectStatement.
    /// </summary>
    class Symbol : ISqlFragment
    {
        /// <summary>
        /// NewName starts equal to Name and changes only when WriteSql renames the symbol.
        /// </summary>
        public Symbol(string name, TypeUsage type)
        {
            this.name = name;
            this.newName = name;
            this.Type = type;
        }

        /// <summary>
        /// Columns are stored by name in a dictionary. This allows name-based lookup
        /// when resolving column references.
        /// </summary>
        readonly Dictionary<string, Symbol> columns
            = new Dictionary<string, Symbol>(StringComparer.CurrentCultureIgnoreCase);

        /// <summary>
        /// Keys compare case-insensitively under the current culture, so "ID" and "id" resolve to
        /// the same column.
        /// </summary>
        internal Dictionary<string, Symbol> Columns
        {
            get { return this.columns; }
        }

        /// <summary>
        /// Whether this symbol needs renaming before it is used in SQL.
        /// We decide this based on SqlGenerator.AllColumnNames once the
        /// the query has been fully generated.
        /// </summary>
        bool needsRenaming;

        internal bool NeedsRenaming
        {
            get { return this.needsRenaming; }
            set { this.needsRenaming = value; }
        }

        /// <summary>
        /// Specifies the type of join for unnesting nested collections
        /// </summary>
        bool isUnnest;

        internal bool IsUnnest
        {
            get { return this.isUnnest; }
            set { this.isUnnest = value; }
        }

        string name;

        public string Name
        {
            get { return this.name; }
        }

        string newName;

        public string NewName
        {
            get { return this.newName; }
            set { this.newName = value; }
        }

        TypeUsage type;

        internal TypeUsage Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public void WriteSql(SqlWriter writer, SqlGenerator sqlGenerator)
        {
            if (this.NeedsRenaming)
            {
                string uniqueName;
                // AllColumnNames holds the last suffix used for each name, and counting resumes
                // from it. The indexer throws if NewName is absent, so a symbol marked for
                // renaming must have its name registered first. Example: with "Id" at 1 and "Id2"
                // already taken, the result is "Id3"; then "Id" is set to 3 and "Id3" to 0.
                int count = sqlGenerator.AllColumnNames[this.NewName];
                // need to find a suffix. 
                do
                {
                    count++;
                    uniqueName = this.Name + (count).ToString((IFormatProvider)CultureInfo.InvariantCulture);
                } while (sqlGenerator.AllColumnNames.ContainsKey(uniqueName));

                // Bump the next appendix to start at one after what we used for this name
                // name. AllColumnNames keeps track of the next appendix to use for every named 
                // column.
                sqlGenerator.AllColumnNames[this.NewName] = count;

                // Cleared so that a later write emits the same name instead of renaming again.
                this.NeedsRenaming = false;
                this.NewName = uniqueName;
                // Make sure that we do not get this name again
                sqlGenerator.AllColumnNames[uniqueName] = 0;
            }
            // Quoting happens after any renaming, so the final NewName is what gets written.
            writer.Write(SqlGenerator.QuoteIdentifier(this.NewName));
        }
    }
}
