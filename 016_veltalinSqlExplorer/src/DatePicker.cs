/*
 * A DateTimePicker that can also hold "no date". Assigning DBNull to Value saves the current
 * format and switches to a blank custom format, and the realDate flag then makes Value return
 * DBNull. The Delete key blanks the picker. Any other key, or closing the drop-down while no mouse
 * button is down, restores the saved format and a real date.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Globalization;

public class DatePicker : DateTimePicker
{
	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;
	/// <summary>
	/// False while the picker shows no date; the Value getter and ToShortDateString test it.
	/// </summary>
	private bool realDate = true;
	private DateTimePickerFormat oldFormat;


	public DatePicker()
	{
		InitializeComponent();
	}


	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if( components != null )
				components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
	}
	#endregion

	public object Value 
	{
		get
		{
			if (realDate)
				return base.Value;
			else
				return System.DBNull.Value;
		}
		set
		{
			if (System.Convert.IsDBNull(value))
			{
				realDate = false;
				oldFormat = Format;
				Format = DateTimePickerFormat.Custom;
				CustomFormat = " ";
			}
			else
			{
				if (!realDate)
				{
					Format = oldFormat;
					CustomFormat = null;
				}
				realDate = true;
				base.Value = System.Convert.ToDateTime(value);
			}
		}
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		if( e.KeyCode == Keys.Delete) 
		{
			// The real dates are assigned first so that a picker that is already blank gets its
			// saved format back. The DBNull step then saves that format instead of the blank
			// Custom one, which a second Delete would otherwise keep.
			Value = MinDate;
			Value = DateTime.Now;
			Value = System.DBNull.Value;
		}
		else
			if (!realDate)
		{
			Format = oldFormat;
			CustomFormat = null;
			realDate = true;
			Value = DateTime.Now;
		}
	}


	protected override void OnCloseUp(System.EventArgs eventargs) 
	{
		if ((Control.MouseButtons == 0) && !realDate)
		{
			Format = oldFormat;
			CustomFormat = null;
			realDate = true;
			DateTime tmpDateTime = (DateTime)Value;
			Value = MinDate;
			Value = tmpDateTime;
		}
		base.OnCloseUp(eventargs);
	} 

	public string ToShortDateString()
	{
		DateTime date;

		if (! realDate)
			return string.Empty;

		date = (DateTime) Value;

		if (Format == DateTimePickerFormat.Time)
		{
			string pattern = DateTimeFormatInfo.CurrentInfo.LongTimePattern;
			// Adds milliseconds after the seconds, so HH:mm:ss becomes HH:mm:ss.fff.
			pattern = Regex.Replace(pattern, "(:ss|:s)", "$1.fff");
        
			return date.ToString(pattern);
		}
		else
        
			return (date.ToShortDateString() + " " + date.ToLongTimeString());
	}
}
