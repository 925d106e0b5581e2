/*
 * Runs the gameplay scene as a console loop. Main loads it and prints a first listing; then, for
 * each non-blank input line, it echoes the line, runs it, reloads the scene if scene 2 was
 * requested, and prints what changed. Run turns "wait" and "key" into engine frames, and any other
 * word into a handler method call or a bool field set to true. Show flattens the scene into
 * name-to-value strings and compares them with the previous listing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// The start: does the engine's part for the gameplay scene, then reads commands from standard input,
// one a line, and prints what each changed.
public static class Program {

	const float frameSeconds = 0.1f;
	const int menuScene = 1;

	// Values that the first listing leaves out, as nothing has happened to them yet.
	static readonly HashSet<string> unset = new HashSet<string> { "off", "stopped", "(0.0, 0.0, 0.0)", "", "False", "1" };

	static void Main(string[] args)
	{
		int level = args.Length > 0 ? int.Parse(args[0]) : 1;
		// As the level menu does before it loads the gameplay scene.
		PlayerPrefs.SetInt("Selected_level", level);
		Console.WriteLine("loading the gameplay scene, level " + level);
		GameplayScene scene = GameplayScene.Load();
		// An empty previous listing makes every value new, so only those outside unset are
		// printed.
		Dictionary<string, string> shown = Show(scene, new Dictionary<string, string>());

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			Console.WriteLine("> " + line);
			Run(words);
			// Load sets requestedScene back to -1, so one request reloads once; the Show that
			// follows compares the fresh scene with the old listing by name.
			if (SceneManager.requestedScene == GameplayScene.buildIndex)
			{
				Console.WriteLine("loading the gameplay scene again");
				scene = GameplayScene.Load();
			}
			shown = Show(scene, shown);
			// Checked after Show, so the changes made by the last command are still printed before
			// the run ends.
			if (SceneManager.requestedScene == menuScene)
			{
				Console.WriteLine("scene 1 (the menu) asked for: it is not part of this code, so the run ends");
				return;
			}
		}
	}

	static void Run(string[] words)
	{
		if (words[0] == "wait" || words[0] == "key")
		{
			KeyCode key;
			if (words.Length < 2)
			{
				Console.WriteLine(words[0] + " needs an argument");
			}
			else if (words[0] == "wait")
			{
				// Seconds become whole 0.1 s frames, rounded: "wait 2.5" runs 25 frames, "wait
				// 0.04" none.
				int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / frameSeconds);
				for (int frame = 0; frame < frames; frame++)
				{
					EngineHost.Step(frameSeconds);
				}
			}
			else if (Enum.TryParse(words[1], out key))
			{
				// The key is down for this one frame only.
				EngineHost.Step(frameSeconds, key);
			}
			else
			{
				Console.WriteLine("unknown key: " + words[1]);
			}
			return;
		}

		// A method of that name is tried before a field, and only public instance members declared
		// on the handler itself count.
		MethodInfo method = typeof(Gameplay_Script_Handler).GetMethod(words[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
		FieldInfo field = typeof(Gameplay_Script_Handler).GetField(words[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
		if (method != null)
		{
			ParameterInfo[] parameters = method.GetParameters();
			if (words.Length - 1 < parameters.Length)
			{
				Console.WriteLine(words[0] + " needs an argument");
				return;
			}
			object[] arguments = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
			{
				// Each word is converted to its parameter's type, e.g. "taskHandler 3" passes the
				// int 3; words past the parameter count are ignored.
				arguments[i] = Convert.ChangeType(words[i + 1], parameters[i].ParameterType, CultureInfo.InvariantCulture);
			}
			method.Invoke(Gameplay_Script_Handler.gsh, arguments);
		}
		else if (field != null && field.FieldType == typeof(bool))
		{
			// A switch, ticked as in the Inspector; Update reads it in the next frame.
			field.SetValue(Gameplay_Script_Handler.gsh, true);
		}
		else
		{
			Console.WriteLine("unknown command: " + words[0]);
		}
	}

	// Prints each value that differs from the one shown before, and returns them all.
	static Dictionary<string, string> Show(GameplayScene scene, Dictionary<string, string> before)
	{
		Dictionary<string, string> now = new Dictionary<string, string>();
		foreach (GameObject item in scene.objects)
		{
			now[item.name] = item.activeSelf ? "on" : "off";
			now[item.name + " position"] = item.transform.position.ToString();
			now[item.name + " rotation"] = item.transform.rotation.eulerAngles.ToString();
		}
		// soundManager is in neither list, so its two AudioSources are reported through _instance
		// below, where GetComponent alone would find only the first.
		foreach (GameObject item in scene.objects.Concat(scene.parts))
		{
			Text text = item.GetComponent<Text>();
			Image image = item.GetComponent<Image>();
			AudioSource source = item.GetComponent<AudioSource>();
			Animator animator = item.GetComponent<Animator>();
			InvectorJoystick joystick = item.GetComponent<InvectorJoystick>();
			if (text != null)
			{
				now[item.name + " text"] = text.text ?? "";
			}
			if (image != null)
			{
				now[item.name + " Image hidden"] = (!image.enabled).ToString();
			}
			if (source != null)
			{
				now[item.name + " sound"] = Playing(source);
			}
			if (animator != null)
			{
				now[item.name + " Animator speed"] = animator.speed.ToString(CultureInfo.InvariantCulture);
			}
			if (joystick != null)
			{
				now[item.name + " stopMovement"] = joystick.stopMovement.ToString();
			}
		}
		SoundManager_Script sounds = SoundManager_Script._instance;
		now["SoundManager music"] = Playing(sounds.musicSource);
		now["SoundManager sounds"] = Playing(sounds.soundSource);
		now["SoundManager AudioListener enabled"] = sounds.GetComponent<AudioListener>().enabled.ToString();
		now["pantsMaterial texture"] = scene.handler.pantsMaterial.mainTexture.name;
		now["Time.timeScale"] = Time.timeScale.ToString(CultureInfo.InvariantCulture);
		foreach (KeyValuePair<string, object> pref in PlayerPrefs.stored)
		{
			now["PlayerPrefs " + pref.Key] = pref.Value.ToString();
		}

		foreach (KeyValuePair<string, string> value in now)
		{
			string old;
			// Known keys print when their value changed; new keys print unless their value is in
			// unset; keys that have vanished are not reported.
			if (before.TryGetValue(value.Key, out old) ? old != value.Value : !unset.Contains(value.Value))
			{
				Console.WriteLine("  " + value.Key + ": " + value.Value);
			}
		}
		return now;
	}

	static string Playing(AudioSource source)
	{
		return source.isPlaying ? source.clip.name + " playing" : "stopped";
	}
}
