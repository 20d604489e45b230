// Stand-in for the Unity engine (audio, animator, animation curves, particles): no sound and no skinning;
// parameters and states are kept, a playing source ends with its clip, curves evaluate as Unity does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; protected set; }
	}

	public class AudioSource : Behaviour
	{
		bool playing; float start;
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, maxDistance = 500f, minDistance = 1f;
		public bool loop, mute, ignoreListenerPause, ignoreListenerVolume, playOnAwake = true;
		public float time => playing ? Time.time - start : 0f;
		public bool isPlaying => playing && (loop || clip.length <= 0f || (Time.time - start) * Math.Abs(pitch) < clip.length);
		public void Play() { playing = clip != null; start = Time.time; }
		public void Stop() { playing = false; }
		/// <summary>
		/// Pausing also drops the position, so time reads 0 until the next Play, whereas a paused
		/// Unity source keeps its time.
		/// </summary>
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
		/// <summary>
		/// This creates nothing, unlike Unity, which spawns a temporary object with an AudioSource
		/// to play the clip.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class AudioLowPassFilter : Behaviour
	{
		public float cutoffFrequency = 5000f;
	}

	public class RuntimeAnimatorController : Object { }
	public class AnimationClip : Object
	{
		public float length, frameRate = 60f;
	}
	public struct AnimationInfo
	{
		public AnimationClip clip { get; set; }
		public float weight { get; set; }
	}
	public struct AnimatorStateInfo
	{
		internal int hash;
		public float normalizedTime { get; internal set; }
		public float length { get; internal set; }
		public bool IsName(string name) => Animator.StringToHash(name) == hash || Animator.StringToHash("Base Layer." + name) == hash;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<int, object> values = new Dictionary<int, object>();
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();
		int state; float stateTime;
		public float speed = 1f;
		public bool applyRootMotion;
		public RuntimeAnimatorController runtimeAnimatorController;

		public static int StringToHash(string name) => (int)Texture2D.Crc32(System.Text.Encoding.UTF8.GetBytes(name));
		T Get<T>(int id) { object v; return values.TryGetValue(id, out v) ? (T)v : default(T); }
		public void SetTrigger(string name) => values[StringToHash(name)] = true;
		public void SetTrigger(int id) => values[id] = true;
		public void ResetTrigger(string name) => values[StringToHash(name)] = false;
		public void ResetTrigger(int id) => values[id] = false;
		public void SetBool(string name, bool v) => values[StringToHash(name)] = v;
		public void SetBool(int id, bool v) => values[id] = v;
		public bool GetBool(string name) => Get<bool>(StringToHash(name));
		public bool GetBool(int id) => Get<bool>(id);
		public void SetFloat(string name, float v) => values[StringToHash(name)] = v;
		public void SetFloat(int id, float v) => values[id] = v;
		public float GetFloat(string name) => Get<float>(StringToHash(name));
		public float GetFloat(int id) => Get<float>(id);
		public void SetInteger(string name, int v) => values[StringToHash(name)] = v;
		public void SetInteger(int id, int v) => values[id] = v;
		public int GetInteger(string name) => Get<int>(StringToHash(name));
		public int GetInteger(int id) => Get<int>(id);
		public void SetLayerWeight(int layer, float w) => weights[layer] = w;

		public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => Play(StringToHash(stateName), layer, normalizedTime);
		public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f) { state = stateNameHash; stateTime = normalizedTime == float.NegativeInfinity ? 0f : normalizedTime; }
		/// <summary>
		/// This jumps straight to the state and ignores transitionDuration, where Unity blends into
		/// the state over that time.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = 0f) => Play(stateName, layer, normalizedTime);
		// Without clips every state lasts one second.
		public void Update(float deltaTime) { stateTime += deltaTime * speed; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { hash = state, normalizedTime = stateTime, length = 1f };
		/// <summary>
		/// This always returns an empty array, whereas Unity lists the clips of the current state
		/// with their weights.
		/// </summary>
		public AnimationInfo[] GetCurrentAnimationClipState(int layerIndex) => new AnimationInfo[0];
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; Array.Sort(this.keys, (a, b) => a.time.CompareTo(b.time)); }
		public int length => keys.Length;
		// Cubic Hermite between keys, clamped outside the first and last key.
		public float Evaluate(float t)
		{
			if (keys.Length == 0) return 0f;
			if (t <= keys[0].time) return keys[0].value;
			int n = keys.Length - 1;
			if (t >= keys[n].time) return keys[n].value;
			int i = 0;
			while (t > keys[i + 1].time) i++;
			Keyframe a = keys[i], b = keys[i + 1];
			float dt = b.time - a.time, s = (t - a.time) / dt, s2 = s * s, s3 = s2 * s;
			if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
			return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * dt * a.outTangent + (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * dt * b.inTangent;
		}
	}

	public class ParticleSystem : Component
	{
		bool playing;
		public bool isPlaying => playing;
		public void Play() { playing = true; }
		public void Play(bool withChildren) { playing = true; }
		public void Stop() { playing = false; }
		public void Stop(bool withChildren) { playing = false; }
		public void Clear() { }
		public void Clear(bool withChildren) { }
	}
}
