/*
 * Lets the player set the font size of the style rank text from a config menu and keeps that size
 * applied. Awake builds the menu field and installs a Harmony postfix on StyleHUD.Update. Changing
 * the field applies the size at once. The postfix reapplies it every half second. Both paths run
 * through ApplyStyleSize, which reads the static field's value.
 */
using BepInEx;
using HarmonyLib;
using UnityEngine;
using System.Reflection;
using PluginConfig.API;
using PluginConfig.API.Fields;

namespace StyleResizerMod
{
    [BepInPlugin(PLUGIN_GUID, PLUGIN_NAME, PLUGIN_VERSION)]
    [BepInDependency("com.eternalUnion.pluginConfigurator")]
    public class Plugin : BaseUnityPlugin
    {
        public const string PLUGIN_GUID = "com.ZENRIDOR.styleresizer";
        public const string PLUGIN_NAME = "StyleResizer";
        public const string PLUGIN_VERSION = "1.0.0";

        public static PluginConfigurator config;
        public static FloatField sizeField;
        private static Harmony harmony;

        void Awake()
        {
            // Set up the configuration menu
            config = PluginConfigurator.Create(PLUGIN_NAME, PLUGIN_GUID);

            // Create the font size field
            sizeField = new FloatField(config.rootPanel, "Style Rank Font Size", "styleRankFontSize", 45f);

            // When the value changes, apply it immediately
            sizeField.postValueChangeEvent += delegate (float newValue)
            {
                ApplyStyleSize();
            };

            // Turn on the Harmony patch that keeps re-applying the size
            harmony = new Harmony(PLUGIN_GUID);
            // PatchAll finds the HarmonyPatch class below in this assembly and attaches its
            // postfix.
            harmony.PatchAll();

            Logger.LogInfo($"{PLUGIN_NAME} version {PLUGIN_VERSION} loaded successfully!");
        }

        void OnDestroy()
        {
            harmony?.UnpatchSelf();
        }

        public static void ApplyStyleSize()
        {
            GameObject canvas = GameObject.Find("StyleCanvas");
            if (canvas != null)
            {
                // The path is relative to the canvas; if the canvas or the child is missing, the
                // method does nothing.
                Transform style = canvas.transform.Find("Panel (1)/Panel/Text");
                if (style != null)
                {
                    foreach (Component comp in style.gameObject.GetComponents<Component>())
                    {
                        if (comp == null) continue;
                        System.Type type = comp.GetType();
                        string typeName = type.Name;

                        // Matching by type name reaches both UI Text and TextMeshPro components
                        // without referencing either type.
                        if (typeName.Contains("Text") || typeName.Contains("TextMeshPro"))
                        {
                            PropertyInfo fontSizeProp = type.GetProperty("fontSize");
                            if (fontSizeProp != null && fontSizeProp.CanWrite)
                            {
                                // Read the number from the config field
                                float newSize = (sizeField != null) ? sizeField.value : 45f;
                                // ChangeType fits the float to the property's type; for an int
                                // fontSize, 45.6 becomes 46.
                                fontSizeProp.SetValue(comp, Convert.ChangeType(newSize, fontSizeProp.PropertyType));
                            }
                        }
                    }
                }
            }
        }
    }

    // Periodically re-applies the size so the game keeps it
    [HarmonyPatch(typeof(StyleHUD), "Update")]
    public static class StyleHUD_Update_Patch
    {
        /// <summary>
        /// A single static timer is shared by every StyleHUD instance.
        /// </summary>
        private static float timer = 0f;

        [HarmonyPostfix]
        public static void Postfix()
        {
            timer += Time.deltaTime;
            if (timer > 0.5f)
            {
                // Resetting to zero drops the overshoot, so at 60 fps the size is applied about
                // every 31st frame.
                timer = 0f;
                Plugin.ApplyStyleSize();
            }
        }
    }
}
