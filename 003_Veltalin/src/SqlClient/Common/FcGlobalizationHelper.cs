using System.Globalization;

namespace Veltalin.SqlClient.Common
{
    /// <summary>
    /// Name comparison as the current culture sees it, ignoring case, kana type and width.
    /// </summary>
    internal static class FcGlobalizationHelper
    {
        public static bool CultureAwareCompare(string strA, string strB)
        {
            return CultureInfo.CurrentCulture.CompareInfo.Compare(strA, strB,
                CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth | CompareOptions.IgnoreCase) == 0;
        }
    }
}
