/*
 * Tests the plugin against the engine and game stubs. Each test builds a StyleCanvas holding a
 * Panel (1)/Panel/Text chain, runs frames through SendMessage with a chosen deltaTime, and checks
 * the sizes that end up written. The tests share the plugin's statics and the static scene list,
 * so each destroys its canvas at the end.
 */
using StyleResizerMod;
using TMPro;
using UnityEngine;
using Xunit;

// One class, as the tests share the plugin's statics and the scene
public class PluginTests
{
    /// <summary>
    /// Its fontSize has only a getter, so the plugin must skip it.
    /// </summary>
    class ReadOnlyText : MonoBehaviour
    {
        public float fontSize => 36;
    }

    /// <summary>
    /// Its fontSize is an int, so the edit must also reach a size of another numeric type.
    /// </summary>
    class LegacyText : MonoBehaviour
    {
        public int fontSize { get; set; }
    }

    static TextMeshProUGUI ShowHud(GameObject canvas)
    {
        Transform parent = canvas.transform;
        foreach (string name in new[] { "Panel (1)", "Panel", "Text" })
        {
            GameObject child = new(name);
            child.transform.SetParent(parent);
            parent = child.transform;
        }
        canvas.AddComponent<StyleHUD>();
        return parent.gameObject.AddComponent<TextMeshProUGUI>();
    }

    /// <summary>
    /// SendMessage on the canvas calls Update on its StyleHUD.
    /// </summary>
    static void Frame(GameObject canvas, float seconds)
    {
        Time.deltaTime = seconds;
        canvas.SendMessage("Update");
    }

    [Fact]
    public void ResizesOnEditAndEveryHalfSecondUntilUnloaded()
    {
        GameObject loader = new("Loader");
        loader.AddComponent<Plugin>();
        GameObject canvas = new("StyleCanvas");
        TextMeshProUGUI text = ShowHud(canvas);
        LegacyText legacy = text.gameObject.AddComponent<LegacyText>();
        Assert.Equal(45f, Plugin.sizeField.value);
        Plugin.sizeField.value = 60;
        Assert.Equal(60f, text.fontSize);
        Assert.Equal(60, legacy.fontSize);

        // After a 1 s frame, a 0.5 s frame leaves the game's 36 in place, and 0.01 s more (0.51 s
        // in all) brings 60 back.
        Frame(canvas, 1f);
        text.fontSize = 36;
        Frame(canvas, 0.5f);
        Assert.Equal(36f, text.fontSize);
        Frame(canvas, 0.01f);
        Assert.Equal(60f, text.fontSize);

        // Once the loader is destroyed, a full second of frames leaves 36 alone.
        GameObject.Destroy(loader);
        text.fontSize = 36;
        Frame(canvas, 1f);
        Assert.Equal(36f, text.fontSize);
        GameObject.Destroy(canvas);
    }

    [Fact]
    public void ApplyStyleSizeSkipsWhatIsMissingOrReadOnly()
    {
        // First with no StyleCanvas, then with one lacking the chain; neither call may throw.
        Plugin.ApplyStyleSize();
        GameObject canvas = new("StyleCanvas");
        Plugin.ApplyStyleSize();
        TextMeshProUGUI text = ShowHud(canvas);
        text.gameObject.AddComponent<ReadOnlyText>();
        Plugin.ApplyStyleSize();
        // The size still reaches the TextMeshProUGUI, even with a read-only fontSize on the same
        // object.
        Assert.NotEqual(0f, text.fontSize);
        GameObject.Destroy(canvas);
    }
}
