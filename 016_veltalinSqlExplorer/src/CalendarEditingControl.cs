using System;
using System.Windows.Forms;

/// <summary>
/// The date picker that edits a CalendarCell: it shows the cell's value in the cell's format
/// (date, time or timestamp) and tells the grid when the user changed it.
/// </summary>
public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
{
    private DataGridView dataGridView;
    private bool valueChanged;
    private int rowIndex;

    public CalendarEditingControl()
    {
        Format = DateTimePickerFormat.Short;
    }

    public object EditingControlFormattedValue
    {
        get { return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting); }
        set
        {
            if (value is string)
                Value = DateTime.Parse((string)value);
        }
    }

    /// <summary>
    /// The value as text in the picker's format, as the cell keeps it.
    /// </summary>
    public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
    {
        if (Format == DateTimePickerFormat.Time)
            return Value.ToLongTimeString();
        if (Format == DateTimePickerFormat.Custom)
            return Value.ToString(CustomFormat);
        return Value.ToShortDateString();
    }

    /// <summary>
    /// Takes the cell's font and colours, and its format: "Time" shows the time, "TimeStamp" date
    /// and time, any other the date.
    /// </summary>
    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
    {
        Font = dataGridViewCellStyle.Font;
        CalendarForeColor = dataGridViewCellStyle.ForeColor;
        CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        if (dataGridViewCellStyle.Format == "Time")
        {
            Format = DateTimePickerFormat.Time;
            ShowUpDown = true;
        }
        else if (dataGridViewCellStyle.Format == "TimeStamp")
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "yyyy-MM-dd HH:mm:ss";
        }
        else
        {
            Format = DateTimePickerFormat.Short;
        }
    }

    public int EditingControlRowIndex
    {
        get { return rowIndex; }
        set { rowIndex = value; }
    }

    /// <summary>
    /// The arrow keys, page keys, Home and End stay with the picker.
    /// </summary>
    public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
    {
        switch (key & Keys.KeyCode)
        {
            case Keys.Left:
            case Keys.Up:
            case Keys.Down:
            case Keys.Right:
            case Keys.Home:
            case Keys.End:
            case Keys.PageDown:
            case Keys.PageUp:
                return true;
            default:
                return !dataGridViewWantsInputKey;
        }
    }

    public void PrepareEditingControlForEdit(bool selectAll)
    {
    }

    public bool RepositionEditingControlOnValueChange
    {
        get { return false; }
    }

    public DataGridView EditingControlDataGridView
    {
        get { return dataGridView; }
        set { dataGridView = value; }
    }

    public bool EditingControlValueChanged
    {
        get { return valueChanged; }
        set { valueChanged = value; }
    }

    public Cursor EditingPanelCursor
    {
        get { return base.Cursor; }
    }

    protected override void OnValueChanged(EventArgs eventargs)
    {
        // The grid is told that the cell is dirty, so the new value is pushed back.
        valueChanged = true;
        if (dataGridView != null)
            dataGridView.NotifyCurrentCellDirty(true);
        base.OnValueChanged(eventargs);
    }
}
