// Stand-in for the config menu mod.
namespace PluginConfig.API
{
    public class ConfigPanel
    {
    }

    public class PluginConfigurator
    {
        public ConfigPanel rootPanel = new();

        public static PluginConfigurator Create(string displayName, string guid) => new();
    }
}

namespace PluginConfig.API.Fields
{
    public class FloatField
    {
        public event Action<float> postValueChangeEvent;

        public FloatField(ConfigPanel parentPanel, string displayName, string guid, float defaultValue)
        {
            value = defaultValue;
        }

        // Setting it stands for the player's edit in the menu
        public float value
        {
            get;
            set
            {
                field = value;
                postValueChangeEvent?.Invoke(value);
            }
        }
    }
}
