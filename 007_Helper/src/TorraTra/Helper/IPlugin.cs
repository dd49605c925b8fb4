using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorraTra.Helper
{
    /// <summary>
    /// A companion executable's icon source; ExternalTools creates it in a second AppDomain, so
    /// implementers derive from MarshalByRefObject.
    /// </summary>
    public interface ITools
    {
        Stream GetImages();
    }

    /// <summary>
    /// Asked by a plug-in before it connects, for the values the host has.
    /// </summary>
    public delegate ConnectValues BeforeConnected();

    /// <summary>
    /// A tool window that a host program can open as a plug-in.
    /// </summary>
    public interface IPlugin
    {
        event BeforeConnected BeforeConnection;

        /// <summary>The title of the menu item.</summary>
        string PluginName { get; }

        /// <summary>The server name, or empty when the plug-in needs no connection string.</summary>
        string ConnectionString { get; }

        /// <summary>The tool bar the host hides, or null.</summary>
        ToolBar HideToolBar();

        /// <summary>A 48x48 image of the plug-in's own.</summary>
        Icon GetImages();

        bool IsAdvanced { get; }

        /// <summary>True when the host must connect to a server before opening the plug-in.</summary>
        bool NeedsServer { get; }

        /// <summary>False when the host must ask for user and password first.</summary>
        bool IsLogged { get; }

        /// <summary>Tells the plug-in that the host has set it up.</summary>
        void SetIsPlugin();
    }
}
