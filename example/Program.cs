#:project ../src/StyleResizer.csproj
#:property PublishAot=false
// The host's part: the loader starts the plugin, the game runs its HUD, the player edits the menu.
using StyleResizerMod;
using TMPro;
using UnityEngine;

string[] sizes = args.Length > 0 ? args : ["60"];
GameObject loader = new("Loader");
loader.AddComponent<Plugin>();
Plugin.sizeField.value = float.Parse(sizes[0]);
Console.WriteLine($"Entered {sizes[0]}, no HUD yet");
GameObject canvas = new("StyleCanvas");
Transform parent = canvas.transform;
foreach (string name in new[] { "Panel (1)", "Panel", "Text" })
{
    GameObject child = new(name);
    child.transform.SetParent(parent);
    parent = child.transform;
}
TextMeshProUGUI text = parent.gameObject.AddComponent<TextMeshProUGUI>();
canvas.AddComponent<StyleHUD>();
Run("Level");
foreach (string size in sizes.Skip(1))
{
    Plugin.sizeField.value = float.Parse(size);
    Console.WriteLine($"Entered {size}: size {text.fontSize}");
}
Run("Game reset");
GameObject.Destroy(loader);
Run("Unloaded, game reset");

// The game sets its own size, 36, and runs 40 frames
void Run(string step)
{
    text.fontSize = 36;
    Time.deltaTime = 1f / 60;
    for (int frame = 0; frame < 40; frame++)
    {
        canvas.SendMessage("Update");
    }
    Console.WriteLine($"{step} at 36, 40 frames later: size {text.fontSize}");
}
