namespace veltalinSqlExplorer.Properties
{
    /// <summary>
    /// The user's saved window place and size, kept between runs, and the discovery address.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point form_Location
        {
            get
            {
                return ((global::System.Drawing.Point)(this["form_Location"]));
            }
            set
            {
                this["form_Location"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024, 768")]
        public global::System.Drawing.Size form_Size
        {
            get
            {
                return ((global::System.Drawing.Size)(this["form_Size"]));
            }
            set
            {
                this["form_Size"] = value;
            }
        }

        /// <summary>
        /// Where the server discovery request is sent.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string DiscoveryAddress
        {
            get
            {
                return ((string)(this["DiscoveryAddress"]));
            }
            set
            {
                this["DiscoveryAddress"] = value;
            }
        }
    }
}
