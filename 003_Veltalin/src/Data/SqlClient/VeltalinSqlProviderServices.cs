using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Data.Metadata.Edm;
using Veltalin.Data.SqlClient.Entity;

namespace Veltalin.Data.SqlClient
{
    /// <summary>
    /// Provider services for the store: builds store commands from command trees, works out the
    /// manifest token from a live connection, and returns the manifest for a token.
    /// </summary>
    class VeltalinSqlProviderServices : DbProviderServices
    {
        /// <summary>
        /// Shared instance; the class keeps no fields of its own, so one instance serves every
        /// caller.
        /// </summary>
        internal static readonly VeltalinSqlProviderServices Instance = new VeltalinSqlProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree commandTree)
        {
            Trace.WriteLine("VeltalinSqlProviderServices::CreateDbCommandDefinition()");

            DbCommand prototype = CreateCommand(manifest, commandTree);
            DbCommandDefinition result = CreateCommandDefinition(prototype);
            return result;
        }

        internal DbCommand CreateCommand(DbProviderManifest manifest, DbCommandTree commandTree)
        {
            Trace.Write("VeltalinSqlProviderServices::CreateCommand()");
            // check to make sure we got a valid tree
            if (manifest == null)
            {
                throw new System.ArgumentNullException("manifest");
            }
            if (commandTree == null)
            {
                throw new System.ArgumentNullException("commandTree");
            }

            // create the SQL command & tag it with metadata
            VeltalinSqlCommand command = new VeltalinSqlCommand();

            // generate the text
            List<DbParameter> parameters = null;
            CommandType commandType;
            // Parameters the generator adds come back separately in `parameters` and are appended
            // after the tree's own parameters below.
            command.CommandText = Veltalin.Data.SqlClient.Entity.SqlGenerator.GenerateSql(commandTree, out parameters, out commandType);
            command.CommandType = commandType;
            Trace.WriteLine(" - Sql = " + command.CommandText);

            EdmFunction function = null;
            // Only function trees carry an EdmFunction. For any other tree, every parameter takes
            // its facets from the query's TypeUsage and is input-only.
            if (commandTree is DbFunctionCommandTree)
            {
                function = ((DbFunctionCommandTree)commandTree).EdmFunction;
            }

            VeltalinSqlParameter sqlParameter;
            FunctionParameter functionParameter;
            // Parameters should NOT be given a default value.
            // Default values are only used in install/upgrade scripts for creating SPROCs.
            // Parameters are only applied at runtime. Any default values set on parameters
            // would ALWAYS be overridden by actual parameter values.
            foreach (KeyValuePair<string, TypeUsage> queryParameter in commandTree.Parameters)
            {
                // The name match is case-sensitive (ignoreCase false). A parameter with no
                // matching function parameter falls back to the query type and ParameterMode.In.
                if (function != null && function.Parameters.TryGetValue(queryParameter.Key, false, out functionParameter))
                {
                    // Use facet information from function parameter. For example, we don't want
                    // to use unicode if the store doesn't support it.
                    sqlParameter = CreateSqlParameter(functionParameter.Name, functionParameter.TypeUsage,
                        functionParameter.Mode, DBNull.Value);
                }
                else
                {
                    // no facet information provided
                    sqlParameter = CreateSqlParameter(queryParameter.Key, queryParameter.Value,
                        ParameterMode.In, DBNull.Value);
                }

                command.Parameters.Add(sqlParameter);
            }

            // Now add all of the parameters that were specifically enumerated during query generation
            // (in certain cases the storage generator needs to add parameters to the store command, e.g.
            // WITH RECOMPILE arguments in SQL Server for functions with non-side-effecting TVFs
            if (parameters != null && parameters.Count > 0)
            {
                // Generator-added parameters are accepted only for insert, update and delete
                // trees. Any other tree that produces them fails the whole command build.
                if (!(commandTree is DbInsertCommandTree || commandTree is DbUpdateCommandTree || commandTree is DbDeleteCommandTree))
                {
                    throw new InvalidOperationException("SqlGenParametersNotPermitted");
                }
                foreach (var p in parameters)
                {
                    command.Parameters.Add(p);
                }
            }

            return command;
        }

