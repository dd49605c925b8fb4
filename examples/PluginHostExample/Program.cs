// Example of 007's IPlugin: does a host's part for a tool that is also a plug-in (001, 002, 004,
// 014, 016). It loads the tool's executable, creates its form as the tool's own Main does, hands
// it the host's connection through BeforeConnection, calls SetIsPlugin and runs the form under
// the plug-in's name and icon.
//   PluginHostExample.exe tool.exe [Field=value ...] [tool arguments]
// Each Field is one of ConnectValues' (MachineName, SqlPort, IsamPort, ServerName, DatabaseName,
// UserName, UserPassword, FilePassword); the other arguments go to a tool whose form takes them.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using TorraTra.Helper;

namespace PluginHostExample
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("PluginHostExample.exe tool.exe [Field=value ...] [tool arguments]");
                return;
            }

            // The host's connection: the SQL server stand-in's and a local engine's defaults,
            // then what the command line gives.
            ConnectValues values = new ConnectValues();
            values.CommonConnect = true;
            values.MachineName = "127.0.0.1";
            values.SqlPort = "6597";
            values.IsamPort = "";
            values.ServerName = "VELTALIN";
            values.DatabaseName = "veltalin";
            values.UserName = "admin";
            values.UserPassword = "ADMIN";
            values.FilePassword = "";
            List<string> toolArgs = new List<string>();
            for (int i = 1; i < args.Length; i++)
            {
                int eq = args[i].IndexOf('=');
                FieldInfo field = eq > 0 ? typeof(ConnectValues).GetField(args[i].Substring(0, eq)) : null;
                if (field != null && field.FieldType == typeof(string))
                    field.SetValue(values, args[i].Substring(eq + 1));
                else
                    toolArgs.Add(args[i]);
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The tool's form: the type that is a Form and an IPlugin, made with the tool's
            // arguments when its constructor takes them, as its Main makes it.
            Assembly tool = Assembly.LoadFrom(args[0]);
            Type formType = null;
            foreach (Type t in tool.GetTypes())
                if (typeof(Form).IsAssignableFrom(t) && typeof(IPlugin).IsAssignableFrom(t) && !t.IsAbstract)
                    formType = t;
            if (formType == null)
            {
                Console.Error.WriteLine(args[0] + " has no plug-in form");
                return;
            }
            Form form;
            if (formType.GetConstructor(new Type[] { typeof(string[]) }) != null)
                form = (Form)Activator.CreateInstance(formType, new object[] { toolArgs.ToArray() });
            else
                form = (Form)Activator.CreateInstance(formType);

            IPlugin plugin = (IPlugin)form;
            plugin.BeforeConnection += delegate { return values; };
            plugin.SetIsPlugin();
            form.Text = plugin.PluginName;
            System.Drawing.Icon icon = plugin.GetImages();
            if (icon != null)
                form.Icon = icon;
            Application.Run(form);
        }
    }
}
