/*
 * Runs the session, file and server-monitor jobs end to end against an engine that returns empty
 * results. A file is opened, its header, IFIL and DODA are read, and its record walk ends at once.
 * Field values are packed into a record buffer at their offsets and formatted back. A system
 * snapshot of the server counters is taken. Each session is closed in a finally block, and the
 * temporary folder is deleted after that.
 */
using System.Collections.Generic;
using System.IO;
using TorraTra.Isam;
using TorraTra.ServerMonitor;
using Xunit;

namespace Tests.TorraTra
{
    /// <summary>
    /// The jobs of 008 and 010 through the engine stand-in, which holds no file, record or user.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// The engine returns this code when a read finds no record.
        /// </summary>
        const int INOT_ERR = 101;

        [Fact]
        public void SessionOpensAFileReadsItsHeaderAndWalksItsRecords()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // The log path ends in a separator and is set before the session is created.
            VeltalinSession.SetLogFilesPath(dir + Path.DirectorySeparatorChar, LOG_MODE.TEMPORARY);
            VeltalinSession session = new VeltalinSession("i7jobs");
            try
            {
                session.SetTempPath(dir);
                VeltalinFile file = session.AllocateVeltalinFile(Path.Combine(dir, "cust.dat"), true);
                file.OpenFile(FILE_MODE.SHARED | FILE_MODE.READFIL);
                Assert.True(file.IsOpen);

                HEADER_STRUCT header = file.GetHeader(0);
                Assert.Equal(0, header.numrec1);
                Assert.Empty(file.GetIfil().ix);
                Assert.Empty(file.GetDodaArray());

                byte[] record = new byte[64];
                // With no records, FirstRecord returns INOT_ERR instead of filling the buffer.
                Assert.Equal(INOT_ERR, file.FirstRecord(record));
                Assert.Equal(0, file.GetNumberOfRecords());

                file.CloseFile();
                Assert.False(file.IsOpen);
            }
            finally
            {
                session.Close();
                // The folder is deleted only after session.Close, which runs after the log files
                // were placed there.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void RecordFieldsAreWrittenAndReadAtTheirPlaces()
        {
            VeltalinSession session = new VeltalinSession("i7fields");
            try
            {
                VeltalinFile file = session.AllocateVeltalinFile(Path.Combine(Path.GetTempPath(), "fields.dat"));
                file.OpenFile(FILE_MODE.SHARED);
                List<DATOBJ_STRUCT> doda = new List<DATOBJ_STRUCT>
                {
                    new DATOBJ_STRUCT("id", FIELD_TYPE.FLD_INTEGER, 4),
                    new DATOBJ_STRUCT("name", FIELD_TYPE.FLD_CHAR, 10),
                    new DATOBJ_STRUCT("ok", FIELD_TYPE.FLD_LOGICAL, 1),
                    new DATOBJ_STRUCT("amount", FIELD_TYPE.FLD_FLOAT64, 8),
                };
                doda[0].data = 42;
                doda[1].data = "abc";
                doda[2].data = true;
                doda[3].data = 2.5;
                byte[] record = new byte[64];

                // A fixed field takes its whole length, so the text is padded to 10 bytes.
                Assert.Equal(23, file.FillBuffer(record, doda));
                // The name field occupies bytes 4 to 13, so byte 7 (just after "abc") must hold
                // zero padding.
                Assert.Equal(0, record[4 + 3]);
                // The logical field follows the 10-byte name at offset 14, and true is stored
                // there as 1.
                Assert.Equal(1, record[14]);

                // FillDodaFormatted reads each field back from the record and sets its
                // formattedValue, so the bool prints as "True".
                file.FillDodaFormatted(doda, record);
                Assert.Equal("42", doda[0].formattedValue);
                Assert.Equal("abc", doda[1].formattedValue);
                Assert.Equal("True", doda[2].formattedValue);
                // The float field's data stays a double after formatting, so the cast recovers 2.5
                // unchanged.
                Assert.Equal(2.5, (double)doda[3].data);
                file.CloseFile();
            }
            finally
            {
                session.Close();
            }
        }

        [Fact]
        public void SystemCountersUpdateFromTheServersSnapshot()
        {
            global::TorraTra.ServerCounters.ServerCounters counters =
                new global::TorraTra.ServerCounters.ServerCounters(global::TorraTra.ServerCounters.ServerCounters.COUNTERS_TYPE.SYSTEM_SNAPSHOT);
            Assert.True(counters.IsServerActive());
            // Update fills Counters from the snapshot, so counter lookups such as sct_dbhit come
            // after it.
            counters.Update();
            Assert.Equal(0, counters.Counters["sct_dbhit"].Value);
            Assert.Empty(counters.GetUsersTaskId());
            // Asking for user 1 when no users exist still returns a structure, with a zero task
            // id.
            Assert.Equal(0, ctmon.UserInfo(1).utaskid);
        }
    }
}
