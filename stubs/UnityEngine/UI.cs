// Stand-in for Unity's UI, not Unity itself: only what the scripts call.
namespace UnityEngine.UI;

public class Image : Component
{
    public Sprite sprite;
}

public class Text : Component
{
    public string text;
}
