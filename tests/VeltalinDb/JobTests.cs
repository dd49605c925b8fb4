/*
 * Drives the VeltalinDb object API through a full table lifecycle: session logon, database create
 * and connect, table definition, create, open, record write and a walk. A second test checks that
 * the engine's end answers turn table, resource and batch listings into false, and that an unknown
 * field name raises CTException. The calls follow the API's order: a session is logged on before a
 * database connects, and a table is defined before it is created and opened.
 */
using System.IO;
using System.Text;
using TorraTra.VeltalinDb;
using Xunit;

namespace Tests.VeltalinDb
{
    /// <summary>
    /// The object API's jobs through the engine stand-in, which keeps nothing and finds nothing.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void ATableIsDefinedCreatedOpenedWrittenAndWalked()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            CTSession session = new CTSession(SESSION_TYPE.CTDB_SESSION);
            session.Logon("local", "ADMIN", "ADMIN");
            CTDatabase db = new CTDatabase(session);
            db.Create("shop", dir);
            // Connect comes after Create, since the database must exist before the session can
            // attach to it.
            db.Connect("shop");

            CTTable table = new CTTable(db);
            table.AddField("name", FIELD_TYPE.FSTRING, 32);
            // The index is added first, and the segment then names it and the field "name" it is
            // built on.
            table.AddIndex("byname", KEY_TYPE.FIXED_INDEX, false, false);
            table.AddSegment("byname", "name", SEG_MODE.SCHSEG_SEG);
            table.SetPath(dir);
            table.Create("customers", CREATE_MODE.NORMAL_CREATE);
            table.Open("customers", OPEN_MODE.NORMAL_OPEN);

            CTRecord record = new CTRecord(table);
            record.Clear();
            // Field 0 is "name", the only field the table defines.
            record.SetFieldAsString(0, "Ann");
            record.Write();
            // The engine answers "not found" (101) for an empty walk: First ends it with false.
            Assert.False(record.First());
            // Teardown runs in reverse order of setup: record, table, database, then session.
            record.Dispose();

            table.Close();
            table.Dispose();
            db.Disconnect();
            db.Dispose();
            session.Logout();
            session.Dispose();
        }

        [Fact]
        public void TheEnginesEndAnswersEndTheListsAndAnUnknownFieldThrows()
        {
            CTSession session = new CTSession(SESSION_TYPE.CTDB_SESSION);
            session.Logon("local", "ADMIN", "ADMIN");
            CTDatabase db = new CTDatabase(session);
            db.Connect("shop");
            // The two StringBuilders receive the table's name and path, and false means the engine
            // reported no table.
            Assert.False(db.FirstTable(new StringBuilder(128), new StringBuilder(256)));

            CTTable table = new CTTable(db);
            table.Open("customers", OPEN_MODE.NORMAL_OPEN);
            Assert.False(new CTResource(table).First(false));

            CTRecord record = new CTRecord(table);
            record.SetBatch(BATCH_MODE.GET);
            // After SetBatch(GET), NextInBatch returns false once the batch has no rows.
            Assert.False(record.NextInBatch());
            CTException e = Assert.Throws<CTException>(() => record.GetFieldByName("nosuchfield"));
            // The exception carries the NOSUCHFIELD code, which GetErrorCode exposes as an int.
            Assert.Equal((int)CTDBRET.NOSUCHFIELD, e.GetErrorCode());
        }
    }
}
