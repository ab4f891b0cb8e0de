// Stand-in for the Unity engine's rendering, animation, audio and particles. Nothing is drawn or heard:
// each component keeps the state the scripts set (materials, line points, animator parameters, the clip
// playing, mixer values), and a ParticleSystem keeps its emitted particles, moving and ageing them each frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Sprite : Object { }
    public class Mesh : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public void SetColor(string property, Color c) => colors[property] = c;
        public Color GetColor(string property) => colors.TryGetValue(property, out var c) ? c : Color.white;
        public void SetTextureOffset(string property, Vector2 v) => offsets[property] = v;
        public Vector2 GetTextureOffset(string property) => offsets.TryGetValue(property, out var v) ? v : Vector2.zero;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material own;
        public Material sharedMaterial;
        // As in the engine, reading material gives this renderer its own copy of the shared material.
        public Material material
        {
            get { if (own == null) own = sharedMaterial != null ? Copy(sharedMaterial) : new Material(); return own; }
            set => own = value;
        }
        /// <summary>
        /// Only the name, mainTextureScale and _Color carry into the copy, so texture offsets and
        /// other colours start at their defaults. Unity copies every property of the shared
        /// material.
        /// </summary>
        static Material Copy(Material m)
        {
            var c = new Material { mainTextureScale = m.mainTextureScale, name = m.name };
            c.SetColor("_Color", m.color);
            return c;
        }
    }
    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        public Vector3[] points = new Vector3[2];
        public Color startColor = Color.white, endColor = Color.white;
        public int positionCount { get => points.Length; set => Array.Resize(ref points, value); }
        public void SetPosition(int index, Vector3 p)
        {
            if (index >= points.Length) Array.Resize(ref points, index + 1);
            points[index] = p;
        }
        public Vector3 GetPosition(int index) => points[index];
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
    }

    public enum LightType { Spot, Directional, Point }
    public class Light : Behaviour
    {
        public float range = 10;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        /// <summary>The enabled camera tagged "MainCamera".</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        // A plain view straight down +z from the camera onto a 1280 x 720 screen.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = transform.InverseTransformPoint(p);
            float f = 360f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return l.z == 0 ? new Vector3(640, 360, 0) : new Vector3(640 + l.x / l.z * f, 360 + l.y / l.z * f, l.z);
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    /// <summary>Keeps its parameters; no clip is played.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public readonly List<string> triggers = new List<string>();
        public float speed = 1;
        public void SetBool(string n, bool v) => parameters[n] = v;
        public bool GetBool(string n) => parameters.TryGetValue(n, out var v) && v is bool b && b;
        public void SetFloat(string n, float v) => parameters[n] = v;
        public float GetFloat(string n) => parameters.TryGetValue(n, out var v) && v is float f ? f : 0;
        /// <summary>
        /// A trigger stays true and stays in the triggers list until something overwrites it. No
        /// transition ever consumes it as one would in Unity.
        /// </summary>
        public void SetTrigger(string n) { parameters[n] = true; triggers.Add(n); }
        public void Play(string state) => parameters["state"] = state;
        /// <summary>
        /// The layer argument is ignored. The state is the name Play last set, or null before any
        /// Play, and IsName matches only that exact string, where Unity also accepts a
        /// layer-qualified path.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) =>
            new AnimatorStateInfo { state = parameters.TryGetValue("state", out var s) ? s as string : null };
    }

    public class AudioClip : Object
    {
        public float length = 1;
    }

    /// <summary>Play keeps the clip and marks it playing until the clip's length has passed.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float endsAt = -1;
        public readonly List<AudioClip> played = new List<AudioClip>();
        public bool isPlaying => endsAt >= 0 && Time.time < endsAt;
        public void Play() { played.Add(clip); endsAt = Time.time + (clip != null ? clip.length : 0); }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    /// <summary>Keeps emitted particles; each frame moves them by their velocity and removes the expired.</summary>
    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position, velocity;
            public float startSize, remainingLifetime, startLifetime, rotation;
            public Color32 startColor;
        }

        public struct EmitParams
        {
            internal bool hasPosition, hasVelocity, hasSize, hasLifetime, hasColor;
            Vector3 pos, vel; float size, life; Color32 col;
            public Vector3 position { get => pos; set { pos = value; hasPosition = true; } }
            public Vector3 velocity { get => vel; set { vel = value; hasVelocity = true; } }
            public float startSize { get => size; set { size = value; hasSize = true; } }
            public float startLifetime { get => life; set { life = value; hasLifetime = true; } }
            public Color32 startColor { get => col; set { col = value; hasColor = true; } }
        }

        public struct CollisionModule
        {
            internal ParticleSystem system;
            public float bounce { get => system.bounce; set => system.bounce = value; }
            public bool enabled { get => system.collisionEnabled; set => system.collisionEnabled = value; }
        }

        [NonSerialized] readonly List<Particle> live = new List<Particle>();
        internal float bounce = 1;
        internal bool collisionEnabled;
        public int maxParticles = 1000;
        public float startSpeed = 5, startSize = 1, startLifetime = 5;
        public Color startColor = Color.white;
        bool playing = true;

        public int particleCount => live.Count;
        public bool isPlaying => playing;
        public CollisionModule collision => new CollisionModule { system = this };

        public void Play() => playing = true;
        public void Stop() => playing = false;
        public void Clear() => live.Clear();

        public void Emit(int count)
        {
            for (int i = 0; i < count; i++)
                Add(new Particle
                {
                    position = transform.position,
                    velocity = transform.rotation * Vector3.forward * startSpeed,
                    startSize = startSize, startLifetime = startLifetime, remainingLifetime = startLifetime,
                    startColor = startColor
                });
        }

        public void Emit(EmitParams e, int count)
        {
            for (int i = 0; i < count; i++)
            {
                var p = new Particle
                {
                    position = e.hasPosition ? e.position : transform.position,
                    velocity = e.hasVelocity ? e.velocity : transform.rotation * Vector3.forward * startSpeed,
                    startSize = e.hasSize ? e.startSize : startSize,
                    startLifetime = e.hasLifetime ? e.startLifetime : startLifetime,
                    startColor = e.hasColor ? e.startColor : (Color32)startColor
                };
                p.remainingLifetime = p.startLifetime;
                Add(p);
            }
        }

        void Add(Particle p) { if (live.Count < maxParticles) live.Add(p); }

        public int GetParticles(Particle[] into)
        {
            int n = Math.Min(into.Length, live.Count);
            live.CopyTo(0, into, 0, n);
            return n;
        }

        public void SetParticles(Particle[] from, int size)
        {
            live.Clear();
            for (int i = 0; i < size && i < from.Length; i++) live.Add(from[i]);
        }

        /// <summary>
        /// Collision and bounce are stored but never used here, so particles move in straight lines
        /// through colliders, unlike Unity when the collision module is enabled.
        /// </summary>
        internal void Tick(float dt)
        {
            for (int i = live.Count - 1; i >= 0; i--)
            {
                Particle p = live[i];
                p.remainingLifetime -= dt;
                p.position += p.velocity * dt;
                if (p.remainingLifetime <= 0) live.RemoveAt(i); else live[i] = p;
            }
        }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 a, Vector3 b) { }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Keeps the exposed parameters set on it.</summary>
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}
