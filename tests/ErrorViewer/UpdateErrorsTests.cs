/*
 * Tests that drive the error-catalogue updater the way a user does: Run writes the three header
 * paths into the registry values the dialog reads, then lets start open the dialog. An
 * Application.Idle handler clicks UpdateBT, copies the progress log and closes the dialog. The
 * constructor saves the earlier registry values and Dispose puts them back. Each test builds small
 * header files with Header, then reads the catalogue that was produced, either the XML file
 * through Load or the in-memory object. The checks cover how each of the three header formats is
 * parsed and when the catalogue is rewritten.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using ErrorViewer;
using Microsoft.Win32;
using Xunit;

namespace Tests.ErrorViewer
{
    /// <summary>
    /// Runs the Update Errors dialog as a user would: the three header paths are set where the
    /// dialog keeps them (its registry key, restored afterwards), then Update is clicked and the
    /// dialog closed.
    /// </summary>
    public class UpdateErrorsTests : IDisposable
    {
        /// <summary>
        /// Registry key under the current user where the dialog keeps its three header paths; Run
        /// overwrites it and Dispose restores it.
        /// </summary>
        private const string KeyName = @"Software\TorraTra\ErrorViewer";
        /// <summary>
        /// Index i here matches index i in saved, so the constructor and Dispose pair each value
        /// with its earlier content.
        /// </summary>
        private static readonly string[] ValueNames = { "VeltalinFile", "dbLayerFile", "SqlFile" };
        /// <summary>
        /// A null entry means the value did not exist before the test, so Dispose deletes it
        /// instead of writing it back.
        /// </summary>
        private readonly object[] saved = new object[3];
        /// <summary>
        /// A fresh random folder under the temp path for each test instance; every header and
        /// catalogue file of one test lives here.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public UpdateErrorsTests()
        {
            Directory.CreateDirectory(dir);
            // OpenSubKey returns null when the key does not exist yet; the loop guard then leaves
            // every saved entry null.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName))
                for (int i = 0; i < 3 && key != null; i++)
                    saved[i] = key.GetValue(ValueNames[i]);
        }

        public void Dispose()
        {
            // CreateSubKey opens the key or creates it. DeleteValue with false does not throw when
            // a value is already absent.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
                for (int i = 0; i < 3; i++)
                {
                    if (saved[i] != null)
                        key.SetValue(ValueNames[i], saved[i]);
                    else
                        key.DeleteValue(ValueNames[i], false);
                }
        }

        /// <summary>
        /// Writes text to a file in the test folder and returns its full path. Calling it again
        /// with the same name overwrites the file.
        /// </summary>
        private string Header(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Clicks Update once in the dialog that start opens; returns the progress log.</summary>
        private static string Run(Action start, string veltalin, string dbLayer, string sql)
        {
            // The values must be written before start, because the dialog reads them when it
            // opens. Tests pass an empty string for a header they do not use.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                key.SetValue("VeltalinFile", veltalin);
                key.SetValue("dbLayerFile", dbLayer);
                key.SetValue("SqlFile", sql);
            }
            string log = null;
            // The thread running the test; the handler acts only on this thread, which is the one
            // whose message loop shows the dialog.
            Thread thread = Thread.CurrentThread;
            EventHandler idle = null;
            // Runs every time the dialog's message loop goes idle, and waits until a visible form
            // named UpdateErrors exists.
            idle = delegate
            {
                Form dialog = Application.OpenForms["UpdateErrors"];
                if (Thread.CurrentThread != thread || dialog == null || !dialog.Visible)
                    return;
                // Unhooked before clicking so that the idle passes during the update and Close
                // cannot click a second time or leak into the next Run.
                Application.Idle -= idle;
                ((Button)dialog.Controls["UpdateBT"]).PerformClick();
                // The log text is read before Close, while the dialog's controls are still in
                // place.
                log = dialog.Controls["updateTB"].Text;
                dialog.Close();
            };
            Application.Idle += idle;
            // start returns only after the dialog has closed; log stays null, and the assert
            // fails, if the dialog never became visible.
            start();
            Assert.NotNull(log);
            return log;
        }

        /// <summary>
        /// Deserializes the catalogue file that the updater wrote.
        /// </summary>
        private static TorraTraErrors Load(string xml)
        {
            using (StreamReader reader = new StreamReader(xml))
                return (TorraTraErrors)new XmlSerializer(typeof(TorraTraErrors)).Deserialize(reader);
        }

        private static Error Find(TorraTraErrors errors, string product, int code)
        {
            // List.Find returns null when no error has that code, so a missing code shows up as a
            // null entry.
            return errors.Products.GetProduct(product).Errors.Find(e => e.Code == code);
        }

        [Fact]
        public void ProgramFillsNewCatalogueThenSavesOnlyWhatTheHeadersChange()
        {
            // Two defines; the comment of code 3 runs onto a second, tab-indented line.
            string cterrc = Header("cterrc.h", "#define KDUP_ERR\t2\t/* Key value already exists */\n"
                + "#define KMIN_ERR\t3\t/* Could not delete\n\t\t\t\t** key not found */\n#endif\n");
            string ctdbsdk = Header("ctdbsdk.h", "/* CTDB C API return codes */\n\tCTDBRET_OK = 0,\t/* Success */\n} CTDBRET;\n");
            string dherrors = Header("dherrors.h", "\t{ -100, DH_STRING_LITERAL(\"no data found\") },\n");
            string xml = Path.Combine(dir, "errors.xml");
            // Calls the program's Main with the catalogue path as its only argument; each Run
            // starts the whole program again.
            Action program = () => typeof(UpdateErrors).Assembly.EntryPoint.Invoke(null, new object[] { new[] { xml } });

            // The catalogue does not exist yet, so this run creates it with one product per
            // header.
            Run(program, cterrc, ctdbsdk, dherrors);
            TorraTraErrors first = Load(xml);
            Assert.Equal(new[] { "c-tree", "dbLayer", "SQL" }, first.Products.Product.ConvertAll(p => p.Name));
            Assert.Equal("Key value already exists", Find(first, "c-tree", 2).Description);
            // A comment spread over two lines keeps its break as CRLF, loses the leading tabs and
            // ends each line with a space.
            Assert.Equal("Could not delete \r\n** key not found ", Find(first, "c-tree", 3).Description);
            Assert.Equal("CTDBRET_OK", Find(first, "dbLayer", 0).SymbolicName);
            Assert.Equal("no data found ", Find(first, "SQL", -100).Description);
            // There was no earlier catalogue to back up on the first write.
            Assert.False(File.Exists(xml + ".bak"));

            // Kept so the backup written by the next run can be compared with it.
            string before = File.ReadAllText(xml);
            File.WriteAllText(cterrc, File.ReadAllText(cterrc).Replace("already exists", "exists already"));
            Run(program, cterrc, ctdbsdk, dherrors);
            // After a change, the previous catalogue is moved to the .bak file before the new one
            // is saved.
            Assert.Equal(before, File.ReadAllText(xml + ".bak"));
            TorraTraErrors second = Load(xml);
            Assert.Equal("Key value exists already", Find(second, "c-tree", 2).Description);
            // The count stays at 2, which shows the edited code replaced its entry instead of
            // adding a second one.
            Assert.Equal(2, second.Products.GetProduct("c-tree").Errors.Count);

            // Unchanged headers change nothing, so the catalogue is not written again.
            DateTime written = new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The write time is set to a fixed past value; any rewrite by the next run would move
            // it.
            File.SetLastWriteTimeUtc(xml, written);
            Run(program, cterrc, ctdbsdk, dherrors);
            Assert.Equal(written, File.GetLastWriteTimeUtc(xml));
        }

        [Fact]
        public void DefineLinesWithCommentsAndSymbolicConstantBlocksAreRead()
        {
            // Only three lines are taken. BARE_ERR has no comment, so it is skipped. MAXE_ERR's
            // value is not a number, so it is skipped too. FNOP_ERR has no trailing comment, so
            // its preceding Symbolic Constant block becomes its description.
            string cterrc = Header("cterrc.h", "#define NO_ERROR\t0\t/* Successful operation */\n"
                + "#define KMIN_ERR\t3\t/* Could not delete\n\t\t\t\t** key not found */\n"
                + "#define BARE_ERR\t4\n"
                + "#define MAXE_ERR\t(KMIN_ERR + 1)\t/* Not a number */\n"
                + "\n/*\n** Symbolic Constant: FNOP_ERR\n** Could not open file\n*/\n#define FNOP_ERR\t12\n#endif\n");
            string xml = Path.Combine(dir, "errors.xml");
            TorraTraErrors errors = new TorraTraErrors();
            bool changed = false;

            // Update is called directly on an empty catalogue object, and its return value is
            // kept. The other two paths are empty, so only the first product gets filled.
            string log = Run(() => changed = new UpdateErrors().Update(xml, errors), cterrc, "", "");
            Assert.True(changed);
            Assert.Single(errors.Products.Product);
            Product p = errors.Products.GetProduct("c-tree");
            // Codes stay in the order they appear in the header, so the skipped 4 sits nowhere in
            // the list.
            Assert.Equal(new[] { 0, 3, 12 }, p.Errors.ConvertAll(e => e.Code));
            Assert.Equal("Successful operation", Find(errors, "c-tree", 0).Description);
            Assert.Equal("Could not delete \r\n** key not found ", Find(errors, "c-tree", 3).Description);
            Assert.Equal("FNOP_ERR", Find(errors, "c-tree", 12).SymbolicName);
            // The block comment is kept whole between its delimiters, with each line break written
            // as CRLF.
            Assert.Equal("\r\n** Symbolic Constant: FNOP_ERR\r\n** Could not open file\r\n", Find(errors, "c-tree", 12).Description);
            // The fifth header line is the MAXE_ERR define, whose value fails to parse; the log
            // names that line.
            Assert.Contains("Line number = 5", log);

            // A known code takes new text only under its own name.
            File.WriteAllText(cterrc, "#define OTHER_ERR\t0\t/* Renamed */\n#define KMIN_ERR\t3\t/* Changed */\n#endif\n");
            Run(() => changed = new UpdateErrors().Update(xml, errors), cterrc, "", "");
            Assert.True(changed);
            // Code 0 keeps both its old text and its old name, because the new define names it
            // differently.
            Assert.Equal("Successful operation", Find(errors, "c-tree", 0).Description);
            Assert.Equal("NO_ERROR", Find(errors, "c-tree", 0).SymbolicName);
            Assert.Equal("Changed", Find(errors, "c-tree", 3).Description);
            // FNOP_ERR is still listed although the new header omits it; codes are never removed.
            Assert.Equal(3, p.Errors.Count);
        }

        [Fact]
        public void EnumIsReadFromItsMarkerUpToTheCloseOfCtdbret()
        {
            // The first enum comes before the marker comment and CTDBRET_AFTER comes after the
            // closing line, so neither is read. CTDBRET_NOTYPE has no value.
            string ctdbsdk = Header("ctdbsdk.h", "typedef enum { CTDBRET_EARLY = 1 } EARLY;\n"
                + "/* CTDB C API return codes */\ntypedef enum\n{\n"
                + "\tCTDBRET_OK\t\t= 0,\t/* Success */\n"
                + "\tCTDBRET_NOMEMORY\t= 4001,\t/* Not enough memory */\n"
                + "\tCTDBRET_NOTYPE,\n"
                + "} CTDBRET;\n\tCTDBRET_AFTER = 5,\t/* after the enum */\n");
            string xml = Path.Combine(dir, "errors.xml");
            TorraTraErrors errors = new TorraTraErrors();
            bool changed = false;

            Run(() => changed = new UpdateErrors().Update(xml, errors), "", ctdbsdk, "");
            Assert.True(changed);
            Product p = errors.Products.GetProduct("dbLayer");
            // An enum entry without a value is stored under code -999.
            Assert.Equal(new[] { 0, 4001, -999 }, p.Errors.ConvertAll(e => e.Code));
            // Unlike the define reader, this reader keeps the space that follows the opening
            // comment marker.
            Assert.Equal(" Not enough memory", Find(errors, "dbLayer", 4001).Description);
            Assert.Equal("CTDBRET_NOTYPE", Find(errors, "dbLayer", -999).SymbolicName);

            // CTDBRET_OK keeps its name with a new comment. Code 4001 now has another name.
            File.WriteAllText(ctdbsdk, "/* CTDB C API return codes */\n"
                + "\tCTDBRET_OK = 0,\t/* Done */\n\tCTDBRET_ALIAS = 4001,\t/* Other */\n} CTDBRET;\n");
            Run(() => changed = new UpdateErrors().Update(xml, errors), "", ctdbsdk, "");
            Assert.True(changed);
            Assert.Equal(" Done", Find(errors, "dbLayer", 0).Description);
            // As with defines, a known code under a different name keeps its stored name and text.
            Assert.Equal("CTDBRET_NOMEMORY", Find(errors, "dbLayer", 4001).SymbolicName);
            Assert.Equal(" Not enough memory", Find(errors, "dbLayer", 4001).Description);
        }

        [Fact]
        public void NegativeSqlCodesFromMinus100TakeTheTextAfterTheLiteralMarker()
        {
            // -5 comes before -100 and 100 is positive, so neither is read. The -20001 line has no
            // literal marker.
            string dherrors = Header("dherrors.h", "\t{ -5, DH_STRING_LITERAL(\"before the list\") },\n"
                + "\t{ -100, DH_STRING_LITERAL(\"no data found\") },\n"
                + "\t{ 100, DH_STRING_LITERAL(\"positive\") },\n"
                + "\t{ -10000, DH_STRING_LITERAL(\"memory allocation failure\") },\n"
                + "\t-20001 no literal here\n};\n");
            string xml = Path.Combine(dir, "errors.xml");
            TorraTraErrors errors = new TorraTraErrors();
            bool changed = false;

            Run(() => changed = new UpdateErrors().Update(xml, errors), "", "", dherrors);
            Assert.True(changed);
            Product p = errors.Products.GetProduct("SQL");
            // Only negative codes from -100 downwards are taken, in header order.
            Assert.Equal(new[] { -100, -10000, -20001 }, p.Errors.ConvertAll(e => e.Code));
            Assert.Equal("memory allocation failure ", Find(errors, "SQL", -10000).Description);
            // Without a literal marker, the description is the line without its leading tab, plus
            // a trailing space.
            Assert.Equal("-20001 no literal here ", Find(errors, "SQL", -20001).Description);
            // Entries from this header get no symbolic name.
            Assert.Null(Find(errors, "SQL", -100).SymbolicName);

            // A header with nothing the reader takes leaves the catalogue as it was.
            File.WriteAllText(dherrors, "/* no error codes here */\nextern int unused;\n");
            Run(() => changed = new UpdateErrors().Update(xml, errors), "", "", dherrors);
            Assert.False(changed);
            Assert.Equal(3, p.Errors.Count);
        }
    }
}
