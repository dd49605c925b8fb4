using System.Text;

namespace Veltalin.SqlClient.Common
{
    /// <summary>
    /// The character set strings travel in. DefaultCharsetName (a .NET encoding name, set from the
    /// connection's Character Set) is process wide; iso-8859-1 until set.
    /// </summary>
    internal sealed class FcCharset
    {
        private static FcCharset s_default = new FcCharset("iso-8859-1");
        private Encoding m_encoding;

        public FcCharset(string name)
        {
            m_encoding = Encoding.GetEncoding(name);
        }

        public static string DefaultCharsetName
        {
            get { return s_default.m_encoding.WebName; }
            set { s_default = new FcCharset(value); }
        }

        public static FcCharset DefaultCharset
        {
            get { return s_default; }
        }

        public string GetString(byte[] bytes)
        {
            return m_encoding.GetString(bytes);
        }

        public char[] GetChars(byte[] bytes)
        {
            return m_encoding.GetChars(bytes);
        }

        public byte[] GetBytes(string s)
        {
            return m_encoding.GetBytes(s);
        }
    }
}
