/*
 * Tells the Entity Framework what a store reached through a VeltalinSqlConnection supports: its
 * store types and functions, its schema-definition and schema-mapping documents, and how each
 * store type maps to an EDM type and back. Both constructors give the base class the
 * ProviderManifest.xml document from GetProviderManifest, which first checks that the connection
 * is exactly a VeltalinSqlConnection. The connection constructor then opens the connection if it
 * is not already open, to read the server version and unicode flag. The string constructor instead
 * accepts one of three version tokens. The unicode flag decides whether GetStoreTypes drops nchar
 * and nvarchar. The store type and function lists are cached on first use. GetEdmType and
 * GetStoreType translate length, precision, scale and related facets between the two type systems.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.Metadata.Edm;
using System.Data.SqlClient;
using System.Xml;
using System.Diagnostics;

namespace Veltalin.Data.SqlClient
{
    /// <summary>
    /// A Veltalin provider manifest, which provides information about the functionality
    /// of the provider for a given version hint when the connection to the store
    /// may not yet been opened.
    /// </summary>
    internal partial class VeltalinSqlProviderManifest : DbXmlEnabledProviderManifest
    {
        #region Constructors

        /// <summary>
        /// Constructor that reads the server version and unicode support
        /// from the given connection.
        /// </summary>
        /// <param name="connection">Connection to use to determine version</param>
        public VeltalinSqlProviderManifest(DbConnection connection)
            : base(GetProviderManifest(connection))
        {
            // The base constructor has already run GetProviderManifest, so a null or non-Veltalin
            // connection fails there first. Only an empty connection string reaches the check
            // below.
            Trace.WriteLine("VeltalinSqlProviderManifest::VeltalinSqlProviderManifest(DbConnection)");
            VeltalinSqlConnection veltalinConnection = connection as VeltalinSqlConnection;
            if (veltalinConnection == null || String.IsNullOrEmpty(veltalinConnection.ConnectionString))
            {
                throw new ArgumentException("Could not determine store version; a valid store connection or a version hint is required.");
            }
            // Records whether this constructor opened the connection, so the finally block closes
            // only a connection it opened and leaves one the caller had open as it was.
            bool openingConnection = false;
            try
            {
                if (veltalinConnection.State != ConnectionState.Open)
                {
                    veltalinConnection.Open();
                    openingConnection = true;
                }
                // Both values are read while the connection is open. If Open or either read
                // throws, the finally block still runs and closes a connection opened here.
                m_token = veltalinConnection.ServerVersion;
                m_IsUnicodeServer = veltalinConnection.IsUnicodeServer;
            }
            finally
            {
                if (openingConnection)
                {
                    veltalinConnection.Close();
                }
            }
        }

        /// <summary>
        /// The three version tokens accepted by the string constructor. m_token starts as TokenSql9
        /// and either constructor overwrites it.
        /// </summary>
        internal const string TokenSql9 = "V9";
        internal const string TokenSql10 = "V10";
        internal const string TokenSql11 = "V11";
        /// <summary>
        /// Set only by the connection constructor. While it is false, GetStoreTypes leaves out
        /// nchar and nvarchar.
        /// </summary>
        private bool m_IsUnicodeServer;

        /// <summary>
        /// Initializes a new instance of the <see cref="VeltalinSqlProviderManifest" /> class.
        /// </summary>
        /// <param name="versionHint">A version hint.</param>
        public VeltalinSqlProviderManifest(string versionHint)
            : base(GetProviderManifest(new VeltalinSqlConnection()))
        {
            Trace.WriteLine("VeltalinSqlProviderManifest::VeltalinSqlProviderManifest(String)");
            // The comparison is exact and case-sensitive, so "v10", null or an empty hint throws.
            // The new VeltalinSqlConnection passed to the base constructor only satisfies the type
            // check in GetProviderManifest and is not opened.
            if (versionHint != VeltalinSqlProviderManifest.TokenSql9 &&
                versionHint != VeltalinSqlProviderManifest.TokenSql10 &&
                versionHint != VeltalinSqlProviderManifest.TokenSql11)
            {
                throw new ArgumentException("This server version is not supported.");
            }
            // m_IsUnicodeServer keeps its default of false here, so a manifest built from a hint
            // drops nchar and nvarchar from GetStoreTypes.
            m_token = versionHint;
        }

        #endregion

        /// <summary>
        /// Gets the namespace name associated with VeltaLin provider.
        /// </summary>
        /// <value>The name of the namespace.</value>
        public override string NamespaceName
        {
            get { return "veltalinACE"; }
        }

        /// <summary>
        /// Gets an xml reader for veltalin provider manifest.
        /// </summary>
        /// <param name="connection">The connection that is going to be used to retrieve the token</param>
        /// <returns></returns>
        internal static XmlReader GetProviderManifest(DbConnection connection)
        {
            Trace.WriteLine("VeltalinSqlProviderManifest::GetProviderManifest()");

            // Called from both constructors before their own bodies run, so these checks are the
            // first validation a new manifest goes through.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // The type must match exactly, so a class derived from VeltalinSqlConnection is rejected.
            if (connection.GetType() != typeof(VeltalinSqlConnection))
            {
                throw new ArgumentException(string.Format(
                    "The connection given is not of type '{0}'.", typeof(VeltalinSqlConnection)));
            }

            // The manifest document is chosen by a fixed resource name. The connection is only
            // validated and never queried, so every manifest starts from the same document.
            return VeltalinSqlProviderServices.GetXmlResource(
                "Veltalin.Data.SqlClient.EntityFramework.Resources.ProviderManifest.xml");
        }

        /// <summary>
        /// Gets the information for the specified kind.
        /// </summary>
        /// <param name="informationType">Kind of the information.</param>
        protected override XmlReader GetDbInformation(string informationType)
        {
            Trace.WriteLine("VeltalinSqlProviderManifest::GetDbInformation()");

            // Only the store schema definition and the store schema mapping are served. Any other
            // informationType ends in ProviderIncompatibleException.
            if (informationType == DbProviderManifest.StoreSchemaDefinition)
            {
                return GetStoreSchemaDescription();
            }
            else if (informationType == DbProviderManifest.StoreSchemaMapping)
            {
                return GetStoreSchemaMapping();
            }

            throw new ProviderIncompatibleException(
                string.Format("The provider returned null for the informationType '{0}'.", informationType));
        }

        /// <summary>
        /// Each helper reads one named facet from a TypeUsage. It returns true with the value when
        /// the facet exists, is bounded and has a value. Otherwise it returns false and sets the
        /// output to zero. Passing false to TryGetValue makes the name match case-sensitive, so
        /// "precision" would not be found.
        /// </summary>
        private static class TypeHelpers
        {
            public static bool TryGetPrecision(TypeUsage tu, out byte precision)
            {
                precision = 0;

                Facet f;
                if (tu.Facets.TryGetValue("Precision", false, out f) && !f.IsUnbounded && f.Value != null)
                {
                    // This unboxes the facet value, so it must already be a byte; a boxed int here
                    // would throw InvalidCastException.
                    precision = (byte)f.Value;
                    return true;
                }

                return false;
            }

            public static bool TryGetMaxLength(TypeUsage tu, out int maxLength)
            {
                maxLength = 0;

                Facet f;
                if (tu.Facets.TryGetValue("MaxLength", false, out f) && !f.IsUnbounded && f.Value != null)
                {
                    // Unboxes to int, so the MaxLength facet value must be a boxed int.
                    maxLength = (int)f.Value;
                    return true;
                }

                return false;
            }

            public static bool TryGetScale(TypeUsage tu, out byte scale)
            {
                scale = 0;

                Facet f;
                if (tu.Facets.TryGetValue("Scale", false, out f) && !f.IsUnbounded && f.Value != null)
                {
                    // As with precision, the scale value must be a boxed byte or the unboxing cast
                    // throws.
                    scale = (byte)f.Value;
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Largest lengths for which GetStoreType keeps a bounded store type. Strings use 4000 when
        /// unicode and 8000 otherwise, and binary uses 8000. A longer variable-length type becomes
        /// unbounded, and a longer fixed-length type is cut to the limit.
        /// </summary>
        private const int varcharMaxSize = 8000;
        private const int nvarcharMaxSize = 4000;
        private const int binaryMaxSize = 8000;

        /// <summary>
        /// Filled on the first call to GetStoreTypes or GetStoreFunctions and returned unchanged on
        /// later calls.
        /// </summary>
        private ReadOnlyCollection<PrimitiveType> m_primitiveTypes;
        private ReadOnlyCollection<EdmFunction> m_functions;
        /// <summary>
        /// Starts as TokenSql9; the connection constructor replaces it with the server version
        /// string and the string constructor with the validated hint.
        /// </summary>
        private string m_token = TokenSql9;

        ///<summary>
        /// Returns the list of primitive type mappings supported by the provider.
        /// On servers without unicode support the nchar and nvarchar types are left out.
        ///</summary>
        public override ReadOnlyCollection<PrimitiveType> GetStoreTypes()
        {
            Trace.WriteLine("VeltalinSqlProviderManifest::GetStoreTypes()");
            // The filtered list is built once. m_IsUnicodeServer is read on the first call only,
            // which comes after a constructor has finished.
            if (m_primitiveTypes == null)
            {
                ReadOnlyCollection<PrimitiveType> allTypes;
                var primitiveTypes = new List<PrimitiveType>();

                allTypes = base.GetStoreTypes();
                foreach (PrimitiveType type in allTypes)
                {
                    // For example, a base list of varchar, nchar and nvarchar gives all three on a
                    // unicode server but only varchar otherwise. The name test is exact, so a type
                    // spelled "NChar" would not be removed.
                    if (m_IsUnicodeServer)
                        primitiveTypes.Add(type);
                    else
                    {
                        if ((type.Name != "nchar") && (type.Name != "nvarchar"))
                            primitiveTypes.Add(type);
                    }
                }

                m_primitiveTypes = new ReadOnlyCollection<PrimitiveType>(primitiveTypes);
            }
            return m_primitiveTypes;
        }

        ///<summary>
        /// Returns the list of function mappings supported by the provider.
        ///</summary>
        public override ReadOnlyCollection<EdmFunction> GetStoreFunctions()
        {
            Trace.WriteLine("VeltalinSqlProviderManifest::GetStoreFunctions()");
            if (m_functions == null)
            {
                // The base list is cached as it is, with no filtering by server capability.
                m_functions = base.GetStoreFunctions();
            }
            return m_functions;
        }

        ///<summary>
        /// Returns the equivalent EDM type for the given store type.  In the case of the primitive
        /// types, this requires diving into the facets to determine the correct EDM mapping.
        ///</summary>
        /// <exception cref="ArgumentNullException">Thrown if storeType argument is null</exception>
        /// <exception cref="ArgumentException">Thrown if storeType does not match name of a primitive type</exception>
        /// <exception cref="NotSupportedException">Thrown if storeType does not match any known primitive type</exception>
        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            if (storeType == null)
            {
                throw new ArgumentNullException("storeType");
            }
            // Lowercased so that mixed-case store names match the lowercase labels of the switch
            // below.
            string storeTypeName = storeType.EdmType.Name.ToLowerInvariant();
            Trace.WriteLine("VeltalinSqlProviderManifest::GetEdmType() : " + storeTypeName);
            // A name missing from the map throws ArgumentException. A name in the map but not
            // handled by the switch reaches the default case and throws NotSupportedException.
            if (!StoreTypeNameToEdmPrimitiveType.ContainsKey(storeTypeName))
            {
                throw new ArgumentException(String.Format("The underlying provider does not support the type '{0}'.", storeTypeName));
            }
            PrimitiveType edmPrimitiveType = StoreTypeNameToEdmPrimitiveType[storeTypeName];
            // Defaults that each string or binary case overwrites before building its result.
            Int32 maxLength = 0;
            bool unicode = true;
            bool fixedLength = false;
            bool unbounded = true;
            switch (storeTypeName)
            {
                // Integral, bit and uniqueidentifier types carry no facets, so the default usage
                // of the mapped EDM type is returned.
                case "tinyint":
                case "smallint":
                case "bigint":
                case "bit":
                case "uniqueidentifier":
                case "int":
                    return TypeUsage.CreateDefaultTypeUsage(edmPrimitiveType);
                // varchar gives a non-unicode, variable-length EDM string. With a MaxLength facet
                // of 50 the result has length 50. Without a bounded MaxLength the length passed is
                // 1.
                case "varchar":
                    {
                        PrimitiveTypeKind primitiveTypeKind = PrimitiveTypeKind.String;
                        unbounded = !TypeHelpers.TryGetMaxLength(storeType, out maxLength);

                        unicode = false;
                        fixedLength = false;
                        switch (primitiveTypeKind)
                        {
                            case PrimitiveTypeKind.String:
                                if (!unbounded)
                                {
                                    return TypeUsage.CreateStringTypeUsage(
                                            edmPrimitiveType,
                                            unicode,
                                            fixedLength,
                                            maxLength);
                                }
                                else
                                {
                                    return TypeUsage.CreateStringTypeUsage(
                                            edmPrimitiveType,
                                            unicode,
                                            fixedLength,
                                            1);
                                }
                            default:
                                throw new NotSupportedException(String.Format("The underlying provider does not support the type '{0}'.", storeTypeName));
                        }
                    }
                // char follows the same path as varchar with fixedLength false. A char with
                // MaxLength 10 yields a non-unicode, variable-length EDM string of length 10.
                case "char":
                    {

                        PrimitiveTypeKind primitiveTypeKind = PrimitiveTypeKind.String;

                        unbounded = !TypeHelpers.TryGetMaxLength(storeType, out maxLength);

                        unicode = false;
                        fixedLength = false;

                        switch (primitiveTypeKind)
                        {
                            case PrimitiveTypeKind.String:
                                if (!unbounded)
                                {
                                    return TypeUsage.CreateStringTypeUsage(
                                            edmPrimitiveType,
                                            unicode,
                                            fixedLength,
                                            maxLength);
                                }
                                else
                                {
                                    return TypeUsage.CreateStringTypeUsage(
                                            edmPrimitiveType,
                                            unicode,
                                            fixedLength,
                                            1);
                                }
                            default:
                                throw new NotSupportedException(String.Format("The underlying provider does not support the type '{0}'.", storeTypeName));
                        }
                    }
                // Same path as varchar but unicode is true. An nvarchar with MaxLength 200 gives a
                // unicode, variable-length string of length 200, and an unbounded one gives length
                // 1.
                case "nvarchar":
                    {
                        PrimitiveTypeKind primitiveTypeKind = PrimitiveTypeKind.String;
                        unbounded = !TypeHelpers.TryGetMaxLength(storeType, out maxLength);

                        unicode = true;
                        fixedLength = false;

                        switch (primitiveTypeKind)
                        {
                            case PrimitiveTypeKind.String:
                                if (!unbounded)
                                {
                                    return TypeUsage.CreateStringTypeUsage(
                                            edmPrimitiveType,
                                            unicode,
                                            fixedLength,
                                            maxLength);
                                }
                                else
                                {
                                    return TypeUsage.CreateStringTypeUsage(
                                            edmPrimitiveType,
                                            unicode,
                                            fixedLength,
                                            1);
                                }
                            default:
                                throw new NotSupportedException(String.Format("The underlying provider does not support the type '{0}'.", storeTypeName));
                        }
                    }
                // nchar is handled like nvarchar: unicode, fixedLength false, and the length comes
                // from MaxLength when it is bounded.
                case "nchar":
                    {
                        PrimitiveTypeKind primitiveTypeKind = PrimitiveTypeKind.String;

                        unbounded = !TypeHelpers.TryGetMaxLength(storeType, out maxLength);

                        unicode = true;
                        fixedLength = false;

                        switch (primitiveTypeKind)
                        {
                            case PrimitiveTypeKind.String:
                                if (!unbounded)
                                {
                                    return TypeUsage.CreateStringTypeUsage(
                                            edmPrimitiveType,
                                            unicode,
                                            fixedLength,
                                            maxLength);
                                }
                                else
                                {
                                    return TypeUsage.CreateStringTypeUsage(
                                            edmPrimitiveType,
                                            unicode,
                                            fixedLength,
                                            1);
                                }
                            default:
                                throw new NotSupportedException(String.Format("The underlying provider does not support the type '{0}'.", storeTypeName));
                        }
                    }
                // lvarchar and clob take the varchar path: non-unicode and variable length, with
                // MaxLength used when it is bounded and 1 otherwise.
                case "lvarchar":
                case "clob":
                    {
                        PrimitiveTypeKind primitiveTypeKind = PrimitiveTypeKind.String;
                        unbounded = !TypeHelpers.TryGetMaxLength(storeType, out maxLength);

                        unicode = false;
                        fixedLength = false;
                        switch (primitiveTypeKind)
                        {
                            case PrimitiveTypeKind.String:
                                if (!unbounded)
                                {
                                    return TypeUsage.CreateStringTypeUsage(
                                            edmPrimitiveType,
                                            unicode,
                                            fixedLength,
                                            maxLength);
                                }
                                else
                                {
                                    return TypeUsage.CreateStringTypeUsage(
                                            edmPrimitiveType,
                                            unicode,
                                            fixedLength,
                                            1);
                                }
                            default:
                                throw new NotSupportedException(String.Format("The underlying provider does not support the type '{0}'.", storeTypeName));
                        }
                    }
                // These names never read MaxLength. unbounded is forced to true, so the result is
                // a unicode, variable-length string created with length 1.
                case "nvarchar(max)":
                case "ntext":
                case "xml":
                    {
                        PrimitiveTypeKind primitiveTypeKind = PrimitiveTypeKind.String;
                        unbounded = true;
                        unicode = true;
                        fixedLength = false;

                        switch (primitiveTypeKind)
                        {
                            case PrimitiveTypeKind.String:
                                if (!unbounded)
                                {
                                    return TypeUsage.CreateStringTypeUsage(
                                            edmPrimitiveType,
                                            unicode,
                                            fixedLength,
                                            maxLength);
                                }
                                else
                                {
                                    return TypeUsage.CreateStringTypeUsage(
                                            edmPrimitiveType,
                                            unicode,
                                            fixedLength,
                                            1);
                                }
                            default:
                                throw new NotSupportedException(String.Format("The underlying provider does not support the type '{0}'.", storeTypeName));
                        }
                    }
                // binary yields a fixed-length EDM binary. A MaxLength of 16 gives length 16.
                // Without a bounded MaxLength, the overload without a length leaves MaxLength
                // unbounded.
                case "binary":
                    {
                        PrimitiveTypeKind primitiveTypeKind = PrimitiveTypeKind.Binary;

                        unbounded = !TypeHelpers.TryGetMaxLength(storeType, out maxLength);

                        fixedLength = true;

                        switch (primitiveTypeKind)
                        {
                            case PrimitiveTypeKind.Binary:
                                if (!unbounded)
                                {
                                    return TypeUsage.CreateBinaryTypeUsage(
                                            edmPrimitiveType,
                                            fixedLength,
                                            maxLength);
                                }
                                else
                                {
                                    return TypeUsage.CreateBinaryTypeUsage(
                                            edmPrimitiveType,
                                            fixedLength);
                                }
                            default:
                                throw new NotSupportedException(String.Format("The underlying provider does not support the type '{0}'.", storeTypeName));
                        }
                    }
                // Like binary but variable length. A varbinary with MaxLength 100 gives a variable
                // binary of length 100.
                case "varbinary":
                    {
                        PrimitiveTypeKind primitiveTypeKind = PrimitiveTypeKind.Binary;
                        unbounded = !TypeHelpers.TryGetMaxLength(storeType, out maxLength);

                        fixedLength = false;

                        switch (primitiveTypeKind)
                        {
                            case PrimitiveTypeKind.Binary:
                                if (!unbounded)
                                {
                                    return TypeUsage.CreateBinaryTypeUsage(
                                            edmPrimitiveType,
                                            fixedLength,
                                            maxLength);
                                }
                                else
                                {
                                    return TypeUsage.CreateBinaryTypeUsage(
                                            edmPrimitiveType,
                                            fixedLength);
                                }
                            default:
                                throw new NotSupportedException(String.Format("The underlying provider does not support the type '{0}'.", storeTypeName));
                        }
                    }
                // These never read MaxLength and always give an unbounded, variable-length EDM
                // binary.
                case "lvarbinary":
                case "blob":
                    {
                        PrimitiveTypeKind primitiveTypeKind = PrimitiveTypeKind.Binary;
                        unbounded = true;
                        fixedLength = false;

                        switch (primitiveTypeKind)
                        {
                            case PrimitiveTypeKind.Binary:
                                if (!unbounded)
                                {
                                    return TypeUsage.CreateBinaryTypeUsage(
                                            edmPrimitiveType,
                                            fixedLength,
                                            maxLength);
                                }
                                else
                                {
                                    return TypeUsage.CreateBinaryTypeUsage(
                                            edmPrimitiveType,
                                            fixedLength);
                                }
                            default:
                                throw new NotSupportedException(String.Format("The underlying provider does not support the type '{0}'.", storeTypeName));
                        }
                    }
                // Floating-point types carry no facets and map to the default usage of their EDM
                // type.
                case "float":
                case "double":
                case "real":
                    return TypeUsage.CreateDefaultTypeUsage(edmPrimitiveType);

                case "decimal":
                case "numeric":
                case "money":
                    byte precision;
                    byte scale;
                    // Both facets must be present. Because of the short-circuit, scale is not read
                    // when precision is missing. A decimal with precision 10 and scale 2 gives
                    // Decimal(10,2). If either facet is missing, the break falls through to the
                    // plain decimal usage after the switch.
                    if (TypeHelpers.TryGetPrecision(storeType, out precision) && TypeHelpers.TryGetScale(storeType, out scale))
                    {
                        return TypeUsage.CreateDecimalTypeUsage(edmPrimitiveType, precision, scale);
                    }
                    break;
                case "time":
                    // The time precision is fixed at 4 whatever the store facets say.
                    return TypeUsage.CreateTimeTypeUsage(
                                    edmPrimitiveType,
                                    (byte)4);
                case "date":
                case "timestamp":
                    // Both date and timestamp become a DateTime usage with precision 4, and their
                    // store facets are not read.
                    return TypeUsage.CreateDateTimeTypeUsage(
                                    edmPrimitiveType,
                                    (byte)4);
                default:
                    throw new NotSupportedException(String.Format("The underlying provider does not support the type '{0}'.", storeTypeName));
            }

            // Reached only from decimal, numeric or money when precision or scale is missing. It
            // gives a decimal usage with no precision or scale passed.
            return TypeUsage.CreateDecimalTypeUsage(
                    edmPrimitiveType);
        }

        ///<summary>
        /// Returns the equivalent Veltalin store type for the given EDM type, using the
        /// facets of the given EDM type to create the appropriate facets for the
        /// corresponding Veltalin type.
        ///</summary>
        /// <exception cref="ArgumentNullException">Thrown if edmType argument is null</exception>
        /// <exception cref="ArgumentException">Thrown if edmType is not a primitive type</exception>
        /// <exception cref="NotSupportedException">Thrown if edmType has no corresponding store type</exception>
        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            if (edmType == null)
            {
                throw new ArgumentNullException("edmType");
            }

            // Entity, complex and other non-primitive EDM types give null here and are rejected
            // below.
            PrimitiveType primitiveType = edmType.EdmType as PrimitiveType;

            Trace.WriteLine("VeltalinSqlProviderManifest::GetStoreType()" + edmType + " - " + primitiveType);
            if (primitiveType == null)
            {
                throw new ArgumentException(String.Format("The underlying provider does not support the type '{0}'.", edmType));
            }

            ReadOnlyMetadataCollection<Facet> facets = edmType.Facets;
            byte precision;
            byte scale;
            switch (primitiveType.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean:
                    return TypeUsage.CreateDefaultTypeUsage(
                         StoreTypeNameToStorePrimitiveType["bit"]);
                // SByte maps to tinyint. A Byte EDM type has no case here, so it reaches the
                // default case and throws NotSupportedException.
                case PrimitiveTypeKind.SByte:
                    return TypeUsage.CreateDefaultTypeUsage(
                      StoreTypeNameToStorePrimitiveType["tinyint"]);
                case PrimitiveTypeKind.Int16:
                    return TypeUsage.CreateDefaultTypeUsage(
                                StoreTypeNameToStorePrimitiveType["smallint"]);
                case PrimitiveTypeKind.Int32:
                    return TypeUsage.CreateDefaultTypeUsage(
                                StoreTypeNameToStorePrimitiveType["int"]);
                case PrimitiveTypeKind.Int64:
                    return TypeUsage.CreateDefaultTypeUsage(
                                StoreTypeNameToStorePrimitiveType["bigint"]);
                case PrimitiveTypeKind.Guid:
                    return TypeUsage.CreateDefaultTypeUsage(
                                StoreTypeNameToStorePrimitiveType["uniqueidentifier"]);
                case PrimitiveTypeKind.Double:
                    return TypeUsage.CreateDefaultTypeUsage(
                                StoreTypeNameToStorePrimitiveType["float"]);
                case PrimitiveTypeKind.Single:
                    return TypeUsage.CreateDefaultTypeUsage(
                                StoreTypeNameToStorePrimitiveType["real"]);
                // Missing facets default to precision 18 and scale 0, so a Decimal without facets
                // becomes decimal(18,0) and Decimal(10,2) stays decimal(10,2).
                case PrimitiveTypeKind.Decimal:
                    if (!TypeHelpers.TryGetPrecision(edmType, out precision))
                    {
                        precision = 18;
                    }
                    if (!TypeHelpers.TryGetScale(edmType, out scale))
                    {
                        scale = 0;
                    }

                    return TypeUsage.CreateDecimalTypeUsage(StoreTypeNameToStorePrimitiveType["decimal"], precision, scale);
                case PrimitiveTypeKind.Binary:
                    // A FixedLength facet whose value is null counts as variable length.
                    bool isFixedLength = (facets[FixedLengthFacetName].Value != null)
                            && ((bool)facets[FixedLengthFacetName].Value);
                    Facet facet = facets[MaxLengthFacetName];
                    // Unbounded, null or over-8000 lengths count as max. For example, a variable
                    // binary with MaxLength 100 gives varbinary(100), MaxLength 9000 gives
                    // unbounded lvarbinary, and a fixed binary of 9000 gives binary(8000).
                    bool isMaxLength = (facet.IsUnbounded || facet.Value == null ||
                            (int)facet.Value > binaryMaxSize);
                    // Int32.MinValue marks the absence of a usable length. No branch passes it on,
                    // because each max branch uses the size limit or the overload without a
                    // length.
                    int maxLength = !isMaxLength ? (int)facet.Value : Int32.MinValue;

                    TypeUsage type;
                    if (isFixedLength)
                    {
                        type = TypeUsage.CreateBinaryTypeUsage(
                                StoreTypeNameToStorePrimitiveType["binary"], true, (isMaxLength ? binaryMaxSize : maxLength));
                    }
                    else
                    {
                        if (isMaxLength)
                        {
                            type = TypeUsage.CreateBinaryTypeUsage(
                                    StoreTypeNameToStorePrimitiveType["lvarbinary"], false);
                        }
                        else
                        {
                            type = TypeUsage.CreateBinaryTypeUsage(
                                    StoreTypeNameToStorePrimitiveType["varbinary"], false, maxLength);
                        }
                    }
                    return type;
                case PrimitiveTypeKind.String:
                    // A Unicode facet whose value is null counts as unicode, so strings default to
                    // the n-types.
                    bool isUnicode = ((edmType.Facets[UnicodeFacetName].Value == null)
                            || (bool)edmType.Facets[UnicodeFacetName].Value);
                    isFixedLength = (facets[FixedLengthFacetName].Value != null)
                            && ((bool)facets[FixedLengthFacetName].Value);
                    facet = facets[MaxLengthFacetName];
                    // The limit depends on unicode. A unicode MaxLength of 4000 gives
                    // nvarchar(4000) and 4001 gives unbounded nvarchar. A non-unicode 5000 gives
                    // varchar(5000) and 9000 gives lvarchar. A fixed unicode 5000 is cut to
                    // nchar(4000).
                    isMaxLength = (facet.IsUnbounded || facet.Value == null ||
                            (int)facet.Value > (isUnicode ? nvarcharMaxSize : varcharMaxSize));
                    maxLength = !isMaxLength ? (int)facet.Value : Int32.MinValue;

                    if (isUnicode)
                    {
                        if (isFixedLength)
                        {
                            return TypeUsage.CreateStringTypeUsage(
                                    StoreTypeNameToStorePrimitiveType["nchar"], true, true, (isMaxLength ? nvarcharMaxSize : maxLength));
                        }
                        else
                        {
                            if (isMaxLength)
                            {
                                // Unbounded unicode text stays nvarchar created without a length,
                                // while the non-unicode case switches to lvarchar.
                                return TypeUsage.CreateStringTypeUsage(
                                        StoreTypeNameToStorePrimitiveType["nvarchar"], true, false);
                            }
                            else
                            {
                                return TypeUsage.CreateStringTypeUsage(
                                        StoreTypeNameToStorePrimitiveType["nvarchar"], true, false, maxLength);
                            }
                        }
                    }
                    else
                    {
                        if (isFixedLength)
                        {
                            // Fixed non-unicode strings become char, with the length cut to 8000
                            // when it is unbounded or larger.
                            return TypeUsage.CreateStringTypeUsage(
                                    StoreTypeNameToStorePrimitiveType["char"], false, true, (isMaxLength ? varcharMaxSize : maxLength));
                        }
                        else
                        {
                            if (isMaxLength)
                            {
                                return TypeUsage.CreateStringTypeUsage(
                                        StoreTypeNameToStorePrimitiveType["lvarchar"], false, false);
                            }
                            else
                            {
                                return TypeUsage.CreateStringTypeUsage(
                                        StoreTypeNameToStorePrimitiveType["varchar"], false, false, maxLength);
                            }
                        }
                    }
                case PrimitiveTypeKind.Time:
                    // EDM Time always maps to store time with precision 0.
                    return TypeUsage.CreateTimeTypeUsage(
                            StoreTypeNameToStorePrimitiveType["time"], (byte)0);
                case PrimitiveTypeKind.DateTime:
                    bool dateTimePreserveSeconds = false;
                    Facet preserveSecondsFacet;
                    // The true argument makes this lookup case-insensitive. When PreserveSeconds
                    // is absent or null, seconds are kept and timestamp is chosen. Only an
                    // explicit false chooses date.
                    if (edmType.Facets.TryGetValue("PreserveSeconds", true, out preserveSecondsFacet) &&
                        preserveSecondsFacet.Value != null)
                    {
                        dateTimePreserveSeconds = (bool)preserveSecondsFacet.Value;
                    }
                    else
                    {
                        dateTimePreserveSeconds = true; // default
                    }
                    return TypeUsage.CreateDefaultTypeUsage(dateTimePreserveSeconds ?
                            StoreTypeNameToStorePrimitiveType["timestamp"] : StoreTypeNameToStorePrimitiveType["date"]);

                // Any other kind, such as Byte or DateTimeOffset, has no store type here and
                // throws.
                default:
                    throw new NotSupportedException(string.Format(
                        "There is no store type corresponding to the EDM type '{0}' of primitive type '{1}'.", edmType,
                        primitiveType.PrimitiveTypeKind));
            }
        }

        #region Private Methods

        /// <summary>
        /// Gets the store schema mapping.
        /// </summary>
        /// <returns></returns>
        private XmlReader GetStoreSchemaMapping()
        {
            Trace.WriteLine("VeltalinSqlProviderManifest::GetStoreSchemaMapping()");
            // The mapping document is fetched by a fixed resource name, so it does not depend on
            // the connection or on m_token.
            XmlReader reader = VeltalinSqlProviderServices.GetXmlResource(
                "Veltalin.Data.SqlClient.EntityFramework.Resources.StoreSchemaMapping.msl");
            return reader;
        }

        /// <summary>
        /// Gets the store schema description.
        /// </summary>
        /// <returns></returns>
        private XmlReader GetStoreSchemaDescription()
        {
            Trace.WriteLine("VeltalinSqlProviderManifest::GetStoreSchemaDescription()");

            // Like the mapping, the store schema definition comes from a fixed resource name and
            // is the same for every version token.
            XmlReader reader = VeltalinSqlProviderServices.GetXmlResource(
                "Veltalin.Data.SqlClient.EntityFramework.Resources.StoreSchemaDefinition.ssdl");
            return reader;
        }

        #endregion
    }
}
