/*
 * Imports error codes and descriptions from up to three C header files into the error catalogue
 * passed to Update, filing each header's entries under a product whose name is fixed in its
 * parser. Update loads the last used header paths from the current user's registry, stores the XML
 * file name and its backup name, and shows the form modally. The browse buttons change one path
 * and write all three back to the registry. The Update button copies the XML file to the backup
 * once per form instance, then runs each checked parser whose path is set; each parser adds
 * unknown codes, rewrites changed descriptions and writes counts to the progress box. Update
 * returns whether any parser changed the catalogue, so the caller can decide whether to save it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.IO;
using System.Xml.Serialization;



namespace ErrorViewer
{
    /// <summary>
    /// Dialog that must be opened through Update rather than a plain ShowDialog, because Update
    /// supplies the catalogue and the file names that the backup and the parsers rely on.
    /// </summary>
    public class UpdateErrors : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button UpdateBT;
        private System.Windows.Forms.Button exitBT;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox veltalinFileTB;
        private System.Windows.Forms.Button veltalinBT;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.CheckBox veltalinCB;
        private System.Windows.Forms.TextBox updateTB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox dbLayerTB;
        private System.Windows.Forms.Button dbLBT;
        private System.Windows.Forms.CheckBox dbLCB;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox sqlTB;
        private System.Windows.Forms.Button sqlBT;
        private System.Windows.Forms.CheckBox sqlCB;


        /// <summary>
        /// These fields hold the paths the parsers actually open. They are set from the registry or
        /// by the browse buttons; text typed into the matching text boxes is never read back into
        /// them.
        /// </summary>
        private string veltalinFile = "";                 // Handle Historical Update
        private string dbLayerFile = "";               // Handle Historical Update
        private string sqlFile = "";                   // Handle Historical Update
        /// <summary>
        /// Catalogue supplied by Update and modified in place; each parser adds its product to
        /// errors.Products by name or looks it up there.
        /// </summary>
        private TorraTraErrors errors;
        /// <summary>
        /// Path of the XML catalogue on disk, used here only as the source of the backup copy.
        /// </summary>
        private string xmlFileName = "";
        private string bckfile = "";
        /// <summary>
        /// Raised by UpdateBT_Click when any parser reports an added or changed entry, and returned
        /// by Update; nothing in this form sets it back to false.
        /// </summary>
        private bool saveXML;
        /// <summary>
        /// Makes the backup happen only before the first parser run of this form instance, even
        /// across several Update clicks, so later runs never overwrite that first copy.
        /// </summary>
        private bool firstTime = true;


        // Constructor
        public UpdateErrors()
        {
            InitializeComponent();
        }
 

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.UpdateBT = new System.Windows.Forms.Button();
            this.exitBT = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.veltalinFileTB = new System.Windows.Forms.TextBox();
            this.veltalinBT = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.veltalinCB = new System.Windows.Forms.CheckBox();
            this.updateTB = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dbLayerTB = new System.Windows.Forms.TextBox();
            this.dbLBT = new System.Windows.Forms.Button();
            this.dbLCB = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.sqlTB = new System.Windows.Forms.TextBox();
            this.sqlBT = new System.Windows.Forms.Button();
            this.sqlCB = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // UpdateBT
            // 
            this.UpdateBT.Location = new System.Drawing.Point(146, 269);
            this.UpdateBT.Name = "UpdateBT";
            this.UpdateBT.Size = new System.Drawing.Size(75, 23);
            this.UpdateBT.TabIndex = 0;
            this.UpdateBT.Text = "&Update";
            this.UpdateBT.UseVisualStyleBackColor = true;
            this.UpdateBT.Click += new System.EventHandler(this.UpdateBT_Click);
            // 
            // exitBT
            // 
            this.exitBT.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.exitBT.Location = new System.Drawing.Point(298, 269);
            this.exitBT.Name = "exitBT";
            this.exitBT.Size = new System.Drawing.Size(75, 23);
            this.exitBT.TabIndex = 0;
            this.exitBT.Text = "&Exit";
            this.exitBT.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(119, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Error File :";
            // 
            // veltalinFileTB
            // 
            this.veltalinFileTB.Location = new System.Drawing.Point(181, 22);
            this.veltalinFileTB.Name = "veltalinFileTB";
            this.veltalinFileTB.Size = new System.Drawing.Size(294, 20);
            this.veltalinFileTB.TabIndex = 2;
            // 
            // veltalinBT
            // 
            this.veltalinBT.Location = new System.Drawing.Point(481, 20);
            this.veltalinBT.Name = "veltalinBT";
            this.veltalinBT.Size = new System.Drawing.Size(25, 23);
            this.veltalinBT.TabIndex = 3;
            this.veltalinBT.Text = "...";
            this.veltalinBT.UseVisualStyleBackColor = true;
            this.veltalinBT.Click += new System.EventHandler(this.veltalinBT_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "veltalin header files|cterrc.h";
            this.openFileDialog1.RestoreDirectory = true;
            // 
            // veltalinCB
            // 
            this.veltalinCB.AutoSize = true;
            this.veltalinCB.Checked = true;
            this.veltalinCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.veltalinCB.Location = new System.Drawing.Point(12, 24);
            this.veltalinCB.Name = "veltalinCB";
            this.veltalinCB.Size = new System.Drawing.Size(83, 17);
            this.veltalinCB.TabIndex = 4;
            this.veltalinCB.Text = "c-tree Errors";
            this.veltalinCB.UseVisualStyleBackColor = true;
            // 
            // updateTB
            // 
            this.updateTB.Location = new System.Drawing.Point(15, 163);
            this.updateTB.Multiline = true;
            this.updateTB.Name = "updateTB";
            this.updateTB.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.updateTB.Size = new System.Drawing.Size(491, 88);
            this.updateTB.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 144);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Update Progress :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(119, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Error File :";
            // 
            // dbLayerTB
            // 
            this.dbLayerTB.Location = new System.Drawing.Point(181, 57);
            this.dbLayerTB.Name = "dbLayerTB";
            this.dbLayerTB.Size = new System.Drawing.Size(294, 20);
            this.dbLayerTB.TabIndex = 2;
            // 
            // dbLBT
            // 
            this.dbLBT.Location = new System.Drawing.Point(481, 55);
            this.dbLBT.Name = "dbLBT";
            this.dbLBT.Size = new System.Drawing.Size(25, 23);
            this.dbLBT.TabIndex = 3;
            this.dbLBT.Text = "...";
            this.dbLBT.UseVisualStyleBackColor = true;
            this.dbLBT.Click += new System.EventHandler(this.dbLBT_Click);
            // 
            // dbLCB
            // 
            this.dbLCB.AutoSize = true;
            this.dbLCB.Checked = true;
            this.dbLCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dbLCB.Location = new System.Drawing.Point(12, 59);
            this.dbLCB.Name = "dbLCB";
            this.dbLCB.Size = new System.Drawing.Size(94, 17);
            this.dbLCB.TabIndex = 4;
            this.dbLCB.Text = "dbLayer Errors";
            this.dbLCB.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(119, 95);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Error File :";
            // 
            // sqlTB
            // 
            this.sqlTB.Location = new System.Drawing.Point(181, 92);
            this.sqlTB.Name = "sqlTB";
            this.sqlTB.Size = new System.Drawing.Size(294, 20);
            this.sqlTB.TabIndex = 2;
            // 
            // sqlBT
            // 
            this.sqlBT.Location = new System.Drawing.Point(481, 90);
            this.sqlBT.Name = "sqlBT";
            this.sqlBT.Size = new System.Drawing.Size(25, 23);
            this.sqlBT.TabIndex = 3;
            this.sqlBT.Text = "...";
            this.sqlBT.UseVisualStyleBackColor = true;
            this.sqlBT.Click += new System.EventHandler(this.sqlBT_Click);
            // 
            // sqlCB
            // 
            this.sqlCB.AutoSize = true;
            this.sqlCB.Checked = true;
            this.sqlCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sqlCB.Location = new System.Drawing.Point(12, 94);
            this.sqlCB.Name = "sqlCB";
            this.sqlCB.Size = new System.Drawing.Size(77, 17);
            this.sqlCB.TabIndex = 4;
            this.sqlCB.Text = "SQL Errors";
            this.sqlCB.UseVisualStyleBackColor = true;
            // 
            // UpdateErrors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.exitBT;
            this.ClientSize = new System.Drawing.Size(518, 310);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.updateTB);
            this.Controls.Add(this.sqlCB);
            this.Controls.Add(this.sqlBT);
            this.Controls.Add(this.dbLCB);
            this.Controls.Add(this.dbLBT);
            this.Controls.Add(this.sqlTB);
            this.Controls.Add(this.veltalinCB);
            this.Controls.Add(this.dbLayerTB);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.veltalinBT);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.veltalinFileTB);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.exitBT);
            this.Controls.Add(this.UpdateBT);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateErrors";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Errors";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public bool Update(string fileName, TorraTraErrors errors)
        {
            Microsoft.Win32.RegistryKey key;
            // Opened read-only; a missing key or value leaves that path empty, and UpdateBT_Click
            // then skips that source.
            key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\TorraTra\\ErrorViewer");

            // Handle Historical Update Control/Variable
            if (key != null)
            {
                Object o = key.GetValue("VeltalinFile");
                if (o != null)
                {
                    veltalinFile = (string)o;
                    veltalinFileTB.Text = veltalinFile;
                }

                o = key.GetValue("dbLayerFile");
                if (o != null)
                {
                    dbLayerFile = (string)o;
                    dbLayerTB.Text = dbLayerFile;
                }

                o = key.GetValue("SqlFile");
                if (o != null)
                {
                    sqlFile = (string)o;
                    sqlTB.Text = sqlFile;
                }
            }

            xmlFileName = fileName;
            this.errors = errors;
            // Replace acts on every occurrence of ".xml", so "errors.xml" becomes
            // "errors.xml.bak".
            bckfile = fileName.Replace(".xml", ".xml.bak");

            // All parsing happens inside this modal call, through the Update button's handler;
            // exitBT closes the dialog because it is the CancelButton.
            ShowDialog();

            // True if any run in this dialog changed an entry, or if an earlier run on this same
            // instance did, since saveXML is never cleared.
            return saveXML;
        }


        #region FileLocation
        /// <summary>
        /// The dialog starts at the current path. Cancelling leaves both the path and the registry
        /// untouched.
        /// </summary>
        void veltalinBT_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = veltalinFile;
            openFileDialog1.Filter = "veltalin header files|cterrc.h";
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                veltalinFile = openFileDialog1.FileName;
                veltalinFileTB.Text = veltalinFile;
                // Persists all three paths, not only the one just chosen.
                SaveRegistry();
            }
        }

        /// <summary>
        /// openFileDialog1 is shared by all three browse buttons, so each one resets FileName and
        /// Filter before showing it.
        /// </summary>
        void dbLBT_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = dbLayerFile;
            openFileDialog1.Filter = "dbLayer header files|ctdbsdk.h";
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                dbLayerFile = openFileDialog1.FileName;
                dbLayerTB.Text = dbLayerFile;
                SaveRegistry();
            }
        }

        void sqlBT_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = sqlFile;
            openFileDialog1.Filter = "SQL header files|dherrors.h";
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                sqlFile = openFileDialog1.FileName;
                sqlTB.Text = sqlFile;
                SaveRegistry();
            }
        }
        #endregion
        /// <summary>
        /// Writes all three current paths, empty ones included, to the key that Update reads,
        /// creating the key when it does not exist yet.
        /// </summary>
        private void SaveRegistry()
        {
            Microsoft.Win32.RegistryKey key;
            // Opened writable because SetValue fails on a key opened read-only.
            key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\TorraTra\\ErrorViewer", true);
            if (key == null)
            {
                key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\TorraTra\\ErrorViewer");
            }
            key.SetValue("VeltalinFile", veltalinFile);
            key.SetValue("dbLayerFile", dbLayerFile);
            key.SetValue("SqlFile", sqlFile);

        }

        #region Update
        /// <summary>
        /// Runs the selected imports on the UI thread in a fixed order: veltalin, then dbLayer,
        /// then SQL. A source is skipped when its box is unchecked or its path is empty. Each
        /// branch repeats the one-time backup check, so the copy is made before whichever import
        /// runs first.
        /// </summary>
        void UpdateBT_Click(object sender, EventArgs e)
        {

            updateTB.Text = "";
            // Forces the cleared box to repaint now, because the parsers keep the message loop
            // busy until they finish.
            updateTB.Refresh();

            if (veltalinCB.Checked && veltalinFile.Length > 0)
            {
                if (firstTime)
                {
                    CopyFile(xmlFileName, bckfile);
                    firstTime = false;
                }

                // saveXML is only ever raised, never lowered, so a run that changes nothing keeps
                // an earlier true.
                if (UpdateVeltalin())
                {
                    saveXML = true;
                }

            }


            if (dbLCB.Checked && dbLayerFile.Length > 0)
            {
                if (firstTime)
                {
                    CopyFile(xmlFileName, bckfile);
                    firstTime = false;
                }

                if (UpdateDbLayer())
                {
                    saveXML = true;
                }
            }

            if (sqlCB.Checked && sqlFile.Length > 0)
            {
                if (firstTime)
                {
                    CopyFile(xmlFileName, bckfile);
                    firstTime = false;
                }

                if (UpdateSql())
                {
                    saveXML = true;
                }
            }

        }

        /// <summary>
        /// Overwrites any existing backup. Any failure, such as a missing source file, is swallowed
        /// and the imports still run.
        /// </summary>
        private void CopyFile(string xmlFileName, string bckfile)
        {
            try
            {
                File.Copy(xmlFileName, bckfile, true);
            }
            catch { }
        }



        /// <summary>
        /// Parses #define lines and their comments. In the one-line form the comment sits on the
        /// same line and may continue on the following lines. In the block form a line containing
        /// "** Symbolic Constant:" starts a comment that ends at the #define it describes. Returns
        /// true when at least one entry was added or changed.
        /// </summary>
        private bool UpdateVeltalin()
        {
            string[] words = new string[128];
            string line;
            string description = "";
            int code;
            int commentChar;
            int linenr = 0;
            int filelinecount = 0;
            int newlineadded = 0;
            int newlinechanged = 0;
            char[] delimiterChars = { ' ', '\t', ',' };
            bool skip = false;
            string PN = "c-tree";

            // The product is created on first import so that GetProduct below finds it; the other
            // two parsers do the same.
            if (!errors.Products.Contains(PN))
            {
                errors.Products.Add(new Product(PN));
            }
            Product p = errors.Products.GetProduct(PN);

            updateTB.AppendText("Updating veltalin...");
            try
            {
                // Any exception in the loop ends the whole parse at the outer catch. This includes
                // the null that ReadLine returns at end of file in the continuation reads, which
                // then fails on Trim. Entries merged before that point stay in the catalogue, and
                // the counts are still reported.
                System.IO.StreamReader file = File.OpenText(veltalinFile);
                while ((line = file.ReadLine()) != null)
                {
                    linenr++;
                    // Empty entries are removed, so any run of blanks, tabs and commas acts as a
                    // single separator.
                    words = line.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length > 3)
                    {
                        if (words[0] == "#define")
                        {
                            int s = 2;
                            while (words[s].Length == 0)
                            {
                                //blank token
                                s++;
                            }
                            try
                            {
                                // A value that is not a plain decimal integer is logged with its
                                // line number, and the line is skipped.
                                code = Convert.ToInt32(words[s]);
                            }
                            catch (Exception ex)
                            {
                                updateTB.AppendText("\r\n\t" + ex.Message + " - Line number = " + linenr);
                                continue;
                            }

                            description = "";

                            for (int index = 4; index < words.Length; index++)
                            {
                                if (words[index] != "*/")
                                    description = description + words[index] + " ";
                                else break;
                            }
                            // Peek sees the first character of the next line; leading tabs and
                            // spaces are consumed so the test below sees its first visible
                            // character.
                            commentChar = file.Peek();
                            while (commentChar == '\t' || commentChar == ' ')
                            {
                                 file.Read();
                                 commentChar = file.Peek();
                            }
                            // When the next line does not start with '#' (35), it is read as a
                            // continuation of the comment and appended on its own line. This goes
                            // on until a line starts with '#' or a "** Symbolic Constant:" marker
                            // is reached. The marker sets skip, so the block form below starts at
                            // that line.
                            if(commentChar!='\n')
                            while (commentChar != 35 && !line.Contains("** Symbolic Constant:"))
                            {
                                // Lines read here are trimmed and counted in linenr, so later
                                // messages keep the true line number.
                                line = file.ReadLine().Trim();
                                if (!line.Contains("** Symbolic Constant:"))
                                {
                                linenr++; // fix missing lines
                                description = description + "\r\n" +line;
                                commentChar = file.Peek();
                                }
                                else
                                {
                                    linenr++;
                                    skip = true;
                                    break;
                                }
                            }

                            // Removes the comment markers wherever they appear in the text, not
                            // only at its ends.
                            description = description.Trim();
                            description = description.Replace("/*", "");
                            description = description.Replace("*/", "");
                            // quick patch to remove remaining "/* Begin text and return
                            if (description.StartsWith("/*")) description = description.Substring(2, description.Length - 2);
                            // quick patch to remove enging "*/
                            if (description.EndsWith("*/")) description = description.Substring(0, description.Length - 2);

                            // Merge rule: an unknown code is added. A known code updates only the
                            // first entry with the same code and symbolic name whose description
                            // differs, so a code listed under another name changes nothing.
                            if (!p.Contains(code))
                            {

                                Error e = new Error();
                                e.Code = code;
                                e.Description = description;
                                e.SymbolicName = words[1];
                                p.Errors.Add(e);
                                newlineadded++;
                            }
                            else
                            {
                                foreach (Error e in p.Errors)
                                {
                                    {
                                        if (e.Code == code && e.SymbolicName == words[1] && e.Description != description)
                                        {
                                            e.Description = description;
                                            newlinechanged++;
                                            break;
                                        }
                                    }
                                }
                            }
                            // Counts every #define whose code parsed, whether or not it changed
                            // the catalogue.
                            filelinecount++;
                        }
                    }

                    if (skip || line.Contains("** Symbolic Constant:"))
                    {
                        description = "";
                        code = 0;
                        do
                        {
                            description += "\r\n";
                            if (!line.StartsWith("*/"))
                            {
                                description += line;
                            }
                            line = file.ReadLine().Trim();
                        } while (!line.StartsWith("#define"));
                        words = line.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        // Only a three-word line such as "#define NAME 12" gives a code; any other
                        // shape keeps code 0 and still takes word 1 as the name.
                        if (words.Length == 3)
                        {
                            try
                            {
                                code = Convert.ToInt32(words[2]);
                            }
                            catch (Exception ex)
                            {
                                updateTB.AppendText("\r\n\t" + ex.Message + " - Line numer = " + linenr);
                                continue;
                            }
                        }

                        // Same merge rule as above; this description keeps its leading CRLF and is
                        // not trimmed.
                        if (!p.Contains(code))
                        {

                            Error e = new Error();
                            e.Code = code;
                            e.Description = description;
                            e.SymbolicName = words[1];
                            p.Errors.Add(e);
                            newlineadded++;
                        }
                        else
                        {
                            foreach (Error e in p.Errors)
                            {
                                {
                                    if (e.Code == code && e.SymbolicName == words[1] && e.Description != description)
                                    {
                                        e.Description = description;
                                        newlinechanged++;
                                        break;
                                    }
                                }
                            }
                        }
                        // The #define line was consumed in the block loop, so the outer loop
                        // resumes after it and never parses it again as a one-line entry.
                        filelinecount++;
                        skip = false;
                    }
               
                }
                file.Close();
            }

            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error");
            }
            // Counts are reported even when the parse ended early at the catch.
            updateTB.AppendText("\r\n\tc-tree Update result :\r\n\t\tFiles Entries = " + filelinecount.ToString() + "\r\n\t\tNew Entries Added = " + newlineadded.ToString());
            updateTB.AppendText("\r\n\t\tUpdated Entries = " + newlinechanged.ToString());
            updateTB.AppendText("\r\nc-tree Update Terminated");

            if (newlineadded > 0 || newlinechanged > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads the return-code enumeration into the dbLayer product. It finds the line containing
        /// "CTDB C API return codes", then the first line containing "CTDBRET_OK". From that line
        /// on it parses enumerator lines until a line starting with "} CTDBRET" or end of file.
        /// </summary>
        private bool UpdateDbLayer()
        {
            string[] words = new string[128];
            string line;
            int filelinecount = 0;
            int newlineadded = 0;
            int newlinechanged = 0;
            char[] delimiterChars = { ' ', '\t', ',' };

            updateTB.AppendText("\r\n\r\nUpdating dbLayer...");
            string PN = "dbLayer";

            if (!errors.Products.Contains(PN))
            {
                errors.Products.Add(new Product(PN));
            }
            Product p = errors.Products.GetProduct(PN);

            try
            {
                System.IO.StreamReader file = File.OpenText(dbLayerFile);
                while ((line = file.ReadLine()) != null)
                {
                    if (line.Contains("CTDB C API return codes"))
                    {
                        while ((line = file.ReadLine()) != null)
                        {
                            // The inner loop reads to end of file, so any later line containing
                            // CTDBRET_OK starts another block; the break below then ends the outer
                            // scan.
                            if (line.Contains("CTDBRET_OK"))
                            {

                                do
                                {
                                    words = line.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                                    if ((words.Length > 0) && (words[0].StartsWith("CTDBRET_")))
                                    {
                                        // -999 marks a code that could not be read: a missing
                                        // third word or a non-integer is swallowed by the empty
                                        // catch. Only the first such entry can be added, since
                                        // later ones find -999 already present.
                                        int Code = -999;
                                        try
                                        {
                                            Code = Convert.ToInt32(words[2]);
                                        }
                                        catch { }
                                        string symbolicName = words[0];
                                        string description = "";

                                        // Each word is prefixed with a space, so for the example
                                        // above the description is " Success", with its leading
                                        // space kept.
                                        for (int index = 4; index < words.Length; index++)
                                        {
                                            if (words[index] != "*/")
                                                description = description + " " + words[index];
                                            else break;
                                        }
                                        Error e = null;
                                        // Same add-or-update rule as the veltalin import, but all
                                        // fields are written in one place below; e stays null when
                                        // the code exists and nothing differs.
                                        if (!p.Contains(Code))
                                        {
                                            e = new Error();
                                            p.Errors.Add(e);
                                            newlineadded++;
                                        }
                                        else
                                        {
                                            foreach (Error err in p.Errors)
                                            {
                                                {
                                                    if (err.Code == Code && err.SymbolicName == symbolicName && err.Description != description)
                                                    {
                                                        e = err;
                                                        newlinechanged++;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (e != null)
                                        {
                                            e.Description = description;
                                            e.SymbolicName = symbolicName;
                                            e.Code = Code;
                                        }
                                        filelinecount++;
                                    }
                                    // Lines whose first word does not start with CTDBRET_, such as
                                    // comments or blanks, are skipped without ending the block.
                                    line = file.ReadLine();

                                } while ((line != null) && (!line.StartsWith("} CTDBRET")));
                            }
                        }
                        break;
                    }
                }
                file.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error");
            }
            updateTB.AppendText("\r\n\tdbLayer Update result :\r\n\t\tFiles Entries = " + filelinecount.ToString() + "\r\n\t\tNew Entries Added = " + newlineadded.ToString());
            updateTB.AppendText("\r\n\t\tUpdated Entries = " + newlinechanged.ToString());
            updateTB.AppendText("\r\ndbLayer Update Terminated");

            if (newlineadded > 0 || newlinechanged > 0)
                return true;
            else
                return false;
        }




        /// <summary>
        /// Reads the SQL error table into the SQL product. Parsing starts at the first line
        /// containing "-100", that line included, and runs until a line starting with "} CTDBRET"
        /// or end of file. The outer scan then goes on, and any later line containing "-100" starts
        /// another pass.
        /// </summary>
        private bool UpdateSql()
        {
            string[] words = new string[128];
            string line;
            int filelinecount = 0;
            int newlineadded = 0;
            int newlinechanged = 0;
            // Braces, parentheses and quotes also separate words, so a row such as { -100,
            // DH_STRING_LITERAL("Table not found") } splits into -100, DH_STRING_LITERAL, Table,
            // not, found.
            char[] delimiterChars = { ' ', '\t', ',', '{', '}', '(', ')', '"' };

            updateTB.AppendText("\r\n\r\nUpdating SQL...");
            string PN = "SQL";

            if (!errors.Products.Contains(PN))
            {
                errors.Products.Add(new Product(PN));
            }
            Product p = errors.Products.GetProduct(PN);

            try
            {
                System.IO.StreamReader file = File.OpenText(sqlFile);
                while ((line = file.ReadLine()) != null)
                {
                    if (line.Contains("-100"))
                    {
                        do
                        {
                            words = line.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                            // Only rows whose first word starts with '-' are parsed. That word is
                            // the code, or -999 when it is not an integer.
                            if ((words.Length > 0) && (words[0].StartsWith("-")))
                            {
                                int Code = -999;
                                try
                                {
                                    Code = Convert.ToInt32(words[0]);
                                }
                                catch { }
                                // symbolicname has never been used in SQL so not taking from file

                                string description = "";
                                // Searches backward for the last DH_STRING_LITERAL word and joins
                                // every word after it, each followed by a space; the example gives
                                // "Table not found ". Without that word the index ends at -1 and
                                // becomes 0, so the whole row, code included, becomes the
                                // description.
                                int index = words.Length-1;
                                while (index >= 0 && words[index] != "DH_STRING_LITERAL") index--;
                                    index++;
                                    while (index < words.Length)
                                    {
                                        description = description + words[index++] + " ";
                                    }

                                Error e = null;
                                if (!p.Contains(Code))
                                {
                                    e = new Error();
                                    p.Errors.Add(e);
                                    newlineadded++;
                                }
                                else
                                {
                                    foreach (Error err in p.Errors)
                                    {
                                        {
                                            // Matching ignores SymbolicName: the first entry with
                                            // this code and a different description is rewritten,
                                            // and its name is left as it was.
                                            if (err.Code == Code && err.Description != description)
                                            {
                                                e = err;
                                                newlinechanged++;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (e != null)
                                {
                                    e.Description = description;
                                    e.Code = Code;
                                }
                                filelinecount++;
                            }
                            // Rows that do not start with '-' are passed over without ending the
                            // pass.
                            line = file.ReadLine();

                        } while ((line != null) && (!line.StartsWith("} CTDBRET")));
                    }
                }

                file.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error");
            }
            // The counts cover only the rows parsed before any exception reached the catch.
            updateTB.AppendText("\r\n\tSQL Update result :\r\n\t\tFiles Entries = " + filelinecount.ToString() + "\r\n\t\tNew Entries Added = " + newlineadded.ToString());
            updateTB.AppendText("\r\n\t\tUpdated Entries = " + newlinechanged.ToString());
            updateTB.AppendText("\r\nSQL Update Terminated");

            if (newlineadded > 0 || newlinechanged > 0)
                return true;
            else
                return false;
        }



     

        #endregion


        
    }


}
