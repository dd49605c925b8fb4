/*
 * Describes one command parameter for the Veltalin SQL client: its name, provider type, value,
 * size, precision, scale, direction and data-row binding. Every constructor that takes a name, and
 * the ParameterName setter, drop one leading ':' from the name. Constructors that take a value but
 * no type pick the provider type from the value's runtime type through InferType. The DbType
 * property converts between the standard DbType enumeration and VeltalinSqlDbType through two
 * switch tables that are not inverses of each other, so a value written through DbType may read
 * back as a different DbType. Clone rebuilds the parameter through the widest constructor.
 */
namespace Veltalin.Data.SqlClient
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;


    using Veltalin.Data.SqlClient;
    using Veltalin.SqlClient.Common;
    /// <summary>
    /// The field defaults give a VarChar input parameter with an empty name, bound to the current
    /// row version, with zero size, precision and scale.
    /// </summary>
    public sealed class VeltalinSqlParameter : DbParameter, ICloneable
    {
        private VeltalinSqlDbType m_ctType = VeltalinSqlDbType.VarChar;
        private bool isNullable = false;
        private ParameterDirection m_direction = ParameterDirection.Input;
        private String m_ParameterName = "";
        /// <summary>
        /// Starts as null. Only the Value setter turns null into DBNull.Value, so a parameter whose
        /// Value was never set, or one built by the nine-argument constructor with null, still
        /// holds null.
        /// </summary>
        private object m_Value = null;
        private DataRowVersion m_sourceVersion = DataRowVersion.Current;
        private byte m_Precision;
        private byte m_Scale;
        private int m_Size;
        private String m_SourceColumn = "";
        private bool m_SourceColumnNullMapping;

        /// <summary>
        /// Leaves every field at its default: VarChar, Input, an empty name, a null value and zero
        /// size, precision and scale.
        /// </summary>
        public VeltalinSqlParameter() { }

        public VeltalinSqlParameter(String parameterName, VeltalinSqlDbType type)
        {
            // parameterName must not be null, because its Length is read. Only the first character
            // is checked, so ":id" becomes "id" while "::id" becomes ":id".
            if (parameterName.Length > 0 && parameterName[0] == ':')
                m_ParameterName = parameterName.Remove(0, 1);
            else
                m_ParameterName = parameterName;

            m_ctType = type;
        }

        public VeltalinSqlParameter(object value)
        {
            m_ParameterName = "";
            // The value goes through the Value setter first, so a null argument becomes
            // DBNull.Value before InferType runs, and the type falls back to VarChar. InferType
            // throws for unsupported runtime types, so construction fails for them.
            Value = value;
            InferType(m_Value);
        }

        public VeltalinSqlParameter(String parameterName, object value)

        {
            if (parameterName.Length > 0 && parameterName[0] == ':')
                m_ParameterName = parameterName.Remove(0, 1);
            else
                m_ParameterName = parameterName;

            // A string value also sets Size, so "hello" gives VarChar with Size 5. Other values
            // leave Size at zero.
            Value = value;
            InferType(m_Value);
        }

        public VeltalinSqlParameter(String parameterName, VeltalinSqlDbType type, String sourceColumn)
        {
            if (parameterName.Length > 0 && parameterName[0] == ':')
                m_ParameterName = parameterName.Remove(0, 1);
            else
                m_ParameterName = parameterName;
            // Size, precision and scale stay zero with this constructor.
            m_ctType = type;
            m_SourceColumn = sourceColumn;

        }

        public VeltalinSqlParameter(String parameterName, VeltalinSqlDbType type, Int32 size)
        {
            if (parameterName.Length > 0 && parameterName[0] == ':')
                m_ParameterName = parameterName.Remove(0, 1);
            else
                m_ParameterName = parameterName;
            m_ctType = type;
            // Goes through the Size property, which stores the number unchecked, so a zero or
            // negative size is kept as given.
            Size = size;
        }

        public VeltalinSqlParameter(VeltalinSqlDbType type, Int32 size)
        {
            // Builds an unnamed parameter. A name can be set later through ParameterName, which
            // applies the same ':' stripping.
            m_ParameterName = "";
            m_ctType = type;
            Size = size;
        }

        public VeltalinSqlParameter(String parameterName,
                                 VeltalinSqlDbType type, Int32 size, String sourceColumn)
        {
            if (parameterName.Length > 0 && parameterName[0] == ':')
                m_ParameterName = parameterName.Remove(0, 1);
            else
                m_ParameterName = parameterName;
            m_ctType = type;
            m_SourceColumn = sourceColumn;

            Size = size;
        }

        public VeltalinSqlParameter(String parameterName, VeltalinSqlDbType type, Int32 size, String sourceColumn,
                                             DataRowVersion rowVersion, ParameterDirection direction, byte precision, byte scale, object value)
        {
            if (parameterName.Length > 0 && parameterName[0] == ':')
                m_ParameterName = parameterName.Remove(0, 1);
            else
                m_ParameterName = parameterName;
            // Writes every field directly, including m_Value, so a null value stays null instead
            // of becoming DBNull.Value. No type inference happens here, even when a value is
            // given.
            m_ctType = type;
            m_SourceColumn = sourceColumn;
            m_Size = size;
            m_Precision = precision;
            m_Scale = scale;
            m_sourceVersion = rowVersion;
            m_direction = direction;
            m_Value = value;

        }

        object System.ICloneable.Clone()
        {
            // The clone receives the same Value object reference, not a copy of the object.
            // IsNullable and SourceColumnNullMapping are not passed, so they are false on the
            // clone. The stored name already lacks any ':' and passes through unchanged.
            VeltalinSqlParameter clone = new VeltalinSqlParameter(m_ParameterName, m_ctType, m_Size, m_SourceColumn, m_sourceVersion, m_direction, m_Precision, m_Scale, m_Value);
            return (clone);

        }

        //IDbDataParameter members
        public override int Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        public byte Precision
        {
            get { return m_Precision; }
            set { m_Precision = value; }
        }

        public byte Scale
        {
            get { return m_Scale; }
            set { m_Scale = value; }
        }

        /// <summary>
        /// Reading converts the stored provider type through ToDbType, and writing converts through
        /// ToVeltalinSqlDbType, so a round trip can change the value. Setting DbType.Currency
        /// stores Numeric, which reads back as DbType.Decimal, and DbType.String reads back as
        /// AnsiString. Each direction throws VeltalinSqlException for a type missing from its
        /// table.
        /// </summary>
        [Browsable(false)]
        public override DbType DbType
        {
            get { return ToDbType(m_ctType); }
            set { m_ctType = ToVeltalinSqlDbType(value); }
        }

        public override ParameterDirection Direction
        {
            get { return m_direction; }
            set { m_direction = value; }
        }

        [Browsable(false)]
        public override bool IsNullable
        {
            get { return isNullable; }
            set { isNullable = value; }
        }

        public override String ParameterName
        {
            get { return m_ParameterName; }
            set
            {
                // This is the only way to rename after construction, and it strips ':' the same
                // way the constructors do. A null value throws from Length.
                if (value.Length > 0 && value[0] == ':')
                    m_ParameterName = value.Remove(0, 1);
                else
                    m_ParameterName = value;
            }
        }

        public override String SourceColumn
        {
            get { return m_SourceColumn; }
            set { m_SourceColumn = value; }
        }

        public override bool SourceColumnNullMapping
        {
            get { return m_SourceColumnNullMapping; }
            set { m_SourceColumnNullMapping = value; }
        }

        public override DataRowVersion SourceVersion
        {
            get { return m_sourceVersion; }
            set { m_sourceVersion = value; }
        }

        public override object Value
        {
            get { return m_Value; }
            set
            {
                // Null is stored as DBNull.Value, so reading Value back after assigning null
                // returns DBNull.Value, not null.
                if (value == null)
                    value = DBNull.Value;
                m_Value = value;
            }
        }

        /// <summary>
        /// Reads and writes the provider type with no conversion. This is the field that DbType
        /// translates.
        /// </summary>
        public VeltalinSqlDbType VeltalinSqlDbType
        {
            get { return m_ctType; }
            set { m_ctType = value; }
        }

        /// <summary>
        /// Collapses several DbType values onto one provider type. All four string kinds become
        /// VarChar; Currency, Decimal and VarNumeric become Numeric; Byte and SByte become TinyInt.
        /// Any DbType not listed, such as Guid or Object, throws VeltalinSqlException.
        /// </summary>
        private static VeltalinSqlDbType ToVeltalinSqlDbType(DbType type)
        {
            switch (type)
            {

                case DbType.AnsiString:
                case DbType.String:
                case DbType.AnsiStringFixedLength:
                case DbType.StringFixedLength:
                    return VeltalinSqlDbType.VarChar;

                case DbType.Currency:
                case DbType.Decimal:
                case DbType.VarNumeric:
                    return VeltalinSqlDbType.Numeric;

                case DbType.Boolean:
                    return VeltalinSqlDbType.Bit;

                case DbType.Byte:
                case DbType.SByte:
                    return VeltalinSqlDbType.TinyInt;

                case DbType.Int16:
                    return VeltalinSqlDbType.SmallInt;

                case DbType.Int32:
                    return VeltalinSqlDbType.Integer;

                case DbType.Int64:
                    return VeltalinSqlDbType.BigInt;

                case DbType.Single:
                    return VeltalinSqlDbType.SmallFloat;

                case DbType.Double:
                    return VeltalinSqlDbType.Float;

                case DbType.Date:
                    return VeltalinSqlDbType.Date;

                case DbType.Time:
                    return VeltalinSqlDbType.Time;

                case DbType.DateTime:
                    return VeltalinSqlDbType.TimeStamp;

                case DbType.Binary:
                    return VeltalinSqlDbType.Binary;

                default:
                    throw new VeltalinSqlException("Unknown DbType type");
            }
        }

        /// <summary>
        /// Narrow character types map to AnsiString and national ones to String. Money maps to
        /// Currency and TinyInt to SByte. A provider type not listed here throws
        /// VeltalinSqlException, which also makes the DbType getter throw for a parameter that
        /// holds such a type.
        /// </summary>
        public DbType ToDbType(VeltalinSqlDbType type)
        {
            switch (type)
            {
                case VeltalinSqlDbType.Char:
                case VeltalinSqlDbType.LVarChar:
                case VeltalinSqlDbType.VarChar:
                case VeltalinSqlDbType.Clob:
                    return DbType.AnsiString;

                case VeltalinSqlDbType.NChar:
                case VeltalinSqlDbType.NVarChar:
                case VeltalinSqlDbType.NCharCS:
                case VeltalinSqlDbType.NVarCharCS:
                    return DbType.String;

                case VeltalinSqlDbType.Numeric:
                    return DbType.Decimal;
                case VeltalinSqlDbType.Money:
                    return DbType.Currency;
                case VeltalinSqlDbType.Bit:
                    return DbType.Boolean;

                case VeltalinSqlDbType.TinyInt:
                    return DbType.SByte;

                case VeltalinSqlDbType.SmallInt:
                    return DbType.Int16;

                case VeltalinSqlDbType.Integer:
                    return DbType.Int32;

                case VeltalinSqlDbType.BigInt:
                    return DbType.Int64;

                case VeltalinSqlDbType.SmallFloat:
                    return DbType.Single;

                case VeltalinSqlDbType.Float:
                    return DbType.Double;

                case VeltalinSqlDbType.Date:
                    return DbType.Date;

                case VeltalinSqlDbType.Time:
                    return DbType.Time;

                case VeltalinSqlDbType.TimeStamp:
                    return DbType.DateTime;

                case VeltalinSqlDbType.Binary:
                case VeltalinSqlDbType.LVarBinary:
                case VeltalinSqlDbType.Blob:
                case VeltalinSqlDbType.VarBinary:
                    return DbType.Binary;

                default:
                    throw new VeltalinSqlException("Unknown parameter type");

            }
        }

        //VeltalinSqlParameter Members
        private void InferType(Object value)
        {
            // The checks run in order from DBNull through double, and the first match decides.
            // DBNull gives VarChar, and only the string branch touches Size, setting it to the
            // character count. byte, ushort, uint and ulong throw VeltalinSqlException, while any
            // type not checked, such as char or Guid, throws a plain System.Exception.
            if (value == (object)DBNull.Value)
            {
                value = DBNull.Value;
                this.m_ctType = VeltalinSqlDbType.VarChar; // Unknown 
            }
            else if (value is string)
            {
                m_ctType = VeltalinSqlDbType.VarChar;
                Size = ((string)value).Length;
            }
            else if (value is byte)
            {
                throw new VeltalinSqlException("byte value is not supported");
            }
            else if (value is sbyte)
                m_ctType = VeltalinSqlDbType.TinyInt;
            else if (value is short)
                m_ctType = VeltalinSqlDbType.SmallInt;
            else if (value is ushort)
            {
                throw new VeltalinSqlException("unsigned short value is not supported");
            }

            else if (value is int)
                m_ctType = VeltalinSqlDbType.Integer;
            else if (value is uint)
            {
                throw new VeltalinSqlException("unsigned integer value is not supported");
            }
            else if (value is long)
                m_ctType = VeltalinSqlDbType.BigInt;
            else if (value is ulong)
            {
                throw new VeltalinSqlException("unsigned long value is not supported");
            }
            else if (value is decimal)
                m_ctType = VeltalinSqlDbType.Numeric;
            else if (value is System.DateTime)
            {
                // DateTime always maps to TimeStamp. Date and Time are reachable only by setting
                // the type explicitly.
                m_ctType = VeltalinSqlDbType.TimeStamp;
            }
            else if (value is byte[])
            {
                // A byte array of any length becomes Binary, and Size is left unchanged.
                m_ctType = VeltalinSqlDbType.Binary;
            }
            else if (value is bool)
            {
                m_ctType = VeltalinSqlDbType.Bit;
            }
            else if (value is float)
            {
                m_ctType = VeltalinSqlDbType.SmallFloat;
            }
            else if (value is double)
            {
                m_ctType = VeltalinSqlDbType.Float;
            }
            else
            {
                throw new System.Exception("Unknown object value type");
            }
        }

        public override void ResetDbType()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public override String ToString()
        {
            // Returns only the stored name, which already lacks a leading ':', so a parameter
            // created as ":id" prints as "id".
            return m_ParameterName;
        }
    }
}
