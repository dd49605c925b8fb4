using System;
using System.IO;
using ConfigFile;

// Example of 018 ConfigFile: parse the keyword metadata, read a server configuration file,
// change a keyword and write the file back.
// Usage: ConfigFileExample.exe [config file]   (a sample file is made when none is given)
internal static class Program
{
    private static int Main(string[] args)
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        string cfgName = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "ctsrvr.cfg");
        if (args.Length == 0)
            File.WriteAllText(cfgName, "; sample\nSERVER_DIRECTORY /srv/data\nDAT_MEMORY 100\nIDX_MEMORY 2g\nCOMPATIBILITY LARGE_CACHE\nCOMMENTS\nfree text after the comments line\n");

        CfgFile cfg = new CfgFile();
        cfg.ParseXml(Path.Combine(dir, "ctscfg.xml"));
        cfg.ReadCfg(cfgName);
        Console.WriteLine("DAT_MEMORY read as: " + cfg.searchKey("DAT_MEMORY").Value);

        cfg.searchKey("LOCAL_DIRECTORY").Value = "/srv/local";
        cfg.WriteCfg(cfgName);
        Console.WriteLine("Written " + cfgName + ":");
        Console.Write(File.ReadAllText(cfgName));
        return 0;
    }
}
