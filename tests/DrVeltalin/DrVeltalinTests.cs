/*
 * Drives the main window of the file inspection tool and its dialogs without a user. A test opens
 * Form1 as the program would, reaches its private controls and fields through Get, Set and Call,
 * and invokes its event handlers directly. Answer replies to modal dialogs that a handler opens,
 * and it must be armed before the call that shows the dialog, because ShowDialog blocks until the
 * timer's tick closes it. Each test disposes its window in finally, so later tests do not find it
 * among the open forms. The last test reaches FindKey's private static helpers through reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DrVeltalin;
using TorraTra.Isam;
using Xunit;
using static Tests.Private;

namespace Tests.DrVeltalin
{
    /// <summary>
    /// The main window's jobs, run through Form1's own handlers on the engine stand-in, and the
    /// rules the window computes itself.
    /// </summary>
    public class DrVeltalinTests
    {
        /// <summary>
        /// Answers the next dialog of type T (other than the main window) that a handler opens
        /// modally.
        /// </summary>
        private static void Answer<T>(Action<T> answer) where T : Form
        {
            // A null name matches any dialog of type T.
            Answer<T>(null, answer);
        }

        private static void Answer<T>(string name, Action<T> answer) where T : Form
        {
            // A Windows Forms timer ticks on this thread's message loop. That loop keeps running
            // inside ShowDialog, so the answer runs while the modal dialog is up.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Only this thread's own dialogs: other tests may have windows up meanwhile.
                    if (f is T && !(f is Form1) && f.Visible && !f.InvokeRequired && (name == null || f.GetType().Name == name))
                    {
                        // Stopping the timer before answering keeps a second tick from answering
                        // again while the dialog is closing.
                        timer.Stop();
                        timer.Dispose();
                        answer((T)f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// The main window started as the program starts it, with args, once shown.
        /// </summary>
        private static Form1 Start(params string[] args)
        {
            // Form1 takes the command-line arguments, and a file path among them is opened once
            // the form is shown.
            Form1 form = new Form1(args);
            form.Show();
            // Pumping the message queue lets the work queued by Show run before the test inspects
            // the controls.
            for (int i = 0; i < 20; i++)
                Application.DoEvents();
            return form;
        }

        private static string DataFile()
        {
            // Each call gets its own random directory, so tests never share the data file.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "cust.dat");
            // The file is 128 zero bytes, so every header field the views show reads as zero.
            File.WriteAllBytes(path, new byte[128]);
            return path;
        }

        [Fact]
        public void TheFileGivenAtTheStartIsFoundInTheTreeAndShown()
        {
            string path = DataFile();
            Form1 form = Start(path);
            try
            {
                // Get reads a private field by name, so these names must match the form's fields.
                TreeView tree = (TreeView)Get(form, "directoryTree");
                Assert.NotNull(tree.SelectedNode);
                Assert.Equal("cust.dat", tree.SelectedNode.Text);
                Assert.Equal("Dr.c-tree - cust.dat", form.Text);

                // The info view names the file in the tree's form and tells its type.
                DataGridView info = (DataGridView)Get(form, "dataInfoGridView");
                Assert.Equal("File Name", info.Rows[0].Cells[0].Value);
                Assert.EndsWith("\\cust.dat", (string)info.Rows[0].Cells[1].Value);
                Assert.Equal("Fixed length data file", info.Rows[2].Cells[1].Value);

                // The header view has a row for each field of the header, at its offset, with its
                // description.
                DataGridView header = (DataGridView)Get(form, "dataHeaderGridView");
                int fields = 0;
                // The expected row count comes from the public instance fields of HEADER_STRUCT,
                // so the check follows the structure if its fields change.
                foreach (FieldInfo f in typeof(HEADER_STRUCT).GetFields(BindingFlags.Instance | BindingFlags.Public))
                    fields++;
                Assert.Equal(fields, header.Rows.Count);
                // Row 7 is the first B-tree root at offset 0x1C. Its value reads 0x00000000
                // because the file holds only zero bytes.
                Assert.Equal("0x1C", header.Rows[7].Cells[0].Value);
                Assert.Equal("root1", header.Rows[7].Cells[1].Value);
                Assert.Equal("B-Tree root", header.Rows[7].Cells[2].Value);
                Assert.Equal("0x00000000", header.Rows[7].Cells[3].Value);
                // The expected offset of reclen is computed from the marshalled layout and printed
                // in hex with a 0x prefix, and column 5 names its .NET type.
                Assert.Equal("0x" + Marshal.OffsetOf(typeof(HEADER_STRUCT), "reclen").ToString("X"), header.Rows[12].Cells[0].Value);
                Assert.Equal("UInt16", header.Rows[12].Cells[5].Value);

                // The extended header grid gets eight rows.
                Assert.Equal(8, ((DataGridView)Get(form, "dataXCREblkGridView")).Rows.Count);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void TheStructureIsDumpedBesideTheFileAsAHeader()
        {
            string path = DataFile();
            Form1 form = Start(path);
            try
            {
                // The dump ends with a message naming the .h file, closed here.
                Answer<Form>("MessageBoxForm", delegate(Form box) { box.Close(); });
                // The tree names the file with '\\' (which the program's MONO_IOMAP opens); here it is
                // given the way this test process opens it.
                Set(form, "fileName", path);
                Call(form, "DumpStruct");

                // DumpStruct writes its output beside the data file under the same name with the
                // .h extension.
                string h = Path.ChangeExtension(path, ".h");
                Assert.True(File.Exists(h));
                string text = File.ReadAllText(h);
                // The stand-in's file has no index and no field.
                Assert.StartsWith("IFIL CUST_IFIL = { /* IFIL */\n\"\", /* file name (w/o ext) */\n-1, /* data file number */\n", text);
                Assert.Contains("CUST_IIDXS+0, /* index information */\n", text);
                Assert.Contains("\"\", /* r-tree 1st fld name */\n", text);
                Assert.Contains("typedef struct CUST__RECORD {\n} CUST_RECORD;\nCUST_RECORD cust_rcd;\n", text);
                // The DODA array is closed by an all-empty entry even when there are no fields.
                Assert.EndsWith("DATOBJ CUST_DODA[] = {\n\t{\"\",\"\",0,0,-1}\n};\n", text);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void UpdatesUnlockOnlyWithThePassword()
        {
            Form1 form = Start();
            try
            {
                ToolStripMenuItem allow = (ToolStripMenuItem)Get(form, "allowUpdatesToolStripMenuItem");
                Button updateHeader = (Button)Get(form, "updateHeaderButton");

                // A wrong password leaves the menu unchecked and the header update button
                // disabled. AcceptButton stands for the dialog's OK button.
                Answer<UpdatePassword>(delegate(UpdatePassword up) { up.password.Text = "guess"; up.AcceptButton.PerformClick(); });
                Call(form, "allowUpdatesToolStripMenuItem_Click", allow, EventArgs.Empty);
                Assert.False(allow.Checked);
                Assert.False(updateHeader.Enabled);

                // With the accepted password, the menu is checked, the header button is enabled,
                // the open mode becomes 0 and the DODA grid gets its edit menu.
                Answer<UpdatePassword>(delegate(UpdatePassword up) { up.password.Text = "Admin"; up.AcceptButton.PerformClick(); });
                Call(form, "allowUpdatesToolStripMenuItem_Click", allow, EventArgs.Empty);
                Assert.True(allow.Checked);
                Assert.True(updateHeader.Enabled);
                Assert.Equal((FILE_MODE)0, (FILE_MODE)Get(form, "openMode"));
                Assert.NotNull(((DataGridView)Get(form, "dataDODAGridView")).ContextMenuStrip);

                // A second click locks them again without asking.
                Call(form, "allowUpdatesToolStripMenuItem_Click", allow, EventArgs.Empty);
                Assert.False(allow.Checked);
                Assert.Null(((DataGridView)Get(form, "dataDODAGridView")).ContextMenuStrip);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void TheOpenModeKeepsItsFlagsAndTakesTheAccessChosen()
        {
            // The dialog starts from read-only access with lock checking.
            OpenModeDialog om = new OpenModeDialog(FILE_MODE.READFIL | FILE_MODE.CHECKLOCK, false);
            Answer<OpenModeDialog>(delegate(OpenModeDialog d)
            {
                ((RadioButton)d.Controls.Find("sharedRadioButton", true)[0]).Checked = true;
                ((CheckBox)d.Controls.Find("resourceCheckBox", true)[0]).Checked = true;
                d.AcceptButton.PerformClick();
            });
            // ShowDialog blocks until the armed answer clicks OK.
            Assert.Equal(DialogResult.OK, om.ShowDialog());
            // Choosing shared replaces READFIL with SHARED while CHECKLOCK survives, so the access
            // bits change apart from the other flags.
            Assert.Equal(FILE_MODE.SHARED | FILE_MODE.CHECKLOCK, om.OpenMode);
            Assert.True(om.OpenWithResource);
        }

        [Fact]
        public void IfilViewShowsTheIndexAndEditsItsSegments()
        {
            Form1 form = Start();
            try
            {
                // An IFIL with one index of one segment is built by hand, so the pane can be shown
                // without reading a file.
                IFIL_STRUCT ifil = new IFIL_STRUCT();
                ifil.pfilnam = "cust";
                ifil.dnumidx = 1;
                ifil.ix = new List<IIDX_STRUCT>();
                List<ISEG_STRUCT> segs = new List<ISEG_STRUCT>();
                segs.Add(new ISEG_STRUCT(4, 10, SEG_MODE.INTSEG_));
                IIDX_STRUCT iidx = new IIDX_STRUCT(10, KEY_TYPE.FIXED_, 0, 0, 32, 1, segs, "custidx", "");
                // The collating table has one weight for each of the 256 byte values, and only 'A'
                // (row 65) is weighted, with 7.
                iidx.altseq = new short[256];
                iidx.altseq['A'] = 7;
                ifil.ix.Add(iidx);
                ifil.isValid = true;
                Set(form, "globalIfil", ifil);
                ((TabControl)Get(form, "tabControl1")).SelectedTab = (TabPage)Get(form, "dataIFILTabPage");

                // Argument 1 shows the first index, and 0 shows the IFIL itself, as the later call
                // uses.
                Call(form, "RefreshIfilPane", 1);
                DataGridView iseg = (DataGridView)Get(form, "dataIsegGridView");
                Assert.Equal(1, iseg.Rows.Count);
                // Column 1 holds the segment offset, which is 4 as built.
                Assert.Equal((short)4, iseg.Rows[0].Cells[1].Value);
                Assert.Equal("ikeylen", ((DataGridView)Get(form, "dataIfilGridView")).Rows[0].Cells[0].Value);
                Assert.True(((Button)Get(form, "viewCollatingButton")).Enabled);

                // The index's collating sequence, a weight for each byte value.
                object weightOfA = null;
                int rows = 0;
                Answer<AlternateSeq>(delegate(AlternateSeq d)
                {
                    DataGridView seq = (DataGridView)d.Controls.Find("altseqGridView", true)[0];
                    rows = seq.Rows.Count;
                    // The row index for 'A' is the byte's value, 65, and column 2 holds its
                    // weight.
                    weightOfA = seq.Rows['A'].Cells[2].Value;
                    // Cancel closes the dialog and keeps nothing.
                    d.CancelButton.PerformClick();
                });
                Call(form, "viewCollatingButton_Click", null, EventArgs.Empty);
                Assert.Equal(256, rows);
                Assert.Equal((short)7, weightOfA);

                // A new segment goes after the one selected, and the index counts it.
                iseg.Rows[0].Selected = true;
                // The new segment goes in at index 1, after the selected row, with offset 0. The
                // index's inumseg rises from 1 to 2 along with the list.
                Call(form, "insertAfterSelectedToolStripMenuItem_Click", null, EventArgs.Empty);
                IFIL_STRUCT edited = (IFIL_STRUCT)Get(form, "globalIfil");
                Assert.Equal(2, edited.ix[0].seg.Count);
                Assert.Equal(2, edited.ix[0].inumseg);
                Assert.Equal((short)4, edited.ix[0].seg[0].soffset);
                Assert.Equal((short)0, edited.ix[0].seg[1].soffset);
                Assert.Equal(2, iseg.Rows.Count);
                // The edit enables the IFIL update button.
                Assert.True(((Button)Get(form, "updateIfilButton")).Enabled);
                // On the IFIL itself there is no index to take a segment.
                Call(form, "RefreshIfilPane", 0);
                // With the IFIL row shown, both insert commands do nothing, so the segment count
                // stays 2.
                Call(form, "insertBeforeSelectedToolStripMenuItem_Click", null, EventArgs.Empty);
                Call(form, "insertAfterSelectedToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(2, ((IFIL_STRUCT)Get(form, "globalIfil")).ix[0].seg.Count);
                // The change isn't saved when the window goes.
                ((Button)Get(form, "updateIfilButton")).Enabled = false;
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void DodaViewPlacesEachFieldAfterThePreviousOnes()
        {
            Form1 form = Start();
            try
            {
                // The fields have lengths 4, 10 and 2, and each offset in the view is the sum of
                // the lengths before it.
                List<DATOBJ_STRUCT> doda = new List<DATOBJ_STRUCT>();
                doda.Add(new DATOBJ_STRUCT("id", FIELD_TYPE.INT4, 4));
                doda.Add(new DATOBJ_STRUCT("name", FIELD_TYPE.CT_STRING, 10));
                doda.Add(new DATOBJ_STRUCT("code", FIELD_TYPE.INT2, 2));
                Set(form, "globalDodaArray", doda);
                Call(form, "RefreshDodaView");

                DataGridView grid = (DataGridView)Get(form, "dataDODAGridView");
                Assert.Equal(3, grid.Rows.Count);
                // Column 2 is the offset: 0, then 0+4=4, then 4+10=14.
                Assert.Equal(0, grid.Rows[0].Cells[2].Value);
                Assert.Equal(4, grid.Rows[1].Cells[2].Value);
                Assert.Equal(14, grid.Rows[2].Cells[2].Value);
                // Column 3 shows the fixed length as text.
                Assert.Equal("4", grid.Rows[0].Cells[3].Value);
                // A variable length string has no fixed length to show.
                Assert.Equal("", grid.Rows[1].Cells[3].Value);
                // Column 4 ends with the type's name, and column 5 holds the field name.
                Assert.EndsWith("CT_STRING", (string)grid.Rows[1].Cells[4].Value);
                Assert.Equal("name", grid.Rows[1].Cells[5].Value);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void RecordColumnsShowAsHexAsciiOrByteArray()
        {
            Form1 form = Start();
            try
            {
                DataGridView grid = (DataGridView)Get(form, "dataRecordsGridView");
                // A three-column grid is built by hand. Column 2 keeps its raw bytes in the cell's
                // tag, and its column tag lets the view menu act on it.
                grid.Columns.Clear();
                grid.ColumnCount = 3;
                RecordsGridColumnTag tag = new RecordsGridColumnTag();
                tag.ShowMenu = true;
                grid.Columns[2].Tag = tag;
                grid.Rows.Add("1", "0", "");
                // The cell holds 20 bytes: the 19 letters A to S and a newline.
                grid.Rows[0].Cells[2].Tag = Encoding.ASCII.GetBytes("ABCDEFGHIJKLMNOPQRS\n");
                // The view menu acts on the column last clicked, which is set here to 2.
                Set(form, "recordsGridClickedColumn", 2);

                // The hex and ASCII view puts 16 bytes on each line, each line starting with its
                // offset in hex followed by 'h:'.
                Call(form, "viewAsToolStripMenuItem_Click", Get(form, "viewAsHexASCIIToolStripMenuItem"), EventArgs.Empty);
                // The view separates its parts with no-break spaces, U+00A0.
                string nb = "\xA0";
                StringBuilder first = new StringBuilder("00000000h:" + nb);
                for (int i = 0; i < 16; i++)
                    first.Append(((int)'A' + i).ToString("X2") + nb);
                // The second line starts at offset 0x10 (16) and holds Q, R, S and the newline,
                // 0A. Each of the 12 missing bytes shows as a dot between no-break spaces, and the
                // text part shows the newline as '.'.
                string second = "00000010h:" + nb + "51" + nb + "52" + nb + "53" + nb + "0A" + nb;
                for (int i = 0; i < 12; i++)
                    second += nb + "." + nb;
                Assert.Equal(first + ";" + nb + "ABCDEFGHIJKLMNOP" + Environment.NewLine +
                    second + ";" + nb + "QRS." + Environment.NewLine, grid.Rows[0].Cells[2].Value);
                Assert.Equal(CellMode.HEXASCII, tag.ColumnMode);

                Call(form, "viewAsToolStripMenuItem_Click", Get(form, "viewAsByteArrayToolStripMenuItem"), EventArgs.Empty);
                // The byte array view gives each byte in two hex digits joined by '-', the same
                // form BitConverter.ToString uses.
                Assert.Equal("41-42-43-44-45-46-47-48-49-4A-4B-4C-4D-4E-4F-50-51-52-53-0A", grid.Rows[0].Cells[2].Value);

                Call(form, "viewAsToolStripMenuItem_Click", Get(form, "viewAsStandardToolStripMenuItem"), EventArgs.Empty);
                // The standard view shows the bytes as text again.
                Assert.Equal("ABCDEFGHIJKLMNOPQRS\n", grid.Rows[0].Cells[2].Value);

                // A position that is no record number is let go.
                ToolStripItem position = (ToolStripItem)Get(form, "bindingNavigatorPositionItem");
                // Text that is no number, and a number too large for a 32-bit integer, both pass
                // through the validate handler without throwing.
                foreach (string text in new[] { "x", "99999999999" })
                {
                    position.Text = text;
                    Call(form, "bindingNavigatorPositionItem_Validated", position, EventArgs.Empty);
                }
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void ResourceDumpShowsEightBytesALineAndThePadResourceItsFields()
        {
            Form1 form = Start();
            try
            {
                // This is a 13-byte resource holding A to M.
                RESOURCE_STRUCT rs = new RESOURCE_STRUCT(13);
                for (int i = 0; i < 13; i++)
                    rs.info[i] = (byte)('A' + i);
                Call(form, "ShowResourceDump", rs);
                string[] lines = ((RichTextBox)Get(form, "resourceDumpRTB")).Text.Split('\n');
                // Each line shows a six-digit offset, up to eight bytes in hex, two spaces, then
                // each byte as a character followed by a space.
                Assert.Equal("000000: 41 42 43 44 45 46 47 48  A B C D E F G H ", lines[0]);
                // The three missing bytes on the short last line leave 9 spaces, three per byte,
                // so the characters start in the same column as on full lines.
                Assert.Equal("000008: 49 4A 4B 4C 4D " + new string(' ', 9) + " I J K L M ", lines[1]);

                ((ToolStripMenuItem)Get(form, "showAddressInHexToolStripMenuItem")).Checked = true;
                Call(form, "ShowResourceDump", rs);
                lines = ((RichTextBox)Get(form, "resourceDumpRTB")).Text.Split('\n');
                Assert.StartsWith("0x000000: 41", lines[0]);
                Assert.StartsWith("0x000008: 49", lines[1]);

                // The pad resource: type, number, an 8 byte name, version, high, low and the pad
                // and delimiter characters.
                RESOURCE_STRUCT pad = new RESOURCE_STRUCT(36);
                // The layout is type at 0, number at 4, an 8-byte name at 8, version at 16, high
                // at 20, low at 24, pad at 28 and delimiter at 32, 36 bytes in all.
                BitConverter.GetBytes(1u).CopyTo(pad.info, 0);
                BitConverter.GetBytes(2u).CopyTo(pad.info, 4);
                Encoding.ASCII.GetBytes("FC!DPAD").CopyTo(pad.info, 8);
                BitConverter.GetBytes(3u).CopyTo(pad.info, 16);
                BitConverter.GetBytes(4u).CopyTo(pad.info, 20);
                BitConverter.GetBytes(5u).CopyTo(pad.info, 24);
                BitConverter.GetBytes(32).CopyTo(pad.info, 28);
                BitConverter.GetBytes(-1).CopyTo(pad.info, 32);
                // The node is named as the pad resource, whose fields the structure view lists.
                Call(form, "ShowResourceStruct", new TreeNode("FC!DPAD"), pad);
                string text = ((RichTextBox)Get(form, "resourceStructRTB")).Text;
                // An empty line follows the version, and the pad and delimiter print as signed
                // numbers, 32 and -1.
                Assert.Equal("Rtype:\t\t1\nRtnum:\t\t2\nRname:\t\tFC!DPAD\nVersion:\t\t3\n\nHigh:\t\t4\nLow:\t\t5\nPadchar:\t\t32\nDlmchar:\t\t-1", text);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void SegmentEditorTakesAFieldsPositionOrItsNumber()
        {
            List<DATOBJ_STRUCT> doda = new List<DATOBJ_STRUCT>();
            doda.Add(new DATOBJ_STRUCT("id", FIELD_TYPE.INT4, 4));
            doda.Add(new DATOBJ_STRUCT("name", FIELD_TYPE.FSTRING, 20));
            doda.Add(new DATOBJ_STRUCT("code", FIELD_TYPE.INT2, 2));

            // This integer segment at offset 0 with length 4 covers the id field.
            ISEG_STRUCT iseg = new ISEG_STRUCT(0, 4, SEG_MODE.INTSEG_);
            Answer<IsegEditor>(delegate(IsegEditor ed)
            {
                ((ComboBox)ed.Controls.Find("fieldCB", true)[0]).SelectedIndex = 2;
                ed.AcceptButton.PerformClick();
            });
            // ShowDialog takes the segment by reference and fills it in on OK.
            Assert.Equal(DialogResult.OK, new IsegEditor().ShowDialog(ref iseg, doda));
            Assert.Equal((short)24, iseg.soffset);
            Assert.Equal((short)2, iseg.slength);

            // A schema segment names its field by number.
            iseg = new ISEG_STRUCT(0, 4, SEG_MODE.SCHSEG_);
            Answer<IsegEditor>(delegate(IsegEditor ed)
            {
                ((ComboBox)ed.Controls.Find("fieldCB", true)[0]).SelectedIndex = 1;
                ed.AcceptButton.PerformClick();
            });
            Assert.Equal(DialogResult.OK, new IsegEditor().ShowDialog(ref iseg, doda));
            Assert.Equal((short)1, iseg.soffset);
            Assert.Equal((short)20, iseg.slength);
            Assert.Equal(SEG_MODE.SCHSEG_, iseg.segmode);
        }

        [Fact]
        public void DodaEditorWritesTheTypePickedAndKeepsTheOneShown()
        {
            DATOBJ_STRUCT field = new DATOBJ_STRUCT("u", FIELD_TYPE.INT2, 2);
            Answer<DodaEditor>(delegate(DodaEditor ed)
            {
                ((CheckBox)ed.Controls.Find("sqlCheckBox", true)[0]).Checked = true;
                ((ComboBox)ed.Controls.Find("ftypeCB", true)[0]).Text = "CT_UINTEGER (59)";
                ed.AcceptButton.PerformClick();
            });
            Assert.Equal(DialogResult.OK, new DodaEditor().ShowDialog(ref field));
            Assert.Equal(FIELD_TYPE.INT4U, field.ftype);
            Assert.Equal(4, field.flen);

            // A type the list lacks stays as it is.
            field = new DATOBJ_STRUCT("ts", FIELD_TYPE.TIMESMS, 8);
            Answer<DodaEditor>(delegate(DodaEditor ed) { ed.AcceptButton.PerformClick(); });
            // TIMESMS is not in the list, so OK returns Cancel and the field keeps its type.
            Assert.Equal(DialogResult.Cancel, new DodaEditor().ShowDialog(ref field));
            Assert.Equal(FIELD_TYPE.TIMESMS, field.ftype);

            // Showing more or fewer types changes no field's type.
            foreach (string box in new[] { "sqlCheckBox", "veltalinCheckBox" })
            {
                // Toggling either box and accepting keeps INT4 and its length 4.
                field = new DATOBJ_STRUCT("id", FIELD_TYPE.INT4, 4);
                Answer<DodaEditor>(delegate(DodaEditor ed)
                {
                    CheckBox check = (CheckBox)ed.Controls.Find(box, true)[0];
                    check.Checked = !check.Checked;
                    ed.AcceptButton.PerformClick();
                });
                new DodaEditor().ShowDialog(ref field);
                Assert.Equal(FIELD_TYPE.INT4, field.ftype);
                Assert.Equal(4, field.flen);
            }
        }

        [Fact]
        public void FindKeyReadsHexOrTextAndComparesOverTheKeyGiven()
        {
            // Hex text ignores single or double spaces and reads either case.
            Assert.Equal(new byte[] { 0x41, 0x0A, 0xFF }, FindKey_KeyBytes("41 0a  FF", true));
            Assert.Equal(new byte[] { 0x41, 0x42 }, FindKey_KeyBytes("AB", false));
            // A character that is not a hex digit raises FormatException.
            Assert.Throws<FormatException>(() => FindKey_KeyBytes("4G", true));

            // Only the key's length is compared, so an entry that matches over that length is
            // equal even when it is longer.
            Assert.Equal(0, FindKey_Compare(new byte[] { 1, 2, 3 }, new byte[] { 1, 2 }));
            // Bytes compare unsigned (0xF0 ranks above 2), and an entry shorter than the key sorts
            // first.
            Assert.Equal(-1, FindKey_Compare(new byte[] { 1, 1, 9 }, new byte[] { 1, 2 }));
            Assert.Equal(1, FindKey_Compare(new byte[] { 1, 0xF0 }, new byte[] { 1, 2 }));
            Assert.Equal(-1, FindKey_Compare(new byte[] { 1 }, new byte[] { 1, 2 }));
        }

        private static byte[] FindKey_KeyBytes(string text, bool hex)
        {
            try
            {
                // KeyBytes is private and static, so it is reached by reflection.
                return (byte[])typeof(FindKey).GetMethod("KeyBytes", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { text, hex });
            }
            catch (TargetInvocationException ex)
            {
                // The inner exception is rethrown so the test sees the FormatException itself, not
                // TargetInvocationException.
                throw ex.InnerException;
            }
        }

        private static int FindKey_Compare(byte[] entry, byte[] key)
        {
            return (int)typeof(FindKey).GetMethod("Compare", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { entry, key });
        }
    }
}
