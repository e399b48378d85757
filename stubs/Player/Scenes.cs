// Stand-in for the game's scene files: builds each scene's objects in code and fills the scripts' fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
	/// <summary>The scripts of each scene; "Script@object" puts the script on that object.</summary>
	private static readonly Dictionary<string, string[]> scripts = new Dictionary<string, string[]>
	{
		["GameInitialization"] = new[] { "GameInitialization" },
		["Title"] = new[] { "TitleViewController", "AndroidButtonsManager", "CallHome", "CarController" },
		["Parent"] = new[] { "ParentViewController", "AndroidButtonsManager" },
		["Garage"] = new[] { "GarageViewController", "AndroidButtonsManager", "CarController" },
		["ModeSelection"] = new[] { "ModeSelectionViewController", "AndroidButtonsManager" },
		["LevelSelection"] = new[] { "LevelSelectionViewController", "AndroidButtonsManager" },
		["Gameplay"] = new[] { "GameplayViewController", "GameManagerController@GameplayViewController", "InstructionViewController@instruction", "CarController" },
		["LevelComplete"] = new[] { "LevelCompleteViewController", "AndroidButtonsManager" },
		["TapjoyTest"] = new[] { "TapjoyGUIManager" },
	};

	/// <summary>Sizes of the arrays that the scenes leave null.</summary>
	private static readonly Dictionary<string, int> sizes = new Dictionary<string, int>
	{
		["modeButton"] = 4, ["lockButton"] = 4, ["levelButton"] = 9, ["levelRating"] = 9, ["levelLock"] = 9,
		["titleTexture"] = 4, ["ratingTexture"] = 4, ["carRenderer"] = 3, ["bgTexture"] = 4, ["fireworkPos"] = 3,
		["fireworkColor"] = 3, ["gradeTexture"] = 4,
	};

	/// <summary>Components that some objects carry beside their GUITexture.</summary>
	private static readonly Dictionary<string, Type> extras = new Dictionary<string, Type>
	{
		["flashCardText"] = typeof(GUIText), ["controlImageView"] = typeof(Renderer), ["speedImageView"] = typeof(Renderer),
		["carObject"] = typeof(Animation),
	};

	private static Dictionary<string, Object> named;
	private static int cells;

	public static void Build(string scene)
	{
		// A scene name not in the list builds nothing here, where Unity reports an error that the
		// level cannot be loaded.
		if (!scripts.TryGetValue(scene, out string[] names)) return;
		named = new Dictionary<string, Object>();
		cells = 0;
		if (scene == "Garage") named["scrollView"] = new GameObject("scrollView");
		var behaviours = new List<MonoBehaviour>();
		foreach (string[] entry in names.Select(n => n.Split('@')))
		{
			var host = entry.Length > 1 ? (GameObject)Make(typeof(GameObject), entry[1]) : new GameObject(entry[0]);
			named[host.name] = host;
			behaviours.Add((MonoBehaviour)host.AddComponent(entry[0]));
		}
		foreach (var behaviour in behaviours)
		{
			foreach (var field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) Wire(behaviour, field, behaviours);
		}
		if (named.TryGetValue("letterParent", out var letters) && named.TryGetValue("sceneObject", out var road))
		{
			((GameObject)letters).transform.parent = ((GameObject)road).transform;
		}
		foreach (var callHome in behaviours.OfType<CallHome>())
		{
			callHome._bundle_ID = "com.example.wordgame";
			callHome._callHomeURL = Environment.GetEnvironmentVariable("CALLHOME_URL") ?? callHome._callHomeURL;
		}
	}

	private static void Wire(MonoBehaviour script, FieldInfo field, List<MonoBehaviour> behaviours)
	{
		Type type = field.FieldType;
		object value = field.GetValue(script);
		if (type.IsArray)
		{
			Type element = type.GetElementType();
			if (value == null && sizes.TryGetValue(field.Name, out int size)) field.SetValue(script, value = Array.CreateInstance(element, size));
			if (!(value is Array array) || !typeof(Object).IsAssignableFrom(element)) return;
			for (int i = 0; i < array.Length; i++)
			{
				if (array.GetValue(i) == null) array.SetValue(Make(element, field.Name + i), i);
			}
		}
		else if (value == null && typeof(MonoBehaviour).IsAssignableFrom(type))
		{
			field.SetValue(script, behaviours.FirstOrDefault(type.IsInstanceOfType));
		}
		else if (value == null && typeof(Object).IsAssignableFrom(type))
		{
			field.SetValue(script, Make(type, field.Name));
		}
	}

	/// <summary>The scene's object of that name, made on first use.</summary>
	private static Object Make(Type type, string name)
	{
		if (named.TryGetValue(name, out var found)) return found;
		Object made;
		if (type == typeof(Material)) made = new Material((Shader)null) { name = name };
		else if (type == typeof(Texture2D)) made = new Texture2D { name = name };
		else if (type == typeof(GameObject)) made = Cell(name);
		else
		{
			var go = type == typeof(GUITexture) ? Cell(name) : new GameObject(name);
			made = go.GetComponent(type) ?? go.AddComponent(type);
		}
		return named[name] = made;
	}

	/// <summary>An object with a GUITexture in the next small cell of a grid that fills the screen from the top down.</summary>
	private static GameObject Cell(string name)
	{
		var go = new GameObject(name);
		go.AddComponent<GUITexture>().texture = new Texture2D { name = name };
		go.transform.position = new Vector3((cells % 12 + 0.5f) / 12, 0.975f - cells / 12 * 0.05f, 0);
		go.transform.localScale = new Vector3(0.07f, 0.04f, 1);
		cells++;
		if (extras.TryGetValue(name, out Type extra)) go.AddComponent(extra);
		return go;
	}
}
