using TorraTra.VeltalinDb;

namespace veltalinISAMExplorer
{
    /// <summary>
    /// The records grid's date, time and timestamp column: the SQL Explorer's calendar column
    /// (016's Calendar.cs, compiled in here too) with its format chosen by the field type.
    /// </summary>
    public class CalendarColumn : global::CalendarColumn
    {
        public CalendarColumn(FIELD_TYPE type)
            : base(type == FIELD_TYPE.CT_TIME ? "time" : type == FIELD_TYPE.CT_TIMES ? "timestamp" : "date")
        {
        }
    }
}
