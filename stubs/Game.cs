// Stand-in for the game: its style HUD and the text component of the style rank.
public class StyleHUD : UnityEngine.MonoBehaviour
{
    // The game's own update does nothing here
    void Update()
    {
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public float fontSize { get; set; }
    }
}
