using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace TorraTra.Helper
{
    /// <summary>
    /// Reads and writes the saved servers file (%APPDATA%\TorraTra\Tools\ACEServers.xml) and
    /// encodes the passwords kept in it.
    /// </summary>
    public static class ACEServers
    {
        /// <summary>Version written with every server; files before it kept the old encoding.</summary>
        public const int CurrentVersion = 1;

        private static veltalinACEServers servers = new veltalinACEServers();
        private static readonly byte[] key = Encoding.ASCII.GetBytes("TorraTra.Helper.ACEServers.Key.1");
        private static readonly byte[] iv = Encoding.ASCII.GetBytes("ACEServers.IV.01");

        /// <summary>
        /// Loads the servers of the file, an empty list when it does not exist.
        /// </summary>
        public static veltalinACEServers Load(string path)
        {
            if (!File.Exists(path))
                servers = new veltalinACEServers();
            else
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    servers = (veltalinACEServers)new XmlSerializer(typeof(veltalinACEServers)).Deserialize(fs);
            return servers;
        }

        /// <summary>
        /// Saves the servers to the file, passwords in the current encoding.
        /// </summary>
        public static void Save(veltalinACEServers list, string path)
        {
            foreach (ACEServer srv in list.Items)
            {
                if (srv.Version < CurrentVersion)
                {
                    string password = srv.UserPassword;
                    srv.Version = CurrentVersion;
                    srv.UserPassword = password;
                }
            }
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                new XmlSerializer(typeof(veltalinACEServers)).Serialize(fs, list);
            servers = list;
        }

        /// <summary>
        /// The servers last loaded or saved.
        /// </summary>
        public static veltalinACEServers GetServers()
        {
            return servers;
        }

        public static string Encrypt(string value)
        {
            if (value == null)
                return null;
            using (Aes aes = Aes.Create())
            using (ICryptoTransform enc = aes.CreateEncryptor(key, iv))
            {
                byte[] plain = Encoding.UTF8.GetBytes(value);
                return Convert.ToBase64String(enc.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string Decrypt(string value)
        {
            if (value == null)
                return null;
            using (Aes aes = Aes.Create())
            using (ICryptoTransform dec = aes.CreateDecryptor(key, iv))
            {
                byte[] cipher = Convert.FromBase64String(value);
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        /// <summary>The encoding of files written before Version 1.</summary>
        public static string GetEncryptedValue(string value)
        {
            return value == null ? null : Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
        }

        public static string GetDecryptedValue(string value)
        {
            return value == null ? null : Encoding.UTF8.GetString(Convert.FromBase64String(value));
        }
    }
}
