/*
 * Reads parameter modes and type facets from the entity metadata and turns them into the values
 * the provider's SQL needs. Each facet reader looks its facet up by name with case kept, and
 * treats a missing facet and a null value alike. In either case the Try methods return false with
 * a zero or false result, so a caller can fall back to an unsized or default form, as
 * StoreTypeName in the SQL generator does when it writes a plain varchar.
 */
using System.Data;
using System.Data.Metadata.Edm;

namespace Veltalin.Data.SqlClient.Entity
{
    /// <summary>
    /// Reads the facets and kinds of the metadata that the command trees carry.
    /// </summary>
    internal static class MetadataHelpers
    {
        internal static ParameterDirection ParameterModeToParameterDirection(ParameterMode mode)
        {
            switch (mode)
            {
                case ParameterMode.In:
                    return ParameterDirection.Input;
                case ParameterMode.InOut:
                    return ParameterDirection.InputOutput;
                case ParameterMode.Out:
                    return ParameterDirection.Output;
                // In, InOut and Out map one to one; every other mode, ReturnValue among them,
                // becomes ReturnValue.
                default:
                    return ParameterDirection.ReturnValue;
            }
        }

        /// <summary>
        /// A type without a Nullable facet (or with a null value) counts as nullable.
        /// </summary>
        internal static bool IsNullable(TypeUsage type)
        {
            Facet f;
            if (type.Facets.TryGetValue("Nullable", false, out f) && f.Value != null)
            {
                return (bool)f.Value;
            }
            return true;
        }

        internal static PrimitiveTypeKind GetPrimitiveTypeKind(TypeUsage type)
        {
            PrimitiveType primitiveType = type.EdmType as PrimitiveType;
            if (primitiveType == null)
            {
                throw new System.NotSupportedException(string.Format("The type '{0}' is not a primitive type.", type.EdmType));
            }
            return primitiveType.PrimitiveTypeKind;
        }

        internal static bool TryGetMaxLength(TypeUsage type, out int maxLength)
        {
            maxLength = 0;
            Facet f;
            // An unbounded facet counts as no length, so a string with an unbounded MaxLength
            // gives false and 0 rather than a number.
            if (type.Facets.TryGetValue(VeltalinSqlProviderManifest.MaxLengthFacetName, false, out f) && !f.IsUnbounded && f.Value != null)
            {
                maxLength = (int)f.Value;
                return true;
            }
            return false;
        }

        internal static bool TryGetIsFixedLength(TypeUsage type, out bool isFixedLength)
        {
            return TryGetBooleanFacet(type, VeltalinSqlProviderManifest.FixedLengthFacetName, out isFixedLength);
        }

        internal static bool TryGetIsUnicode(TypeUsage type, out bool isUnicode)
        {
            return TryGetBooleanFacet(type, VeltalinSqlProviderManifest.UnicodeFacetName, out isUnicode);
        }

        /// <summary>
        /// A missing facet or a null value leaves value false and returns false; a facet that is
        /// present must hold a bool, or the cast throws.
        /// </summary>
        private static bool TryGetBooleanFacet(TypeUsage type, string name, out bool value)
        {
            value = false;
            Facet f;
            if (type.Facets.TryGetValue(name, false, out f) && f.Value != null)
            {
                value = (bool)f.Value;
                return true;
            }
            return false;
        }
    }
}
