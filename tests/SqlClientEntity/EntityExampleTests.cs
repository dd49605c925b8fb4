/*
 * Runs the built entity example under mono against the fixture's server and compares everything it
 * prints with a fixed transcript. The program gets its executable path from the example's build
 * output under EntityModel.Root and gets the server's connection string as its only argument. The
 * test passes only when the process exits with code 0 and its output matches line for line.
 */
using System.Diagnostics;
using System.IO;
using Tests.SqlClient;
using Xunit;

namespace Tests.SqlClientEntity
{
    /// <summary>
    /// The example's job: its entity model inserted, queried, updated and deleted through
    /// System.Data.Entity with 003's provider, against the SQL server stand-in.
    /// </summary>
    [Collection("SqlServer")]
    public class EntityExampleTests
    {
        /// <summary>
        /// Shared server fixture from the "SqlServer" collection; it supplies the connection string
        /// passed to the example.
        /// </summary>
        private readonly SqlServerFixture m_server;

        public EntityExampleTests(SqlServerFixture server)
        {
            m_server = server;
        }

        [Fact]
        public void ExampleInsertsQueriesUpdatesAndDeletesItsEntities()
        {
            string exe = Path.Combine(EntityModel.Root, "examples", "EntityExample", "bin", "Debug", "EntityExample.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + m_server.ConnectionString() + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            string output;
            using (Process example = Process.Start(info))
            {
                // Standard error is drained asynchronously while standard output is read to its
                // end on this thread. If both pipes were read synchronously, a full error buffer
                // could block the child and hang ReadToEnd.
                example.ErrorDataReceived += (s, e) => { };
                example.BeginErrorReadLine();
                output = example.StandardOutput.ReadToEnd();
                example.WaitForExit();
                Assert.Equal(0, example.ExitCode);
            }
            // Carriage returns are stripped so the comparison holds whatever line ending the
            // runtime writes. The trailing empty element makes the joined text end in a newline,
            // as the example's last line does.
            Assert.Equal(string.Join("\n", "inserted: 6", "order 10 placed (by the server): True", "in Lyon: Ada", "in Lyon: Cleo",
                "orders of Ada: 2, 19.75", "orders of Cleo: 1, 30", "second customer: Bert", "updated and deleted: 2",
                "Bert lives in Linz", "orders left: 2", ""), output.Replace("\r", ""));
        }
    }
}
