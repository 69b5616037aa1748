// Stand-in for Unity's UI module: the graphic components and their values, nothing drawn.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { public Color color = Color.white; }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Slider : MonoBehaviour { public float value; }
}
