/*
 * Three checks that the TorraTra conversions keep their values. An IFIL_STRUCT with two indexes is
 * marshalled to a native block and read back field by field. A hand-built DODA buffer is parsed
 * into its entries. The server's time text is parsed back into the local time it encodes. The
 * first two tests work on pinned or native memory, so they run unsafe code and keep that memory
 * alive until the reads are done.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using TorraTra.Isam;
using TorraTra.ServerMonitor;
using Xunit;

namespace Tests.TorraTra
{
    public class ConversionTests
    {
        [Fact]
        public unsafe void IfilRoundTripsThroughTheNativeBlock()
        {
            // The second index reuses segs[0], so both indexes share one segment description,
            // while the first carries both segments.
            List<ISEG_STRUCT> segs = new List<ISEG_STRUCT> { new ISEG_STRUCT(0, 4, SEG_MODE.INTSEG_), new ISEG_STRUCT(10, 20, SEG_MODE.REGSEG_) };
            List<IIDX_STRUCT> ix = new List<IIDX_STRUCT>
            {
                new IIDX_STRUCT(24, KEY_TYPE.LEADPAD_, 1, 0, 0, 2, segs, "custkey", "cust.idx"),
                new IIDX_STRUCT(4, KEY_TYPE.FIXED_, 0, 0, 0, 1, new List<ISEG_STRUCT> { segs[0] }, "custid", ""),
            };
            // The file mode combines two flags so the round trip must keep both bits, and the
            // index count (2) matches the two entries of ix.
            IFIL_STRUCT ifil = new IFIL_STRUCT("data/cust", -1, 128, 4096, FILE_MODE.SHARED | FILE_MODE.TRNLOG, 2, 8192,
                FILE_MODE.SHARED, ix, "first", "last");
            // tfilno is set after construction, so the assert below shows that the round trip
            // carries this field as well.
            ifil.tfilno = 7;

            IFIL_STRUCT back;
            using (mVeltalin.NativeBlocks nb = new mVeltalin.NativeBlocks())
            {
                // FromNative reads the block while nb is still in scope, so the memory that
                // ToNative placed in it is read before nb is disposed.
                back = mVeltalin.FromNative(mVeltalin.ToNative(ifil, nb));
            }

            Assert.Equal("data/cust", back.pfilnam);
            Assert.Equal(-1, back.dfilno);
            Assert.Equal(128, back.dreclen);
            Assert.Equal(4096, back.dxtdsiz);
            Assert.Equal(FILE_MODE.SHARED | FILE_MODE.TRNLOG, back.dfilmod);
            Assert.Equal(8192, back.ixtdsiz);
            Assert.Equal(7, back.tfilno);
            Assert.Equal("first", back.rfstfld);
            Assert.Equal("last", back.rlstfld);
            Assert.Equal(2, back.ix.Count);
            Assert.Equal("custkey", back.ix[0].ridxnam);
            Assert.Equal("cust.idx", back.ix[0].aidxnam);
            Assert.Equal(KEY_TYPE.LEADPAD_, back.ix[0].ikeytyp);
            Assert.Equal(2, back.ix[0].seg.Count);
            Assert.Equal(10, back.ix[0].seg[1].soffset);
            Assert.Equal(20, back.ix[0].seg[1].slength);
            // An empty alternate index name has to come back as an empty string, not null.
            Assert.Equal("", back.ix[1].aidxnam);
            Assert.Single(back.ix[1].seg);
        }

        [Fact]
        public unsafe void DodaEntriesEndWhereTheNamesBegin()
        {
            // Two DATOBJ entries of 48 bytes, then their names; the space after the names would
            // read as more entries if the names did not mark the end.
            byte[] buffer = new byte[4 * 48];
            // The buffer is pinned so that the raw pointers written into it stay valid while
            // ParseDoda reads them.
            GCHandle h = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                // Each 48-byte entry holds an 8-byte name pointer at 0, an 8-byte address at 8, a
                // 2-byte type at 16 and a 2-byte length at 18, so the offsets assume 64-bit
                // pointers.
                byte* p = (byte*)h.AddrOfPinnedObject();
                byte[] names = Encoding.ASCII.GetBytes("id\0name\0");
                // The names start at 96, just after the two entries: "id\0" fills 96 to 98, so
                // "name" starts at 99, the address the second entry points to.
                Marshal.Copy(names, 0, (IntPtr)(p + 96), names.Length);
                *(byte**)p = p + 96;
                *(long*)(p + 8) = 0;
                *(ushort*)(p + 16) = (ushort)FIELD_TYPE.INT4;
                *(ushort*)(p + 18) = 4;
                *(byte**)(p + 48) = p + 99;
                *(long*)(p + 56) = 4;
                *(ushort*)(p + 64) = (ushort)FIELD_TYPE.FSTRING;
                *(ushort*)(p + 66) = 30;

                List<DATOBJ_STRUCT> doda = mVeltalin.ParseDoda(buffer);

                Assert.Equal(2, doda.Count);
                Assert.Equal("id", doda[0].fsymb);
                // The entry was written with the native type INT4, so the parse maps it to
                // FLD_INTEGER.
                Assert.Equal(FIELD_TYPE.FLD_INTEGER, doda[0].ftype);
                Assert.Equal("name", doda[1].fsymb);
                Assert.Equal(4, doda[1].fadr);
                Assert.Equal(30, doda[1].flen);
            }
            finally
            {
                h.Free();
            }
        }

        [Fact]
        public void ServerTimeReadsBackInTheUsersFormat()
        {
            // ServerCounters.GetUserInfo parses this text with "ddd MMM dd HH:mm:ss yyyy".
            int ticks = 1210255317;
            // Trim strips any whitespace or line end around the text, which ParseExact would
            // otherwise reject.
            string text = ctmon.DateFromTicks(ticks).Trim();
            // The en-US culture fixes the English day and month abbreviations that the pattern
            // expects.
            DateTime t = DateTime.ParseExact(text, "ddd MMM dd HH:mm:ss yyyy", new CultureInfo("en-US"));
            // The expected value adds the seconds to the 1970 UTC epoch and converts to local
            // time, so the test holds in any time zone.
            Assert.Equal(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(ticks).ToLocalTime(), t);
        }
    }
}
