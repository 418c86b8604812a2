// A stand-in for the Unity engine, written for this project's calls: renderers, text, camera and animator.
// There is no renderer and no animation: these hold what the scripts set.
namespace UnityEngine
{
    public class Material : Object
    {
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName)
        {
        }
    }
}
