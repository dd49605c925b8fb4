/*
 * Sends exported text to a file through one of two writers, picked once in the constructor by the
 * format: a StreamWriter for CSV or an indented XmlWriter for XML. Write and WriteLine do nothing
 * for XML, while WriteValue, WriteStart and WriteEnd go straight to the XML writer. Callers check
 * isValid after construction, since creation errors are only shown in a message box.
 */
using System;

using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace veltalinSqlExplorer {
    class Writer {
        StreamWriter sw;
        XmlWriter xw;
        FORMAT format;

        /// <summary>
        /// Set true only after the writer creation does not throw; stays false when an exception
        /// was caught.
        /// </summary>
        public bool isValid = false;

        public Writer(string fileName, FORMAT format, bool append) {
            this.format = format;
            try {
                if (format == FORMAT.CSV) {
                    sw = new StreamWriter(fileName, append);
                } else if (format == FORMAT.XML) {
                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.Indent = true;
                    settings.IndentChars = "    ";
                    // Lets values containing characters outside XML's allowed set be written
                    // instead of raising an exception.
                    settings.CheckCharacters = false;
                    xw = XmlWriter.Create(fileName, settings);
                }
                isValid = true;
            }
            catch (Exception e) {
                MessageBox.Show("Error : " + e.Message, "Error", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Closes whatever writer was created; errors from closing the XML writer are swallowed so
        /// the finalizer cannot throw.
        /// </summary>
        ~Writer() {
            if (sw != null) {
                sw.Close();
            }
            if (xw != null) {
                try {
                    xw.Close();
                }
                catch {
                }
            }
        }

        public void Close() {
            if (format == FORMAT.CSV) {
                sw.Close();
            } else if (format == FORMAT.XML) {
                xw.Close();
            }
        }

        public void Write(string s) {
            if (format == FORMAT.CSV) {
                sw.Write(s);
            }
        }

        public void WriteLine(string s) {
            if (format == FORMAT.CSV) {
                sw.WriteLine(s);
            }
        }
        public void WriteComment(string s) {
            if (format == FORMAT.CSV) {
                // The extra "\r\n" after WriteLine's own newline leaves one blank line after the
                // comment.
                sw.WriteLine(s + "\r\n");
            } else if (format == FORMAT.XML) {
                xw.WriteComment(s);
            }
        }

        public void WriteValue(string col, string val) {
            xw.WriteElementString(col, val);
        }

        /// <summary>
        /// An element start the writer's current state refuses is skipped silently.
        /// </summary>
        public void WriteStart(string s) {
            try {
                xw.WriteStartElement(s);
            }
            catch (InvalidOperationException) {}
        }

        /// <summary>
        /// With no open element to close, the call is ignored.
        /// </summary>
        public void WriteEnd() {
            try {
                xw.WriteEndElement();
            }
            catch (InvalidOperationException) { }
        }

    }
}
