// Stand-in for the Unity engine's built-in components and assets: colliders, CharacterController,
// Renderer, Camera, AudioSource, Animation, TextMesh, and the placeholder assets Material, Texture,
// Sprite and AudioClip. There is no renderer, sound device or physics engine behind them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public abstract class Collider : Behaviour
    {
        public bool isTrigger;

        internal abstract (Vector3 min, Vector3 max) Box();
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>Center and size times localScale; rotation is left out.</summary>
        internal override (Vector3 min, Vector3 max) Box()
        {
            Vector3 middle = transform.position + Vector3.Scale(center, transform.localScale);
            Vector3 half = Vector3.Scale(size, transform.localScale) * 0.5f;
            half = new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z));
            return (middle - half, middle + half);
        }
    }

    /// <summary>Stands on the ground plane y = 0, from its position up to its height.</summary>
    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2;

        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 position = transform.position + motion;
            isGrounded = position.y <= 0;
            if (isGrounded)
                position.y = 0;
            transform.position = position;
        }

        internal override (Vector3 min, Vector3 max) Box()
        {
            Vector3 p = transform.position;
            return (new Vector3(p.x - radius, p.y, p.z - radius), new Vector3(p.x + radius, p.y + height, p.z + radius));
        }
    }

    public class Renderer : Behaviour
    {
        /// <summary>Seen by the camera while enabled and active: there is no renderer to ask.</summary>
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class Camera : Behaviour
    {
        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                    if (camera.CompareTag("MainCamera"))
                        return camera;
                return null;
            }
        }
    }

    /// <summary>No sound device: each source records the clips it played.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public readonly List<string> played = new List<string>();

        public void Play()
        {
            played.Add(clip ? clip.name : name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip ? clip.name : name);
        }
    }

    /// <summary>Clips have a name and a length; a clip plays until its length has passed in game time.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, float> clips = new Dictionary<string, float>();
        string playing;
        double end;

        /// <summary>The editor's part: a clip of this length.</summary>
        public void AddClip(string name, float length)
        {
            clips[name] = length;
        }

        public void Play(string name)
        {
            if (!clips.TryGetValue(name, out float length))
                return;
            playing = name;
            end = Engine.now + length;
        }

        public bool IsPlaying(string name)
        {
            return playing == name && Engine.now < end;
        }
    }

    public class TextMesh : Behaviour
    {
        public string text;
    }
}
