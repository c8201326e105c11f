// Unity's part of the game: the scenes and prefabs, the frame loop, taps and keys, and what a player sees.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	static bool registered;

	// Every scene and prefab, registered once.
	public static void Setup()
	{
		if (registered) return;
		registered = true;
		MenuScenes.Register();
		StageScenes.Register();
	}

	// The game as it starts on the phone: nothing loaded yet, then the Logo scene.
	public static void Start()
	{
		Setup();
		Engine.Reset();
		Engine.LoadScene("Logo");
	}

	// Runs one command and prints what it shows; false once the game has quit.
	public static bool Command(string line)
	{
		string rest;
		string word = NextWord(line.Trim(), out rest);
		try {
			switch (word) {
			case "wait": Wait(rest); break;
			case "click": Click(rest); break;
			case "type": Type(rest); break;
			case "key": Key(rest); break;
			case "show": Show(rest); break;
			case "tag": Tag(rest); break;
			case "prefs": Prefs(); break;
			case "quit":
				Engine.Quit();
				return false;
			default:
				Print("unknown command: " + word);
				break;
			}
		} catch (Exception e) {
			Print("error: " + e.GetType().Name + ": " + e.Message);
		}
		if (Engine.QuitRequested) {
			Print("the application quit");
			Engine.Quit();
			return false;
		}
		return true;
	}

	static void Print(string line)
	{
		Engine.Out.WriteLine(line);
	}

	// wait S: S seconds of frames.
	static void Wait(string rest)
	{
		float seconds;
		if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0) {
			Print("wait needs a number of seconds: " + rest);
			return;
		}
		Engine.Run(seconds);
	}

	// click OBJECT METHOD [VALUE]: a tap as NGUI delivers it, during a frame. That frame then ends (Destroy and
	// LoadLevel take effect) and the next one runs (what was loaded starts), as the player sees it next.
	static void Click(string rest)
	{
		string name = NextWord(rest, out rest);
		string method = NextWord(rest, out rest);
		if (method.Length == 0) {
			Print("click needs an object and a method");
			return;
		}
		GameObject go = Active(name);
		if (go == null) return;
		int number;
		if (rest.Length == 0) go.SendMessage(method);
		else if (int.TryParse(rest, NumberStyles.Integer, CultureInfo.InvariantCulture, out number)) go.SendMessage(method, number);
		else go.SendMessage(method, rest);
		Engine.Frame();
		Engine.Frame();
	}

	// The active object a tap or typing reaches, or null with a line saying there is none.
	static GameObject Active(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Print("no active object " + name);
		return go;
	}

	// type OBJECT TEXT: what typing into an input field does to its label.
	static void Type(string rest)
	{
		string name = NextWord(rest, out rest);
		GameObject go = Active(name);
		if (go == null) return;
		UILabel label = go.GetComponent<UILabel>();
		if (label == null) {
			Print(name + " has no label to type into");
			return;
		}
		label.text = rest;
	}

	// key KEY: down for the next frame, which then runs.
	static void Key(string rest)
	{
		KeyCode key;
		if (!Enum.TryParse(rest, true, out key) || !Enum.IsDefined(typeof(KeyCode), key)) {
			Print("unknown key " + rest);
			return;
		}
		Engine.PressKey(key);
		Engine.Frame();
	}

	// show OBJECT: its active state and position, and what a player sees of each component.
	static void Show(string rest)
	{
		string name = NextWord(rest, out rest);
		GameObject go = Engine.FindAny(name);
		if (go == null) {
			Print("no object " + name);
			return;
		}
		string state = go.activeInHierarchy ? "active" : go.activeSelf ? "inactive (a parent is inactive)" : "inactive";
		Print(go.name + ": " + state + " at " + Pos(go.transform.position));
		foreach (Component c in go.GetComponents<Component>()) {
			if (c is Transform) continue;
			Print("  " + c.GetType().Name + Describe(c));
		}
	}

	static string Describe(Component c)
	{
		if (c is UILabel) {
			var l = (UILabel)c;
			return ": \"" + l.text + "\"" + (l.enabled ? "" : " hidden");
		}
		if (c is UISprite) {
			var s = (UISprite)c;
			return ": " + (s.spriteName == null ? "no sprite," : "\"" + s.spriteName + "\"") + (s.enabled ? " shown" : " hidden")
				+ (s.atlas == null ? "" : ", atlas " + s.atlas.name);
		}
		if (c is UIButton) {
			var b = (UIButton)c;
			return ": \"" + b.normalSprite + "\" pressed \"" + b.pressedSprite + "\"";
		}
		if (c is SpriteText) {
			var t = (SpriteText)c;
			return ": \"" + t.Text + "\"";
		}
		if (c is SpriteRenderer) {
			var r = (SpriteRenderer)c;
			return ": " + (r.sprite == null ? "no sprite," : "\"" + r.sprite.name + "\"") + (r.enabled ? " shown" : " hidden");
		}
		if (c is Animator) {
			var a = (Animator)c;
			if (a.Values.Count == 0) return ": no values";
			return ":" + string.Concat(a.Values.OrderBy(v => v.Key, StringComparer.Ordinal).Select(v => " " + v.Key + "=" + Value(v.Value)));
		}
		if (c is AudioSource) {
			var a = (AudioSource)c;
			return ": " + (a.clip == null ? "no clip" : a.clip.name) + (a.enabled ? "" : " disabled") + (a.isPlaying ? " playing" : "");
		}
		if (c is Collider) {
			return ((Collider)c).enabled ? ": on" : ": off";
		}
		if (c.GetType().Assembly == typeof(GameStart).Assembly) {
			string fields = (((Behaviour)c).enabled ? "" : " disabled") + Fields(c);
			return fields.Length == 0 ? "" : ":" + fields;
		}
		return "";
	}

	// The game's own component: its public numbers, texts and flags, and number arrays briefly.
	static string Fields(Component c)
	{
		string line = "";
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			Type t = f.FieldType;
			if (t == typeof(int) || t == typeof(float) || t == typeof(bool) || t == typeof(string)) {
				line += " " + f.Name + "=" + Value(f.GetValue(c));
			} else if (t == typeof(int[]) || t == typeof(float[])) {
				line += " " + f.Name + "=" + Brief((Array)f.GetValue(c));
			}
		}
		return line;
	}

	static string Brief(Array a)
	{
		if (a == null) return "null";
		const int most = 10;
		var shown = a.Cast<object>().Take(most).Select(Value);
		return "[" + string.Join(",", shown) + (a.Length > most ? ",...(" + a.Length + ")" : "") + "]";
	}

	static string Value(object v)
	{
		if (v == null) return "null";
		if (v is string) return "\"" + v + "\"";
		if (v is float) return ((float)v).ToString("0.###", CultureInfo.InvariantCulture);
		if (v is bool) return (bool)v ? "true" : "false";
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	static string Pos(Vector3 p)
	{
		return "(" + Value(p.x) + ", " + Value(p.y) + ", " + Value(p.z) + ")";
	}

	// tag TAG: the active objects with that tag, and the hp and floor of heroes and monsters.
	static void Tag(string rest)
	{
		GameObject[] gos = GameObject.FindGameObjectsWithTag(rest);
		if (gos == null || gos.Length == 0) {
			Print("no active object tagged " + rest);
			return;
		}
		Print(rest + ": " + gos.Length);
		foreach (GameObject go in gos) {
			string line = "  " + go.name + " at " + Pos(go.transform.position);
			PlayerMove hero = go.GetComponent<PlayerMove>();
			MonsterMove monster = go.GetComponent<MonsterMove>();
			if (hero != null) line += " hp " + hero.PlayerHp + " floor " + hero.FloorNowIndex;
			if (monster != null) line += " hp " + monster.MonsterHp + " floor " + monster.FloorNowIndex;
			Print(line);
		}
	}

	// prefs: what is saved, KEY=VALUE, sorted.
	static void Prefs()
	{
		var all = PlayerPrefs.All.OrderBy(p => p.Key, StringComparer.Ordinal).ToList();
		if (all.Count == 0) Print("no prefs");
		foreach (var p in all) Print(p.Key + "=" + p.Value);
	}

	// The first word of a line (or a "quoted name", for names with spaces), and the rest after it.
	static string NextWord(string s, out string rest)
	{
		s = s.TrimStart();
		int end;
		string word;
		if (s.StartsWith("\"") && (end = s.IndexOf('"', 1)) > 0) {
			word = s.Substring(1, end - 1);
			end++;
		} else {
			end = s.IndexOfAny(new[] { ' ', '\t' });
			if (end < 0) end = s.Length;
			word = s.Substring(0, end);
		}
		rest = s.Substring(end).TrimStart();
		return word;
	}
}
