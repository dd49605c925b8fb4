// Stand-in for the embedded XML schemas of System.Data.Entity. Mono's System.Data.Entity.dll is
// built without them (CSDL, SSDL, MSL and provider manifest schemas), so it can't load an entity
// model. The EntityFramework package's assembly embeds the same schemas under the same names:
// when System.Data.Entity asks for one it doesn't hold, this hands it that assembly instead.
using System;
using System.Reflection;

namespace EntitySchemas
{
    public static class EntitySchemas
    {
        private static bool s_installed;

        /// <summary>
        /// Answers the process's failed resource look-ups with the package's schemas. Calling it
        /// again does nothing more.
        /// </summary>
        public static void Install()
        {
            if (s_installed)
                return;
            s_installed = true;
            Assembly schemas = typeof(System.Data.Entity.DbContext).Assembly;
            AppDomain.CurrentDomain.ResourceResolve += (sender, e) =>
                e.Name.StartsWith("System.Data.Resources.", StringComparison.Ordinal) &&
                schemas.GetManifestResourceInfo(e.Name) != null ? schemas : null;
        }
    }
}
