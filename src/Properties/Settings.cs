namespace MeldaNo.Properties {
    
    
    internal sealed partial class Settings {
        
        /// <summary>
        /// Mono writes a setting never assigned in this run as an empty value, which then reads back
        /// as "" instead of its default; assigning each value first makes it write the real one.
        /// </summary>
        public override void Save() {
            try {
                foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                    object value = this[property.Name];
                    if (value != null) this[property.Name] = value;
                }
                base.Save();
            }
            catch (System.Exception e) {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }
    }
}
