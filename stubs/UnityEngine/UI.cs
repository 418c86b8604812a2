// A stand-in for the Unity engine, written for this project's calls: the UI's text and image.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Material material;
        public Color color = new Color(1, 1, 1);
    }
}
