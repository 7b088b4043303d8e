namespace OPCServer_Simulator.Properties {
    /// <summary>
    /// Defines the user-scope setting file, used to persist user-scope
    /// settings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Gets the copy of the user-scope settings, containing the
        /// user-specific values.
        /// </summary>
        /// <value>
        /// The copy of user-scope settings.
        /// </value>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
