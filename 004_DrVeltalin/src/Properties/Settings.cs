/*
 * Keeps the main window's location and size as per-user settings, read and written through the one
 * shared Default instance. When nothing is saved yet, the defaults on the attributes apply.
 */
namespace DrVeltalin.Properties
{
    /// <summary>
    /// The user's settings: where the main window was left.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that calls from several threads are serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50, 50")]
        public global::System.Drawing.Point form_Location
        {
            get
            {
                // With no saved value, the default string "50, 50" converts to a Point at x 50, y
                // 50.
                return ((global::System.Drawing.Point)(this["form_Location"]));
            }
            set
            {
                this["form_Location"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000, 700")]
        public global::System.Drawing.Size form_Size
        {
            get
            {
                // With no saved value, "1000, 700" becomes a Size of width 1000 and height 700.
                return ((global::System.Drawing.Size)(this["form_Size"]));
            }
            set
            {
                this["form_Size"] = value;
            }
        }
    }
}
