// Stand-in for the Unity engine's built-in components, kept as state: nothing is drawn or heard.
// Playing a sound or particles prints an [audio] or [particles] line with the object's name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : default;

        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
    }

    public class Renderer : Behaviour
    {
        public Material sharedMaterial;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public bool flipX;
    }

    public class Animator : Behaviour
    {
        // The state last played, for the host to show; Rebind goes back to the default state.
        public string state { get; private set; } = "";

        public void Rebind() => state = "";

        public void Play(string stateName) => state = stateName;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        // A disabled source plays nothing.
        public void Play()
        {
            if (!enabled) return;
            isPlaying = true;
            Console.WriteLine("[audio] " + name + (AudioListener.volume == 0 ? " (muted)" : ""));
        }

        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public void Play() => Console.WriteLine("[particles] " + name);
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        // One world unit a pixel: a screen point is the same world point.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    // A box collider covers its object's position plus or minus half its scale.
    public class BoxCollider : Collider { }

    public class BoxCollider2D : Behaviour
    {
        public bool OverlapPoint(Vector2 point)
        {
            Vector3 p = transform.position, s = transform.localScale;
            return Math.Abs(point.x - p.x) * 2 <= Math.Abs(s.x) && Math.Abs(point.y - p.y) * 2 <= Math.Abs(s.y);
        }
    }

    public class Collision2D { }
}
