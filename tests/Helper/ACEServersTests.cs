/*
 * Checks that the server list survives a save and load with its password intact, and that the
 * password is never written in clear text. A file from before versioning still loads its encrypted
 * password and can be saved again. The external-tools menu is disabled when the current folder has
 * no tools.
 */
using System.IO;
using System.Windows.Forms;
using TorraTra.Helper;
using Xunit;

namespace Tests.Helper
{
    public class ACEServersTests
    {
        [Fact]
        public void MissingFileLoadsEmptyAndSavedServersReadBack()
        {
            // The folder does not exist, so Load returns an empty list. The later Save has to
            // create that folder before it can write the file.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "ACEServers.xml");
            Assert.Empty(ACEServers.Load(path).Items);

            veltalinACEServers list = new veltalinACEServers();
            ACEServer srv = new ACEServer { FriendlyName = "local", HostOrIP = "127.0.0.1", IsPreferred = true };
            srv.UserPassword = "secret";
            list.Items.Add(srv);
            ACEServers.Save(list, path);
            // The password must not appear in clear text anywhere in the saved file.
            Assert.DoesNotContain("secret", File.ReadAllText(path));

            veltalinACEServers read = ACEServers.Load(path);
            // Load also makes the list it returns the one that GetServers hands out afterwards.
            Assert.Same(read, ACEServers.GetServers());
            ACEServer back = read.GetServer("local");
            Assert.Equal("127.0.0.1", back.HostOrIP);
            Assert.True(back.IsPreferred);
            Assert.Equal(ACEServers.CurrentVersion, back.Version);
            Assert.Equal("secret", back.UserPassword);
        }

        [Fact]
        public void FileWrittenBeforeVersionOneKeepsItsPassword()
        {
            string path = Path.GetTempFileName();
            // A file with no version information, holding a password already in encrypted form.
            File.WriteAllText(path, "<veltalinACEServers><Server><FriendlyName>old</FriendlyName><UserPassword>"
                + ACEServers.GetEncryptedValue("ADMIN") + "</UserPassword></Server></veltalinACEServers>");
            ACEServer old = ACEServers.Load(path).GetServer("old");
            Assert.Equal("ADMIN", old.UserPassword);

            // Saving the loaded list at the current version and reading it back must still give
            // the same password.
            ACEServers.Save(ACEServers.GetServers(), path);
            Assert.Equal("ADMIN", ACEServers.Load(path).GetServer("old").UserPassword);
        }

        [Fact]
        public void ToolsMenuIsDisabledWhenNoToolIsFound()
        {
            // An empty, freshly made folder, so no external tool can be found there.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string cwd = Directory.GetCurrentDirectory();
            try
            {
                // The current directory is shared by the whole process, which is why the finally
                // block always restores it.
                Directory.SetCurrentDirectory(dir);
                ToolStripMenuItem menu = new ToolStripMenuItem("Tools");
                // SetMenu still returns true when it finds nothing; it only disables the menu.
                Assert.True(new ExternalTools().SetMenu(menu));
                Assert.False(menu.Enabled);
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
        }
    }
}
