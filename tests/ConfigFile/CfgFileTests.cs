/*
 * Each test writes configuration text to a temporary file, loads the keyword definitions from the
 * XML file beside the test binary, then reads the text through CfgFile and checks the values it
 * normalises. Load must parse the XML before ReadCfg, because the keyword lookups the read depends
 * on come from it. The last test instead saves and rereads the XML itself through AdvancedEdit.
 */
using System.IO;
using ConfigFile;
using Xunit;

namespace Tests.ConfigFile
{
    public class CfgFileTests
    {
        /// <summary>
        /// Returns the loaded file and, through path, the temporary file it read, so a test can
        /// write back to that same file.
        /// </summary>
        private static CfgFile Load(string text, out string path)
        {
            path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            CfgFile cfg = new CfgFile();
            cfg.ParseXml(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ctscfg.xml"));
            cfg.ReadCfg(path);
            return cfg;
        }

        [Fact]
        public void ReadChangeAndWriteRoundTrips()
        {
            CfgFile cfg = Load("SERVER_DIRECTORY /srv/data\nDAT_MEMORY 100\nIDX_MEMORY 2g\nCOMPATIBILITY LARGE_CACHE\n", out string path);
            // Sizes come back normalised with a unit: a bare 100 reads as 100 MB and 2g reads as 2
            // GB.
            Assert.Equal("100 MB", cfg.searchKey("DAT_MEMORY").Value);
            Assert.Equal("2 GB", cfg.searchKey("IDX_MEMORY").Value);

            cfg.searchKey("LOCAL_DIRECTORY").Value = "/srv/local";
            cfg.WriteCfg(path);
            string written = File.ReadAllText(path);
            Assert.Contains("LOCAL_DIRECTORY /srv/local", written);
            Assert.Contains("COMPATIBILITY LARGE_CACHE", written);

            CfgFile again = Load(written, out _);
            Assert.Equal("/srv/local", again.searchKey("LOCAL_DIRECTORY").Value);
            Assert.Equal("/srv/data", again.searchKey("SERVER_DIRECTORY").Value);
        }

        [Fact]
        public void CommentsLineEndsTheSettingsButCommentedLinesDoNot()
        {
            // Lines starting with ';' are skipped, so neither ';COMMENTS' nor the commented
            // DAT_MEMORY counts. The bare COMMENTS line ends the settings, so the free text after
            // it raises no unknown-keyword error.
            CfgFile cfg = Load(";COMMENTS\n; DAT_MEMORY 5\nDAT_MEMORY 10m\nCOMMENTS\nfree text, not a keyword\n", out _);
            Assert.Equal("10 MB", cfg.searchKey("DAT_MEMORY").Value);
        }

        [Fact]
        public void AKeywordWithEmptyValueAndPlatformListsIsSavedAndReadBack()
        {
            string xml = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ctscfg.xml");
            AdvancedEdit edit = new AdvancedEdit();
            edit.ParseXml(xml);
            EditKeyword keyword = (EditKeyword)edit.searchKey("DAT_MEMORY");
            keyword.Values = new System.Collections.ArrayList();
            keyword.Platforms = new System.Collections.ArrayList();
            string path = Path.GetTempFileName();
            edit.WriteNewXml(path);

            AdvancedEdit again = new AdvancedEdit();
            again.ParseXml(path);
            // Both lists were emptied before saving, and the reread keyword has no value list at
            // all rather than an empty one.
            Assert.Null(again.searchKey("DAT_MEMORY").Values);
        }

        [Fact]
        public void UnknownKeywordAndBadSizeSuffixThrow()
        {
            Assert.Throws<System.Exception>(() => Load("NO_SUCH_KEYWORD 1\n", out _));
            Assert.Throws<System.Exception>(() => Load("DAT_MEMORY 10x\n", out _));
        }
    }
}
