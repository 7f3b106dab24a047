namespace DralaDex.Properties {
    using System.CodeDom.Compiler;
    using System.Configuration;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.0.1.0")]
    internal sealed class Settings : ApplicationSettingsBase {
        private static Settings defaultInstance = (Settings) SettingsBase.Synchronized(new Settings());

        public static Settings Default {
            get { return Settings.defaultInstance; }
        }

        public Settings() {
        }
    }
}
