using System.Collections.Specialized;
using System.Configuration;

namespace MoonyDesk.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the single instance so access from several threads is serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Each setting maps a plugin name to a string; the values are culture-formatted numbers or
        /// "True"/"False", and null means unset.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public StringDictionary xPositions {
            get {
                return ((StringDictionary)(this["xPositions"]));
            }
            set {
                this["xPositions"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public StringDictionary yPositions {
            get {
                return ((StringDictionary)(this["yPositions"]));
            }
            set {
                this["yPositions"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public StringDictionary movables {
            get {
                return ((StringDictionary)(this["movables"]));
            }
            set {
                this["movables"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public StringDictionary topmosts {
            get {
                return ((StringDictionary)(this["topmosts"]));
            }
            set {
                this["topmosts"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public StringDictionary sizes {
            get {
                return ((StringDictionary)(this["sizes"]));
            }
            set {
                this["sizes"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public StringDictionary angles {
            get {
                return ((StringDictionary)(this["angles"]));
            }
            set {
                this["angles"] = value;
            }
        }
        
        /// <summary>
        /// Holds "true" or "false" per plugin, parsed with Boolean.Parse at startup, so any other
        /// text throws there.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public StringDictionary actives {
            get {
                return ((StringDictionary)(this["actives"]));
            }
            set {
                this["actives"] = value;
            }
        }
    }
}
