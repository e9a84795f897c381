using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Unity's part: builds each scene's objects as the scene holds them, steps frames at 60 a second,
/// loads the level asked for, and turns a typed button name or a hit into the engine's call.
/// </summary>
public static class Scenes
{
	static readonly string[] shown = { "buttonPanel_1", "buttonPanel_2", "gameScreen", "gameScore" };
	static readonly string[] off = { "characters", "characterNameTransform", "CharacterBuy", "CharacterSelect", "babyCartFlash", "heartFills1", "heartFills2" };

	public static void Load(int level)
	{
		Application.levelAsked = null;
		Engine.UnloadScene();
		Console.WriteLine("scene " + level);
		if (level == 0)
		{
			var splash = new GameObject("splash").AddComponent<MoveToMenu>();
			splash.scene = 1;
			splash.time = 2;
		}
		else if (level == 1)
		{
			new GameObject("GooglePlayManager").AddComponent<GooglePlayManager>();
			new GameObject("GoogleIABEventListener").AddComponent<GoogleIABEventListener>();
			var menu = new GameObject("menu");
			var main = Wire(menu.AddComponent<FR_MainMenu>());
			Wire(menu.AddComponent<UpgradeMenu>());
			main.basePanel.gameObject.AddComponent<BoxCollider>();
			main.Character1Price = 5000;
			main.Character2Price = 10000;
			main.Character3Price = 25000;
			main.Character4Price = 50000;
		}
		else
		{
			var player = new GameObject("player");
			player.AddComponent<playerMovement>();
			player.AddComponent<playerCollision>();
			player.AddComponent<AudioSource>();
			var menu = new GameObject("menu");
			var game = menu.AddComponent<GameMenu>();
			game.basePlayer = player.transform;
			game.HighScoreSFX = new AudioClip { name = "HighScoreSFX" };
			Wire(game);
			Wire(menu.AddComponent<UpgradeMenu>());
		}
		foreach (var o in Engine.objects)
		{
			o.GetComponent<UIPanel>()?.alpha = shown.Contains(o.name) ? 1 : 0;
			if (off.Contains(o.name) || o.name.Contains("Notch"))
				o.SetActive(false);
		}
		Engine.Step(1 / 60f);
	}

	/// <summary>Gives every unset UI, GameObject and Transform field an object named after it.</summary>
	static T Wire<T>(T behaviour)
	{
		foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(behaviour) == null))
		{
			var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (type != typeof(GameObject) && type != typeof(Transform) && !type.IsSubclassOf(typeof(MonoBehaviour)))
				continue;
			if (!f.FieldType.IsArray)
			{
				f.SetValue(behaviour, Part(type, f.Name));
				continue;
			}
			var parts = Array.CreateInstance(type, f.Name == "heartFills" ? 3 : 5);
			for (int i = 0; i < parts.Length; i++)
				parts.SetValue(Part(type, f.Name + i), i);
			f.SetValue(behaviour, parts);
		}
		return behaviour;
	}

	static object Part(Type type, string name)
	{
		var o = new GameObject(name);
		if (type == typeof(GameObject))
			return o;
		if (type == typeof(Transform))
			return o.transform;
		return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(o, null);
	}

	/// <summary>One frame; a level asked for is then loaded ("Game" is scene 3).</summary>
	public static void Frame()
	{
		Engine.Step(1 / 60f);
		var level = Application.levelAsked;
		if (level != null)
			Load(level == "Game" ? 3 : int.Parse(level));
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < seconds * 60; i++)
			Frame();
	}

	/// <summary>A click on the button whose handler is this public method without parameters.</summary>
	public static bool Click(string name)
	{
		foreach (var b in Engine.Behaviours())
		{
			var handler = b.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
			if (handler == null)
				continue;
			if (handler.Invoke(b, null) is IEnumerator routine)
				b.StartCoroutine(routine);
			return true;
		}
		return false;
	}

	/// <summary>The player runs into a new object with this tag.</summary>
	public static void Hit(string tag)
	{
		var thing = new GameObject(tag) { tag = tag };
		UnityEngine.Object.FindObjectOfType<playerCollision>().gameObject.SendMessage("OnTriggerEnter", thing.AddComponent<BoxCollider>());
	}
}
