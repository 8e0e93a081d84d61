// Stand-in for the Unity engine's UI and scene management: the members these scripts use.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Font font;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class RawImage : Component
    {
        public Texture texture;
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite;
        public Sprite pressedSprite;
        public Sprite disabledSprite;
    }

    public class Selectable : Component
    {
        public enum Transition
        {
            None,
            ColorTint,
            SpriteSwap,
            Animation
        }

        public Transition transition;
        public SpriteState spriteState;
    }

    /// <summary>
    /// Unlike Unity's Button, this one has no onClick event, so handlers are called directly.
    /// </summary>
    public class Button : Selectable
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
