/*
 * Edits one field of a dtRecord for its owning dtTextBox (Outer), as either masked,
 * case-controlled text or a formatted number. EndInit reads Outer.Attributes into the number
 * format, alignment, casing, insert mode and scan shortcut, so it must run before any value is
 * loaded or formatted. Values enter through GetRecordValue or SetValue, pass through FormatText
 * and then CheckValue, and leave through SetRecordValue or GetValue. While the user types,
 * OnKeyPress rebuilds the whole text on every keystroke, and ProcessCmdKey routes Delete into it.
 * Inside a Subfile, ProcessCmdKey also drives the caret and WndProc paints a flat border.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using TorraTra.VeltalinDb;

namespace TorraTra.Dtree
{
	/// <summary>
	/// Summary description for InnerTextBox.
	/// </summary>
	[ToolboxItem(false)]
	public sealed class InnerTextBox : System.Windows.Forms.TextBox
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Record that GetRecordValue reads from and SetRecordValue writes to; ProcessCmdKey also
		/// reloads it after a scan, and only there is it checked for null.
		/// </summary>
		internal dtRecord m_Record = null;
		
		/// <summary>
		/// Enum for capitalization mode.
		/// </summary>
		public enum DT_CAPS_MODE : int
		{
			/// <summary>
			/// No controlled capitalization.
			/// </summary>
			NONE=0,
			/// <summary>
			/// Force all letters to upper case.
			/// </summary>
			ALLCAPS=1,
			/// <summary>
			/// Force first letter of every word to upper case.
			/// </summary>
			ALLWORDCAPS=2,
			/// <summary>
			/// Force first letter of the first word to upper case.
			/// </summary>
			FRSWORDCAPS=3,
		}

		/// <summary>
		/// Enum for numeric display options.
		/// </summary>
		[Flags()]
		public enum DT_NUM_MODE : int
		{
			/// <summary>
			/// No special display options.
			/// </summary>
			NONE=0,
			/// <summary>
			/// Display numbers with a thousands separator.
			/// </summary>
			THOUSSEP=1,
			/// <summary>
			/// Display numbers with a sign (+/-).
			/// </summary>
			SHOWSIGN=2,
			/// <summary>
			/// Move the sign (-) to the right of the number.
			/// </summary>
			RIGHTSIGN=4,
			/// <summary>
			/// Show zero values (0). Otherwise blank.
			/// </summary>
			SHOWZERO=8,
		}

		/// <summary>
		/// Enum for special field processing options.
		/// </summary>
		public enum DT_SPECIAL : int
		{
			/// <summary>
			/// No special processing.
			/// </summary>
			NONE=0,
			/// <summary>
			/// Treat contents as a password (*). View only.
			/// </summary>
			PASSWORD=1,
			/// <summary>
			/// Deprecated. Replace with SCANUPDOWN.
			/// </summary>
			SCAN = 3,
			/// <summary>
			/// Treat contents a 'scan' field. Clicking on the field will 
			/// display the scan (select) dialog.
			/// </summary>
			SCANUPDOWN = 2,
			/// <summary>
			/// Treat contents as a 'numeric up/down'. Clicking on the field 
			/// will display the numeric up/down dialog.
			/// </summary>
			NUMUPDOWN = 4,
			/// <summary>
			/// Treat contents as a picture. Views the picture stored in the
			/// database in either Bitmap or JPEG format.
			/// </summary>
			PICTURE = 5,
			/// <summary>
			/// Deprecated.
			/// </summary>
			WEB = 6,
			/// <summary>
			/// Deprecated.
			/// </summary>
			MAIL = 7,
		}

		/// <summary>
		/// Copies display rules from Outer.Attributes into this box; nfi, InsertMode and the
		/// CharacterCasing set here shape every later format, parse and keystroke.
		/// </summary>
		internal void EndInit()
		{
			if (Outer.Attributes.FieldType==dtTextBox.DT_FLDTYPE.NUMERIC)
			{
				this.TextAlign = HorizontalAlignment.Right;
				// The "n" format then prints exactly DecPos decimals; with DecPos 2, 1234.5 shows
				// as 1,234.50 in a culture using comma grouping and a period decimal point.
				nfi.NumberDecimalDigits = Outer.Attributes.DecPos;
				// Without THOUSSEP the group separator is emptied, so "n" prints no grouping and
				// the separator-length checks in CheckValue and OnKeyPress skip their Replace.
				if((Outer.Attributes.NumMode & (int)DT_NUM_MODE.THOUSSEP) != (int)DT_NUM_MODE.THOUSSEP) nfi.NumberGroupSeparator = "";
				if((Outer.Attributes.NumMode & (int)DT_NUM_MODE.RIGHTSIGN) == (int)DT_NUM_MODE.RIGHTSIGN)
				{
					// Pattern 3 writes negatives as "n-", e.g. 1.50-; numberStyle allows trailing
					// signs, so such text still parses back.
					nfi.NumberNegativePattern = 3;
				}
			}
			else if (Outer.Attributes.FieldType==dtTextBox.DT_FLDTYPE.STRING)
			{
				if(Outer.Attributes.Special==(int)DT_SPECIAL.PASSWORD)
				{
					this.PasswordChar='*';
					this.Multiline = false;
				}
				// A box less than ten pixels taller than Outer's button is forced single-line.
				if(this.Height < Outer.Button.Height + 10) 
				{
					this.Multiline = false;
					this.ScrollBars = System.Windows.Forms.ScrollBars.Both;
				}
				if(Outer.Attributes.AutoCaps==(int)DT_CAPS_MODE.ALLCAPS) this.CharacterCasing=CharacterCasing.Upper;
				m_Format=Outer.Attributes.Mask;
				// With a mask, typing starts in overwrite mode, so each key replaces the character
				// at the caret instead of shifting the masked text right.
				if(m_Format.Length>0)InsertMode=false;
			}
			
			// A zero limit becomes 1024, so the MaxChars checks in OnKeyPress always have a
			// ceiling after initialisation.
			if(Outer.Attributes.MaxChars==0)Outer.Attributes.MaxChars = 1024;
			// The loop does not stop at a match, so the last enabled scan edit item decides the
			// shortcut.
			foreach(dtEditItem item in Outer.Edits)
			{
				if(item.EditType=="Scan" && item.Enabled && item.Scan != null)
				{
					scanShortcut = item.Scan.ShortCut;	
				}
			}
		}

		/// <summary>
		/// Error marks are set against Outer rather than this inner box.
		/// </summary>
		internal System.Windows.Forms.ErrorProvider m_ErrProvider;
		private string m_Format;
		internal dtTextBox Outer;

		private const char m_InpChar = '_';		
		internal string OldTable = null;
		/// <summary>
		/// Set by FormatString when a character breaks its mask position; CheckValue clears it
		/// before formatting and reads it afterwards.
		/// </summary>
		private bool maskError = false;
		/// <summary>
		/// Toggled by the Insert key; false means typed keys overwrite.
		/// </summary>
		private bool InsertMode = true;
		private string controlValue = "";
		/// <summary>
		/// Recomputed on every numeric keystroke from whether the text already holds a decimal
		/// separator.
		/// </summary>
		private bool m_decimalPoint = false;

		System.Globalization.CultureInfo ci;
		System.Globalization.NumberFormatInfo nfi;

		/// <summary>
		/// Compared with the key code in ProcessCmdKey to open the scan dialog.
		/// </summary>
		private Shortcut scanShortcut = Shortcut.None;
		
		const int WM_ERASEBKGND = 20;
		const int WM_PAINT = 15;
		const int WM_NC_HITTEST = 132;
		const int WM_NC_PAINT = 133;
		const int WM_PRINTCLIENT = 792;
		const int WM_KEYUP = 257;
		
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessageA")]
		private static extern int SendMessage(IntPtr hwnd, Int32 wMsg, IntPtr wParam, Object lParam);
		/// <summary>
		/// GetWindowDC returns a device context for the whole window, non-client border included;
		/// WndProc pairs each call with ReleaseDC.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32")]

		public static extern IntPtr GetWindowDC(IntPtr hWnd);

		[System.Runtime.InteropServices.DllImport("user32")]

		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		/// <summary>
		/// Constructor
		/// </summary>
		public InnerTextBox()
		{
			ci = System.Globalization.CultureInfo.CurrentCulture;
			// A new CultureInfo built from the LCID gives a writable NumberFormat of its own, so
			// the changes made in EndInit stay local to this box and leave the current culture
			// untouched.
			nfi = (new System.Globalization.CultureInfo(ci.LCID)).NumberFormat;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every parse in this class uses these rules: a sign at either end, one decimal point and
		/// group separators, but no spaces or exponent; so "1,234.50-" reads as -1234.5 in a
		/// comma-grouping culture.
		/// </summary>
		System.Globalization.NumberStyles numberStyle =
								System.Globalization.NumberStyles.AllowLeadingSign |
								System.Globalization.NumberStyles.AllowTrailingSign |
								System.Globalization.NumberStyles.AllowDecimalPoint |
								System.Globalization.NumberStyles.AllowThousands;

		/// <summary>
		/// Loads field fieldNo from m_Record, formats it for display and validates it without a
		/// dialog; on a CTException the text is cleared and the error is reported by code.
		/// </summary>
		internal void GetRecordValue(int fieldNo)
		{
			dtTextBox.DT_FLDTYPE fieldType = Outer.Attributes.FieldType;
			CTException ex;

			try
			{
				switch(fieldType)
				{
					case dtTextBox.DT_FLDTYPE.STRING:
						controlValue=m_Record.GetFieldAsString(fieldNo);
						// A one-character field with CharAsChar holds a character code, so "65" is
						// shown as "A"; any conversion failure is rethrown as code 4037, which
						// lands in the error-provider branch below.
						if(Outer.Attributes.MaxChars==1 && Outer.Attributes.CharAsChar)
						{
							try
							{
								int charCode = Convert.ToInt32(controlValue);
								controlValue = Convert.ToChar(charCode).ToString();
							}
							catch(Exception ex1)
							{
								ex = new CTException(4037,ex1.Message);
								throw ex;
							}
						}
						this.Text=FormatText(controlValue);
						break;
					case dtTextBox.DT_FLDTYPE.NUMERIC:
						double number;
						// Numbers are read as double and formatted by FormatText(double), so zero
						// shows blank unless SHOWZERO is set.
						m_Record.GetFieldValue(fieldNo,out number);
						this.Text=FormatText(number);
						break;
				}
				// CheckValue reformats the text again and sets or clears the error mark.
				CheckValue(false);
			}
			catch(CTException ctex)
			{
				ex=ctex;
				int code = ex.GetErrorCode();
				// Code 4029 raises no message, but the text is still cleared below; codes 4028 to
				// 4037 mark the field, and all others open a dialog.
				if(code==4029)
					code=0;
				else if(code>4027 && code<4038)
				{
					m_ErrProvider.SetError(Outer,dtError.GetError("Field_Invalid_Value") + " (" + code + ")");
				}
				else
					dtError.Show(ex);
				this.Text="";
			}
		}

		/// <summary>
		/// Shows an outside value: in design mode the raw string is shown, otherwise it is
		/// formatted by field type and then checked without a dialog.
		/// </summary>
		internal void SetValue(string st)
		{
			if(Outer.Site!=null && Outer.Site.DesignMode==true )
			{
				this.Text = st;
			}
			else
			{
				try
				{
					switch(Outer.Attributes.FieldType)
					{
						case dtTextBox.DT_FLDTYPE.STRING:
							this.Text=FormatText(st);
							break;
						case dtTextBox.DT_FLDTYPE.NUMERIC:
							try
							{
								this.Text=FormatText(Convert.ToDouble(st));
							}
							catch
							{
								this.Text="";
							}
							break;
					}
					CheckValue(false);
				}
				catch(CTException ex)
				{
					int code = ex.GetErrorCode();
					if(code>4027 && code<4038)
					{
						m_ErrProvider.SetError(Outer,dtError.GetError("Field_Invalid_Value") + " (" + ex.GetErrorCode() + ")");
					}
					else
						dtError.Show(ex);
					this.Text="";
				}
			}
		}
		
		/// <summary>
		/// Reads the shown text as a number with nfi; empty or unparsable text yields 0, and
		/// "1,234.50-" yields -1234.5.
		/// </summary>
		internal double GetDouble()
		{
			double returnValue=0;
			if (this.Text.Length > 0)
			{
				try
				{
					returnValue = double.Parse(this.Text,numberStyle,nfi);
				}
				catch{}
			}
			return returnValue;
		}

		/// <summary>
		/// String fields return the shown text with mask literals kept; numeric fields return the
		/// parsed value in default double formatting, so "1,234.50" comes back as "1234.5" in a
		/// culture using a period decimal point.
		/// </summary>
		internal string GetValue()
		{
			dtTextBox.DT_FLDTYPE fieldType = Outer.Attributes.FieldType;
			switch(fieldType)
			{
				case dtTextBox.DT_FLDTYPE.STRING:
					return this.Text;
				case dtTextBox.DT_FLDTYPE.NUMERIC:
					double returnValue=0;
					if (this.Text.Length > 0)
					{
						try
						{
							returnValue = double.Parse(this.Text,numberStyle,nfi);
						}
						catch{}
					}
					return returnValue.ToString();
			}
			return this.Text;
		}

		/// <summary>
		/// Writes the shown value into field fieldNo; it returns 0 on success, otherwise the
		/// CTException's code after showing the error.
		/// </summary>
		internal int SetRecordValue(int fieldNo)
		{
			string temp;
			dtTextBox.DT_FLDTYPE fieldType = Outer.Attributes.FieldType;
			CTException ex;

			try
			{
				switch(fieldType)
				{
					case dtTextBox.DT_FLDTYPE.STRING:
						// Mask literals are removed, so only the characters typed into
						// placeholders are stored.
						temp = StripMask(this.Text);
						//To convert Char to ASCII
						if(Outer.Attributes.MaxChars==1 && Outer.Attributes.CharAsChar)
						{
							try
							{
								// The first character is stored as its ASCII code, e.g. "A"
								// becomes "65"; ASCIIEncoding turns non-ASCII characters into '?',
								// and empty text has no byte 0, so it fails and is rethrown as
								// code 4037.
								ASCIIEncoding asciiEncoding = new ASCIIEncoding();
								byte[] byteArray = asciiEncoding.GetBytes(temp);
								temp = byteArray[0].ToString();
							}
							catch(Exception ex1) 
							{
								ex = new CTException(4037,ex1.Message);
								throw ex;
							}
						}
						m_Record.SetFieldAsString( fieldNo,temp);
						break;
					case dtTextBox.DT_FLDTYPE.NUMERIC:
						string temp1 = this.Text;
						// An empty numeric box is stored as zero.
						if(temp1.Length==0)temp1="0";
						if(Outer.Attributes.DecPos>0)
						{
							// With decimals, the text goes through nfi into a double; without
							// decimals, the shown text is passed unchanged, group separators or a
							// trailing sign included.
							double dblTemp = double.Parse(temp1, numberStyle, nfi);
							m_Record.SetFieldValue(fieldNo,dblTemp);
						}
						else
						{
							// Don't convert to double to avoid precision loss...
							m_Record.SetFieldAsString( fieldNo,temp1);
						}
						break;
				}
				return 0;
			}
			catch(CTException ctex)
			{
				ex=ctex;
				dtError.Show(ex, "TextBox : " + Outer.Field + " " );
				return ex.GetErrorCode();
			}
		}
#region Formatting
		/// <summary>
		/// Zero gives an empty string unless SHOWZERO is set; any other number uses "n" with nfi,
		/// so grouping and decimals follow EndInit. A formatting exception is shown and an empty
		/// string returned.
		/// </summary>
		internal string FormatText(double number)
		{
			string returnValue="";
			try
			{
				if(number == 0 && (Outer.Attributes.NumMode & (int)DT_NUM_MODE.SHOWZERO) != (int)DT_NUM_MODE.SHOWZERO) returnValue="";
				else returnValue=number.ToString("n",nfi);
			}
			catch(Exception exp)
			{
				dtError.Show(exp.Message);
			}
			return returnValue;
		}

		/// <summary>
		/// Empty input stays empty; the default case shares the string branch, so any field type
		/// other than numeric gets caps and mask handling.
		/// </summary>
		internal string FormatText(string input)
		{
			string returnValue="";
			if(input.Length>0)
			{
				switch(Outer.Attributes.FieldType)
				{
					case dtTextBox.DT_FLDTYPE.STRING:
					default:
						returnValue=FormatString(input);
						break;
					case dtTextBox.DT_FLDTYPE.NUMERIC:
						try
						{
							// Numeric text is parsed and printed again, so "1234.5" becomes
							// "1,234.50" with DecPos 2; unparsable text shows a message and
							// returns an empty string.
							double number = double.Parse(input, numberStyle, nfi);
							if(number == 0 && (Outer.Attributes.NumMode & (int)DT_NUM_MODE.SHOWZERO) != (int)DT_NUM_MODE.SHOWZERO) returnValue="";
							else returnValue=number.ToString("n",nfi);
						}
						catch(Exception exp)
						{
							dtError.Show(exp.Message);
						}
						break;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Keeps the characters under placeholder positions and drops those under literals, adding
		/// any input left past the mask's end. inputPos advances with maskPos on every pass, so
		/// each input character is paired with the mask character at the same index: mask "99-99"
		/// and "12-34" give "1234".
		/// </summary>
		internal string StripMask(string input)
		{
			string output="";
			if(Outer.Attributes.Mask.Length==0)return input;
			int iLen = input.Length;
			char[] mask = Outer.Attributes.Mask.ToCharArray();
			int maskPos=0;
			int inputPos=0;
			for(;maskPos<mask.Length;maskPos++)
			{
				if(maskPos>=iLen)break;
				switch(mask[maskPos])
				{
					case '9':
					case 'A':
					case 'L':
					case 'U':
					case 'X':
					case 'a':
					case 'l':
					case 'u':
					case 'x':
						output=output + input[inputPos];
						inputPos++;
						break;
					default:
						inputPos++;
						break;
				}
			}
			output=output + input.Substring(inputPos);
			return output;
		}

		/// <summary>
		/// True when position pos takes user input: there is no mask, pos lies beyond it, or the
		/// mask character there is a placeholder.
		/// </summary>
		private bool IsMaskChar(int pos)
		{
			if(Outer.Attributes.Mask.Length==0)return true;
			if(pos>=Outer.Attributes.Mask.Length)return true;
			switch(Outer.Attributes.Mask[pos])
			{
				case '9':
				case 'A':
				case 'L':
				case 'U':
				case 'X':
				case 'a':
				case 'l':
				case 'u':
				case 'x':
					return true;
			}
			return false;
		}

		/// <summary>
		/// Applies the caps mode first and then the mask, so mask case rules can override the caps
		/// result; ALLCAPS changes nothing here because EndInit already set CharacterCasing.Upper.
		/// </summary>
		private string FormatString(string input)		
		{
			string temp="";
			bool wasBlank = false;
			if(input.Length==0)return input;

			switch(Outer.Attributes.AutoCaps)
			{
				case (int)DT_CAPS_MODE.ALLWORDCAPS:
					// The first character is always raised, and any letter after punctuation, a
					// separator or whitespace is raised too; other letters are not lowered.
					// "jean-luc o'neil" becomes "Jean-Luc O'Neil". A digit does not reset
					// wasBlank, so "a 1b" becomes "A 1B".
					string upper = input.Substring(0,1).ToUpper();
					upper+=input.Substring(1);
					char[] inc = upper.ToCharArray();
					foreach(char c in inc)
					{
						char newC;
						if(char.IsPunctuation(c) || char.IsSeparator(c) || char.IsWhiteSpace(c))wasBlank=true;
						if(char.IsLetter(c) && wasBlank)
						{
							newC=char.ToUpper(c);
							wasBlank=false;
						}
						else newC=c;
						temp+=newC;
					}
					break;
				case (int)DT_CAPS_MODE.FRSWORDCAPS:
					temp = input.Substring(0,1).ToUpper();
					temp+=input.Substring(1);
					break;
				case (int)DT_CAPS_MODE.NONE:
				case (int)DT_CAPS_MODE.ALLCAPS:
				default:
					temp = input;
					break;
			}

			// Placeholders keep the input character and set maskError when its type is wrong. At a
			// literal position a differing input character is not consumed: inputPos-- cancels the
			// loop's increment and the literal is inserted. With mask "(999) 999", "123456"
			// becomes "(123) 456".
			if(Outer.Attributes.Mask.Length==0)return temp;

			input = temp;
			temp="";

			int inputLen = input.Length;
			char[] mask = Outer.Attributes.Mask.ToCharArray();
			int maskPos=0;
			int inputPos=0;
			for(;maskPos<mask.Length;maskPos++,inputPos++)
			{
				// Breaking here leaves maskPos on the first unfilled position, where the padding
				// below starts.
				if(inputPos>=inputLen)break;
				switch(mask[maskPos])
				{
					case 'X':
					case 'x':
						temp=temp+input[inputPos];
						break;
					case 'A':
					case 'a':
						temp=temp+input[inputPos];
						if(!char.IsLetter(input[inputPos]))maskError=true;
						break;
					case 'L':
					case 'l':
						if(char.IsLetter(input[inputPos]))temp=temp + char.ToLower(input[inputPos]);
						else
						{
							temp=temp+input[inputPos];
							maskError = true;
						}
						break;
					case 'U':
					case 'u':
						if(char.IsLetter(input[inputPos]))temp=temp + char.ToUpper(input[inputPos]);
						else
						{
							temp=temp+input[inputPos];
							maskError=true;
						}
						break;
					case '9':
						temp=temp+input[inputPos];
						if(!char.IsDigit(input[inputPos]))maskError=true;
						break;
					default:
						if(input[inputPos]!=mask[maskPos])
						{
							temp=temp + mask[maskPos];
							inputPos--;
						}
						else 
							temp=temp+mask[maskPos];
						break;
				}
			}
			// Input longer than the mask is appended unchanged; shorter input gets the remaining
			// literals appended and placeholders skipped, so mask "99/99" turns "1" into "1/".
			temp=temp + input.Substring(inputPos);
			if(temp.Length < mask.Length)
			{
				for(;maskPos<mask.Length;maskPos++)
				{
					switch(mask[maskPos])
					{
						case '9':
						case 'A':
						case 'L':
						case 'U':
						case 'X':
						case 'a':
						case 'l':
						case 'u':
						case 'x':
							continue;
						default:
							temp=temp + mask[maskPos];
							break;
					}
				}
			}
			return temp;
		}
#endregion
		/// <summary>
		/// WParam holds the virtual-key code without modifier bits, so each case below matches its
		/// key whatever Shift or Ctrl is held. Returning true stops further processing of the key.
		/// </summary>
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
		{
			long rec;
			bool handled=true;
			// The scan shortcut opens the first enabled scan edit; a positive record id reloads
			// m_Record, refreshes its controls and relations and then runs the item's maps. The
			// key then still falls through to the switch below.
			if(msg.WParam.ToInt32()==(int)scanShortcut)
			{
				foreach(dtEditItem item in Outer.Edits)
				{
					if(item.EditType=="Scan" && item.Enabled && item.Scan != null )
					{
						rec = item.Scan.ShowScan(Outer,item);
						if(m_Record != null && rec > 0)
						{
							m_Record.ReadRecordByID(rec);
							m_Record.SetControls();
							m_Record.DoRelations(0);
							if(item.Maps != null)
							{
								item.Maps.Do(Outer,m_Record);
							}
						}
						break;
					}
				}
			}
			// Outside a Subfile, Insert toggles overwrite mode, Escape restores Outer.oldValue and
			// Delete is turned into character 127 so OnKeyPress applies its mask and numeric
			// delete rules; every other key goes to the base class.
			if(Outer.Subfile==null)
			{
				switch(msg.WParam.ToInt32())
				{
					case (int)Keys.Insert:
						InsertMode=!InsertMode;
						break;
					case (int)Keys.Escape:
						this.Text=Outer.oldValue;
						break;
					case (int)Keys.Delete:
						KeyPressEventArgs kpe = new KeyPressEventArgs((char)127);
						OnKeyPress(kpe); 
						break;
					default:
						handled=base.ProcessCmdKey(ref msg, keyData); 
						break;
				}
			}
			else
			{
				// Inside a Subfile the same keys are handled, and Home, End, Left and Right also
				// move the caret and selection here instead of in the base class.
				switch(msg.WParam.ToInt32())
				{
					case (int)Keys.Insert:
						InsertMode=!InsertMode;
						break;
					case (int)Keys.Escape:
						this.Text=Outer.oldValue;
						break;
					case (int)Keys.Home:
						this.SelectionStart=0;
						break;
					// Ctrl moves to the start; Shift grows the selection one place left, or with
					// Ctrl selects from 0 to the old caret; with no modifier the selection
					// collapses and the caret steps one left. Setting SelectionStart keeps
					// SelectionLength, so Select then adds one to the length.
					case (int)Keys.Left:
					{
						bool controlKeyPressed=false;
						int selectionStart = this.SelectionStart;
						if ((Control.ModifierKeys & Keys.Control)==Keys.Control)
						{
							this.SelectionStart=0;
							controlKeyPressed = true;
						}
						if((Control.ModifierKeys & Keys.Shift)==Keys.Shift)
						{
							if(this.SelectionStart>0) this.SelectionStart-=1;
							if(controlKeyPressed) this.SelectionLength=selectionStart;
							else
							{
								this.Select(this.SelectionStart, this.SelectionLength+1);
							}
						}
						if(Control.ModifierKeys == Keys.None)
						{
							this.SelectionLength=0;
							if(this.SelectionStart>0) this.SelectionStart-=1;
						}
						break;
					}
					// Ctrl moves to the end and, with Shift, selects from the old caret to the
					// end; Shift alone adds one character to the selection; with no modifier the
					// caret lands one past the selection end, e.g. caret 2 with 3 selected moves
					// to 6.
					case (int)Keys.Right:
					{
						bool controlKeyPressed=false;
						int selectionStart = this.SelectionStart;
						if ((Control.ModifierKeys & Keys.Control)==Keys.Control)
						{
							this.SelectionStart=this.Text.Length;
							controlKeyPressed = true;
						}
						if((Control.ModifierKeys & Keys.Shift)==Keys.Shift)
							if(controlKeyPressed)
							{
								this.Select(selectionStart, this.Text.Length-selectionStart);
							}
							else
							{
								this.SelectionLength+=1;
							}
						if(Control.ModifierKeys == Keys.None)
						{
							this.SelectionStart=this.SelectionStart+1 + this.SelectionLength;
							this.SelectionLength=0;
						}
						break;
					}
					case (int)Keys.End:
						this.SelectionStart=this.Text.Length;
						break;
					case (int)Keys.Delete:
						KeyPressEventArgs kpe = new KeyPressEventArgs((char)127);
						OnKeyPress(kpe); 
						break;
					default:
						handled=base.ProcessCmdKey(ref msg, keyData); 
						break;
				}
			}
			return handled;
		}
		
		/// <summary>
		/// Same check as CheckValue, but failures open a dialog.
		/// </summary>
		internal bool Validate()
		{
			if(CheckValue(true)==false)return false;
			return true;
		}

		/// <summary>
		/// Clears the error mark, then reformats and checks the text; returns false and sets the
		/// mark on the first failure, and shows a dialog only when showDialog is true.
		/// </summary>
		internal bool CheckValue(bool showDialog)
		{
			int totalPos=0;
			int decPos=0;
			string error="";
			string error2="";
			
			m_ErrProvider.SetError(Outer,"");

			switch(Outer.Attributes.FieldType)
			{
				case dtTextBox.DT_FLDTYPE.STRING:
					maskError = false;
					// Reformatting applies the mask, so loading a value through SetValue or
					// GetRecordValue also masks it.
					this.Text=FormatText(this.Text);
					if(maskError)
					{
						error="Field_Mask_Error";
						goto errorTotal;
					}
					break;
				case dtTextBox.DT_FLDTYPE.NUMERIC:
					// Empty or zero text becomes "" or "0" depending on SHOWZERO, and the size and
					// range checks are skipped.
					if(this.Text.Length==0 || double.Parse(this.Text, numberStyle, nfi) ==0)
					{
						if((Outer.Attributes.NumMode & (int)DT_NUM_MODE.SHOWZERO) != (int)DT_NUM_MODE.SHOWZERO) this.Text="";
						else this.Text="0";
					}
					else
					{
						// Digits are counted without group separators, a leading minus or a
						// trailing minus. With "-12,345.678", the integer part counts 5 and the
						// decimal part 3, so DecPos 2 gives a size error.
						string[] numSplit=this.Text.Split(nfi.NumberDecimalSeparator.ToCharArray());
						if(numSplit.Length>0)
						{
							if(nfi.NumberGroupSeparator.Length>0)
							{
								string temp=numSplit[0].Replace(nfi.NumberGroupSeparator,"");
								totalPos=temp.Length;
							}
							else totalPos = numSplit[0].Length;
							if(numSplit[0].StartsWith("-"))totalPos--;
						}
						if(numSplit.Length>1)
						{
							decPos = numSplit[1].Length;
							if(numSplit[1].EndsWith("-"))decPos--;
						}
						if(Outer.Attributes.MaxChars!=0 && totalPos>Outer.Attributes.MaxChars)
						{
							error="Field_Size_Error";
							goto errorTotal;
						}
						if(Outer.Attributes.DecPos!=0 && decPos>Outer.Attributes.DecPos)
						{
							error="Field_Size_Error";
							goto errorTotal;
						}
						// Range holds whitespace-separated tokens: a lower bound pair ("> 0" or
						// ">= 0") and, only with exactly four tokens, an upper pair ("< 100" or
						// "<= 100"). With "> 0 <= 100", the value 150 fails. Bounds are parsed
						// with the current culture.
						if(Outer.Attributes.Range.Length>0)
						{
							error="Field_Range_Error";
							error2="\n\n( " + Outer.Attributes.Range + " )";
							double value=double.Parse(this.Text, numberStyle, nfi);
							string[] range = Outer.Attributes.Range.Split();
							if(range.Length>=2)
							{
								if(range[0]==">" && value<=Convert.ToDouble(range[1]))goto errorTotal;
								if(range[0]==">=" && value<Convert.ToDouble(range[1]))goto errorTotal;
							}
							if(range.Length==4)
							{
								if(range[2]=="<" && value>=Convert.ToDouble(range[3]))goto errorTotal;
								if(range[2]=="<=" && value>Convert.ToDouble(range[3]))goto errorTotal;
							}	
						}
						this.Text=FormatText(this.Text);
					}
					break;
			}
			return true;
			
		// The dialog path also shows error2, the range text; both paths put the message on the
		// error provider.
		errorTotal:
			string errorText;
			if(showDialog) errorText=dtError.ShowError(error,error2);
			else errorText=dtError.GetError(error);
			
			m_ErrProvider.SetError(Outer,errorText);
			return false;
		}
		
		/// <summary>
		/// Rebuilds the text for every key and sets e.Handled, so the base TextBox never inserts
		/// the character itself; Enter returns early without setting Handled. Each early return
		/// also skips base.OnKeyPress and thus the KeyPress event.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			char key = e.KeyChar;
			int origPos = this.SelectionStart;
			int origLen = this.SelectionLength;
			int position;
			
			string output="";
			// Inside a Subfile the column is told editing began before the protection check, so
			// this happens even for protected fields.
			if(Outer.Subfile!=null)
			{
				Outer.Subfile.ColumnStartedEdit(Outer);
				Outer.Focus();
			}

			if(Outer.Attributes.Protected)
			{
				e.Handled=true;
				return;
			}
			switch( Outer.Attributes.FieldType)
			{
				case dtTextBox.DT_FLDTYPE.STRING:
				{
					int pos= origPos;
					char mk;
					string input=this.Text;
					if(key=='\r' ){return;}
					if(key==8)
					// this is backspace
					{
						// If the character before the caret is editable, it is removed together
						// with any selection and the mask is applied again; over a literal the
						// caret only steps back. If a '\r' then sits before the caret, it goes
						// too: in "ab\r\ncd" with the caret at 4, both line-break characters are
						// removed.
						if(origPos>0)
						{
							if(IsMaskChar(origPos-1))
							{
								output=input.Substring(0,pos-1);
								output+=input.Substring(pos+origLen);
								this.Text = FormatString(output);
								this.SelectionStart=origPos=origPos-1;
							}
							else this.SelectionStart=origPos=origPos-1;	
							if(this.SelectionStart>0 && this.Text.Length>0 && this.Text.Substring(this.SelectionStart-1,1)=="\r")
							{
								output=this.Text.Remove(this.SelectionStart-1,1);
								this.Text = FormatString(output);
								this.SelectionStart=origPos=origPos-1;	
							}
						} 
						e.Handled=true;
						return;
					}
					output=input.Substring(0,origPos);
					if(key==127)
					// this is delete
					{
						
						if(origPos<input.Length)
						{
							output=input.Substring(0,origPos);
							// A selection is shortened by one so the next Substring removes exactly
							// the selection; with no selection one character goes. With text "abc",
							// caret 1 and length 2, the result is "a".
							if(origLen > 0) origLen--;
							output+=input.Substring(origPos+1+origLen);
							this.Text=FormatString(output);
							this.SelectionStart=origPos;
							// A '\n' left at the caret after the delete is removed too, so
							// deleting at 2 in "ab\r\ncd" gives "abcd".
							if(this.Text.Length>this.SelectionStart && this.Text.Substring(this.SelectionStart,1)=="\n")
							{
								output=this.Text.Remove(this.SelectionStart,1);
								this.Text = FormatString(output);
								this.SelectionStart=origPos;	
							}
						} 
						e.Handled=true;
						return;
					}
					// In insert mode the whole text, mask literals included, may not reach
					// MaxChars; in overwrite mode only the caret position is limited.
					if(this.Text.Length >= Outer.Attributes.MaxChars && InsertMode==true )
					{
						dtError.Beep();
						e.Handled=true;
						return;
					}
					if(origPos >= Outer.Attributes.MaxChars && InsertMode==false )
					{
						dtError.Beep();
						e.Handled=true;
						return;
					}
					// Starting at the caret, mask literals are copied and skipped until the first
					// placeholder, which checks the key and may change its case; a wrong key
					// beeps. Past the mask's end, any key is accepted.
					while(pos < Outer.Attributes.Mask.Length)
					{
						mk=char.ToUpper(Outer.Attributes.Mask[pos]);
						switch(mk)
						{
							case 'X':
								break;
							case 'A':
								if(!char.IsLetter(key))
								{
									dtError.Beep();
									e.Handled=true;
									return;
								}
								break;
							case 'L':
								if(!char.IsLetter(key))
								{
									dtError.Beep();
									e.Handled=true;
									return;
								}
								key=char.ToLower(key);
								break;
							case 'U':
								if(!char.IsLetter(key))
								{
									dtError.Beep();
									e.Handled=true;
									return;
								}
								key=char.ToUpper(key);
								break;
							case '9':
								if(!char.IsDigit(key))
								{
									dtError.Beep();
									e.Handled=true;
									return;
								}
								break;
							// it is a static character in the mask
							default:
								output+=Outer.Attributes.Mask[pos];
								pos++;
								continue;
						}
						break;
					}
					output+=key;
					// Literals that follow the key are copied ahead so the caret passes them; this
					// walk stops before the mask's last position.
					while(pos+1 < Outer.Attributes.Mask.Length-1)
					{
						mk=char.ToUpper(Outer.Attributes.Mask[pos+1]);
						switch(mk)
						{
							case 'X':
							case 'A':
							case 'L':
							case 'U':
							case '9':
								break;
							// it is a static character in the mask
							default:
								output+=Outer.Attributes.Mask[pos+1];
								pos++;
								continue;
						}
						break;
					}
					// Overwrite mode skips one old character so the key replaces it. With mask
					// "99-99", text "12-34", caret 0 and key '5', the result is "52-34" with the
					// caret at 1.
					if(InsertMode==false)pos++;
					if(pos+origLen <= this.Text.Length)
					{
						output+=this.Text.Substring(pos+origLen);
					}
					if(InsertMode==true)pos++;
					this.Text = FormatString(output);
					this.SelectionStart=pos;
					e.Handled=true;
					break;
				}
				case dtTextBox.DT_FLDTYPE.NUMERIC:
				{
					int totalPos=0;
					int decPos=0;
					bool hasDecimal=false;
					// totalPos and decPos count integer and decimal digits as in CheckValue;
					// hasDecimal is true when the caret is at or before the end of the integer
					// part.
					string[] numSplit=this.Text.Split(nfi.NumberDecimalSeparator.ToCharArray());
					if(numSplit.Length>0)
					{
						if(origPos > numSplit[0].Length)
							hasDecimal=false;
						else hasDecimal=true;
						if(nfi.NumberGroupSeparator.Length>0)
						{
							string temp=numSplit[0].Replace(nfi.NumberGroupSeparator,"");
							totalPos=temp.Length;
						}
						else totalPos = numSplit[0].Length;

						if(numSplit[0].StartsWith("-"))totalPos--;
					}
					if(numSplit.Length>1)
					{
						decPos = numSplit[1].Length;
						if(numSplit[1].EndsWith("-"))decPos--;
					}

					if(key==(char)Keys.Return )return;
					if(key==8)
					// this is backspace
					{
						if(origPos>0)
						{
							string input=this.Text;
							position=origPos-1;
						 	// Backspace just after the decimal separator removes the digit before
						 	// the separator. Otherwise the character is removed, along with a
						 	// group separator left at the front, e.g. "1,234.00" with the caret at
						 	// 1 becomes "234.00".
						 	if(this.Text.Substring(position,1)==nfi.NumberDecimalSeparator)
							{
								this.Text=this.Text.Remove(position-1,1);
								position--;
							}
							else
							{
								this.Text=this.Text.Remove(position,1);
								if(nfi.NumberGroupSeparator.Length>0 && this.Text.StartsWith(nfi.NumberGroupSeparator))
									this.Text=this.Text.Remove(0,1);
							}
							if(this.Text=="-" || this.Text=="+") this.Text="";
							int len= (this.Text).Length;
							if(len>0)
							{
								double moneyval = double.Parse(this.Text, numberStyle, nfi);
								this.Text=moneyval.ToString("n",nfi);
								// When formatting dropped a group separator, the caret moves back
								// one more place so it stays beside the same digit.
								if(len>this.Text.Length && position>0)position--;
								this.SelectionStart=position;
							}

						}
						e.Handled=true;
						return;
					}
					if(key==127)
					// this is delete
					{
						// Delete steps over a decimal or group separator so a digit is removed. At
						// caret 0, a group separator in position 1 goes first, so "1,234.00"
						// becomes "234.00".
						if(origPos <this.Text.Length && this.Text.Substring(origPos,1)==nfi.NumberDecimalSeparator)
						{
							origPos++;
						}
						if(origPos <this.Text.Length-1 && this.Text.Substring(origPos,1)==nfi.NumberGroupSeparator)
						{
							origPos++;
						}
						if(origPos == 0 && this.Text.Length>1 && nfi.NumberGroupSeparator.Length>=0 && this.Text.Substring(origPos+1,1)==nfi.NumberGroupSeparator)
							this.Text=this.Text.Remove(origPos+1,1);
						if(origPos <this.Text.Length)
							this.Text=this.Text.Remove(origPos,1);
						if(this.Text=="-" || this.Text=="+") this.Text="";
						int len= (this.Text).Length;
						if(len>0)
						{
							double moneyval = double.Parse(this.Text, numberStyle, nfi);
							this.Text=moneyval.ToString("n",nfi);
							if(len>this.Text.Length)origPos--;
							if(origPos>=0) this.SelectionStart=origPos;
						}
						e.Handled=true;
						return;
					}
					this.TextAlign = HorizontalAlignment.Right;
					// Only digits, control characters, both '.' and ',' and the signs pass; either
					// punctuation key stands for the culture's decimal separator.
					if(!char.IsDigit(key) && !char.IsControl(key) && key != '.' && key != ',' && key != '-' && key !='+')
					{
						dtError.Beep();
						e.Handled=true;
						return;
					}
					if(this.Text.IndexOf(nfi.NumberDecimalSeparator)!=-1)
						m_decimalPoint = true;
					else
						m_decimalPoint = false;
					if(key == '.' || key == ',')
					{
						// With no decimals allowed the key is refused; with a separator present
						// the caret jumps to the decimal part instead.
						if(Outer.Attributes.DecPos > 0)
						{
							if(m_decimalPoint)
							{
								this.SelectionStart=this.Text.Length - decPos;
								e.Handled = true;
								return;
							}
							else
							{
								// Account for len if overfull character
								if(Outer.Attributes.MaxChars != 0 && totalPos-(totalPos-origPos) > Outer.Attributes.MaxChars)
								{
									dtError.Beep();
									e.Handled = true;
									return;
								}
								if(Outer.Attributes.DecPos != 0 && totalPos-origPos > Outer.Attributes.DecPos)
								{
									dtError.Beep();
									e.Handled = true;
									return;
								}
							}
						}
						else
						{
							dtError.Beep();
							e.Handled=true;
							return;
						}
					}
					else
					if(key=='+' || key=='-')
					{
						// Sign keys add no character; the sign is applied to the parsed value
						// below.
						e.Handled=true;
					}
					else
					{
						// With the integer part full and the caret in it, a digit overwrites the
						// next character (and a group separator before it) instead of inserting;
						// at the separator or the end it beeps.
						if(Outer.Attributes.MaxChars!=0 && hasDecimal==true && totalPos-origLen >= Outer.Attributes.MaxChars)
						{
							if(origPos < this.Text.Length && this.Text.Substring(origPos,1)!=nfi.NumberDecimalSeparator)
							{
								if(this.Text.Substring(origPos,1)==nfi.NumberGroupSeparator)
									this.Text=this.Text.Remove(origPos,1);
								this.Text=this.Text.Remove(origPos,1);
							}
							else
							{
								dtError.Beep();
								e.Handled=true;
								return;
							}
						}
						// The decimal part is handled the same way, except that a caret just
						// before a trailing minus swallows the key silently.
						if(Outer.Attributes.DecPos!=0 && hasDecimal==false && decPos-origLen >= Outer.Attributes.DecPos)
						{
							if(origPos < this.Text.Length)
							{
								if(origPos==this.Text.Length-1 && this.Text.EndsWith("-"))
								{
									e.Handled=true;
									return;
								}
								this.Text=this.Text.Remove(origPos,1);
							}
							else
							{
								dtError.Beep();
								e.Handled=true;
								return;
							}
						}
					}
					
					// A leading sign is stepped over so the key lands after it.
					if(origPos==0 && (this.Text.StartsWith("-") || this.Text.StartsWith("+")))origPos++;
					output=this.Text.Substring(0,origPos);
					if(key == '.' || key == ',')output+=nfi.NumberDecimalSeparator;
					else if(key!='+' && key!='-')output+=key;
					if(origPos+origLen!=this.MaxLength)output+=this.Text.Substring(origPos+origLen);
					int oldlen=output.Length;
					double newMoneyval;
					if(!double.TryParse(output, numberStyle, nfi, out newMoneyval))
					{
						// Text without digits (empty, a sign or a separator) counts as zero; a digit after a
						// trailing sign ("5-7") is refused.
						if(output.IndexOfAny("0123456789".ToCharArray())!=-1)
						{
							dtError.Beep();
							e.Handled=true;
							return;
						}
						newMoneyval = 0;
					}
					// The signs set the direction rather than toggle it: '+' makes the value
					// non-negative and '-' makes it non-positive. With RIGHTSIGN, "12.50" followed
					// by '-' shows "12.50-".
					if(key == '+' && newMoneyval <= 0) newMoneyval = -newMoneyval;
					if(key == '-' && newMoneyval >= 0) newMoneyval = -newMoneyval;
					this.Text=newMoneyval.ToString("n",nfi);

					// The caret moves one place for a typed character and one more if formatting
					// added a group separator; with DecPos 0, typing '4' after "123" gives "1,234"
					// with the caret at 5.
					if(key!='+' && key!='-')origPos++;
					if(this.Text.Length>oldlen)origPos++;
					this.SelectionStart=origPos;
					e.Handled=true;
					break;
				}
			}
			base.OnKeyPress(e);
		}

		/// <summary>
		/// Inside a Subfile, every message gets a window device context. After the base class
		/// paints, a border is drawn over the control's edges, and key-up messages are dropped. The
		/// context is released and the Graphics disposed after each message.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			if(Outer!=null && Outer.Subfile!=null)
			{
				IntPtr hDC = GetWindowDC(m.HWnd);
				Graphics g = Graphics.FromHdc(hDC);
				switch(m.Msg)
				{
					case WM_PAINT:	    // Handle the WM_PAINT message...
						base.WndProc(ref m);
						PaintFlatControlBorder(this,g);
						break;
					case WM_KEYUP:	    // Swallow the WM_KEYUP message...
						break;
					default: // Call the default message handler
						base.WndProc(ref m);
						break;
				}
				ReleaseDC( m.HWnd, hDC );
				g.Dispose();
			}
			else
				base.WndProc(ref m);
		}

		private void PaintFlatControlBorder(System.Windows.Forms.Control ctrl, Graphics g)
		{
			// The 4-pixel pen is centred on the outline, so about half of it falls inside the
			// control and covers its border with white.
			Pen p = new Pen(Color.White, 4);			
			Rectangle r = new Rectangle (0, 0, ctrl.Width, ctrl.Height);			
			g.DrawRectangle(p, r);			
		}	
 
	}
}
