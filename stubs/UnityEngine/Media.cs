// Stand-in for UnityEngine's assets and media components: renderers, sprites, text assets, sounds and the Animator.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Sprite : Object {}

	public class AudioClip : Object {}

	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset(string text) { this.text = text; }
	}

	// Play prints the clip's name; enabling a playOnAwake source on an active object plays it, disabling stops it.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		bool awake;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (!enabled || !gameObject.activeInHierarchy)
			{
				Engine.Log("Can not play a disabled audio source");
				return;
			}
			isPlaying = true;
			Engine.Log("sound " + (clip is null ? "(no clip)" : clip.name));
		}

		public void Stop() => isPlaying = false;

		internal override void Begin()
		{
			if (awake) return;
			awake = true;
			if (playOnAwake) Play();
		}

		internal override void EnabledChanged(bool nowOn)
		{
			if (!nowOn) { Stop(); return; }
			awake = true;
			if (playOnAwake) Play();
		}
	}

	// Keeps the parameters it is given.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public IReadOnlyDictionary<string, object> Values => values;

		// A parameter with no name does not exist: nothing is set and a warning printed, as in Unity.
		public void SetBool(string name, bool value) { if (name != null) values[name] = value; else Engine.Log("Animator: parameter '' does not exist"); }
		/// <summary>
		/// Any non-null name is stored, unlike Unity, which warns on parameters its controller
		/// lacks.
		/// </summary>
		public void SetFloat(string name, float value) { if (name != null) values[name] = value; }
		public float GetFloat(string name) => values.TryGetValue(name, out object v) && v is float f ? f : 0f;
	}
}
