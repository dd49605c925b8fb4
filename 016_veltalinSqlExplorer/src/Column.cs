namespace veltalinSqlExplorer
{
    /// <summary>
    /// One column of the table shown on the records tab: its name, its SQL type, whether it is
    /// read (the columns dialog unselects it), and whether it is an identity column (the
    /// catalog gives its column id then, else null).
    /// </summary>
    public class Column
    {
        public string Name;
        public string Type;
        public bool Selected;
        public bool IsIdentity;

        public Column(string name, string type, bool selected, string identity)
        {
            Name = name;
            Type = type;
            Selected = selected;
            IsIdentity = identity != null && identity.Trim().Length > 0;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
