namespace CalveTec.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.1.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Generated settings class option does not need to be static.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.MSInternal", "CA900:AvoidUnintentionalBindingRedirects", Justification = "Deemed to be Microsoft reviewed.")]
    internal partial class Settings : global::System.Configuration.ApplicationSettingsBase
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
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string apiurl
        {
            get
            {
                return ((string)(this["apiurl"]));
            }
            set
            {
                this["apiurl"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string guid
        {
            get
            {
                return ((string)(this["guid"]));
            }
            set
            {
                this["guid"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string blagajna
        {
            get
            {
                return ((string)(this["blagajna"]));
            }
            set
            {
                this["blagajna"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cnn
        {
            get
            {
                return ((string)(this["cnn"]));
            }
            set
            {
                this["cnn"] = value;
            }
        }
    }
}
