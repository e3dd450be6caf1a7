// Stand-in for the Unity engine (not Unity itself): animation, sound, lights, cameras and materials.
// Nothing is drawn or heard; each call only records what it was asked, for the host to read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public bool applyRootMotion = true;

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0; }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
    }

    public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

    public class AnimationState
    {
        public WrapMode wrapMode;
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.ContainsKey(name)) states[name] = new AnimationState();
                return states[name];
            }
        }

        /// <summary>
        /// Play always returns true and the clip never finishes in this stub, unlike Unity, which
        /// returns false for an unknown clip and stops a non-looping clip at its end.
        /// </summary>
        public bool Play(string name) { playing = name; return true; }
        public void CrossFade(string name) { playing = name; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until the next Play here, unlike Unity, where it turns false when
        /// the clip ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Engine.Live<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }
    }

    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) { Color v; return colors.TryGetValue(name, out v) ? v : new Color(0, 0, 0, 0); }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0; }
    }

    public static class RenderSettings
    {
        public static Color ambientLight;
        public static Color fogColor;
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Font : Object { }
}
