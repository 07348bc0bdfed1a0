// Stand-in for the Unity engine, which can't run here: the UI components, with only the members
// that the scripts and the example call.
namespace UnityEngine.UI
{
    /// <summary>
    /// A UI element drawn in a colour.
    /// </summary>
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// A line of text, dark grey until coloured.
    /// </summary>
    public class Text : Graphic
    {
        public string text = "";

        public Text()
        {
            color = new Color(50 / 255f, 50 / 255f, 50 / 255f, 1);
        }
    }

    /// <summary>
    /// Shows a sprite.
    /// </summary>
    public class Image : Graphic
    {
        public Sprite sprite;
    }

    /// <summary>
    /// Shows a texture.
    /// </summary>
    public class RawImage : Graphic
    {
        public Texture texture;
    }

    /// <summary>
    /// An outline around a graphic.
    /// </summary>
    public class Outline : Behaviour
    {
        public Color effectColor = new Color(0, 0, 0, 0.5f);
    }

    /// <summary>
    /// A clickable button.
    /// </summary>
    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
