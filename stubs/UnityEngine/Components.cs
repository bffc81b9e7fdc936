// Stand-in for the Unity engine: the built-in components. No physics, animation or rendering is simulated:
// they keep their state; NavMeshAgent walks straight to its destination, Rigidbody velocity moves its transform,
// Physics.Raycast tests enabled colliders' bounds, and audio prints one line per sound.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { public int width, height; }
    public class Sprite : Object { }
    public class Shader : Object
    {
        /// <summary>
        /// This stub returns a new Shader for any name. Unity returns null when no shader of that
        /// name exists.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }
    public class Material : Object
    {
        public Color color = Color.white;
        public Shader shader;
        public Texture mainTexture;
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : Color.white;
    }

    public class AnimationClip : Object { }

    public class AudioClip : Object
    {
        public float length = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop, mute, playOnAwake = true;
        bool playing;
        int playedAt;
        float endsAt;
        // A sound that does not loop plays until its clip ends (with no clip, until the next frame).
        public bool isPlaying => playing && (loop || Time.frameCount == playedAt || Time.realtimeSinceStartup < endsAt);
        // A sound is named by its clip, else by the object that plays it.
        string Sound(AudioClip c) => c != null ? c.name : name;
        public void Play()
        {
            playing = true;
            playedAt = Time.frameCount;
            endsAt = Time.realtimeSinceStartup + (clip != null ? clip.length : 0);
            Console.WriteLine($"audio: play {Sound(clip)}");
        }
        public void Stop() { if (isPlaying) Console.WriteLine($"audio: stop {Sound(clip)}"); playing = false; }
        public void Pause() { playing = false; }
        public void PlayOneShot(AudioClip c) => Console.WriteLine($"audio: play {Sound(c)} once");
        public void PlayOneShot(AudioClip c, float volumeScale) => PlayOneShot(c);
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) => Console.WriteLine($"audio: play {c?.name} at {position}");
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        /// <summary>
        /// The camera's enabled state is not checked here; Unity's main gives the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
        /// <summary>
        /// The camera's position, rotation and field of view are ignored here: x and y are just
        /// offset from the screen centre. Unity projects the point through the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(Screen.width / 2f + p.x, Screen.height / 2f + p.y, p.z);
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1, range = 10;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public Material sharedMaterial { get => material; set => material = value; }
        public Material[] materials = new Material[0];
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
    }

    public class Animation : Behaviour
    {
        public string playing;
        public AnimationClip clip;
        public bool isPlaying => playing != null;
        public bool IsPlaying(string name) => playing == name;
        public void CrossFade(string name) => playing = name;
        public void CrossFade(string name, float fadeLength) => playing = name;
        public bool Play() { playing = clip != null ? clip.name : "default"; return true; }
        public bool Play(string name) { playing = name; return true; }
        public void Stop() { playing = null; }
    }

    /// <summary>Keeps the parameters that scripts set and the state last played or crossfaded; no animation runs.</summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public string state;
        public float speed = 1;
        public bool applyRootMotion;
        public Vector3 deltaPosition;
        public Quaternion rootRotation = Quaternion.identity;
        T Get<T>(string name) => parameters.TryGetValue(name, out object v) && v is T t ? t : default;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetFloat(string name, float value, float dampTime, float deltaTime) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public float GetFloat(string name) => Get<float>(name);
        public bool GetBool(string name) => Get<bool>(name);
        public int GetInteger(string name) => Get<int>(name);
        public void Play(string stateName) => state = stateName;
        public void Play(string stateName, int layer) => state = stateName;
        public void CrossFade(string stateName, float time) => state = stateName;
        public void CrossFade(string stateName, float time, int layer) => state = stateName;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool enableEmission = true;
        public float emissionRate = 10;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public float minEmission, maxEmission;
    }
    public class ParticleAnimator : Component
    {
        public bool autodestruct;
    }
}
