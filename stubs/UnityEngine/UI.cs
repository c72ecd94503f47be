// Stand-in for Unity's UI package (UnityEngine.UI): Text, Image, Toggle and HorizontalLayoutGroup,
// plain holders of what the scripts set; nothing is drawn.
namespace UnityEngine
{
    public class RectOffset
    {
        public int left, right;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class HorizontalLayoutGroup : Behaviour
    {
        public RectOffset padding = new RectOffset();
    }
}
