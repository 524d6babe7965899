// Stands in for the Unity engine: renderers, materials, blank textures, music and the main camera.
// Nothing is drawn or heard; the values are kept so the host can show them.

namespace UnityEngine
{
    public class Renderer : Component
    {
        public int sortingOrder;
        public Material material = new Material();
    }

    /// <summary>A beam with two points.</summary>
    public class LineRenderer : Renderer
    {
        public bool enabled = true;
        public Vector3 start, end;

        public void SetPosition(int index, Vector3 position)
        {
            if (index == 0)
                start = position;
            else
                end = position;
        }
    }

    public class Material : Object
    {
        public Texture2D mainTexture;
    }

    /// <summary>Blank art with a name.</summary>
    public class Texture2D : Object
    {
    }

    public class AudioSource : Component
    {
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    /// <summary>The screen is measured in world units around a main camera at (0, 0, -10).</summary>
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(position.x, position.y, position.z - 10);
    }
}
