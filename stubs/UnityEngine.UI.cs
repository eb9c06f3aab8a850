// Stand-in for Unity's UI components (UnityEngine.UI) that the scripts touch: they hold state only.

namespace UnityEngine.UI
{
    public class ScrollRect : Behaviour
    {
        public float horizontalNormalizedPosition { get; set; }
        public float verticalNormalizedPosition { get; set; }
    }

    public class Button : Behaviour
    {
    }
}
