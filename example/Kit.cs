// Builds scene objects as the editor holds them: a name, a parent, a tag, a position and components.
using UnityEngine;

static class Kit
{
	public static GameObject Obj(string name, GameObject parent = null, string tag = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		if (tag != null) go.tag = tag;
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null, string tag = null) where T : Component
	{
		return Obj(name, parent, tag).AddComponent<T>();
	}

	// An NGUI widget a tap can reach: a UISprite and its BoxCollider, shown or hidden together.
	public static GameObject Widget(string name, GameObject parent, bool shown = true, string tag = null, string sprite = null)
	{
		var go = Obj(name, parent, tag);
		var s = go.AddComponent<UISprite>();
		s.enabled = shown;
		s.spriteName = sprite ?? name;
		go.AddComponent<BoxCollider>().enabled = shown;
		return go;
	}

	public static UILabel Label(string name, GameObject parent = null, string text = "")
	{
		var label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	// An AudioSource playing the clip of that name; playOnAwake where enabling it starts it, as music does.
	public static AudioSource Sound(GameObject go, string clip, bool enabled = true, bool playOnAwake = false)
	{
		var a = go.AddComponent<AudioSource>();
		a.clip = new AudioClip { name = clip };
		a.playOnAwake = playOnAwake;
		a.enabled = enabled;
		return a;
	}
}
