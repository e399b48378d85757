// Stand-in for the game engine's player: it registers the scene builder and the prefabs, loads the first scene,
// then runs frames and turns the commands typed on standard input into touches, keys and tilts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
	public static void Main()
	{
		Start();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
		PlayerLoop.Broadcast("OnApplicationQuit");
	}

	public static void Start()
	{
		Resources.prefabs["Prefab/LetterPrefab/Letter"] = prefab => prefab.AddComponent<LetterController>();
		Resources.prefabs["FBXs/Letter/letter01_"] = prefab => prefab.AddComponent<Renderer>();
		Resources.prefabs["Prefab/FireworkPrefab/Firework"] = prefab => prefab.AddComponent<ParticleAnimator>();
		PlayerLoop.sceneBuilder = Scenes.Build;
		Application.LoadLevel("GameInitialization");
		PlayerLoop.Frame();
	}

	/// <summary>Carries out one command; see README.md for the list.</summary>
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		if (words.Length == 0) return;
		try
		{
			switch (words[0])
			{
				case "wait": Frames(Number(words[1])); break;
				case "tap": Tap(words); break;
				case "drag": Drag(words[1], new Vector2(Number(words[2]), Number(words[3]))); break;
				case "key": Key(Enum.Parse<KeyCode>(words[1], true), 1f / 30f); break;
				case "hold": Key(Enum.Parse<KeyCode>(words[1], true), Number(words[2])); break;
				case "tilt": Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3])); break;
				case "orient": Input.deviceOrientation = Enum.Parse<DeviceOrientation>(words[1], true); break;
				case "hit": Hit(words[1].ToUpperInvariant()); break;
				case "button": Button(line.Trim().Substring("button".Length).Trim()); break;
				// Only the pause is sent; no command sends OnApplicationPause(false), which Unity
				// sends when the app comes back.
				case "background": PlayerLoop.Broadcast("OnApplicationPause", true); break;
				case "scene": Application.LoadLevel(words[1]); Frames(1f / 30f); break;
				case "show": Show(); break;
				case "quit": Application.Quit(); break;
				default: Console.WriteLine("unknown command: " + line); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			Console.WriteLine("cannot read: " + line);
		}
	}

	private static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	private static void Frames(float seconds)
	{
		for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)) && !Application.quitRequested; i++)
		{
			PlayerLoop.Frame();
			Input.keysDown.Clear();
			// A touch lasts one frame and is then cleared, where Unity keeps reporting a finger
			// that stays down, with the phase Stationary.
			Input.touches = new Touch[0];
		}
	}

	private static void Touch(Vector2 position, Vector2 delta, TouchPhase phase)
	{
		Input.touches = new[] { new Touch { position = position, deltaPosition = delta, phase = phase } };
		Frames(1f / 30f);
	}

	/// <summary>The centre of the named object's GUITexture, in pixels.</summary>
	private static Vector2? Centre(string name)
	{
		var target = PlayerLoop.Objects.FirstOrDefault(o => o.name == name && o.active && o.guiTexture != null)
			?? PlayerLoop.Objects.FirstOrDefault(o => o.name == name && o.guiTexture != null);
		if (target == null)
		{
			Console.WriteLine("no object to touch: " + name);
			return null;
		}
		Rect rect = target.guiTexture.GetScreenRect();
		return new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
	}

	private static void Tap(string[] words)
	{
		Vector2? position = words.Length == 3
			? new Vector2(Number(words[1]) * Screen.width, Number(words[2]) * Screen.height)
			: Centre(words[1]);
		if (position == null) return;
		Touch(position.Value, new Vector2(), TouchPhase.Began);
		Touch(position.Value, new Vector2(), TouchPhase.Ended);
	}

	private static void Drag(string name, Vector2 delta)
	{
		Vector2? start = Centre(name);
		if (start == null) return;
		Touch(start.Value, new Vector2(), TouchPhase.Began);
		Touch(start.Value + delta, delta, TouchPhase.Moved);
		Touch(start.Value + delta, new Vector2(), TouchPhase.Ended);
	}

	private static void Key(KeyCode key, float seconds)
	{
		Input.keysDown.Add(key);
		Input.keysHeld.Add(key);
		Frames(seconds);
		Input.keysHeld.Remove(key);
	}

	/// <summary>The bus's trigger meets the named letter on the road.</summary>
	private static void Hit(string letter)
	{
		var target = PlayerLoop.Behaviours().OfType<LetterController>().FirstOrDefault(l => l.letter == letter && l.collider != null);
		var bus = PlayerLoop.Behaviours().OfType<CarController>().FirstOrDefault();
		if (target == null || bus == null)
		{
			Console.WriteLine("[road] no letter " + letter);
			return;
		}
		// Only the bus's scripts get OnTriggerEnter here, where Unity's physics would also send it
		// to the letter's object with the bus's collider.
		bus.gameObject.SendMessage("OnTriggerEnter", target.collider);
		Frames(1f / 30f);
	}

	private static void Button(string label)
	{
		GUI.pressed = label;
		Frames(1f / 30f);
		GUI.pressed = null;
	}

	/// <summary>Prints what is on screen: texts, textures, models and particles with their colour, and the letters on the road.</summary>
	private static void Show()
	{
		foreach (var o in PlayerLoop.Objects.Where(o => o.active))
		{
			Vector3 p = o.transform.position;
			if (o.guiText != null && o.guiText.text != "") Console.WriteLine(o.name + ": \"" + o.guiText.text + "\" " + o.guiText.font.material.color);
			Material material = o.renderer?.material;
			if (material != null) Console.WriteLine(o.name + ": " + (material.mainTexture != null ? material.mainTexture.name + " " : "") + material.color);
			var particles = o.GetComponent<ParticleAnimator>();
			if (particles != null) Console.WriteLine(o.name + " " + particles.colorAnimation[0] + " at " + p);
			Texture2D texture = o.guiTexture?.texture;
			if (texture == null) continue;
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}{1} {2} at ({3:0.##}, {4:0.##})",
				o.name, texture.name == o.name ? "" : ": " + texture.name, o.guiTexture.color, p.x, p.y));
		}
		var letters = PlayerLoop.Behaviours().OfType<LetterController>().Where(l => l.collider != null).Select(l => l.letter).ToArray();
		if (letters.Length > 0) Console.WriteLine("[road] " + string.Join(" ", letters));
	}
}
