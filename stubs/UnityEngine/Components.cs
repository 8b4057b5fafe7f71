// Stand-in for the Unity engine: the built-in components and assets the scripts use. There is no renderer,
// sound device or animation clip: components keep what they are given, for the host and the tests to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Material : Object { }
    public class Texture2D : Object { }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }
    public enum Space { World, Self }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        /// <summary>
        /// Adds force times one step at once, with no mass; Unity divides the force by the body's
        /// mass.
        /// </summary>
        public void AddForce(Vector2 force) => velocity += force * Engine.Step;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new(1, 1);
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color;
        public Material material;
        public int sortingOrder;
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public readonly Dictionary<string, object> parameters = new();
        public readonly List<string> triggers = new();
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class AudioSource : Behaviour
    {
        public readonly List<AudioClip> played = new();
        public static readonly List<(AudioClip clip, Vector3 position)> playedAtPoint = new();
        /// <summary>
        /// volumeScale is ignored here; Unity scales the loudness by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => playedAtPoint.Add((clip, position));
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public bool preserveAspect;
    }

    public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.Playables
{
    public enum PlayState { Paused, Playing }

    // plays for its duration (seconds of scaled time, set by the host); with playOnAwake it plays when its object becomes active
    public class PlayableDirector : Behaviour
    {
        public bool playOnAwake = true;
        public double duration;
        public PlayState state;
        double end;

        public void Play()
        {
            state = PlayState.Playing;
            end = Engine.time + duration;
        }

        void OnEnable() { if (playOnAwake) Play(); }
        void Update() { if (state == PlayState.Playing && Engine.Reached(end)) state = PlayState.Paused; }
    }
}
