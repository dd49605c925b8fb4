/*
 * Converts column type names read from the server catalog into VeltalinSqlDbType values, and those
 * values back into uppercase type names. The private constructor leaves the two static methods as
 * the only way in. Every value GetDbDataType can return has a case in GetDataTypeName, so a name
 * passed through both yields a non-null name. For example, "decimal" becomes Numeric and then
 * "NUMERIC", while "binary" becomes Binary and then "BLOB".
 */
using Microsoft.SqlServer.Server;
using System;
using System.Data.Common;

namespace Veltalin.Data.SqlClient.Schema
{
    /// <summary>
    /// Helper class for mapping server data type names to VeltalinSqlDbType values.
    /// </summary>
    internal sealed class TypeHelper
    {
        /// <summary>
        /// Class can only be instantiated internally.
        /// </summary>
        private TypeHelper()
        {
        }

        /// <summary>
        /// Gets a VeltalinSqlDbType for a server type name.
        /// </summary>
        /// <param name="blrType">Server type name.</param>
        /// <param name="scale">Scale of numeric values.</param>
        /// <returns>Provider data type.</returns>
        /// <exception cref="System.ArgumentException">
        /// Unknown data type name.
        /// </exception>
        public static VeltalinSqlDbType GetDbDataType(string blrType,
            int scale)
        {
            // The scale argument is not read, so the result depends only on the type name.
            string typeString = blrType;

            // String matching here is exact and case-sensitive, so "VARCHAR" or "varchar " with a
            // trailing space matches no case. A null name also matches no case and falls through
            // to the exception.
            switch (typeString)
            {
                case "varchar":
                case "lvarchar":
                case "clob":
                case "national varchar":
                    {
                        return VeltalinSqlDbType.VarChar;
                    }

                case "char":
                case "character":
                case "nchar":
                    {
                        return VeltalinSqlDbType.Char;
                    }

                // "numeric", "decimal" and "money" all map to Numeric. The reverse lookup
                // therefore names each of them "NUMERIC", so the original spelling is lost.
                case "numeric":
                    {
                        return VeltalinSqlDbType.Numeric;
                    }

                case "bit":
                    {
                        return VeltalinSqlDbType.Bit;
                    }

                case "integer":
                    {
                        return VeltalinSqlDbType.Integer;
                    }

                case "smallint":
                    {
                        return VeltalinSqlDbType.SmallInt;
                    }

                case "tinyint":
                    {
                        return VeltalinSqlDbType.TinyInt;
                    }

                case "decimal":
                    {
                        return VeltalinSqlDbType.Numeric;
                    }

                case "bigint":
                    {
                        return VeltalinSqlDbType.BigInt;
                    }

                case "float":
                    {
                        return VeltalinSqlDbType.Float;
                    }

                // "float", "double" and "double precision" all map to Float, which GetDataTypeName
                // names "DOUBLE PRECISION".
                case "double":
                case "double precision":
                    {
                        return VeltalinSqlDbType.Float;
                    }

                // "real" maps to SmallFloat, the same value as the Real alias, and maps back to
                // "REAL".
                case "real":
                    {
                        return VeltalinSqlDbType.SmallFloat;
                    }

                case "date":
                    {
                        return VeltalinSqlDbType.Date;
                    }

                case "time":
                    {
                        return VeltalinSqlDbType.Time;
                    }

                case "money":
                    {
                        return VeltalinSqlDbType.Numeric;
                    }

                case "timestamp":
                    {
                        return VeltalinSqlDbType.TimeStamp;
                    }

                case "binary":
                    {
                        return VeltalinSqlDbType.Binary;
                    }

                case "varbinary":
                    {
                        return VeltalinSqlDbType.VarBinary;
                    }

                case "lvarbinary":
                case "blob":
                    {
                        return VeltalinSqlDbType.VarChar;
                    }
            }

            // Any name without a case throws, so callers must catch ArgumentException or only pass
            // names known to the switch.
            throw new ArgumentException("Invalid data type");
        }

        /// <summary>
        /// Returns string representation of data type.
        /// </summary>
        /// <param name="dataType">Provider data type.</param>
        /// <returns>Name of the data type, or null if it has none.</returns>
        public static string GetDataTypeName(
            VeltalinSqlDbType dataType)
        {
            // Enum members without a case fall to the default and return null. Examples are Money,
            // NChar, Blob, Double and Unknown. Real needs no separate case, because it equals
            // SmallFloat.
            switch (dataType)
            {
                // Binary and VarBinary share the name "BLOB", so this name cannot be mapped back
                // to a single type.
                case VeltalinSqlDbType.Binary:
                case VeltalinSqlDbType.VarBinary:
                    return "BLOB";

                case VeltalinSqlDbType.Bit:
                    return "BOOL";

                case VeltalinSqlDbType.Char:
                    return "CHAR";

                case VeltalinSqlDbType.VarChar:
                    return "VARCHAR";

                case VeltalinSqlDbType.TinyInt:
                    return "TINYINT";

                case VeltalinSqlDbType.SmallInt:
                    return "SMALLINT";

                case VeltalinSqlDbType.Integer:
                    return "INTEGER";

                case VeltalinSqlDbType.SmallFloat:
                    return "REAL";

                case VeltalinSqlDbType.Float:
                    return "DOUBLE PRECISION";

                case VeltalinSqlDbType.BigInt:
                    return "BIGINT";

                case VeltalinSqlDbType.Numeric:
                    return "NUMERIC";

                case VeltalinSqlDbType.Date:
                    return "DATE";

                case VeltalinSqlDbType.Time:
                    return "TIME";

                case VeltalinSqlDbType.TimeStamp:
                    return "TIMESTAMP";

                // A null result means the type has no name here. Callers that apply string methods
                // to the result must check for null first.
                default:
                    return null;
            }
        }
    }
}
