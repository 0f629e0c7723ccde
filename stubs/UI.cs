// Stand-in for Unity's UI, event system and image-effect components: plain holders of the values
// the game sets; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color = Color.white;
    }
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }
    public class Slider : Behaviour { public float value; }
    public class Scrollbar : Behaviour { public float size; }
    public class Button : Behaviour { public ColorBlock colors; }
    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IDropHandler
    {
        void OnDrop(PointerEventData eventData);
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : UnityEngine.MonoBehaviour { }
}
