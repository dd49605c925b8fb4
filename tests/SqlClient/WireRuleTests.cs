/*
 * Checks the byte-level rules the client applies without a server: how FcStream writes numbers and
 * strings, how NUMERIC values, dates and times are packed, how connection-string synonyms map, and
 * how the logon answer is hashed. Written runs a writer on an empty stream and returns its bytes.
 * Reads parse those bytes back and must restore each value. The logon test swaps in
 * ChallengeNetwork, which serves a fixed challenge and captures what RemAttach sends.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using Veltalin.Data.SqlClient;
using Veltalin.SqlClient;
using Veltalin.SqlClient.Common;
using Xunit;

namespace Tests.SqlClient
{
    /// <summary>
    /// Rules the wire client computes itself: the stream's encoding, NUMERIC, dates and times,
    /// the connection string and the logon hash.
    /// </summary>
    public class WireRuleTests
    {
        private static byte[] Written(Action<FcStream> write)
        {
            FcStream s = new FcStream();
            write(s);
            return s.ToArray();
        }

        [Fact]
        public void ValuesAreBigEndianAndStringsPaddedToFourBytes()
        {
            // 258 is 0x102, written big-endian in four bytes.
            Assert.Equal(new byte[] { 0, 0, 1, 2 }, Written(s => s.Write(258)));
            // A short also takes four bytes, so -2 appears sign-extended as FF FF FF FE.
            Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFE }, Written(s => s.Write((short)-2)));
            // 1.5 in IEEE single and double precision, most significant byte first.
            Assert.Equal(new byte[] { 0x3F, 0xC0, 0, 0 }, Written(s => s.Write(1.5f)));
            Assert.Equal(new byte[] { 0x3F, 0xF8, 0, 0, 0, 0, 0, 0 }, Written(s => s.Write(1.5)));
            byte[] str = Written(s => s.Write("abcde"));
            // A 4-byte length of 5, the five characters, then three zero bytes to reach 12, a
            // multiple of four.
            Assert.Equal(new byte[] { 0, 0, 0, 5, (byte)'a', (byte)'b', (byte)'c', (byte)'d', (byte)'e', 0, 0, 0 }, str);
            Assert.Equal(8, Written(s => s.Write("abcd")).Length);

            FcStream input = new FcStream(Written(s => { s.Write("abcde"); s.Write((short)7); s.Write(-1.25); }));
            Assert.Equal("abcde", FcSqlPacket.ReadString(input));
            // The position is 12 after the string, so ReadString also consumed the padding. The
            // short then reads from the next four-byte word.
            Assert.Equal(12, input.Position);
            Assert.Equal(7, input.ReadInt16());
            Assert.Equal(-1.25, input.ReadDouble());

            // BIGINT goes low word first.
            byte[] big = Written(s => new FcValue(0x100000002L, FcSqlType.BigInt).Write(s));
            // 0x100000002 splits into low word 2 and high word 1, and the low word is written
            // first.
            Assert.Equal(new byte[] { 0, 0, 0, 2, 0, 0, 0, 1 }, big);
            FcValue back = new FcValue();
            back.Read(new FcStream(big), FcSqlType.BigInt);
            Assert.Equal(0x100000002L, back.GetLong());
        }

        /// <summary>
        /// Writes the string as NUMERIC, reads back its digit bytes and length, and converts them
        /// to a string again.
        /// </summary>
        private static string NumericRoundTrip(string value, out byte[] wire)
        {
            wire = Written(s => FcSqlPacket.WriteNum(value, s));
            int length;
            sbyte[] digits = FcSqlPacket.ReadNum(new FcStream(wire), out length);
            return FcSqlPacket.ConvNumToString(digits, length, -1);
        }

        [Fact]
        public void NumericIsBase100WithBiasedExponent()
        {
            byte[] wire;
            Assert.Equal("123.45", NumericRoundTrip("123.45", out wire));
            // The length word 4 counts the exponent byte plus the base-100 digits 1, 23 and 45.
            Assert.Equal(new byte[] { 0, 0, 0, 4, 0xC2, 1, 23, 45 }, wire);
            NumericRoundTrip("0", out wire);
            // Zero has a length of 2, so two zero bytes pad it to a four-byte boundary.
            Assert.Equal(new byte[] { 0, 0, 0, 2, 0xC1, 0, 0, 0 }, wire);
            Assert.Equal("-123.45", NumericRoundTrip("-123.45", out wire));
            Assert.Equal(0, wire.Length % 4);
            Assert.Equal("0.0007", NumericRoundTrip("0.0007", out wire));
            Assert.Equal("-5", NumericRoundTrip("-5", out wire));
            Assert.Equal("98765432109876543210.5", NumericRoundTrip("98765432109876543210.5", out wire));
            // Exponent notation is accepted on input and comes back written out.
            Assert.Equal("0.0015", NumericRoundTrip("1.5E-3", out wire));
        }

        [Fact]
        public void DatesAndTimesArePackedIntoInts()
        {
            DateTime date = new DateTime(2024, 2, 29);
            byte[] wire = Written(s => new FcValue(date, FcSqlType.Date).Write(s));
            // A date is one int: 2024 × 65536 + 2 × 256 + 29 = 132645405. The year sits in the
            // high half, the month and day in the low bytes.
            Assert.Equal(Written(s => s.Write(2024 * 65536 + 2 * 256 + 29)), wire);

            TimeSpan time = new TimeSpan(0, 13, 14, 15, 120);
            wire = Written(s => new FcValue(time, FcSqlType.Time).Write(s));
            // A time is two ints: the milliseconds 120, then 15 × 65536 + 14 × 256 + 13 = 986637,
            // holding seconds, minutes and hours from high to low.
            Assert.Equal(Written(s => { s.Write(120); s.Write(15 * 65536 + 14 * 256 + 13); }), wire);
            FcValue t = new FcValue();
            t.Read(new FcStream(wire), FcSqlType.Time);
            Assert.Equal(time, t.GetTime());

            DateTime stamp = new DateTime(2023, 12, 31, 23, 59, 58, 250);
            wire = Written(s => new FcValue(stamp, FcSqlType.TimeStamp).Write(s));
            // A timestamp takes three four-byte words and must come back with its milliseconds.
            Assert.Equal(12, wire.Length);
            FcValue ts = new FcValue();
            ts.Read(new FcStream(wire), FcSqlType.TimeStamp);
            Assert.Equal(stamp, ts.GetTimeStamp());
        }

        [Fact]
        public void ConnectionStringKeysHaveSynonyms()
        {
            // server, uid, pwd and port are accepted as synonyms for Data Source, User ID,
            // Password and Port.
            VeltalinSqlConnectionStringBuilder b = new VeltalinSqlConnectionStringBuilder("server=db1;uid=joe;pwd=secret;port=7000");
            Assert.Equal("db1", b["Data Source"]);
            Assert.Equal("joe", b["User ID"]);
            Assert.Equal("secret", b.Password);
            Assert.Equal(7000, b.Port);
            Assert.Equal(IsolationLevel.Serializable, new VeltalinSqlConnectionStringBuilder("Isolation Level=Serializable").IsolationLevel);
        }

        /// <summary>
        /// Answers RemAttach like a server: the 68-byte challenge, then takes the client's answer.
        /// </summary>
        private sealed class ChallengeNetwork : FcSqlNetwork
        {
            /// <summary>
            /// Challenge is served to the first request, and Answer captures the next packet the
            /// client sends.
            /// </summary>
            public byte[] Challenge;
            public byte[] Answer;

            public void Rsvp(FcSqlPacket send, FcSqlPacket receive)
            {
                // Until an answer is captured, any packet other than the 71-byte logon answer gets
                // the challenge. A 71-byte packet, or any packet after the capture, is recorded
                // and gets a success reply.
                if (Answer == null && Challenge != null && send.GetPacketData().Length != 71)
                {
                    receive.SetPacketData(Challenge);
                    return;
                }
                Answer = send.GetPacketData();
                FcStream reply = new FcStream();
                // All counts and codes are zero and all strings empty, so RemAttach reads the
                // reply as a successful logon.
                reply.Write(0);                         // sqlcode
                for (int i = 0; i < 8; i++)
                    reply.Write(0);
                reply.Write("");
                reply.Write(0);
                reply.Write(0);
                reply.Write("");
                reply.Write("");
                reply.Write(0);                         // status
                receive.SetPacketData(reply.ToArray());
            }

            /// <summary>
            /// The other interface members do nothing, because the logon only goes through Rsvp.
            /// </summary>
            public void SetProcedureNumber(int ProcedureNumber) { }
            public void SetInterfaceName(string InterfaceName) { }
            public void Listen(bool isblocking) { }
            public void SetInterfaceID(int InterfaceID) { }
            public void Cancel() { }
            public int GetDsnHdl() { return 0; }
            public void Close() { }
            public void SetInputCaching(bool cacheInput) { }
            public void SslHandshake(string targetHost, int level) { }
        }

        /// <summary>
        /// Logs on as admin to database "db" through the given network. The returned status Value
        /// is 0 on success.
        /// </summary>
        private static FcStatus Attach(ChallengeNetwork net, string password, FcSqlCA ca)
        {
            FcStatus status = new FcStatus();
            new FcNetFnsCS(net).RemAttach("db", "admin", password, "", ca, status);
            return status;
        }

        /// <summary>
        /// Concatenates the parts in order and hashes the whole once.
        /// </summary>
        private static byte[] Sha512(params byte[][] parts)
        {
            using (SHA512 sha = SHA512.Create())
            {
                byte[] all = new byte[0];
                foreach (byte[] p in parts)
                {
                    int n = all.Length;
                    Array.Resize(ref all, n + p.Length);
                    Array.Copy(p, 0, all, n, p.Length);
                }
                return sha.ComputeHash(all);
            }
        }

        [Fact]
        public void LogonAnswersTheSaltedSha512Challenge()
        {
            // The pattern i × 7, wrapping at 256, makes the salts predictable. Bytes 0 and 1 are
            // then set to 2 and 8.
            byte[] challenge = new byte[68];
            for (int i = 0; i < 68; i++)
                challenge[i] = (byte)(i * 7);
            challenge[0] = 2;
            challenge[1] = 8;
            byte[] salt1 = new byte[32], salt2 = new byte[32];
            // salt1 is challenge bytes 4 to 35, and salt2 is bytes 36 to 67.
            Array.Copy(challenge, 4, salt1, 0, 32);
            Array.Copy(challenge, 36, salt2, 0, 32);

            ChallengeNetwork net = new ChallengeNetwork { Challenge = challenge };
            FcSqlCA ca = new FcSqlCA();
            Assert.Equal(0, Attach(net, "ADMIN", ca).Value);
            Assert.Equal(71, net.Answer.Length);
            // The first 64 bytes of the answer must be SHA-512 over salt2 appended to SHA-512 of
            // salt1 followed by the UTF-8 password.
            byte[] expected = Sha512(Sha512(salt1, Encoding.UTF8.GetBytes("ADMIN")), salt2);
            Assert.Equal(expected, SubArray(net.Answer, 0, 64));
            Assert.Equal(new byte[] { 0x01, 0x01, 0xFB, 0x44, 11, 5, 1 }, SubArray(net.Answer, 64, 7));

            // Only the first 63 characters of a long password count.
            string longPw = new string('p', 63);
            net = new ChallengeNetwork { Challenge = challenge };
            // The client is given 66 characters, but the expected hash uses only the first 63.
            Attach(net, longPw + "xyz", new FcSqlCA());
            Assert.Equal(Sha512(Sha512(salt1, Encoding.UTF8.GetBytes(longPw)), salt2), SubArray(net.Answer, 0, 64));

            // A password with multi-byte characters hashes its whole UTF-8 encoding.
            net = new ChallengeNetwork { Challenge = challenge };
            // "ä" is two bytes in UTF-8, so the inner hash covers five password bytes.
            Attach(net, "p\u00e4ss", new FcSqlCA());
            Assert.Equal(Sha512(Sha512(salt1, Encoding.UTF8.GetBytes("p\u00e4ss")), salt2), SubArray(net.Answer, 0, 64));

            // MD5 flag: the password's MD5 takes its place in the first layer.
            challenge[1] = 16;
            net = new ChallengeNetwork { Challenge = challenge };
            Attach(net, "ADMIN", new FcSqlCA());
            byte[] md5 = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("ADMIN"));
            Assert.Equal(Sha512(Sha512(salt1, md5), salt2), SubArray(net.Answer, 0, 64));

            // Another logon level is refused before anything is sent.
            challenge[0] = 1;
            net = new ChallengeNetwork { Challenge = challenge };
            ca = new FcSqlCA();
            Assert.Equal(-17959, Attach(net, "ADMIN", ca).Value);
            Assert.Null(net.Answer);
        }

        /// <summary>
        /// Copies length bytes starting at start into a new array.
        /// </summary>
        private static byte[] SubArray(byte[] a, int start, int length)
        {
            byte[] r = new byte[length];
            Array.Copy(a, start, r, 0, length);
            return r;
        }
    }
}
