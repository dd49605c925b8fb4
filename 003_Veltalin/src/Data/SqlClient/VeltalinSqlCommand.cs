/*
 * Runs SQL text or a stored procedure through a server statement that is prepared once and cached,
 * behind the ADO.NET DbCommand contract. Every execution path first calls Prepare, which reuses
 * the cached FcPreparedStatement while the generated text is unchanged. BindParameters then
 * matches each marker to a parameter and sets its value, the statement runs, output values are
 * copied back, and the work is committed when the connection has no active transaction.
 * m_statement and m_preparedText are the shared cache; Unprepare clears both when the connection
 * changes or the command is disposed. The execution methods rethrow driver FcSqlException errors
 * as VeltalinSqlException with the same message.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using Veltalin.SqlClient;
using Veltalin.SqlClient.Common;

namespace Veltalin.Data.SqlClient
{
    /// <summary>
    /// A SQL statement or stored procedure to run against the server. The statement is prepared on
    /// the server once per text (Prepare, or the first execution); its parameter markers ('?' or
    /// ':name') are bound from Parameters, by name where the server names them, else by position.
    /// Outside an explicit transaction every statement is committed when it completes (for a
    /// reader, when the reader is closed).
    /// </summary>
    [System.ComponentModel.DesignerCategory("Code")]
    public sealed class VeltalinSqlCommand : DbCommand, ICloneable
    {
        /// <summary>
        /// May be null until assigned; Prepare calls CheckConnection, so every execution needs it
        /// set and open.
        /// </summary>
        private VeltalinSqlConnection m_connection;
        private VeltalinSqlTransaction m_transaction;
        /// <summary>
        /// Created once per command and never replaced; Clone fills the copy with cloned items
        /// instead of sharing this collection.
        /// </summary>
        private VeltalinSqlParameterCollection m_parameters = new VeltalinSqlParameterCollection();
        /// <summary>
        /// Never null, because the setter maps null to an empty string, so GetStatementText and the
        /// prepared-text comparison need no null checks.
        /// </summary>
        private string m_commandText = "";
        private CommandType m_commandType = CommandType.Text;
        /// <summary>
        /// Passed to the driver only when Prepare creates a statement, so a change takes effect
        /// once the text changes or the statement is dropped.
        /// </summary>
        private int m_commandTimeout = 30;
        private UpdateRowSource m_updatedRowSource = UpdateRowSource.Both;
        private bool m_designTimeVisible = true;
        /// <summary>
        /// The cached server statement; null means nothing is prepared, and m_preparedText is then
        /// null as well.
        /// </summary>
        private FcPreparedStatement m_statement;
        /// <summary>
        /// The exact text m_statement was built from; Prepare compares it with the current text to
        /// decide whether the cached statement can be reused.
        /// </summary>
        private string m_preparedText;
        private int m_recordsAffected = -1;

        public VeltalinSqlCommand()
        {
        }

        public VeltalinSqlCommand(string cmdText)
        {
            CommandText = cmdText;
        }

        public VeltalinSqlCommand(string cmdText, VeltalinSqlConnection connection)
        {
            CommandText = cmdText;
            // Assigned to the field, not through the Connection setter, since nothing has been
            // prepared yet that would need dropping.
            m_connection = connection;
        }

        public VeltalinSqlCommand(string cmdText, VeltalinSqlConnection connection, VeltalinSqlTransaction transaction)
            : this(cmdText, connection)
        {
            m_transaction = transaction;
        }

        #region properties
        public override string CommandText
        {
            get { return m_commandText; }
            set { m_commandText = value ?? ""; }
        }

        public override int CommandTimeout
        {
            get { return m_commandTimeout; }
            set { m_commandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return m_commandType; }
            set { m_commandType = value; }
        }

        public new VeltalinSqlConnection Connection
        {
            get { return m_connection; }
            set
            {
                // A different connection drops the prepared statement, which was created on the
                // old connection; assigning the same connection keeps it.
                if (m_connection != value)
                    Unprepare();
                m_connection = value;
            }
        }

        protected override DbConnection DbConnection
        {
            get { return m_connection; }
            // Goes through the Connection setter so the statement is dropped too; a DbConnection
            // of another type fails the cast.
            set { Connection = (VeltalinSqlConnection)value; }
        }

        public new VeltalinSqlParameterCollection Parameters
        {
            get { return m_parameters; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return m_parameters; }
        }

        public new VeltalinSqlTransaction Transaction
        {
            get { return m_transaction; }
            // Stored only; CommitImplicit decides from the connection's ActiveTransaction, not
            // from this field.
            set { m_transaction = value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return m_transaction; }
            set { m_transaction = (VeltalinSqlTransaction)value; }
        }

        [Browsable(false)]
        public override bool DesignTimeVisible
        {
            get { return m_designTimeVisible; }
            set { m_designTimeVisible = value; }
        }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return m_updatedRowSource; }
            set { m_updatedRowSource = value; }
        }

        /// <summary>
        /// Rows changed by the last execution; -1 before any, or for a query.
        /// </summary>
        [Browsable(false)]
        public int RecordsAffected
        {
            get { return m_recordsAffected; }
        }

        /// <summary>
        /// The number of parameter markers of the prepared statement (0 before Prepare).
        /// </summary>
        [Browsable(false)]
        public int NeededParameters
        {
            get { return m_statement == null ? 0 : m_statement.GetNparams(); }
        }
        #endregion

        /// <summary>
        /// The text sent to the server: a stored procedure becomes a call with one marker per
        /// parameter that is not the return value.
        /// </summary>
        private string GetStatementText()
        {
            if (m_commandType != CommandType.StoredProcedure)
                return m_commandText;
            // Example: stored procedure add_item with parameters id and qty (Input) and ret
            // (ReturnValue) gives "call add_item(?, ?)".
            System.Text.StringBuilder sql = new System.Text.StringBuilder("call " + m_commandText + "(");
            int n = 0;
            foreach (VeltalinSqlParameter p in m_parameters)
            {
                if (p.Direction == ParameterDirection.ReturnValue)
                    continue;
                // n++ == 0 is true only for the first marker, which gets no leading comma.
                sql.Append(n++ == 0 ? "?" : ", ?");
            }
            return sql.Append(")").ToString();
        }

        private void CheckConnection()
        {
            if (m_connection == null || m_connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");
        }

        public override void Prepare()
        {
            CheckConnection();
            // Rebuilt on every call so a change of CommandText, CommandType or, for a procedure,
            // of the parameter list forces a new preparation.
            string text = GetStatementText();
            if (m_statement != null && m_preparedText == text)
                return;
            // The old statement is closed before the new one is created, so at most one is held
            // per command.
            Unprepare();
            try
            {
                m_statement = new FcPreparedStatement(m_connection.Connection, text, m_connection.FetchSize, m_commandTimeout);
                // Set only after the constructor succeeds, so a failed preparation leaves both
                // cache fields null.
                m_preparedText = text;
            }
            catch (FcSqlException e)
            {
                throw new VeltalinSqlException(e.Message, e);
            }
        }

        private void Unprepare()
        {
            if (m_statement != null)
            {
                try
                {
                    // The statement is closed on the server only over an open connection;
                    // otherwise the reference is just dropped.
                    if (m_connection != null && m_connection.State == ConnectionState.Open)
                        m_statement.Close();
                }
                catch (FcSqlException)
                {
                    // The statement is dropped either way.
                }
            }
            m_statement = null;
            m_preparedText = null;
        }

        /// <summary>
        /// Fills Parameters from the prepared statement's markers: name, type and direction as the
        /// server describes them. Parameters already there are replaced.
        /// </summary>
        public void AutoAddParameters()
        {
            // Prepare runs first because the metadata comes from the server statement; it throws
            // when the connection is not open.
            Prepare();
            // Cleared before the metadata is read, so a failure leaves the collection empty.
            m_parameters.Clear();
            try
            {
                FcParameterMetaData md = m_statement.GetParameterMetaData();
                for (int i = 0; i < m_statement.GetNparams(); i++)
                {
                    VeltalinSqlParameter p = new VeltalinSqlParameter();
                    p.ParameterName = md.GetParameterName(i);
                    // The server type is mapped onto VeltalinSqlDbType by its numeric value.
                    p.VeltalinSqlDbType = (VeltalinSqlDbType)(int)md.GetParameterType(i);
                    // Mode 2 gives Output, 3 gives InputOutput, any other mode Input; ReturnValue
                    // is never produced here.
                    switch (md.GetParameterMode(i))
                    {
                        case 2:
                            p.Direction = ParameterDirection.Output;
                            break;
                        case 3:
                            p.Direction = ParameterDirection.InputOutput;
                            break;
                        default:
                            p.Direction = ParameterDirection.Input;
                            break;
                    }
                    m_parameters.Add(p);
                }
            }
            catch (FcSqlException e)
            {
                throw new VeltalinSqlException(e.Message, e);
            }
        }

        /// <summary>
        /// The parameter for marker i: the one of the same position when its name agrees (or
        /// either has none), else the one of the marker's name.
        /// </summary>
        private VeltalinSqlParameter FindParameter(int i, string name)
        {
            // The parameter at the marker's position is tried first, so positional binding needs
            // no names.
            if (i < m_parameters.Count)
            {
                string pname = m_parameters[i].ParameterName;
                // Example: marker 0 named "ID" with parameter 0 named "id" matches
                // case-insensitively; if parameter 0 were "qty" the name search below runs
                // instead.
                if (String.IsNullOrEmpty(name) || String.IsNullOrEmpty(pname) ||
                    String.Compare(name, pname, StringComparison.OrdinalIgnoreCase) == 0)
                    return m_parameters[i];
            }
            if (!String.IsNullOrEmpty(name))
            {
                for (int k = 0; k < m_parameters.Count; k++)
                {
                    if (String.Compare(name, m_parameters[k].ParameterName, StringComparison.OrdinalIgnoreCase) == 0)
                        return m_parameters[k];
                }
            }
            // Unnamed markers are reported 1-based, so a missing third marker (i = 2) reads "No
            // value given for parameter 3".
            throw new VeltalinSqlException("No value given for parameter " + (String.IsNullOrEmpty(name) ? (i + 1).ToString() : name));
        }

        private void BindParameters()
        {
            // Bindings from an earlier execution are cleared so no stale value is sent.
            m_statement.ClearParameters();
            int count = m_statement.GetNparams();
            if (count == 0)
                return;
            FcParameterMetaData md = m_statement.GetParameterMetaData();
            for (int i = 0; i < count; i++)
            {
                VeltalinSqlParameter p = FindParameter(i, md.GetParameterName(i));
                FcSqlType described = md.GetParameterType(i);
                // Output and ReturnValue parameters send no value; they are registered with the
                // parameter's type, or the server's described type when that is Unknown.
                if (p.Direction == ParameterDirection.Output || p.Direction == ParameterDirection.ReturnValue)
                {
                    m_statement.RegisterOutParameter(i, p.VeltalinSqlDbType != VeltalinSqlDbType.Unknown ?
                        (FcSqlType)(int)p.VeltalinSqlDbType : described);
                    continue;
                }
                BindValue(i, p, described);
                // InputOutput parameters are both bound and registered; the registered type always
                // comes from the server metadata.
                if (p.Direction == ParameterDirection.InputOutput)
                    m_statement.RegisterOutParameter(i, m_statement.GetParameterMetaData().GetParameterType(i));
            }
        }

        /// <summary>
        /// Binds one value by the parameter's type, or by the value's own type when the parameter
        /// has none.
        /// </summary>
        private void BindValue(int i, VeltalinSqlParameter p, FcSqlType described)
        {
            object v = p.Value;
            VeltalinSqlDbType type = p.VeltalinSqlDbType;
            // Null and DBNull are both sent as SQL NULL, typed like an output registration.
            if (v == null || v == DBNull.Value)
            {
                m_statement.SetNull(i, type != VeltalinSqlDbType.Unknown ? (FcSqlType)(int)type : described);
                return;
            }
            // With no declared type the CLR type of the value, refined by the described type,
            // picks the setter.
            if (type == VeltalinSqlDbType.Unknown)
                type = TypeOfValue(v, described);
            // The invariant culture makes string conversions such as "1.5" behave the same
            // whatever the thread's culture.
            IFormatProvider inv = System.Globalization.CultureInfo.InvariantCulture;
            switch (type)
            {
                case VeltalinSqlDbType.Bit:
                    m_statement.SetBoolean(i, Convert.ToBoolean(v, inv));
                    break;
                case VeltalinSqlDbType.TinyInt:
                    // Values must lie in the sbyte range, -128 to 127; the bit pattern is kept, so
                    // -1 is sent as byte 255.
                    m_statement.SetByte(i, unchecked((byte)Convert.ToSByte(v, inv)));
                    break;
                case VeltalinSqlDbType.SmallInt:
                    m_statement.SetShort(i, Convert.ToInt16(v, inv));
                    break;
                case VeltalinSqlDbType.Integer:
                    m_statement.SetInt(i, Convert.ToInt32(v, inv));
                    break;
                case VeltalinSqlDbType.BigInt:
                    m_statement.SetLong(i, Convert.ToInt64(v, inv));
                    break;
                case VeltalinSqlDbType.Numeric:
                // Numeric and Money are both sent as a decimal.
                case VeltalinSqlDbType.Money:
                    m_statement.SetBigDecimal(i, Convert.ToDecimal(v, inv));
                    break;
                case VeltalinSqlDbType.SmallFloat:
                    m_statement.SetFloat(i, Convert.ToSingle(v, inv));
                    break;
                case VeltalinSqlDbType.Float:
                    m_statement.SetDouble(i, Convert.ToDouble(v, inv));
                    break;
                case VeltalinSqlDbType.Date:
                    m_statement.SetDate(i, Convert.ToDateTime(v, inv));
                    break;
                case VeltalinSqlDbType.Time:
                    // A TimeSpan is sent as a time of day; any other value is converted to a
                    // DateTime first.
                    if (v is TimeSpan)
                        m_statement.SetTimeSpan(i, (TimeSpan)v);
                    else
                        m_statement.SetTime(i, Convert.ToDateTime(v, inv));
                    break;
                case VeltalinSqlDbType.TimeStamp:
                    m_statement.SetTimeStamp(i, Convert.ToDateTime(v, inv));
                    break;
                case VeltalinSqlDbType.Binary:
                case VeltalinSqlDbType.VarBinary:
                case VeltalinSqlDbType.LVarBinary:
                case VeltalinSqlDbType.Blob:
                    // Byte arrays go out as raw bytes; any other value for a binary type is sent
                    // as its text.
                    if (v is byte[])
                        m_statement.SetBytes(i, (byte[])v);
                    else
                        m_statement.SetString(i, Convert.ToString(v, inv));
                    break;
                // VarChar and every type not listed above are sent as text.
                default:
                    m_statement.SetString(i, Convert.ToString(v, inv));
                    break;
            }
        }

        private static VeltalinSqlDbType TypeOfValue(object v, FcSqlType described)
        {
            // Char, String and other type codes not handled here fall through to the checks below.
            switch (Type.GetTypeCode(v.GetType()))
            {
                case TypeCode.Boolean: return VeltalinSqlDbType.Bit;
                case TypeCode.Byte:
                case TypeCode.SByte: return VeltalinSqlDbType.TinyInt;
                case TypeCode.Int16: return VeltalinSqlDbType.SmallInt;
                case TypeCode.Int32: return VeltalinSqlDbType.Integer;
                case TypeCode.Int64: return VeltalinSqlDbType.BigInt;
                case TypeCode.Decimal: return VeltalinSqlDbType.Numeric;
                case TypeCode.Single: return VeltalinSqlDbType.SmallFloat;
                case TypeCode.Double: return VeltalinSqlDbType.Float;
                // A DateTime follows the server's described type: Date or Time when the marker is
                // one, otherwise TimeStamp.
                case TypeCode.DateTime:
                    if (described == FcSqlType.Date)
                        return VeltalinSqlDbType.Date;
                    if (described == FcSqlType.Time)
                        return VeltalinSqlDbType.Time;
                    return VeltalinSqlDbType.TimeStamp;
            }
            // TimeSpan and byte[] have TypeCode.Object, so they are tested after the switch.
            if (v is TimeSpan)
                return VeltalinSqlDbType.Time;
            if (v is byte[])
                return VeltalinSqlDbType.VarBinary;
            // Everything else ends as VarChar, which BindValue sends through SetString.
            return VeltalinSqlDbType.VarChar;
        }

        /// <summary>
        /// Copies the values of output parameters back from the executed statement.
        /// </summary>
        private void ReadOutputParameters()
        {
            int count = m_statement.GetNparams();
            if (count == 0)
                return;
            FcParameterMetaData md = m_statement.GetParameterMetaData();
            for (int i = 0; i < count; i++)
            {
                // The same lookup as BindParameters, so output values land in the parameter
                // objects that were bound.
                VeltalinSqlParameter p = FindParameter(i, md.GetParameterName(i));
                // Output, InputOutput and ReturnValue parameters all receive the returned value,
                // with DBNull for SQL NULL.
                if (p.Direction != ParameterDirection.Input)
                    p.Value = m_statement.IsNull(i) ? DBNull.Value : m_statement.GetObject(i);
            }
        }

        public new VeltalinSqlDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        /// <summary>
        /// A statement without a result set (an insert, update or delete, a create, alter or drop)
        /// runs, is committed outside a transaction, and gives a reader without rows that tells
        /// its RecordsAffected.
        /// </summary>
        public new VeltalinSqlDataReader ExecuteReader(CommandBehavior behavior)
        {
            Prepare();
            try
            {
                BindParameters();
                // Reset before running so a value from the previous execution does not remain.
                m_recordsAffected = -1;
                FcStatementType type = m_statement.GetStatementType();
                // A statement that is not a select and has no result columns runs as a non-query;
                // one that does return columns takes the query path.
                if (type != FcStatementType.SQL_SELECT && m_statement.NColumns == 0)
                {
                    m_recordsAffected = m_statement.ExecuteNonQuery();
                    ReadOutputParameters();
                    CommitImplicit();
                    // Passing a null statement gives a reader with no rows.
                    return new VeltalinSqlDataReader(this, m_connection, null, behavior);
                }
                // With SchemaOnly the statement is not executed; the reader still receives the
                // prepared statement.
                if ((behavior & CommandBehavior.SchemaOnly) == 0)
                    m_statement.ExecuteQuery();
                return new VeltalinSqlDataReader(this, m_connection, m_statement, behavior);
            }
            catch (FcSqlException e)
            {
                // When the driver reports no result, the row count is read from the connection,
                // outputs copied and the work committed, yet the error is still raised.
                if (e.Error == FcError.JDBC_ERR_NORESULT)
                {
                    m_recordsAffected = m_connection.Connection.GetRowCount(m_statement);
                    ReadOutputParameters();
                    CommitImplicit();
                }
                throw new VeltalinSqlException(e.Message, e);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            Prepare();
            try
            {
                BindParameters();
                // A select run as a non-query is executed and its cursor closed at once, and -1 is
                // returned.
                if (m_statement.GetStatementType() == FcStatementType.SQL_SELECT)
                {
                    m_statement.ExecuteQuery();
                    CloseCursor();
                    m_recordsAffected = -1;
                }
                else
                {
                    m_recordsAffected = m_statement.ExecuteNonQuery();
                    ReadOutputParameters();
                }
                // Reached by both branches, so a select is committed as well outside a
                // transaction.
                CommitImplicit();
                return m_recordsAffected;
            }
            catch (FcSqlException e)
            {
                throw new VeltalinSqlException(e.Message, e);
            }
        }

        /// <summary>
        /// The first column of the first row, or null when there is none (or no result set).
        /// </summary>
        public override object ExecuteScalar()
        {
            Prepare();
            // The same test as ExecuteReader, so a statement without a result set runs as a
            // non-query and gives null with no reader.
            if (m_statement.GetStatementType() != FcStatementType.SQL_SELECT && m_statement.NColumns == 0)
            {
                ExecuteNonQuery();
                return null;
            }
            // The using block disposes the reader even when a value is returned from inside it.
            using (VeltalinSqlDataReader reader = ExecuteReader(CommandBehavior.SingleRow))
            {
                // FieldCount is checked first so a reader without columns gives null instead of
                // failing on GetValue(0).
                if (reader.FieldCount > 0 && reader.Read())
                    return reader.GetValue(0);
                return null;
            }
        }

        public override void Cancel()
        {
            // Before any preparation there is nothing to cancel and the call does nothing.
            if (m_statement != null)
            {
                try
                {
                    m_statement.Cancel();
                }
                catch (FcSqlException e)
                {
                    throw new VeltalinSqlException(e.Message, e);
                }
            }
        }

        protected override DbParameter CreateDbParameter()
        {
            return new VeltalinSqlParameter();
        }

        public new VeltalinSqlParameter CreateParameter()
        {
            return new VeltalinSqlParameter();
        }

        /// <summary>
        /// Closes the statement's open cursor, so it can run again.
        /// </summary>
        internal void CloseCursor()
        {
            if (m_statement != null && m_connection != null && m_connection.State == ConnectionState.Open)
            {
                try
                {
                    m_statement.CloseCursor(m_statement);
                }
                catch (FcSqlException e)
                {
                    throw new VeltalinSqlException(e.Message, e);
                }
            }
        }

        /// <summary>
        /// Outside an explicit transaction, commits what the statement did.
        /// </summary>
        internal void CommitImplicit()
        {
            // Does nothing unless the connection is open and has no ActiveTransaction.
            if (m_connection != null && m_connection.State == ConnectionState.Open &&
                m_connection.ActiveTransaction == null)
            {
                try
                {
                    m_connection.Commit();
                }
                catch (FcSqlException e)
                {
                    throw new VeltalinSqlException(e.Message, e);
                }
            }
        }

        public object Clone()
        {
            // The prepared statement is not copied; the clone prepares its own on first use.
            VeltalinSqlCommand clone = new VeltalinSqlCommand(m_commandText, m_connection, m_transaction);
            clone.m_commandType = m_commandType;
            clone.m_commandTimeout = m_commandTimeout;
            clone.m_updatedRowSource = m_updatedRowSource;
            foreach (VeltalinSqlParameter p in m_parameters)
                clone.m_parameters.Add((VeltalinSqlParameter)((ICloneable)p).Clone());
            return clone;
        }

        protected override void Dispose(bool disposing)
        {
            // The server statement is released only on explicit disposal, not from a finalizer.
            if (disposing)
                Unprepare();
            base.Dispose(disposing);
        }
    }
}
