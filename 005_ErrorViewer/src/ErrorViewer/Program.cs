using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace ErrorViewer
{
    static class Program
    {
        /// <summary>
        /// Opens the Update Errors dialog on the catalogue named on the command line (a new, empty
        /// one when the file does not exist yet) and saves the catalogue when the dialog changed it.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: ErrorViewer.exe catalogue.xml");
                return;
            }
            string xmlFile = args[0];

            Application.EnableVisualStyles();

            XmlSerializer serializer = new XmlSerializer(typeof(TorraTraErrors));
            TorraTraErrors errors = new TorraTraErrors();
            if (File.Exists(xmlFile))
            {
                using (XmlReader reader = XmlReader.Create(xmlFile))
                    errors = (TorraTraErrors)serializer.Deserialize(reader);
            }

            if (new UpdateErrors().Update(xmlFile, errors))
            {
                // Line breaks are written as character references so the descriptions read back
                // exactly as the headers gave them and compare equal on the next update.
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.NewLineHandling = NewLineHandling.Entitize;
                using (XmlWriter writer = XmlWriter.Create(xmlFile, settings))
                    serializer.Serialize(writer, errors);
            }
        }
    }
}
