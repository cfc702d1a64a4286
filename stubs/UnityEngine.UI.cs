// Stand-in for Unity's UI components (UnityEngine.UI) that the game's scripts call; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public bool raycastTarget = true;
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        // Sizes the image to its sprite's pixel size.
        public void SetNativeSize()
        {
            GetComponent<RectTransform>().sizeDelta = new Vector2(sprite.texture.width, sprite.texture.height);
        }
    }

    public class Button : MonoBehaviour
    {
        public Image image { get { return GetComponent<Image>(); } }
    }
}
