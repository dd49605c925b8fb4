/*
 * Checks the value rules of the Dtree text box, edit items, combo box, check box, subfile columns
 * and status options, mostly on controls not bound to any table. The TextBox helper sets
 * attributes before EndInit under the en-US culture, which the asserted formats such as 1,234.50
 * assume. Press feeds characters one by one to the inner text box's OnKeyPress, and Check calls an
 * edit item's non-public Check on a given control. The subfile test ends by writing through a
 * dtTable, and the status test changes the shared dtApp.Status, putting NORMAL back in finally.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TorraTra.Dtree;
using Xunit;

namespace Tests.Dtree
{
    /// <summary>
    /// The rules the Dtree controls compute without a table: masks, numbers, capitals, the edits
    /// and the defaults. Errors go to the error provider only (no dialogs).
    /// </summary>
    public class DtreeRulesTests
    {
        static dtTextBox TextBox(Action<dtTextBox.FieldAttributes> set)
        {
            // CurrentCulture is set on the thread, so it stays en-US for everything else this
            // thread runs afterwards.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            dtTextBox tb = new dtTextBox();
            set(tb.Attributes);
            ((ISupportInitialize)tb).BeginInit();
            ((ISupportInitialize)tb).EndInit();
            return tb;
        }

        static void Invoke(object target, string method)
        {
            // GetMethod returns null for a name it cannot find, so a misspelt name ends in
            // NullReferenceException; an overloaded name would throw AmbiguousMatchException.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, null);
        }

        [Fact]
        public void MaskPutsLiteralsAroundTheInputAndRejectsWrongCharacters()
        {
            // A 9 in the mask takes a digit and the other characters are literals: 123456 fills
            // the six digit slots as (123) 456.
            dtTextBox tb = TextBox(a => a.Mask = "(999) 999");
            tb.SetValue("123456");
            Assert.Equal("(123) 456", tb.Text);
            Assert.True(tb.DoEdits(false));

            // The letter still takes its slot when formatting; only DoEdits rejects it.
            tb.SetValue("12a456");
            Assert.Equal("(12a) 456", tb.Text);
            Assert.False(tb.DoEdits(false));

            // U slots raise letters: ab123 becomes AB-123.
            dtTextBox upper = TextBox(a => a.Mask = "UU-999");
            upper.SetValue("ab123");
            Assert.Equal("AB-123", upper.Text);
        }

        [Fact]
        public void WordCapitalsRaiseEachWord()
        {
            dtTextBox tb = TextBox(a => a.AutoCaps = (int)InnerTextBox.DT_CAPS_MODE.ALLWORDCAPS);
            tb.SetValue("o'neil smith");
            // The apostrophe also starts a new word, so o'neil becomes O'Neil.
            Assert.Equal("O'Neil Smith", tb.Text);
        }

        [Fact]
        public void NumbersAreFormattedAndCheckedAgainstDigitsAndRange()
        {
            dtTextBox tb = TextBox(a =>
            {
                a.FieldType = dtTextBox.DT_FLDTYPE.NUMERIC;
                a.DecPos = 2;
                a.MaxChars = 5;
                a.NumMode = (int)(InnerTextBox.DT_NUM_MODE.THOUSSEP | InnerTextBox.DT_NUM_MODE.SHOWZERO);
                a.Range = ">= 0 <= 10000";
            });
            tb.SetValue("1234.5");
            // Worked: DecPos 2 pads 1234.5 to 1234.50 and THOUSSEP adds the comma, giving
            // 1,234.50, while GetValue returns the unformatted 1234.5.
            Assert.Equal("1,234.50", tb.Text);
            Assert.Equal("1234.5", tb.GetValue());
            Assert.True(tb.DoEdits(false));

            // 12345 fails the range's upper bound of 10000; 123456 also has more digits than
            // MaxChars 5.
            tb.SetValue("12345");
            Assert.False(tb.DoEdits(false));
            tb.SetValue("123456");
            Assert.False(tb.DoEdits(false));
            tb.SetValue("0");
            // A zero shows as a plain 0, not padded to 0.00 like the other values.
            Assert.Equal("0", tb.Text);
        }

        static TextBox Press(dtTextBox tb, params char[] keys)
        {
            // The inner TextBox is read from the private m_TextBox field; each key goes through
            // OnKeyPress in order, so every key sees the text the previous one left.
            TextBox inner = (TextBox)typeof(dtTextBox).GetField("m_TextBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tb);
            foreach (char key in keys)
                typeof(InnerTextBox).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(inner, new object[] { new KeyPressEventArgs(key) });
            return inner;
        }

        [Fact]
        public void DeleteTakesTheSelectionAndEitherDecimalKeyStartsTheDecimals()
        {
            dtTextBox tb = TextBox(a => { });
            tb.SetValue("abcd");
            // With no keys Press only returns the inner box, so its selection can be set:
            // Select(1, 1) marks the b.
            Press(tb).Select(1, 1);
            // Character 127 deletes the selected b, giving acd.
            Press(tb, (char)127);
            Assert.Equal("acd", tb.Text);

            dtTextBox number = TextBox(a => { a.FieldType = dtTextBox.DT_FLDTYPE.NUMERIC; a.DecPos = 2; });
            // A comma works as the decimal key just like a period: the 5 becomes the first
            // decimal, and the empty integer part shows as 0, giving 0.50.
            Press(number, ',', '5');
            Assert.Equal("0.50", number.Text);
        }

        [Fact]
        public void ASignWithoutDigitsIsZeroAndADigitAfterATrailingSignIsRefused()
        {
            dtTextBox left = TextBox(a => a.FieldType = dtTextBox.DT_FLDTYPE.NUMERIC);
            // The backspace (char 8) removes the 5; the minus left on its own has no digits, so
            // the box ends empty.
            Press(left, '5', '-', (char)8);
            Assert.Equal("", left.Text);

            dtTextBox right = TextBox(a => { a.FieldType = dtTextBox.DT_FLDTYPE.NUMERIC; a.NumMode = (int)InnerTextBox.DT_NUM_MODE.RIGHTSIGN; });
            // With RIGHTSIGN the minus follows the digits; the 7 typed after it is refused, so the
            // text stays 5-.
            Press(right, '5', '-', '7');
            Assert.Equal("5-", right.Text);
        }

        static string Check(dtEditItem item, dtTextBox tb)
        {
            // Check returns an edit name such as Edit_Mandatory when the control fails the edit,
            // and null when it passes or the edit does not apply.
            return (string)typeof(dtEditItem).GetMethod("Check", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, new object[] { tb });
        }

        [Fact]
        public void EditsApplyUnlessTheirConditionFails()
        {
            // MaxChars 4 is the length Mandatory_Fill demands: 12 fails it and 1234 passes, while
            // Mandatory only needs some text.
            dtTextBox tb = TextBox(a => a.MaxChars = 4);
            dtEditItem fill = new dtEditItem();
            fill.EditType = "Mandatory_Fill";
            dtEditItem mandatory = new dtEditItem();
            mandatory.EditType = "Mandatory";

            tb.SetValue("12");
            Assert.Equal("Edit_Mandatory_Fill", Check(fill, tb));
            Assert.Null(Check(mandatory, tb));
            tb.SetValue("1234");
            Assert.Null(Check(fill, tb));
            tb.SetValue("");
            Assert.Equal("Edit_Mandatory", Check(mandatory, tb));

            // The edit applies only while "A" equals "B", which it never does.
            mandatory.EditIf = "\"A\" = \"B\"";
            Assert.Null(Check(mandatory, tb));
            // '#' compares numbers: 10 is greater than 9; as text it is not.
            mandatory.EditIf = "10 >=# 9";
            Assert.Equal("Edit_Mandatory", Check(mandatory, tb));
            // As text the first characters decide, and '1' comes before '9', so the condition is
            // false and the edit is skipped.
            mandatory.EditIf = "10 >= 9";
            Assert.Null(Check(mandatory, tb));
            mandatory.EditIf = "";
            // With the condition cleared, Enabled false alone turns the edit off.
            mandatory.Enabled = false;
            Assert.Null(Check(mandatory, tb));

            dtTextBox number = TextBox(a => a.FieldType = dtTextBox.DT_FLDTYPE.NUMERIC);
            number.SetValue("0");
            mandatory.Enabled = true;
            // On a numeric box a value of 0 counts as empty, so Mandatory fails once the edit is
            // enabled again.
            Assert.Equal("Edit_Mandatory", Check(mandatory, number));
        }

        [Fact]
        public void DefaultsFillTheControls()
        {
            Form form = new Form();
            dtComboBox cb = new dtComboBox();
            // The value table maps a stored code to its display text: GetValue returns B while
            // Text shows Wholesale.
            cb.ValueTable.Add(new KeyValuePair("A", "Retail"));
            cb.ValueTable.Add(new KeyValuePair("B", "Wholesale"));
            form.Controls.Add(cb);
            ((ISupportInitialize)cb).BeginInit();
            ((ISupportInitialize)cb).EndInit();
            dtCheckBox chk = new dtCheckBox();
            chk.TrueValue = "Y";
            chk.FalseValue = "N";
            form.Controls.Add(chk);
            dtTextBox tb = TextBox(a => { });
            form.Controls.Add(tb);
            form.Show();
            try
            {
                // A quoted default is a literal, so "B" selects the B entry.
                cb.Default = "\"B\"";
                Invoke(cb, "DoDefault");
                Assert.Equal("B", cb.GetValue());
                Assert.Equal("Wholesale", cb.Text);

                chk.Default = "Checked";
                chk.DoDefault();
                Assert.True(chk.Checked);
                Assert.Equal("Y", chk.GetValue());
                // After Checked has been applied, (none) leaves the box unchecked, so GetValue
                // returns FalseValue N.
                chk.Default = "(none)";
                chk.DoDefault();
                Assert.Equal("N", chk.GetValue());

                tb.Default = "SYSDATE";
                Invoke(tb, "DoDefault");
                // SYSDATE fills in today's short date, written in the en-US culture the TextBox
                // helper set.
                Assert.Equal(DateTime.Now.ToShortDateString(), tb.Text);
                tb.Default = "\"literal\"";
                Invoke(tb, "DoDefault");
                Assert.Equal("literal", tb.Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void SubfileRowsTakeTheColumnsDefaultsAndAccumulate()
        {
            Form form = new Form();
            dtSubfile sf = new dtSubfile();
            System.Data.DataTable dt = new System.Data.DataTable("dataTable1");
            dt.Columns.Add("DC_DT1_CODE", typeof(string));
            dt.Columns.Add("DC_DT1_AMOUNT", typeof(decimal));
            // The offset column has no column style, so no default fills it and new rows leave it
            // DBNull.
            dt.Columns.Add("DC_DT1_offset", typeof(long));
            DataGridTableStyle style = new DataGridTableStyle();
            style.MappingName = "dataTable1";
            DataGridTxtBoxColumn code = new DataGridTxtBoxColumn();
            code.MappingName = "DC_DT1_CODE";
            code.Default = "\"X1\"";
            code.Subfile = sf;
            DataGridTxtBoxColumn amount = new DataGridTxtBoxColumn();
            amount.MappingName = "DC_DT1_AMOUNT";
            amount.Attributes = new dtAttributes(1, false, 7, 2, 0, "", 0);
            amount.Default = "\"2.5\"";
            // AccFunction SUM with AccCaption gives the column an accumulator in sf.Accumulators
            // whose text is the caption followed by the sum, such as Total 0.
            amount.AccCaption = "Total ";
            amount.AccFunction = "SUM";
            amount.Subfile = sf;
            style.GridColumnStyles.AddRange(new DataGridColumnStyle[] { code, amount });
            sf.TableStyles.Add(style);
            sf.DataSource = dt;
            form.Controls.Add(sf);
            ((ISupportInitialize)code).BeginInit();
            ((ISupportInitialize)code).EndInit();
            ((ISupportInitialize)amount).BeginInit();
            ((ISupportInitialize)amount).EndInit();
            form.Show();

            sf.InsertRow();
            sf.InsertRow();
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("X1", dt.Rows[0]["DC_DT1_CODE"]);
            // Each InsertRow fills the new row from the column defaults: X1 as text, and 2.5
            // parsed into the decimal column.
            Assert.Equal(2.5m, dt.Rows[1]["DC_DT1_AMOUNT"]);
            Assert.Equal(DBNull.Value, dt.Rows[1]["DC_DT1_offset"]);

            // Rows not written yet leave without touching the table; the current row is the sorted view's.
            dt.Rows[1]["DC_DT1_CODE"] = "Z9";
            dt.DefaultView.Sort = "DC_DT1_CODE DESC";
            // Worked: sorted descending, row 0 of the view is Z9, which is row 1 of the table, so
            // deleting it leaves only X1.
            sf.CurrentRowIndex = 0;
            sf.DeleteRows();
            Assert.Equal("X1", Assert.Single(dt.Rows.Cast<System.Data.DataRow>())["DC_DT1_CODE"]);
            dt.DefaultView.Sort = "";
            sf.Clear();
            Assert.Equal(0, dt.Rows.Count);
            // The accumulator may be missing after Clear; when it is there it must read Total 0,
            // the caption plus an empty sum.
            Assert.False(sf.Accumulators.ContainsKey("DC_DT1_AMOUNT") && (string)sf.Accumulators["DC_DT1_AMOUNT"] != "Total 0");

            // Update writes an added row through its table, opened for it, and keeps its position.
            dtSession session = new dtSession();
            session.ServerName = "local";
            sf.Table = new dtTable();
            // The table gets a session and a name but is never opened here; IsActive after Write
            // checks that Write opened it.
            sf.Table.Session = session;
            sf.Table.TableName = "lines";
            sf.InsertRow();
            sf.Write();
            Assert.True(sf.Table.IsActive());
            Assert.Equal(System.Data.DataRowState.Unchanged, dt.Rows[0].RowState);
            // The written row is accepted, Unchanged rather than Added, and its offset, DBNull
            // when inserted, now holds 0.
            Assert.Equal(0L, dt.Rows[0]["DC_DT1_offset"]);
            form.Dispose();
        }

        [Fact]
        public void SpaceTogglesTheCheckBox()
        {
            dtCheckBox chk = new dtCheckBox();
            // Reading Handle creates the window, so the messages below carry a real handle.
            IntPtr handle = chk.Handle;
            bool before = chk.Checked;
            // 0x100 and 0x101 are the Win32 WM_KEYDOWN and WM_KEYUP codes; a full Space press
            // through the non-public WndProc must flip the checked state.
            Tests.Private.Call(chk, "WndProc", Message.Create(handle, 0x100, (IntPtr)Keys.Space, IntPtr.Zero));
            Tests.Private.Call(chk, "WndProc", Message.Create(handle, 0x101, (IntPtr)Keys.Space, IntPtr.Zero));
            Assert.NotEqual(before, chk.Checked);
            chk.Dispose();
        }

        [Fact]
        public void StatusOptionsHideAndDisableByEditState()
        {
            dtTextBox tb = TextBox(a => { });
            // From the asserts, the four options go by status: the first applies in NORMAL (the
            // label hides), the second in INSERT and the third in DELETE.
            tb.StatusOptions = new dtStatusOptions(0, (int)dtStatusOptions.OPTION.DISABLE_CONTROL, (int)dtStatusOptions.OPTION.HIDE_CONTROL, 0);
            dtComboBox cb = new dtComboBox();
            cb.StatusOptions = new dtStatusOptions(0, (int)dtStatusOptions.OPTION.HIDE_CONTROL, 0, 0);
            dtLabel label = new dtLabel();
            label.StatusOptions = new dtStatusOptions((int)dtStatusOptions.OPTION.HIDE_CONTROL, 0, (int)dtStatusOptions.OPTION.HIDE_CONTROL, 0);
            dtCheckBox chk = new dtCheckBox();
            chk.StatusOptions = new dtStatusOptions(0, (int)dtStatusOptions.OPTION.HIDE_CONTROL, 0, 0);
            ((ISupportInitialize)cb).BeginInit();
            ((ISupportInitialize)cb).EndInit();
            ((ISupportInitialize)label).BeginInit();
            ((ISupportInitialize)label).EndInit();
            try
            {
                Assert.False(label.Visible, "label in NORMAL");
                // Status is set on dtApp itself, so one assignment reaches every control that
                // follows it.
                dtApp.Status = dtApp.STATUS.INSERT;
                Assert.False(tb.Enabled, "text box enabled in INSERT");
                Assert.True(tb.Visible, "text box visible in INSERT");
                Assert.False(cb.Visible, "combo box visible in INSERT");
                Assert.True(label.Visible, "label visible in INSERT");
                dtApp.Status = dtApp.STATUS.DELETE;
                // In DELETE the text box's third option hides it without disabling it, and the
                // combo box, with no DELETE option, is shown again.
                Assert.True(tb.Enabled, "text box enabled in DELETE");
                Assert.False(tb.Visible, "text box visible in DELETE");
                Assert.True(cb.Visible, "combo box visible in DELETE");

                // Disposed controls no longer follow the status.
                tb.Dispose();
                cb.Dispose();
                label.Dispose();
                chk.Dispose();
                // Each disposed control keeps what DELETE left: the text box and label stay
                // hidden, the combo box stays shown, and the check box was never hidden.
                dtApp.Status = dtApp.STATUS.INSERT;
                Assert.False(tb.Visible, "disposed text box shown in INSERT");
                Assert.True(cb.Visible, "disposed combo box hidden in INSERT");
                Assert.False(label.Visible, "disposed label shown in INSERT");
                Assert.True(chk.Visible, "disposed check box hidden in INSERT");

                // Options set for the Delete status alone are saved with the form.
                dtComboBox deleteOnly = new dtComboBox();
                deleteOnly.StatusOptions = new dtStatusOptions(0, 0, (int)dtStatusOptions.OPTION.HIDE_CONTROL, 0);
                Assert.True(TypeDescriptor.GetProperties(deleteOnly)["StatusOptions"].ShouldSerializeValue(deleteOnly));
            }
            finally
            {
                // Status outlives this test, so leaving INSERT or DELETE set would change how
                // controls show in later tests.
                dtApp.Status = dtApp.STATUS.NORMAL;
            }
        }
    }
}
