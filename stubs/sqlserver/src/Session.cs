// Stand-in for the SQL server of 003_Veltalin: one client connection. It reads each request
// (control block, 64-byte header, body), answers it in the layout 003's client reads, and keeps the
// session's PostgreSQL connection, its transaction and its statements.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Npgsql;
using Veltalin.SqlClient.Common;

namespace Veltalin.SqlServer
{
    internal sealed class Session
    {
        // Request types of netfns (FcClRqTypes) and the procedures that carry them.
        private const int PREPARE = 0, EXECUTE = 1, CLOSE = 6, COMMIT = 11, ABORT = 12, MARK_ABORT = 13,
            EXECDIRECT1 = 25, OPEN1 = 26;

        private readonly Socket m_socket;
        private readonly NetworkStream m_stream;
        private NpgsqlConnection m_pg;
        private NpgsqlTransaction m_transaction;
        private string m_user;
        private string m_database;
        private byte[] m_challenge;
        private readonly Dictionary<long, Statement> m_statements = new Dictionary<long, Statement>();

        public Session(Socket socket)
        {
            m_socket = socket;
            m_stream = new NetworkStream(socket);
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte[] head = ReadExactly(68);
                    if (head == null)
                        break;
                    FcStream hin = new FcStream(head);
                    new FcSqlControlPacket().Read(hin);
                    FcSqlPacketHeader header = new FcSqlPacketHeader();
                    header.Read(hin);
                    byte[] body = ReadExactly(header.MessageLength - 68) ?? new byte[0];
                    if (header.InterfaceName.Trim('\0', ' ').Length == 0)
                        continue;   // the client's cancel: a header alone, with no reply awaited
                    FcStream reply = new FcStream();
                    int status = Dispatch(header.InterfaceName.TrimEnd('\0'), header.ProcedureNumber, body, reply);
                    Send(header, status, reply.ToArray());
                }
            }
            catch (IOException)
            {
                // The client went away.
            }
            finally
            {
                if (m_pg != null)
                    m_pg.Dispose();
                m_socket.Close();
            }
        }

        private byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            int pos = 0;
            while (pos < count)
            {
                int n = m_stream.Read(buffer, pos, count - pos);
                if (n <= 0)
                    return null;
                pos += n;
            }
            return buffer;
        }

        private void Send(FcSqlPacketHeader header, int status, byte[] payload)
        {
            FcStream output = new FcStream();
            new FcSqlControlPacket().Write(output);
            header.MessageLength = 68 + payload.Length;
            header.Status = status;
            header.Write(output);
            output.Write(payload, 0, payload.Length);
            byte[] bytes = output.ToArray();
            m_stream.Write(bytes, 0, bytes.Length);
            m_stream.Flush();
        }

        /// <summary>
        /// Answers one request into reply; returns the header status.
        /// </summary>
        private int Dispatch(string iface, int proc, byte[] body, FcStream reply)
        {
            FcStream input = new FcStream(body);
            if (iface == "netinit" && proc == 2)
                return 0; // FindSvr1: the reply carries nothing
            if (iface == "fcfns")
            {
                if (proc == 1)
                {
                    // A pooled link goes back to the pool: nothing of this use stays.
                    EndTransaction(false);
                    m_statements.Clear();
                    reply.Write(0);
                    return 0;
                }
                reply.Write((int)FcError.JDBC_ERR_NOTSUP); // stored procedure dump and deploy
                return 0;
            }
            if (iface != "netfns")
                return (int)FcError.DSN_INV_INTERFACE;
            if (proc == 1)
                return Attach(input, body, reply);
            if (m_pg == null)
                return (int)FcError.DSN_INV_HDL;

            int type = input.ReadInt32();
            FcTmHdl tm = new FcTmHdl();
            tm.Read(input);
            if (proc == 8)
            {
                SqlCA ca = new SqlCA();
                if (type == COMMIT)
                    ca.Run(() => EndTransaction(true));
                else if (type == ABORT)
                    ca.Run(() => EndTransaction(false));
                if (type == COMMIT || type == ABORT)
                    tm.m_transFlags = 0;
                tm.Write(reply);
                ca.Write(reply);
                reply.Write(ca.Code < 0 ? ca.Code : 0);
                return 0;
            }

            long uid = ((long)input.ReadInt32() << 32) | (uint)input.ReadInt32();
            input.ReadBytes(8); // query timeout and the four host bytes
            string cursor = proc == 7 ? null : input.ReadString();
            input.ReadInt32(); // dynamic flag
            string sql = input.ReadString();
            if (proc != 7 && proc != 4 && proc != 11)
                input.ReadInt32(); // attach id
            Statement stmt;
            m_statements.TryGetValue(uid, out stmt);

            tm.Write(reply);
            SqlCA sqlca = new SqlCA();
            switch (proc)
            {
                case 10:
                    Exec(type, uid, sql, stmt, input, reply, sqlca);
                    break;
                case 6:
                case 7:
                    input.ReadInt32();
                    input.ReadInt32();
                    int capacity = input.ReadInt32();
                    FcStream desc = new FcStream();
                    if (stmt == null)
                        sqlca.Fail((int)FcError.JDBC_ERR_BADSTMT, "Statement not prepared");
                    else
                        sqlca.Run(() => stmt.Describe(desc, proc == 7, capacity));
                    WriteBody(reply, sqlca, desc);
                    break;
                case 5:
                    input.ReadInt32();
                    input.ReadInt32();
                    int n = input.ReadInt32();
                    for (int i = 0; i < n; i++)
                        input.ReadInt32();
                    int wanted = input.ReadInt32();
                    FcStream rows = new FcStream();
                    if (stmt == null || !stmt.IsOpen)
                        sqlca.Fail((int)FcError.JDBC_ERR_NOTOPENED, "Cursor is not open");
                    else
                        sqlca.Run(() => stmt.Fetch(rows, wanted, sqlca));
                    WriteBody(reply, sqlca, rows);
                    break;
                case 4:
                    input.ReadInt32();
                    input.ReadInt32();
                    int kind = input.ReadInt32();
                    int length = input.ReadInt32();
                    int position = input.ReadInt32();
                    string handle = input.ReadString();
                    byte[] data = stmt == null ? null : stmt.LongValue(handle);
                    if (handle.Length == 0)
                    {
                        // The cell of a null long value: its length is -1.
                        reply.Write(0);
                        reply.Write(0);
                        reply.Write(kind);
                        reply.Write(-1);
                        reply.Write(0);
                        break;
                    }
                    if (data == null)
                    {
                        reply.Write(-1);
                        reply.Write(0);
                        sqlca.Fail((int)FcError.RC_SQL_NODATA, "No long data for the handle");
                        break;
                    }
                    int count = Math.Max(0, Math.Min(length, data.Length - position));
                    reply.Write(0);
                    reply.Write(0);
                    reply.Write(kind);
                    reply.Write(data.Length);
                    reply.Write(count);
                    reply.Write(data, position, count);
                    if (count % 4 != 0)
                        reply.SkipBytes(4 - count % 4);
                    break;
                default:
                    // RemSQLSelect, FETCHRID, PutData and the rest are not offered.
                    reply.Write(-1);
                    reply.Write(0);
                    sqlca.Fail((int)FcError.JDBC_ERR_NOTSUP, "Not supported by this server");
                    break;
            }
            sqlca.Write(reply);
            reply.Write(0);
            return 0;
        }

        /// <summary>
        /// A reply body: status and host type, then on success what was written into part.
        /// </summary>
        private static void WriteBody(FcStream reply, SqlCA sqlca, FcStream part)
        {
            reply.Write(sqlca.Code < 0 ? -1 : 0);
            reply.Write(0);
            if (sqlca.Code >= 0)
            {
                byte[] bytes = part.ToArray();
                reply.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// RemAttach: first the salted challenge, then the check of the client's hash against the
        /// password of the user: the user and password of the settings, or a user made by CREATE
        /// USER in the database (admin.sysusers).
        /// </summary>
        private int Attach(FcStream input, byte[] body, FcStream reply)
        {
            if (m_challenge == null)
            {
                m_database = input.ReadString();
                m_user = input.ReadString();
                m_challenge = new byte[68];
                new RNGCryptoServiceProvider().GetBytes(m_challenge);
                m_challenge[0] = 2;         // logon security level
                m_challenge[1] = 8;         // SHA-512
                m_challenge[2] = m_challenge[3] = 0;
                reply.Write(m_challenge, 0, m_challenge.Length);
                return 0;
            }
            byte[] challenge = m_challenge;
            m_challenge = null;
            bool ok = false;
            SqlCA ca = new SqlCA();
            ca.Run(() => ok = OpenDatabase(challenge, body));
            if (ca.Code >= 0 && !ok)
                ca.Fail((int)FcError.VELTALIN_LPWD_ERR, FcSqlException.GetErrorMessage((int)FcError.VELTALIN_LPWD_ERR));
            ca.Write(reply);
            reply.Write(ca.Code);
            return 0;
        }

        /// <summary>
        /// SHA512(SHA512(salt1, password (at most 63 characters)), salt2), as the client computes it.
        /// </summary>
        internal static byte[] LoginHash(byte[] challenge, string password)
        {
            string pw = password.Length >= 64 ? password.Substring(0, 63) : password;
            byte[] pwBytes = Encoding.UTF8.GetBytes(pw);
            byte[] first = new byte[32 + pwBytes.Length];
            Array.Copy(challenge, 4, first, 0, 32);
            Array.Copy(pwBytes, 0, first, 32, pwBytes.Length);
            using (SHA512 sha = SHA512.Create())
            {
                byte[] h1 = sha.ComputeHash(first);
                byte[] second = new byte[96];
                Array.Copy(h1, 0, second, 0, 64);
                Array.Copy(challenge, 36, second, 64, 32);
                return sha.ComputeHash(second);
            }
        }

        /// <summary>
        /// Each server database is the PostgreSQL database of its name, its catalog set up on the
        /// first attach. A user whose hash does not match its password is refused (false) before
        /// anything is made. The user's schema holds its tables; the catalog (admin) is found after
        /// it, before PostgreSQL's own.
        /// </summary>
        private bool OpenDatabase(byte[] challenge, byte[] hash)
        {
            NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder(Program.Settings["PostgreSQL"]);
            if (!string.IsNullOrEmpty(m_database))
                builder.Database = m_database;
            m_pg = new NpgsqlConnection(builder.ConnectionString);
            m_pg.Open();
            Program.SetUp(m_pg);
            string password = Program.Settings["Password"];
            if (!string.Equals(m_user, Program.Settings["User"], StringComparison.OrdinalIgnoreCase))
                using (NpgsqlCommand cmd = new NpgsqlCommand("SELECT password FROM admin.sysusers WHERE name = @name", m_pg))
                {
                    cmd.Parameters.AddWithValue("name", m_user.ToLowerInvariant());
                    password = cmd.ExecuteScalar() as string;
                }
            bool ok = password != null && hash.Length >= 64;
            byte[] expected = ok ? LoginHash(challenge, password) : null;
            for (int i = 0; ok && i < 64; i++)
                ok = hash[i] == expected[i];
            if (!ok)
            {
                m_pg.Dispose();
                m_pg = null;
                return false;
            }
            string schema = "\"" + m_user.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
            using (NpgsqlCommand cmd = new NpgsqlCommand("CREATE SCHEMA IF NOT EXISTS " + schema +
                "; SET search_path TO " + schema + ", admin, pg_catalog; SET admin.user_schema TO '" + schema.Replace("'", "''") + "'", m_pg))
                cmd.ExecuteNonQuery();
            return true;
        }

        private void EndTransaction(bool commit)
        {
            if (m_transaction == null)
                return;
            NpgsqlTransaction tx = m_transaction;
            m_transaction = null;
            if (commit)
                tx.Commit();
            else
                tx.Rollback();
        }

        /// <summary>
        /// A statement runs inside the session's transaction (begun by the first statement after
        /// a commit or rollback) and under a savepoint, so a failed statement undoes only itself.
        /// </summary>
        private void RunInTransaction(Action action)
        {
            if (m_transaction == null)
                m_transaction = m_pg.BeginTransaction();
            Execute("SAVEPOINT fc_statement");
            try
            {
                action();
            }
            catch
            {
                Execute("ROLLBACK TO SAVEPOINT fc_statement");
                throw;
            }
            Execute("RELEASE SAVEPOINT fc_statement");
        }

        /// <summary>
        /// Inside a transaction, work that may fail runs under a savepoint.
        /// </summary>
        private void Guard(Action action)
        {
            if (m_transaction == null)
                action();
            else
                RunInTransaction(action);
        }

        private void Execute(string sql)
        {
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, m_pg, m_transaction))
                cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// RemSQLExec: prepare, execute, open, execute-direct and close.
        /// </summary>
        private void Exec(int type, long uid, string sql, Statement stmt, FcStream input, FcStream reply, SqlCA sqlca)
        {
            List<object> values = Statement.ReadParameters(input);
            if (type == PREPARE || type == EXECDIRECT1)
            {
                stmt = new Statement(m_pg, sql);
                m_statements[uid] = stmt;
            }
            if (stmt == null)
            {
                sqlca.Fail((int)FcError.JDBC_ERR_BADSTMT, "Statement not prepared");
            }
            else if (type == PREPARE)
            {
                sqlca.Run(() => Guard(() => { stmt.Transaction = m_transaction; stmt.Prepare(); }));
            }
            else if (type == OPEN1 && stmt.Executed)
            {
                // A call's result: the client executes it, then opens the rows that run gave.
                stmt.Executed = false;
            }
            else if (type == EXECUTE || type == OPEN1 || type == EXECDIRECT1)
            {
                sqlca.Run(() => RunInTransaction(() =>
                {
                    stmt.Transaction = m_transaction;
                    sqlca.SetErrd(2, stmt.Run(values));
                }));
                stmt.Executed = type == EXECUTE && stmt.IsOpen;
            }
            else if (type == CLOSE)
            {
                stmt.Executed = false;
                stmt.Close();
            }
            else
            {
                sqlca.Fail((int)FcError.JDBC_ERR_NOTSUP, "Not supported by this server");
            }
            reply.Write(sqlca.Code < 0 ? sqlca.Code : 0);
            reply.Write(0);
            if (sqlca.Code >= 0)
            {
                reply.Write(0); // no output parameters
                reply.Write(0);
            }
        }
    }
}
