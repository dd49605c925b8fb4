/*
 * A dialog that inspects one ISAM file and writes a coloured report into the rich text box. When
 * it is shown, it fills the index list from the file's IFIL if the main form opened the file with
 * its resource. On Start, for a data file it reports the record length and record count, walks the
 * delete stack from the header, then verifies each selected index. For an index file it verifies
 * only the member chosen in the main form. Progress goes to itemTB through handlers that call
 * Application.DoEvents, so the window repaints while the synchronous work runs.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorraTra.Isam;

namespace DrVeltalin {
    public partial class Inspect : Form {
        /// <summary>
        /// Holds the decoded start of one delete stack entry, as filled by FillDelBuf. Only t4 and
        /// link are read by the walk.
        /// </summary>
        private struct DeleteBuffer {
            public byte t1;
            public byte t2;
            public byte t3;
            public byte t4;
            public int link;
        };
        private VeltalinSession session;
        private VeltalinFile file;
        private Form1 theForm;
        /// <summary>
        /// Holds the record count from the last variable-length count. It starts at 0.
        /// </summary>
        private int itemsCounter = new int();

        public Inspect(VeltalinSession session, VeltalinFile file, Form1 f) {
            InitializeComponent();
            this.session = session;
            this.file = file;
            this.theForm = f;           
        }

        /// <summary>
        /// DoEvents runs first so the form paints before the IFIL is read. Without openWithResource
        /// the combo stays empty, and DoInspect then skips the index checks for a data file.
        /// </summary>
        private void Inspect_Shown(object sender, EventArgs e) {
            Application.DoEvents();

            this.Text = "Inspect File : " + file.FileName;

            if (theForm.openWithResource) {
                this.allMembersCB.Enabled = true;
                this.indexLabel.Enabled = true;
                IFIL_STRUCT ifil = file.GetIfil();

                foreach (IIDX_STRUCT x in ifil.ix) {
                    String name = x.ridxnam;
                    this.membersCB.Items.Add(name);
                }
                // Preselects the first index name so a single-index scan has a target as soon as
                // "All Indexes" is unchecked.
                if (membersCB.Items.Count > 0) {
                    this.membersCB.Text = membersCB.Items[0].ToString();
                }
            }
            else {
                this.allMembersCB.Enabled = false;
                this.indexLabel.Enabled = false;
            }

            // The delete stack is only walked for data files, so its details option means nothing
            // for an index file.
            if (file.IsIndex) {
                showDetailsCB.Enabled = false;
            }
            else {
                showDetailsCB.Enabled = true;
            }

        }

        /// <summary>
        /// Does the inspection process
        /// </summary>
        private void DoInspect() {
            // Both buttons stay disabled during the run because the progress handlers call
            // DoEvents. Otherwise a second Start click could begin a nested inspection.
            this.button1.Enabled = false;
            this.button2.Enabled = false;
            this.richTextBox1.Text = "";
            this.itemTB.Text = "";

            WriteRow("Inspecting file " + file.FileName, Color.DarkViolet);
            if (!file.IsIndex) {
                WriteRow("\nRecord Length = " + file.RecordLength, Color.Blue);

                if (file.IsVariableLength) {
                    WriteRow("Variable Length File", Color.Blue);
                    Write("Counting Records...", Color.Green);
                    // The handler is attached through the type rather than the instance, so it is
                    // detached straight after the count. This keeps later counts from writing into
                    // this form.
                    VeltalinFile.EventHandlers.OnRecordCount += DispCounter;
                    itemsCounter = file.GetNumberOfRecords();
                    VeltalinFile.EventHandlers.OnRecordCount -= DispCounter;
                    WriteRow("");
                    WriteRow(itemsCounter + " records found", Color.Blue);
                    this.itemTB.Text = "";
                }
                else {
                    WriteRow("Fixed Length File", Color.Green);
                    WriteRow("Header indicates " + file.NumberOfRecords + " active records", Color.Blue);
                }
            }

            HEADER_STRUCT h = file.GetHeader(0);
            byte[] buffer = new byte[128];
            int isoRet = new int();
            // The header's delstk1 is the offset of the first delete stack entry. A value of 0
            // means the stack is empty. Offsets are printed in hex.
            int nextdel = h.delstk1;
            int delCount = 0;
            // Records each offset already walked. For example, a chain A→B→A stops when it reaches
            // A again, with delCount at 2.
            System.Collections.Generic.HashSet<int> visitedDel = new System.Collections.Generic.HashSet<int>();

            if (!file.IsIndex) {
                WriteRow("\nExamining delete stack...", Color.Green);
                if (nextdel == 0)
                    WriteRow("Delete stack is empty", Color.Blue);

                // Follows the chain until a zero link. It also stops early on a read error, an
                // entry that is not marked deleted, or a link already visited. The count covers
                // only the entries walked before stopping.
                while (nextdel != 0) {
                    if (!visitedDel.Add(nextdel)) {
                        WriteRow("Delete stack loops back to record at " + nextdel.ToString("X"), Color.Red);
                        break;
                    }
                    int ret = mVeltalin.ICtIo(0, (short)file.FileNumber, nextdel, buffer, 5, ref isoRet);

                    // Decoding before the error check is harmless because the 128-byte buffer
                    // always has the bytes FillDelBuf reads. The result is simply dropped when ret
                    // is non-zero.
                    DeleteBuffer delbuf = FillDelBuf(buffer);

                    if (ret != 0) {
                        WriteRow("Could not read delete link at " + nextdel.ToString("X") + " Error = " + ret, Color.Red);
                        break;
                    }


                    // A live entry must have 0xFF in the byte held by t4. Any other value means
                    // the chain has run into a record that is not deleted.
                    if (delbuf.t4 != 0xFF) {
                        WriteRow("Delete stack points to record at " + nextdel.ToString("X") + " which is not deleted", Color.Red);
                        break;
                    }

                    if (this.showDetailsCB.Checked) {
                        Write("Delete link at " + nextdel.ToString("X"), Color.Blue);
                        Write(" - Byte value = " + delbuf.t4.ToString("X"), Color.Blue);
                        WriteRow(" - Link value = " + delbuf.link.ToString("X"), Color.Blue);
                    }

                    nextdel = delbuf.link;
                    delCount++;
                }

                WriteRow("Deleted entries in data file = " + delCount, Color.Blue);

                WriteRow("");

                Write("\nChecking indexes...", Color.Green);


                try {
                    IFIL_STRUCT ifil = file.GetIfil();

                    // i counts every IFIL index entry, selected or not, so the n-th entry maps to
                    // file number FileNumber + n. For example, with FileNumber 10 the third index
                    // is checked as file 13.
                    int i = 1;


                    if (theForm.openWithResource) {
                        foreach (IIDX_STRUCT idx in ifil.ix) {
                            if (allMembersCB.Checked || membersCB.Text == idx.ridxnam) {
                                Write("\nChecking index : " + idx.ridxnam, Color.DarkViolet);
                                if (idx.aidxnam.Length > 0)
                                    WriteRow(" - Filename = " + idx.aidxnam, Color.DarkViolet);
                                else WriteRow("");

                                CheckIndex(file.FileNumber + i);
                            }
                            i++;
                        }
                    }
                }
                catch (VeltalinException) {
                    // A bad IFIL ends only the index section. The run still finishes and enables
                    // the buttons again.
                    Write("\nInvalid IFIL structure - Cannot check indexes ", Color.Red);
                }
            } else {
                // An index file is checked as one member, whose number comes from the main form
                // and is added to this file's number.
                WriteRow("\nInspecting member # " + theForm.IndexMember, Color.DarkViolet);
                CheckIndex(file.FileNumber + theForm.IndexMember);
            }

            WriteRow("\nInspect terminated ", Color.DarkViolet);
            WriteRow("", Color.DarkViolet);
            this.button1.Enabled = true;
            this.button2.Enabled = true;
        }

        /// <summary>
        /// Checks an index for admin information
        /// </summary>
        /// <param name="fileNo">index file number</param>
        private void CheckIndex(int fileNo) {
            // Both callbacks write into this form while ctVerifyIdx runs. ctVerifyIdx fills
            // output, and output is only read when it returns 0.
            mVeltalin.VerifyMessageCallBack messCallBack = new mVeltalin.VerifyMessageCallBack(VerifyMessageCallBack);
            mVeltalin.VerifyProgressCallBack progCallBack = new mVeltalin.VerifyProgressCallBack(VerifyProgressCallBack);
            VERIFY_OUTPUT output = new VERIFY_OUTPUT();

            int ret = mVeltalin.ctVerifyIdx((short)fileNo, messCallBack, progCallBack, output);

            this.itemTB.Text = "";
            Application.DoEvents();

            if (ret == 0) {
                int numNodes = output.snodcnt[0];
                // Adds up the six problem and page counters, so the second section is printed only
                // when at least one is non-zero.
                int tots = output.smtynod + output.sununod + output.sbadnod + output.sresnod + output.smisnod + output.sbadlnk;

                if (numNodes > 0 || tots > 0) {
                    WriteRow("\nINDEX STATISTICS:\n", Color.Green);

                    if (numNodes > 0) {
                        WriteRow("\nIndex nodes per level of tree structure - ", Color.Green);
                        // Prints at most 15 levels and stops at the first count that is not
                        // positive. For example, snodcnt {1, 4, 0, …} prints "[0: 1]" and "[1:
                        // 4]".
                        for (int i = 0; i < 15; i++) {
                            // write count
                            if (output.snodcnt[i] <= 0) break;
                            WriteRow("[" + i + ": " + output.snodcnt[i] + "]", Color.Blue);
                        }
                        WriteRow("");
                    }

                    if (tots > 0) {
                        if (output.smtynod > 0)
                            WriteRow("\n" + output.smtynod + " empty node(s)", Color.Blue);

                        if (output.sununod > 0)
                            WriteRow("\n" + output.sununod + " unused node(s)", Color.Blue);

                        if (output.sbadnod > 0)
                            WriteRow("\n" + output.sbadnod + " bad node(s)", Color.Red);

                        if (output.sresnod > 0)
                            WriteRow("\n" + output.sresnod + " resource page(s)", Color.Blue);

                        if (output.smisnod > 0)
                            WriteRow("\n" + output.smisnod + " misaligned node(s)", Color.Red);

                        if (output.sbadlnk > 0)
                            WriteRow("\n" + output.sbadlnk + " bad link(s)", Color.Red);

                        WriteRow("");
                    }
                }
            }
            else {
                WriteRow("\nError: Unable to verify index: error code = " + ret);
            }
        }  // CheckIndex

        /// <summary>
        /// Removes the library's own newlines and wraps the message in blank lines so each message
        /// stands apart. It always returns 0.
        /// </summary>
        public int VerifyMessageCallBack(String msg) {
            msg = msg.Replace("\n", "");
            WriteRow("\n" + msg + "\n", Color.Green);
            return 0;
        }

        /// <summary>
        /// Shows msg as a percentage in itemTB. opcode is not used.
        /// </summary>
        public int VerifyProgressCallBack(sbyte opcode, sbyte msg) {
            String s = msg + "%";
            this.itemTB.Text = s;
            Application.DoEvents();
            return 0;
        }

        /// <summary>
        /// t4 takes byte 0, and link is read from bytes 1 to 4 in the machine's byte order. Only
        /// the first five bytes of the buffer are used.
        /// </summary>
        private DeleteBuffer FillDelBuf(byte[] buffer) {
            DeleteBuffer delbuf = new DeleteBuffer();
            delbuf.t1 = buffer[0];
            delbuf.t2 = buffer[1];
            delbuf.t3 = buffer[2];
            delbuf.t4 = buffer[0];
            delbuf.link = BitConverter.ToInt32(buffer, 1);

            return delbuf;
        }

        /// <summary>
        /// Shows the running record count while GetNumberOfRecords works.
        /// </summary>
        public void DispCounter(Int32 count) {
            this.itemTB.Text = count.ToString();
            Application.DoEvents();
        }

        /// <summary>
        /// Works cooperatively with writerow to write formatted messages in Rich Text box
        /// </summary>
        /// <param name="msg">String message to write</param>
        private void Write(String msg) {
            Write(msg, Color.Black);
        }

        /// <summary>
        /// Notes the text length before and after appending, then colours only the new span, so
        /// earlier text keeps its colour. It then moves the caret to the end for the next append.
        /// </summary>
        private void Write(String msg, Color currentColor) {
            int start = richTextBox1.TextLength;
            richTextBox1.AppendText(msg);
            int end = richTextBox1.TextLength;

            // Select the text added
            richTextBox1.Select(start, end - start);
            richTextBox1.SelectionColor = currentColor;
            richTextBox1.ScrollToCaret();
            richTextBox1.Select(end, end);
        }

        private void WriteRow(String msg) {
            WriteRow(msg, Color.Black);
        }

        /// <summary>
        /// Works the same way as Write but ends the text with CR/LF, so the next output starts on a
        /// new line.
        /// </summary>
        private void WriteRow(String msg, Color currentColor) {
            int start = richTextBox1.TextLength;
            richTextBox1.AppendText(msg + "\r\n");
            int end = richTextBox1.TextLength;

            // Select the text added
            richTextBox1.Select(start, end - start);
            richTextBox1.SelectionColor = currentColor;
            richTextBox1.ScrollToCaret();
            richTextBox1.Select(end, end);
        }

        private void button2_Click(object sender, EventArgs e) {
            DoInspect();
        }

        /// <summary>
        /// The combo is usable only when "All Indexes" is unchecked. In the designer it starts
        /// disabled with the box checked, so the two agree from the start.
        /// </summary>
        private void allMembersCB_CheckedChanged(object sender, EventArgs e) {
            this.membersCB.Enabled = !this.allMembersCB.Checked;
        }
    }
}
