using System.Configuration;

namespace Melridex.Main.Desktop.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            // Mono writes every value still at its default as empty, so unchanged strings would read back as "".
            this.SettingsSaving += delegate
            {
                foreach (SettingsPropertyValue value in this.PropertyValues)
                    value.PropertyValue = value.PropertyValue;
            };
        }
    }
}
