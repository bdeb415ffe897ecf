// Stands in for the Unity engine's built-in components. Nothing is drawn or heard: each keeps the
// state that the scripts set, for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
	}

	public class Collider : Component
	{
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>The clip of the last PlayOneShot, for the host to read.</summary>
		public AudioClip lastOneShot { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void PlayOneShot(AudioClip clip)
		{
			lastOneShot = clip;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Animator : Behaviour
	{
		/// <summary>The last trigger set, for the host to read.</summary>
		public string lastTrigger { get; private set; }

		public void SetTrigger(string name)
		{
			lastTrigger = name;
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		string playing;
		float playStart;

		public void AddClip(AnimationClip clip, string newName)
		{
			clips[newName] = clip;
		}

		public AnimationClip GetClip(string name)
		{
			AnimationClip clip;
			clips.TryGetValue(name, out clip);
			return clip;
		}

		public bool Play(string animation)
		{
			if (GetClip(animation) == null) return false;
			playing = animation;
			playStart = Time.time;
			return true;
		}

		public bool IsPlaying(string name)
		{
			return name == playing && Time.time < playStart + clips[name].length;
		}
	}
}