        /// <summary>
        /// Returns "V9", "V10" or "V11" for the server behind the connection. An unrecognised
        /// server version throws.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentException("connection");
            }
            VeltalinSqlConnection conn = connection as VeltalinSqlConnection;

            if (conn == null)
            {
                throw new ArgumentException("The connection is not of type 'VeltalinSqlConnection'.");
            }

            if (string.IsNullOrEmpty(conn.ConnectionString))
            {
                throw new ArgumentException(
                    "Could not determine storage version; a valid storage connection or a version hint is required.");
            }

            // Only a connection this method opened is closed again, so a caller's open connection
            // stays open. The finally block also closes it when the version lookup throws.
            bool openingConnection = false;
            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                    openingConnection = true;
                }

                StoreVersion version = StoreVersionUtils.GetStoreVersion(conn);
                return StoreVersionUtils.GetVersionHint(version);
            }
            finally
            {
                if (openingConnection)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Builds a parameter whose direction, store type, size and nullability follow the type
        /// usage. Each property is set only when it differs from the constructor's value, except
        /// size and nullability on output parameters, which are always set.
        /// </summary>
        internal static VeltalinSqlParameter CreateSqlParameter(string name, TypeUsage type, ParameterMode mode, object value)
        {
            int? size;

            VeltalinSqlParameter result = new VeltalinSqlParameter(name, value);

            ParameterDirection direction = MetadataHelpers.ParameterModeToParameterDirection(mode);
            if (result.Direction != direction)
            {
                result.Direction = direction;
            }

            // Out, InOut and ReturnValue all count as output here.
            bool isOutParam = mode != ParameterMode.In;
            VeltalinSqlDbType sqlDbType = GetSqlDbType(type, isOutParam, out size);
            if (result.VeltalinSqlDbType != sqlDbType)
            {
                result.VeltalinSqlDbType = sqlDbType;
            }

            if (size.HasValue)
            {
                if (isOutParam || result.Size != size.Value)
                {
                    // in the Output and InputOutput cases, we actually have to set the value here because
                    // ADO.NET does not let us specify these characteristics as part of
                    // DeriveParameters.
                    result.Size = size.Value;
                }
            }

            bool isNullable = MetadataHelpers.IsNullable(type);
            if (isOutParam || isNullable != result.IsNullable)
            {
                // output parameter or non-default nullability
                result.IsNullable = isNullable;
            }

            return result;
        }
        /// <summary>
        /// Size is set only for Binary and String and stays null for every other kind.
        /// DateTimeOffset and any kind not listed map to Unknown.
        /// </summary>
        private static VeltalinSqlDbType GetSqlDbType(TypeUsage type, bool isOutParam, out int? size)
        {
            PrimitiveTypeKind primitiveTypeKind = MetadataHelpers.GetPrimitiveTypeKind(type);

            size = null;

            switch (primitiveTypeKind)
            {
                case PrimitiveTypeKind.Binary:
                    // for output parameters, ensure that all parameters have MaxLength set (counter to
                    // count design for input parameters where setting to null is required to
                    // avoid SQL errors)
                    size = GetParameterSize(type, isOutParam);
                    return GetBinaryDbType(type);

                case PrimitiveTypeKind.Boolean:
                    return VeltalinSqlDbType.Bit;

                case PrimitiveTypeKind.SByte:
                    return VeltalinSqlDbType.TinyInt;

                case PrimitiveTypeKind.Time:
                    return VeltalinSqlDbType.Time;

                case PrimitiveTypeKind.DateTime:
                    return VeltalinSqlDbType.TimeStamp;

                case PrimitiveTypeKind.Decimal:
                    return VeltalinSqlDbType.Numeric;

                case PrimitiveTypeKind.Double:
                    return VeltalinSqlDbType.Float;

                case PrimitiveTypeKind.Int16:
                    return VeltalinSqlDbType.SmallInt;

                case PrimitiveTypeKind.Int32:
                    return VeltalinSqlDbType.Integer;

                case PrimitiveTypeKind.Int64:
                    return VeltalinSqlDbType.BigInt;

                case PrimitiveTypeKind.Single:
                    return VeltalinSqlDbType.SmallFloat;

                case PrimitiveTypeKind.String:
                    // for output parameters, ensure that all parameters have MaxLength set (counter to
                    // count design for input parameters where setting to null is required to
                    // avoid SQL errors)
                    size = GetParameterSize(type, isOutParam);
                    return GetStringDbType(type);

                case PrimitiveTypeKind.DateTimeOffset:
                default:
                    return VeltalinSqlDbType.Unknown;
            }
        }
        /// <summary>
        /// A MaxLength facet always wins. Without one, output parameters get int.MaxValue and input
        /// parameters get null, which leaves the size unset. Example: a string with MaxLength 50
        /// gets 50 in both directions; with no facet it gets int.MaxValue as output and null as
        /// input.
        /// </summary>
        private static int? GetParameterSize(TypeUsage type, bool isOutParam)
        {
            int maxLength;
            if (MetadataHelpers.TryGetMaxLength(type, out maxLength))
            {
                return maxLength;
            }
            if (isOutParam)
            {
                // This is a pretty rotten solution, but there is no MaxSize value available in the EDM model, so it
                // has to be hard-coded somewhere. The only option I found is to set the maximum possible value instead
                // of just setting it to null.
                return int.MaxValue;
            }
            return null;
        }
        /// <summary>
        /// The XML check ignores case and runs before any facet is read, so an XML type never maps
        /// to a character type.
        /// </summary>
        private static VeltalinSqlDbType GetStringDbType(TypeUsage type)
        {
            bool isUnicode;
            bool isFixedLength;
            
            if (String.Compare(type.EdmType.Name, "XML", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return VeltalinSqlDbType.Unknown;
            }

            if (!MetadataHelpers.TryGetIsFixedLength(type, out isFixedLength))
            {
                isFixedLength = false;
            }

            if (!MetadataHelpers.TryGetIsUnicode(type, out isUnicode)) // default is 'true'!
            {
                isUnicode = true;
            }
            isUnicode = false;
            return isFixedLength ? isUnicode ? VeltalinSqlDbType.NChar : VeltalinSqlDbType.Char 
                : isUnicode ? VeltalinSqlDbType.NVarChar : VeltalinSqlDbType.VarChar;
        }
        /// <summary>
        /// A missing fixed-length facet counts as variable length and gives LVarBinary. Only an
        /// explicit fixed-length facet gives Binary.
        /// </summary>
        private static VeltalinSqlDbType GetBinaryDbType(TypeUsage type)
        {
            bool isFixedLength;

            // Veltalin specific code
            if (!MetadataHelpers.TryGetIsFixedLength(type, out isFixedLength))
            {
                isFixedLength = false;
            }

            if (isFixedLength == false)
            {
                return VeltalinSqlDbType.LVarBinary;
            }
            else
            {
                return VeltalinSqlDbType.Binary;
            }
        }

        /// <summary>
        /// The token is passed to the manifest unchanged; only null or empty is rejected here.
        /// </summary>
        protected override DbProviderManifest GetDbProviderManifest(string versionHint)
        {
            Trace.WriteLine("VeltalinSqlProviderServices::GetDbProviderManifest(String)");

            if (string.IsNullOrEmpty(versionHint))
            {
                throw new ArgumentException(
                    "Could not determine store version; a valid store connection or a version hint is required.");
            }

            return new VeltalinSqlProviderManifest(versionHint);
        }

        /// <summary>
        /// Gets an embedded resources as an XmlReader.
        /// </summary>
        /// <param name="resourceName">The name of the resource.</param>
        /// <returns>An XmlReader to read the contents of the embedded resource.</returns>
        internal static XmlReader GetXmlResource(string resourceName)
        {
            Trace.WriteLine("VeltalinSqlProviderServices::GetXmlResource(String)");

            Assembly executingAssembly = Assembly.GetExecutingAssembly();

            // The name must match the embedded resource name exactly. If nothing matches, the
            // stream is null and XmlReader.Create throws. The caller is responsible for disposing
            // the reader.
            Stream manifestStream = executingAssembly.GetManifestResourceStream(resourceName);
            XmlReader reader = XmlReader.Create(manifestStream);
            return reader;
        }
    }
}
