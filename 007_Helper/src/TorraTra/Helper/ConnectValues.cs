/*
 * Holds connection settings as plain public fields with no logic: credentials, file password,
 * machine, ports, server, database and two flags.
 */
namespace TorraTra.Helper
{
    public class ConnectValues
    {
        public bool CommonConnect;
        public bool Abort;
        public string UserName;
        public string UserPassword;
        public string FilePassword;
        public string MachineName;
        public string IsamPort;
        public string SqlPort;
        public string ServerName;
        public string DatabaseName;
    }
}
