// Stand-in for the engine's built-in components (Camera, Collider, BoxCollider, AudioSource,
// ParticleSystem, Renderer, Material). Nothing is drawn or heard: a sound that starts prints
// "sound NAME" on the player's output.
using System.Linq;

namespace UnityEngine
{
    /// <summary>Orthographic, 100 pixels a world unit on a 960 by 640 screen, centred on its object.</summary>
    public class Camera : Behaviour
    {
        internal const float pixels = 100, width = 960, height = 640;

        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3((position.x - width / 2) / pixels, (position.y - height / 2) / pixels, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = position - transform.position;
            return new Vector3(local.x * pixels + width / 2, local.y * pixels + height / 2, local.z);
        }
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.output.WriteLine("sound " + name);
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
        public Material sharedMaterial = new Material();
    }

    public class Material
    {
        Vector2 offset;

        public Vector2 GetTextureOffset(string name) => offset;

        public void SetTextureOffset(string name, Vector2 value)
        {
            offset = value;
        }
    }
}
