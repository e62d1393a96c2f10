// A stand-in for Unity's engine (assets, sound, animation, bodies, colliders, UI, navigation), which cannot
// be had here: only what the game's scripts call. Assets are blank; a host reads back what was played or set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public void SetTexture(string propertyName, Texture value) => textures[propertyName] = value;
        public Texture GetTexture(string propertyName) => textures.TryGetValue(propertyName, out var t) ? t : null;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, panStereo;
        public bool mute;
        public AudioClip lastPlayed;
        public int plays;

        public void Play() => PlayOneShot(clip);
        public void PlayOneShot(AudioClip shot)
        {
            lastPlayed = shot;
            plays++;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly HashSet<string> set = new HashSet<string>();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
        public void SetBool(string name, bool value) { if (value) set.Add(name); else set.Remove(name); }
        public bool GetBool(string name) => set.Contains(name);
        /// <summary>
        /// A trigger stays set here until SetBool clears it, whereas Unity resets a trigger once a
        /// transition uses it.
        /// </summary>
        public void SetTrigger(string name) => set.Add(name);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity = true;
        public Vector3 force;
        /// <summary>
        /// Force only adds up here; unlike in Unity's physics, nothing ever moves the body by it.
        /// </summary>
        public void AddForce(Vector3 added) => force += added;
    }

    public abstract class Collider : Component
    {
        internal abstract (Vector3 min, Vector3 max) Bounds();
        protected (Vector3, Vector3) Around(Vector3 center, Vector3 half) => (transform.position + center - half, transform.position + center + half);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal override (Vector3, Vector3) Bounds() => Around(center, size / 2);
    }

    public class CharacterController : Collider
    {
        public float height = 2, radius = 0.5f;
        public Vector3 center;

        internal override (Vector3, Vector3) Bounds() => Around(center, new Vector3(radius, height / 2, radius));

        // Moves across the ground: gravity keeps it there.
        public bool SimpleMove(Vector3 speed)
        {
            // Unlike Unity's, this SimpleMove keeps the height, passes through colliders and
            // always returns true rather than whether the controller is grounded.
            transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Toggle : Behaviour { public bool isOn; }
    public class Slider : Behaviour { public float value; }
    public class Image : Behaviour { public Sprite sprite; }
}

namespace UnityEngine.AI
{
    // With no navigation mesh, the agent walks straight toward its destination.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 velocity;
        Vector3? target;
        public Vector3 destination { get => target ?? transform.position; set => target = value; }

        void Update()
        {
            var way = destination - transform.position;
            var step = Math.Min(speed * Time.deltaTime, way.magnitude);
            velocity = step > 0 ? way.normalized * (step / Time.deltaTime) : Vector3.zero;
            transform.position += way.normalized * step;
        }
    }
}
