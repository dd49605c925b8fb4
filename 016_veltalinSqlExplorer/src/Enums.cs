namespace veltalinSqlExplorer
{
    /// <summary>
    /// The kind of a node of the server tree. A node's ImageIndex is its kind, so the order of
    /// treeImageList equals these values; a folder comes just before the objects it holds.
    /// </summary>
    public enum OBJECT
    {
        SERVER,
        DATABASE,
        USER,
        TABLES,
        TABLE,
        TABLE_RTG,
        TABLE_LINKED,
        SYSTABLES,
        SYSTABLE,
        VIEWS,
        VIEW,
        BPROCEDURES,
        BPROCEDURE,
        UPROCEDURES,
        UPROCEDURE,
        UDFS,
        UDF,
        INDEXES,
        INDEX,
        TRIGGERS,
        TRIGGER,
        TBLINDEXES,
        TBLINDEX,
        SYNONYMS,
        SYNONYM,
        TBLINDEXCON,
        PLAN_TABLE = 28,
        STATEMENT = 29,
    }

    /// <summary>
    /// Image indexes of the first tree levels: a user's object folders use OBJECT.
    /// </summary>
    public enum ImageEnumDb
    {
        SERVER,
        DATABASE,
        USER,
        OBJECT,
    }

    /// <summary>
    /// State of the script being run on the script page.
    /// </summary>
    public enum SC_STATE
    {
        RUNNING,
        STOPPED,
        PAUSED,
        SSTEP,
    }

    /// <summary>
    /// Where the results of a script go: the results box, nowhere, or a file.
    /// </summary>
    public enum RUN_MODE
    {
        SCREEN,
        NO_OUTPUT,
        FILE,
    }
}
