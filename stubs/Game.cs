// Stand-in for the game's style HUD and text.
public class StyleHUD : UnityEngine.MonoBehaviour
{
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
