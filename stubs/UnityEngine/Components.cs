// Stand-in for the Unity engine's assets and built-in components, for a game with no renderer and
// no sound device: audio keeps its playing state for the clip's length, animators and animations keep
// their current state and clip lengths, renderers keep their materials, particles their playing flag.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, A = 97, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319 }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

    // ---- assets ------------------------------------------------------------------------------

    public class Texture : Object
    {
        public int width, height;
    }

    public enum TextureFormat { RGBA32 = 4, RGB24 = 3, ARGB32 = 5 }

    public class Texture2D : Texture
    {
        Color32[] pixels = new Color32[0];
        public Texture2D() { }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new Color32[width * height];
        }
        public void SetPixels32(Color32[] colors) { pixels = (Color32[])colors.Clone(); }
        public Color32[] GetPixels32() { return (Color32[])pixels.Clone(); }
        /// <summary>
        /// Apply does nothing in this stub; in Unity it uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class TextAsset : Object
    {
        readonly string content;
        public TextAsset() : this("") { }
        public TextAsset(string text) { content = text; }
        public string text { get { return content; } }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Material() { }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }
        public void SetFloat(string name, float value) { floats[name] = value; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    // ---- components --------------------------------------------------------------------------

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        float startedAt = float.NaN;
        float pausedAt = float.NaN;

        /// <summary>The real clock: sound plays on through a paused time scale.</summary>
        static float Now { get { return Time.realtimeSinceStartup; } }

        public bool isPlaying
        {
            get
            {
                if (float.IsNaN(startedAt) || !float.IsNaN(pausedAt) || clip == null) return false;
                return Now >= startedAt && (loop || Now < startedAt + clip.length);
            }
        }

        public float time { get { return float.IsNaN(startedAt) ? 0f : (float.IsNaN(pausedAt) ? Now : pausedAt) - startedAt; } }

        public void Play()
        {
            if (!float.IsNaN(pausedAt) && !float.IsNaN(startedAt)) startedAt = Now - (pausedAt - startedAt);
            else startedAt = Now;
            pausedAt = float.NaN;
        }
        public void PlayDelayed(float delay) { startedAt = Now + delay; pausedAt = float.NaN; }
        public void Stop() { startedAt = float.NaN; pausedAt = float.NaN; }
        public void Pause() { if (isPlaying) pausedAt = Now; }
    }

    public struct AnimatorStateInfo
    {
        public float length;
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class ScriptableObject : Object { }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController = new RuntimeAnimatorController();
        public float speed = 1f;
        /// <summary>The behaviours the controller puts on its states (scene data).</summary>
        public readonly Dictionary<string, List<StateMachineBehaviour>> stateBehaviours = new Dictionary<string, List<StateMachineBehaviour>>();
        string state = "";

        AnimatorStateInfo Info(string stateName)
        {
            AnimationClip clip = runtimeAnimatorController.animationClips.FirstOrDefault(c => c != null && c.name == stateName);
            return new AnimatorStateInfo { length = clip != null ? clip.length : 0f };
        }

        public void Play(string stateName)
        {
            Play(stateName, 0);
        }

        /// <summary>
        /// The state changes, and its behaviours' OnStateExit and OnStateEnter run, at once inside
        /// Play. Unity switches the state and calls these behaviours on the animator's next update.
        /// The state length here comes from a controller clip whose name equals the state name.
        /// </summary>
        public void Play(string stateName, int layer)
        {
            string previous = state;
            if (stateBehaviours.TryGetValue(previous, out List<StateMachineBehaviour> exits))
                foreach (StateMachineBehaviour b in exits) b.OnStateExit(this, Info(previous), layer);
            state = stateName;
            if (stateBehaviours.TryGetValue(stateName, out List<StateMachineBehaviour> enters))
                foreach (StateMachineBehaviour b in enters) b.OnStateEnter(this, Info(stateName), layer);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return Info(state); }
    }

    public class AnimationState
    {
        public string name;
        public float length;
        public float speed = 1f;
        public float time;
    }

    public class Animation : Behaviour
    {
        public WrapMode wrapMode;
        public AnimationClip clip;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;
        float playedAt;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }

        public bool Play() { return clip != null && Play(clip.name); }
        /// <summary>
        /// Any name is accepted and true is always returned in this stub; Unity returns false when
        /// the Animation holds no clip of that name. A state made by the indexer has length 0
        /// unless the game sets it, so a non-looping isPlaying is false at once; in Unity the
        /// length comes from the clip.
        /// </summary>
        public bool Play(string animation)
        {
            playing = animation;
            playedAt = Time.time;
            return true;
        }
        public void Stop() { playing = null; }
        public bool isPlaying
        {
            get { return playing != null && (wrapMode == WrapMode.Loop || Time.time < playedAt + this[playing].length); }
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// Clear removes nothing in this stub and leaves isPlaying as it was; in Unity it removes
        /// the particles now alive.
        /// </summary>
        public void Clear() { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool interactable = true;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
    public class AudioMixerGroup : Object { }
}
