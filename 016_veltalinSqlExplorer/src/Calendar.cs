using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Text cell holding a DateTime, edited through CalendarEditingControl. Only "date", "time" and
/// "timestamp" set Style.Format; any other type string leaves it unchanged.
/// </summary>
public class CalendarCell : DataGridViewTextBoxCell
{
    public CalendarCell(string type)
    {
        switch (type)
        {
            case "date":
                Style.Format = "Date";
                break;
            case "time":
                Style.Format = "Time";
                break;
            case "timestamp":
                Style.Format = "TimeStamp";
                break;
        }
    }
    public CalendarCell()
        : base()
    {
    }

    /// <summary>
    /// A Value that cannot be read, or is DBNull, leaves the editing control as the base call set
    /// it. A DateTime is used as it is; a null or empty value starts at the current time; any other
    /// is parsed as a string under the current culture.
    /// </summary>
    public override void InitializeEditingControl(int rowIndex,
        object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
    {
        // Mono's text box cell would put its own text box in place of the grid's editing control.
        if (Type.GetType("Mono.Runtime") == null)
            base.InitializeEditingControl(rowIndex, initialFormattedValue,
                dataGridViewCellStyle);
        CalendarEditingControl ctl =
            DataGridView.EditingControl as CalendarEditingControl;
        object obj = null;

        // Set the value of the editing control to the current cell value.
        try
        {
            obj = this.Value;
        }
        catch (Exception)
        {
            return;
        }
        if (obj != System.DBNull.Value)
        {

            if (obj is DateTime)
                ctl.Value = (DateTime)obj;
            else if ((Value == null) || (((string)Value).Length == 0))
                ctl.Value = (DateTime)DefaultNewRowValue;
            else
                ctl.Value = DateTime.Parse((string)Value);
        }
    }
    /// <summary>
    /// The picker's text is read as a DateTime, the cell's ValueType: Mono's cell otherwise
    /// converts it to the type of the value held (the records grid holds text).
    /// </summary>
    public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
        TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
    {
        return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter,
            valueTypeConverter ?? TypeDescriptor.GetConverter(typeof(DateTime)));
    }
    public override Type EditType
    {
        get
        {
            // Return the type of the editing contol that CalendarCell uses.
            return typeof(CalendarEditingControl);
        }
    }
    public override Type ValueType
    {
        get
        {
            // Return the type of the value that CalendarCell contains.
            return typeof(DateTime);
        }
    }
    public override object DefaultNewRowValue
    {
        get
        {
            // Use the current date and time as the default value.
            return DateTime.Now;
        }
    }
}
public class CalendarColumn : DataGridViewColumn
{
    public CalendarColumn(string type)
        : base(new CalendarCell(type))
    {
    }

    /// <summary>
    /// Throws InvalidCastException unless the template's type is CalendarCell or one of its base
    /// types; null is accepted.
    /// </summary>
    public override DataGridViewCell CellTemplate
    {
        get
        {
            return base.CellTemplate;
        }
        set
        {
            // Ensure that the cell used for the template is a CalendarCell.
            if (value != null && !value.GetType().IsAssignableFrom(typeof(CalendarCell)))
            {
                throw new InvalidCastException("Must be a CalendarCell");
            }
            base.CellTemplate = value;
        }
    }
}
