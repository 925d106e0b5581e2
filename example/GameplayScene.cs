/*
 * Load clears the earlier scene's behaviours and coroutines, resets the scene request and makes
 * the sound manager. It then adds the handler to an inactive object, so Build can fill the
 * handler's fields before it wakes. Build makes one inactive top-level object for each public
 * GameObject field by reflection. It then builds by hand the levels, fires, control parts,
 * dialogs, hints and components that the handler and tests reach by child index. Make and Part
 * both go through Add, which prefixes the parent's name and files the object in objects or parts
 * for Program.Show.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ConsoliServices;

// Does the engine's part of loading the gameplay scene (build index 2): builds the objects that
// Gameplay_Script_Handler's fields name, as the scene holds them, then adds the handler so its Awake runs.
public class GameplayScene {

	public const int buildIndex = 2;
	public const string storeAddress = "market://details?id=com.example.gameplay";

	// The objects whose changes the example prints, and the parts that only hold components.
	public readonly List<GameObject> objects = new List<GameObject>();
	public readonly List<GameObject> parts = new List<GameObject>();
	public Gameplay_Script_Handler handler;

	public static GameplayScene Load()
	{
		// Clearing first stops the previous load's Update calls and coroutines, and the -1 below
		// keeps the example's loop from reloading a second time on the same request.
		EngineHost.UnloadScene();
		SceneManager.activeScene = buildIndex;
		SceneManager.requestedScene = -1;
		ConsoliAds.Instance.rateUsURL = storeAddress;

		GameplayScene scene = new GameplayScene();
		// Comes before the handler: adding SoundManager_Script to its active object runs Awake at
		// once, so _instance is already set when the handler is added.
		scene.LoadSoundManager();
		GameObject handlerObject = new GameObject("Gameplay_Script_Handler");
		// Off while the component is added, so Awake is held back until SetActive(true) below,
		// after Build has given every field a value.
		handlerObject.SetActive(false);
		scene.handler = handlerObject.AddComponent<Gameplay_Script_Handler>();
		scene.Build(scene.handler);
		handlerObject.SetActive(true);
		return scene;
	}

	// In the game it comes over from the menu scene.
	void LoadSoundManager()
	{
		GameObject soundManager = new GameObject("SoundManager");
		soundManager.AddComponent<AudioListener>();
		SoundManager_Script sounds = soundManager.AddComponent<SoundManager_Script>();
		sounds.musicSource = soundManager.AddComponent<AudioSource>();
		sounds.soundSource = soundManager.AddComponent<AudioSource>();
		sounds.gpSound = new AudioClip { name = "gpSound" };
		sounds.levelFail = new AudioClip { name = "levelFail" };
		sounds.levelComplete = new AudioClip { name = "levelComplete" };
		sounds.buttonClick = new AudioClip { name = "buttonClick" };
	}

	void Build(Gameplay_Script_Handler gsh)
	{
		// DeclaredOnly and the GameObject type test leave out arrays and fields of other types,
		// such as fireInLevels, siren, fireSlider, the material and the textures, which are made
		// by hand below.
		foreach (FieldInfo field in typeof(Gameplay_Script_Handler).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
		{
			if (field.FieldType == typeof(GameObject))
			{
				field.SetValue(gsh, Make(field.Name, null, false));
			}
		}
		gsh.Map.SetActive(true);

		// Eleven levels, 0 to 10, so child i of totalLevels_Parent is level i; each holds three
		// spawn points and then an inactive finish object as its last child.
		for (int level = 0; level <= 10; level++)
		{
			GameObject levelObject = Make("level " + level, gsh.totalLevels_Parent, false);
			for (int point = 0; point < 3; point++)
			{
				new GameObject("spawn " + point).transform.SetParent(levelObject.transform);
				// Children are added in order, so GetChild(point) is the spawn just made; level
				// 3's spawns land at (300, 0, 0), (310, 0, 5) and (320, 0, 10).
				levelObject.transform.GetChild(point).position = new Vector3(100f * level + 10f * point, 0f, 5f * point);
			}
			Make("finish", levelObject, false);
		}
		gsh.totalLevels_Parent.SetActive(true);

		gsh.fireInLevels = new GameObject[11];
		for (int level = 0; level <= 10; level++)
		{
			gsh.fireInLevels[level] = new GameObject("fire " + level);
			gsh.fireInLevels[level].transform.position = new Vector3(100f * level + 30f, 0f, 40f);
		}
		gsh.playerTruckEnter.transform.position = new Vector3(-20f, 0f, 0f);

		// Child 1 of thirdPersonControl holds three parts: its child 1 carries an Image, and child
		// 2 the Image and InvectorJoystick that the tests find by these indexes.
		Part("0", gsh.thirdPersonControl);
		GameObject sticks = Part("1", gsh.thirdPersonControl);
		Part("0", sticks);
		Part("1", sticks).AddComponent<Image>();
		GameObject joystick = Part("2", sticks);
		joystick.AddComponent<Image>();
		joystick.AddComponent<InvectorJoystick>();

		MakeDialog(gsh.objective_dailoug);
		MakeDialog(gsh.secObjective_dailoug);
		// Entry level - 1 holds that level's text, so level 3 uses objectiveText[2].
		gsh.objectiveText = new string[10];
		for (int level = 1; level <= 10; level++)
		{
			gsh.objectiveText[level - 1] = "Level " + level + ": reach the fire and put it out.";
		}
		gsh.secObjective = new string[] { "Take the fire truck to the fire.", "Suited up: take the fire truck to the fire in the city." };

		MakeHints(gsh.Tutorialjoystick, 4);
		MakeHints(gsh.TutorialCamera, 2);

		gsh.fadeToBlack.AddComponent<Animator>();
		gsh.hoseInHand_Person_Dummy1.AddComponent<Animator>();
		gsh.hoseInHand_Person_Dummy2.AddComponent<Animator>();
		gsh.hoseInHand_Person_Dummy3.AddComponent<Animator>();
		gsh.hoseInHand_Person_Dummy4.AddComponent<Animator>();
		gsh.sprayWater.AddComponent<AudioSource>().clip = new AudioClip { name = "water" };
		gsh.siren = Make("siren", null, true).AddComponent<AudioSource>();
		gsh.siren.clip = new AudioClip { name = "siren" };
		gsh.siren.Play();
		gsh.fireSlider = Make("fireSlider", null, false).AddComponent<Slider>();

		gsh.timerBg.AddComponent<TimeScript>();
		// Must be timerBg's child 0, where TimeScript writes the remaining time.
		Part("time", gsh.timerBg).AddComponent<Text>();

		gsh.civilClothes.SetActive(true);
		gsh.civilClothes.transform.SetParent(gsh.thirdPersonPlayer.transform);
		gsh.fireFighterClothes.SetActive(true);
		gsh.fireFighterClothes.transform.SetParent(gsh.thirdPersonPlayer.transform);
		gsh.pantsMaterial = new Material { name = "pants" };
		gsh.civilClothes_tex = new Texture { name = "civilClothes_tex" };
		gsh.firefighterClothes_tex = new Texture { name = "firefighterClothes_tex" };
	}

	// A dialog: child 0, child 1 holding the text as its child 0.
	void MakeDialog(GameObject dialog)
	{
		Part("0", dialog);
		Part("0", Part("1", dialog)).AddComponent<Text>();
	}

	/// <summary>
	/// The "0" container is made on and the hints off, so a hint shows only when it and both of its
	/// ancestors are on.
	/// </summary>
	void MakeHints(GameObject tutorial, int count)
	{
		GameObject hints = Make("0", tutorial, true);
		for (int hint = 0; hint < count; hint++)
		{
			Make("hint " + hint, hints, false);
		}
	}

	GameObject Make(string name, GameObject parent, bool active)
	{
		return Add(name, parent, active, objects);
	}

	GameObject Part(string name, GameObject parent)
	{
		return Add(name, parent, true, parts);
	}

	static GameObject Add(string name, GameObject parent, bool active, List<GameObject> into)
	{
		// The parent prefix keeps Program.Show's keys distinct, e.g. "thirdPersonControl/1/2"
		// against "Tutorialjoystick/0".
		GameObject made = new GameObject(parent == null ? name : parent.name + "/" + name);
		made.SetActive(active);
		if (parent != null)
		{
			made.transform.SetParent(parent.transform);
		}
		into.Add(made);
		return made;
	}
}
