namespace BrivoZo.Properties {
    
    
    internal sealed partial class Settings {
        
        public Settings() {
            // Hooked up in the constructor, so every save of these settings passes through the
            // handler below.
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
            // Mono saves a value still at its default as empty: give each its own value so that it is serialized.
            foreach (global::System.Configuration.SettingsPropertyValue value in this.PropertyValues) {
                value.PropertyValue = value.PropertyValue;
            }
        }
    }
}
