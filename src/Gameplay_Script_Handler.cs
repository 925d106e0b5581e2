using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ConsoliServices;


public class Gameplay_Script_Handler : MonoBehaviour {

	[Header("### Objective Screens and Objective Text ###")]
	public GameObject objective_dailoug;
	public GameObject secObjective_dailoug;
	public string[] objectiveText;
	public string[] secObjective;

	[Header("### Assign Gameplay Button ###")]
	public GameObject gp_1;
	public GameObject gp_2;
	public GameObject gp_3;

	[Header("### Loading Screen ###")]
	public GameObject loadingScreenObject;

	[Header("### Level Paused Dialoug ###")]
	public GameObject pause_dailoug;
	IEnumerator pauseTimeScaler;

	[Header("### Level Failed Dialoug ###")]
	public GameObject level_fail;

	[Header("### Level Complete Dialoug ###")]
	public GameObject level_complete;
	public bool cutsceneSkipped;

	[Header("### Total Levels in Scene ###")]
	[Header("-- No need to assign levels here automatically assigned on runtime --")]
	[SerializeField]
	GameObject[] totalLevels;
	public GameObject totalLevels_Parent;

	// For Tutorial
	public GameObject Tutorialjoystick, TutorialCamera;

	//################################################//
	[Header("### Other Gameplay Variables ###")]
	public bool level_complete_or_fail_event;
	public bool displayAdsOnce;
	public bool level_complete_test;
	public bool level_fail_test;
	public bool sprayingWater;
	public GameObject rate_us_dialoug;
	public int selectedLevel_Prefs;
	public int unlockedLevel_Prefs;
	public int levelTasks;
	public GameObject fadeToBlack;

	public GameObject vehicleControls, thirdPersonControl,
	thirdPersonPlayerCam, vehicleCam,
	thirdPersonPlayer, playerCar, playerFireTruck, playerCarEnter, playerTruckEnter, fireFighterClothes, civilClothes, timerBg,
	hoseInHand_Person, hoseInHand_Person_Dummy1, hoseInHand_Person_Dummy2, hoseInHand_Person_Dummy3, hoseInHand_Person_Dummy4, sprayWater, fireInHand_Extinguisher;

	public Texture civilClothes_tex, firefighterClothes_tex;
	public Material pantsMaterial;
	public Image imageParent;
	public Image imageFiller;
	public Slider fireSlider;
	public GameObject[] fireInLevels;
	public GameObject[] firePrefabInLevels;

	public static Gameplay_Script_Handler gsh;
	public AudioSource siren;
	public GameObject Cutscene1, Cutscene2, Map, Skipbutton;


	// ##################################################
	void Awake()
	{
		gsh = this;
		totalLevels = new GameObject[totalLevels_Parent.transform.childCount];
		for (int i = 0; i < totalLevels_Parent.transform.childCount; i++)
		{
			totalLevels[i] = totalLevels_Parent.transform.GetChild(i).gameObject;
		}
		if (SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.playMusic_Sound(SoundManager_Script._instance.gpSound);
			SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = true;
		}

		selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);

		Debug.Log("Hide Banner and Log Screen Event Call Sent");
		ConsoliGSSUtills.logScreen("User started playing : "+ selectedLevel_Prefs);
		ConsoliGSSUtills.showBanner();

		unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);
		Time.timeScale = 1f;

		PlayerPrefs.SetInt("ChartBoastPart", 1);

		if (selectedLevel_Prefs < totalLevels.Length)
		{
			loadNextLevel(selectedLevel_Prefs);
		}
		StartCoroutine(loadScreenDisplay());
	}

	// to load only those levels which are selected
	void loadNextLevel(int levelNumber)
	{
		totalLevels[levelNumber].SetActive(true);
		if (levelNumber == 1)
		{
			playerCar.SetActive(true);
			playerCarEnter.SetActive(true);
			thirdPersonPlayer.SetActive(true);
			loadThirdPersonControls();
			thirdPersonPlayerCam.SetActive(true);
			playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
			playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;
			thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
			thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
			civilClothesHandler();
		}
		else if (levelNumber == 2)
		{
			thirdPersonPlayer.SetActive(true);
			loadThirdPersonControls();
			thirdPersonPlayerCam.SetActive(true);
			thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
			thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
			playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
			playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
			civilClothesHandler();
		}
		else if (levelNumber == 3)
		{
			thirdPersonPlayer.SetActive(true);
			loadThirdPersonControls();
			thirdPersonPlayerCam.SetActive(true);
			thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
			thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
			playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
			playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
			fireFighterClothesHandler();
		}
		else if (levelNumber == 4)
		{
			thirdPersonPlayer.SetActive(true);
			loadThirdPersonControls();
			thirdPersonPlayerCam.SetActive(true);
			thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
			thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
			playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
			playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
			fireFighterClothesHandler();
		}
		else if (levelNumber == 5)
		{
			playerCar.SetActive(true);
			playerCarEnter.SetActive(true);
			thirdPersonPlayer.SetActive(true);
			loadThirdPersonControls();
			thirdPersonPlayerCam.SetActive(true);
			playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
			playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;
			thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
			thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
			civilClothesHandler();
		}
		else if (levelNumber == 6)
		{
			thirdPersonPlayer.SetActive(true);
			loadThirdPersonControls();
			thirdPersonPlayerCam.SetActive(true);
			thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
			thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
			playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
			playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
			fireFighterClothesHandler();
		}
		else if (levelNumber == 7)
		{
			thirdPersonPlayer.SetActive(true);
			loadThirdPersonControls();
			thirdPersonPlayerCam.SetActive(true);
			thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
			thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
			playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
			playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
			fireFighterClothesHandler();
		}
		else if (levelNumber == 8)
		{
			playerCar.SetActive(true);
			playerCarEnter.SetActive(true);
			thirdPersonPlayer.SetActive(true);
			loadThirdPersonControls();
			thirdPersonPlayerCam.SetActive(true);
			playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
			playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;
			thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
			thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
			fireFighterClothesHandler();
		}
		else if (levelNumber == 9)
		{
			thirdPersonPlayer.SetActive(true);
			loadThirdPersonControls();
			thirdPersonPlayerCam.SetActive(true);
			thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
			thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
			playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
			playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
			fireFighterClothesHandler();
		}
		else if (levelNumber == 10)
		{
			thirdPersonPlayer.SetActive(true);
			loadThirdPersonControls();
			thirdPersonPlayerCam.SetActive(true);
			thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
			thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
			playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
			playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
			fireFighterClothesHandler();
		}

	}

	public void taskHandler(int taskNum)
	{
		if (taskNum == 2)
		{
			if (levelTasks == 0)
			{
				StartCoroutine(initFadeToBlack(1f));
			}
			else if (levelTasks == 1)
			{
				openSecondaryObjective(1);
			}
			else if (levelTasks == 2)
			{
				thirdPersonPlayer.transform.position = playerTruckEnter.transform.position;
				thirdPersonPlayer.transform.rotation = playerTruckEnter.transform.rotation;
				thirdPersonPlayer.SetActive(true);
				loadThirdPersonControls();
				thirdPersonPlayerCam.SetActive(true);
				vehicleCam.SetActive(false);
			}
			else if (levelTasks == 3)
			{
				thirdPersonControl.SetActive(false);
				sprayWater.SetActive(true);
			}
			levelTasks++;
		}
		else if (taskNum == 3)
		{
			if (levelTasks == 0)
			{
				StartCoroutine(initFadeToBlack(1f));
			}
			else if (levelTasks == 1)
			{
				openSecondaryObjective(0);
			}
			else if (levelTasks == 2)
			{
				thirdPersonPlayer.transform.position = playerTruckEnter.transform.position;
				thirdPersonPlayer.transform.rotation = playerTruckEnter.transform.rotation;
				thirdPersonPlayer.SetActive(true);
				loadThirdPersonControls();
				thirdPersonPlayerCam.SetActive(true);
				vehicleCam.SetActive(false);
			}
			else if (levelTasks == 3)
			{
				thirdPersonControl.SetActive(false);
				sprayWater.SetActive(true);
			}
			levelTasks++;
		}
		else if (taskNum == 4)
		{
			if (levelTasks == 0)
			{
				StartCoroutine(initFadeToBlack(1f));
				Debug.Log("Task 1");
			}
			else if (levelTasks == 1)
			{
				openSecondaryObjective(0);
				Debug.Log("Task 2");
			}
			else if (levelTasks == 2)
			{
				thirdPersonPlayer.transform.position = playerTruckEnter.transform.position;
				thirdPersonPlayer.transform.rotation = playerTruckEnter.transform.rotation;
				thirdPersonPlayer.SetActive(true);
				loadThirdPersonControls();
				thirdPersonPlayerCam.SetActive(true);
				vehicleCam.SetActive(false);
				Debug.Log("Task 3");
			}
			else if (levelTasks == 3)
			{
				thirdPersonControl.SetActive(false);
				sprayWater.SetActive(true);
			}
			levelTasks++;
		}
		else if (taskNum == 6)
		{
			if (levelTasks == 0)
			{
				StartCoroutine(initFadeToBlack(1f));
				Debug.Log("Task 1");
			}
			else if (levelTasks == 1)
			{
				openSecondaryObjective(0);
				Debug.Log("Task 2");
			}
			else if (levelTasks == 2)
			{
				thirdPersonPlayer.transform.position = playerTruckEnter.transform.position;
				thirdPersonPlayer.transform.rotation = playerTruckEnter.transform.rotation;
				thirdPersonPlayer.SetActive(true);
				loadThirdPersonControls();
				thirdPersonPlayerCam.SetActive(true);
				vehicleCam.SetActive(false);
				Debug.Log("Task 3");
			}
			else if (levelTasks == 3)
			{
				thirdPersonControl.SetActive(false);
				sprayWater.SetActive(true);
			}
			levelTasks++;
		}
		else if (taskNum == 7)
		{
			if (levelTasks == 0)
			{
				StartCoroutine(initFadeToBlack(1f));
				Debug.Log("Task 1");
			}
			else if (levelTasks == 1)
			{
				openSecondaryObjective(0);
				Debug.Log("Task 2");
			}
			else if (levelTasks == 2)
			{
				thirdPersonPlayer.transform.position = playerTruckEnter.transform.position;
				thirdPersonPlayer.transform.rotation = playerTruckEnter.transform.rotation;
				thirdPersonPlayer.SetActive(true);
				loadThirdPersonControls();
				thirdPersonPlayerCam.SetActive(true);
				vehicleCam.SetActive(false);
				Debug.Log("Task 3");
			}
			else if (levelTasks == 3)
			{
				thirdPersonControl.SetActive(false);
				sprayWater.SetActive(true);
			}
			levelTasks++;
		}
		else if (taskNum == 9)
		{
			if (levelTasks == 0)
			{
				StartCoroutine(initFadeToBlack(1f));
				Debug.Log("Task 1");
			}
			else if (levelTasks == 1)
			{
				openSecondaryObjective(0);
				Debug.Log("Task 2");
			}
			else if (levelTasks == 2)
			{
				thirdPersonPlayer.transform.position = playerTruckEnter.transform.position;
				thirdPersonPlayer.transform.rotation = playerTruckEnter.transform.rotation;
				thirdPersonPlayer.SetActive(true);
				loadThirdPersonControls();
				thirdPersonPlayerCam.SetActive(true);
				vehicleCam.SetActive(false);
				Debug.Log("Task 3");
			}
			else if (levelTasks == 3)
			{
				thirdPersonControl.SetActive(false);
				sprayWater.SetActive(true);
			}
			levelTasks++;
		}
		else if (taskNum == 10)
		{
			if (levelTasks == 0)
			{
				StartCoroutine(initFadeToBlack(1f));
				Debug.Log("Task 1");
			}
			else if (levelTasks == 1)
			{
				openSecondaryObjective(0);
				Debug.Log("Task 2");
			}
			else if (levelTasks == 2)
			{
				thirdPersonPlayer.transform.position = playerTruckEnter.transform.position;
				thirdPersonPlayer.transform.rotation = playerTruckEnter.transform.rotation;
				thirdPersonPlayer.SetActive(true);
				loadThirdPersonControls();
				thirdPersonPlayerCam.SetActive(true);
				vehicleCam.SetActive(false);
				Debug.Log("Task 3");
			}
			else if (levelTasks == 3)
			{
				thirdPersonControl.SetActive(false);
				sprayWater.SetActive(true);
			}
			levelTasks++;
		}
	}

	public void sprayWater_ON()
	{
		sprayingWater = true;
		sprayWater.GetComponent<AudioSource>().Play();
		siren.Stop();
		hoseInHand_Person.transform.position = thirdPersonPlayer.transform.position;
		hoseInHand_Person.transform.rotation = thirdPersonPlayer.transform.rotation;
		fireInHand_Extinguisher.transform.position = thirdPersonPlayer.transform.position;
		fireInHand_Extinguisher.transform.rotation = thirdPersonPlayer.transform.rotation;

		if (selectedLevel_Prefs == 3)
		{
			hoseInHand_Person_Dummy1.transform.position = new Vector3(thirdPersonPlayer.transform.position.x + 0.8f, thirdPersonPlayer.transform.position.y, thirdPersonPlayer.transform.position.z + 1f);
			hoseInHand_Person_Dummy1.transform.rotation = Quaternion.Euler(thirdPersonPlayer.transform.rotation.eulerAngles.x, thirdPersonPlayer.transform.rotation.eulerAngles.y, thirdPersonPlayer.transform.rotation.eulerAngles.z);

			hoseInHand_Person_Dummy2.transform.position = new Vector3(thirdPersonPlayer.transform.position.x + 0.9f, thirdPersonPlayer.transform.position.y, thirdPersonPlayer.transform.position.z - 1f);
			hoseInHand_Person_Dummy2.transform.rotation = Quaternion.Euler(thirdPersonPlayer.transform.rotation.eulerAngles.x, thirdPersonPlayer.transform.rotation.eulerAngles.y, thirdPersonPlayer.transform.rotation.eulerAngles.z);

			hoseInHand_Person_Dummy1.SetActive(true);
			hoseInHand_Person_Dummy1.GetComponent<Animator>().speed = 3f;
			
			hoseInHand_Person_Dummy2.SetActive(true);
			hoseInHand_Person_Dummy2.GetComponent<Animator>().speed = 2f;
		}
		else if (selectedLevel_Prefs == 4)
		{
			hoseInHand_Person_Dummy1.transform.position = new Vector3(thirdPersonPlayer.transform.position.x - 0.6f, thirdPersonPlayer.transform.position.y, thirdPersonPlayer.transform.position.z + 1f);
			hoseInHand_Person_Dummy1.transform.rotation = Quaternion.Euler(thirdPersonPlayer.transform.rotation.eulerAngles.x, thirdPersonPlayer.transform.rotation.eulerAngles.y, thirdPersonPlayer.transform.rotation.eulerAngles.z);

			hoseInHand_Person_Dummy2.transform.position = new Vector3(thirdPersonPlayer.transform.position.x - 0.8f, thirdPersonPlayer.transform.position.y, thirdPersonPlayer.transform.position.z - 0.9f);
			hoseInHand_Person_Dummy2.transform.rotation = Quaternion.Euler(thirdPersonPlayer.transform.rotation.eulerAngles.x, thirdPersonPlayer.transform.rotation.eulerAngles.y, thirdPersonPlayer.transform.rotation.eulerAngles.z);

			hoseInHand_Person_Dummy1.SetActive(true);
			hoseInHand_Person_Dummy1.GetComponent<Animator>().speed = 2.5f;
			
			hoseInHand_Person_Dummy2.SetActive(true);
			hoseInHand_Person_Dummy2.GetComponent<Animator>().speed = 3.5f;
		}
		else if (selectedLevel_Prefs == 7)
		{
			hoseInHand_Person_Dummy1.transform.position = new Vector3(thirdPersonPlayer.transform.position.x - 0.6f, thirdPersonPlayer.transform.position.y, thirdPersonPlayer.transform.position.z + 1f);
			hoseInHand_Person_Dummy1.transform.rotation = Quaternion.Euler(thirdPersonPlayer.transform.rotation.eulerAngles.x, thirdPersonPlayer.transform.rotation.eulerAngles.y, thirdPersonPlayer.transform.rotation.eulerAngles.z);

			hoseInHand_Person_Dummy2.transform.position = new Vector3(thirdPersonPlayer.transform.position.x - 0.8f, thirdPersonPlayer.transform.position.y, thirdPersonPlayer.transform.position.z - 0.9f);
			hoseInHand_Person_Dummy2.transform.rotation = Quaternion.Euler(thirdPersonPlayer.transform.rotation.eulerAngles.x, thirdPersonPlayer.transform.rotation.eulerAngles.y, thirdPersonPlayer.transform.rotation.eulerAngles.z);

			hoseInHand_Person_Dummy3.transform.position = new Vector3(thirdPersonPlayer.transform.position.x - 1.7f, thirdPersonPlayer.transform.position.y, thirdPersonPlayer.transform.position.z - 1.8f);
			hoseInHand_Person_Dummy3.transform.rotation = Quaternion.Euler(thirdPersonPlayer.transform.rotation.eulerAngles.x, thirdPersonPlayer.transform.rotation.eulerAngles.y, thirdPersonPlayer.transform.rotation.eulerAngles.z);

			hoseInHand_Person_Dummy4.transform.position = new Vector3(thirdPersonPlayer.transform.position.x - 1.4f, thirdPersonPlayer.transform.position.y, thirdPersonPlayer.transform.position.z - 1.4f);
			hoseInHand_Person_Dummy4.transform.rotation = Quaternion.Euler(thirdPersonPlayer.transform.rotation.eulerAngles.x, thirdPersonPlayer.transform.rotation.eulerAngles.y, thirdPersonPlayer.transform.rotation.eulerAngles.z);

			hoseInHand_Person_Dummy1.SetActive(true);
			hoseInHand_Person_Dummy1.GetComponent<Animator>().speed = 2.5f;
			
			hoseInHand_Person_Dummy2.SetActive(true);
			hoseInHand_Person_Dummy2.GetComponent<Animator>().speed = 3.5f;

			hoseInHand_Person_Dummy3.SetActive(true);
			hoseInHand_Person_Dummy3.GetComponent<Animator>().speed = 2.1f;

			hoseInHand_Person_Dummy4.SetActive(true);
			hoseInHand_Person_Dummy4.GetComponent<Animator>().speed = 3.1f;
		}

		if (selectedLevel_Prefs == 6)
		{
			fireInHand_Extinguisher.SetActive(true);
			Debug.Log("In lev 6 on ext");
			hoseInHand_Person.SetActive(false);
		}
		else if (selectedLevel_Prefs == 10)
		{
			fireInHand_Extinguisher.SetActive(true);
			hoseInHand_Person.SetActive(false);
		}
		else
		{
			hoseInHand_Person.SetActive(true);
			Debug.Log("Making this oone true too");
			fireInHand_Extinguisher.SetActive(false);
		}
		fireSlider.gameObject.SetActive(true);
		hideAllControls();
	}

	public void sprayWater_OFF()
	{
		sprayingWater = false;
		sprayWater.GetComponent<AudioSource>().Stop();

		if (hoseInHand_Person.activeSelf)
		{
			hoseInHand_Person.SetActive(false);
			loadThirdPersonControls();
			fireSlider.gameObject.SetActive(false);
		}
		else if (fireInHand_Extinguisher.activeSelf)
		{
			fireInHand_Extinguisher.SetActive(false);
			loadThirdPersonControls();
			fireSlider.gameObject.SetActive(false);
		}
	}

	public void enableLevelCompleteTrigger()
	{
		totalLevels[selectedLevel_Prefs].transform.GetChild(totalLevels[selectedLevel_Prefs].transform.childCount - 1).gameObject.SetActive(true);

	}

	public void civilClothesHandler()
	{
		civilClothes.SetActive(true);
		fireFighterClothes.SetActive(false);
		pantsMaterial.mainTexture = civilClothes_tex;
	}

	public void fireFighterClothesHandler()
	{
		civilClothes.SetActive(false);
		fireFighterClothes.SetActive(true);
		pantsMaterial.mainTexture = firefighterClothes_tex;
	}

	public void Skipbuttonpressed()
	{
		if (selectedLevel_Prefs == 1)
		{
			StopCoroutine(CutsceneLev1());
			cutsceneSkipped = true;
			Cutscene1.SetActive(false);
			thirdPersonControl.transform.GetChild(1).GetChild(1).GetComponent<Image>().enabled = true;
			thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<Image>().enabled = true;
			initializeObjective_Text();
			Map.SetActive(true);
			Skipbutton.SetActive(false);
			thirdPersonPlayerCam.SetActive(true);
		}
		else if (selectedLevel_Prefs == 2)
		{
			StopCoroutine(CutsceneLev2());
			cutsceneSkipped = true;
			Cutscene2.SetActive(false);
			thirdPersonControl.transform.GetChild(1).GetChild(1).GetComponent<Image>().enabled = true;
			thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<Image>().enabled = true;
			initializeObjective_Text();
			Map.SetActive(true);
			Skipbutton.SetActive(false);
			thirdPersonPlayerCam.SetActive(true);
		}
	}

	// For the black screen thing
	public IEnumerator initFadeToBlack(float animSpeed)
	{
		if (animSpeed == 1)
		{
			fadeToBlack.SetActive(true);

			yield return new WaitForSeconds(2f);
			StartCoroutine(initFadeToBlack(-1));
		}
		else if(animSpeed == -1)
		{
			fadeToBlack.GetComponent<Animator>().SetBool("fadeToBlack",true);
			
			yield return new WaitForSeconds(2f);
			fadeToBlack.SetActive(false);
		}
		if (selectedLevel_Prefs == 2 && civilClothes.activeSelf == true)
		{
			fireFighterClothesHandler();
		}
		else if (selectedLevel_Prefs == 3 && fireFighterClothes.activeSelf == true)
		{
			fireFighterClothesHandler();
			Debug.Log("yes");
		}
		else if (selectedLevel_Prefs == 4 && fireFighterClothes.activeSelf == true)
		{
			fireFighterClothesHandler();
			Debug.Log("yes");
		}
		else if (selectedLevel_Prefs == 6 && civilClothes.activeSelf == true)
		{
			fireFighterClothesHandler();
			Debug.Log("yes");
		}
		else if (selectedLevel_Prefs == 7 && civilClothes.activeSelf == true)
		{
			fireFighterClothesHandler();
			Debug.Log("yes");
		}
		else if (selectedLevel_Prefs == 9 && civilClothes.activeSelf == true)
		{
			fireFighterClothesHandler();
			Debug.Log("yes");
		}
		else if (selectedLevel_Prefs == 10 && civilClothes.activeSelf == true)
		{
			fireFighterClothesHandler();
			Debug.Log("yes");
		}
	}

	public void hideAllControls()
	{
		thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = true;
		gp_3.SetActive(false);
	}

	public void showAllControls()
	{
		if(thirdPersonControl != null)
		{
			thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = false;
		}
		gp_3.SetActive(true);
	}

	public void loadCarControls()
	{
		thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = true;
		vehicleControls.SetActive(true);
		thirdPersonControl.SetActive(false);
	}

	public void loadThirdPersonControls()
	{
		thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = false;
		vehicleControls.SetActive(false);
		thirdPersonControl.SetActive(true);
	}

	IEnumerator loadScreenDisplay()
	{
		loadingScreenObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		loadingScreenObject.SetActive(false);

		if (selectedLevel_Prefs == 1)
		{
			StartCoroutine(CutsceneLev1());
		}
		else if (selectedLevel_Prefs == 2)
		{
			StartCoroutine(CutsceneLev2());
		}
		else
		{
			initializeObjective_Text();
		}
	}

	void initializeObjective_Text()
	{
		objective_text(objectiveText[selectedLevel_Prefs - 1]);
		objective_dailoug.SetActive(true);
	}

	void Update()
	{
#if UNITY_STANDALONE_WIN || UNITY_ANDROID
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			pause_game_play();
		}
#endif

		if (level_complete_test)
		{
			level_complete_test = false;
			level_complete_dailoug();
		}

		if (level_fail_test)
		{
			level_fail_test = false;
			level_fail_dailoug();
		}

		if(sprayingWater)
		{
			if(selectedLevel_Prefs == 6)
			{
				fireInHand_Extinguisher.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
			}
			else if(selectedLevel_Prefs == 10)
			{
				fireInHand_Extinguisher.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
			}
			else
			{
				hoseInHand_Person.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
			}
			if (selectedLevel_Prefs == 3)
			{
				hoseInHand_Person_Dummy1.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
				hoseInHand_Person_Dummy2.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
			}
			else if(selectedLevel_Prefs == 4)
			{
				hoseInHand_Person_Dummy1.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
				hoseInHand_Person_Dummy2.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
			}
			else if(selectedLevel_Prefs == 7)
			{
				hoseInHand_Person_Dummy1.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
				hoseInHand_Person_Dummy2.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
				hoseInHand_Person_Dummy3.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
				hoseInHand_Person_Dummy4.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
			}
		}
	}

	public void rateUSButton()
	{
		if (SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
		}
		ConsoliAds.Instance.LogScreen("User Rated from Gameplay");
		Application.OpenURL(ConsoliAds.Instance.RateUsURL());
	}

	public void hide_all_game_play_buttons()
	{
		gp_1.SetActive(false);
		gp_2.SetActive(false);
		gp_3.SetActive(false);
	}

	public void show_all_game_play_buttons()
	{
		gp_1.SetActive(true);
		gp_2.SetActive(true);
		gp_3.SetActive(true);
	}

	void objective_text(string text)
	{
		objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = text;
	}
	
	void objective_textSec(int secObjectiveIndex)
	{
		secObjective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = secObjective[secObjectiveIndex];
	}

	public void openSecondaryObjective(int secObjectiveIndex)
	{
		secObjective_dailoug.SetActive(true);
		objective_textSec(secObjectiveIndex);
	}

	public void Ok_dailoug_pressed()
	{
		if (SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
		}
		objective_dailoug.SetActive(false);
		
		if(selectedLevel_Prefs == 1)
		{
			StartCoroutine(Tutorial());
		}
		
		StartCoroutine(disable_game_play_buttons_on_start(2f));
	}

	public void Ok_dailoug_pressedSec()
	{
		if (SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
		}
		secObjective_dailoug.SetActive(false);

		if (selectedLevel_Prefs == 2 && fireFighterClothes.activeSelf == true)
		{
			playerFireTruck.SetActive(true);
			playerTruckEnter.SetActive(true);
			timerBg.GetComponent<TimeScript>().TimerVal = 400f;
			timerBg.SetActive(true);
		}
		else if (selectedLevel_Prefs == 3 && fireFighterClothes.activeSelf == true)
		{
			playerFireTruck.SetActive(true);
			playerTruckEnter.SetActive(true);
			timerBg.GetComponent<TimeScript>().TimerVal = 200f;
			timerBg.SetActive(true);
		}
		else if (selectedLevel_Prefs == 4 && fireFighterClothes.activeSelf == true)
		{
			playerFireTruck.SetActive(true);
			playerTruckEnter.SetActive(true);
			timerBg.GetComponent<TimeScript>().TimerVal = 150f;
			timerBg.SetActive(true);
		}
		else if (selectedLevel_Prefs == 6 && fireFighterClothes.activeSelf == true)
		{
			playerFireTruck.SetActive(true);
			playerTruckEnter.SetActive(true);
			timerBg.GetComponent<TimeScript>().TimerVal = 150f;
			timerBg.SetActive(true);
		}
		else if (selectedLevel_Prefs == 7 && fireFighterClothes.activeSelf == true)
		{
			playerFireTruck.SetActive(true);
			playerTruckEnter.SetActive(true);
			timerBg.GetComponent<TimeScript>().TimerVal = 250f;
			timerBg.SetActive(true);
		}
		else if (selectedLevel_Prefs == 9 && fireFighterClothes.activeSelf == true)
		{
			playerFireTruck.SetActive(true);
			playerTruckEnter.SetActive(true);
			timerBg.GetComponent<TimeScript>().TimerVal = 150f;
			timerBg.SetActive(true);
		}
		else if (selectedLevel_Prefs == 10 && fireFighterClothes.activeSelf == true)
		{
			playerFireTruck.SetActive(true);
			playerTruckEnter.SetActive(true);
			timerBg.GetComponent<TimeScript>().TimerVal = 100f;
			timerBg.SetActive(true);
		}
	}

	IEnumerator disable_game_play_buttons_on_start(float disable_time)
	{
		yield return new WaitForSeconds(disable_time);
		show_all_game_play_buttons();
	}

	public void pause_game_play()
	{
		if (SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
			SoundManager_Script._instance.gp_Sound_Stop();
		}
		if(!thirdPersonPlayer.activeInHierarchy)
		{
			hide_all_game_play_buttons();
		}
		pauseTimeScaler = delayedTimeScaler_Pause();
		StartCoroutine(pauseTimeScaler);
		pause_dailoug.SetActive(true);
	}

	IEnumerator delayedTimeScaler_Pause()
	{
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 0.0000001f;

		Debug.Log("Interstitial Call Sent Now Show Ad = Pause Interstitial");
		ConsoliGSSUtills.showAd(3);
	}

	public void resume_game_play()
	{
		if (SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
			SoundManager_Script._instance.gp_Sound_Resume();
		}
		if(!thirdPersonPlayer.activeInHierarchy)
		{
			show_all_game_play_buttons();
		}
		StopCoroutine(pauseTimeScaler);
		Time.timeScale = 1f;
		pause_dailoug.SetActive(false);
	}

	public void restart_game_play()
	{
		if (SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
		}

		Time.timeScale = 1f;

		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}

	public void home()
	{
		if (SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
		}
		Time.timeScale = 1f;
		SceneManager.LoadScene(1);
	}

	public void not_now_rate()
	{
		if (SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
		}
		rate_us_dialoug.SetActive(false);
		level_complete.SetActive(true);
	}

	public void level_fail_dailoug()
	{
		// this function is only called once to disable/enable things after level complete/fail
		if (!level_complete_or_fail_event)
		{
			ConsoliGSSUtills.logScreen("User Failed LevelNo : "+ selectedLevel_Prefs);
			level_complete_or_fail_event = true;
			if (SoundManager_Script._instance != null)
			{
				SoundManager_Script._instance.gp_Sound_Stop();
				SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelFail);
			}
			Handheld.Vibrate();
			level_fail.SetActive(true);

			totalLevels[selectedLevel_Prefs].SetActive(false);
			if (SoundManager_Script._instance != null)
			{
				SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = false;
			}
			StartCoroutine(delayedTimeScaler_CompleteFail());
		}
	}

	// For Gamplay Tutorial
	public IEnumerator Tutorial()
	{
		Tutorialjoystick.SetActive(true);
		Tutorialjoystick.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		Tutorialjoystick.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
		Tutorialjoystick.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		Tutorialjoystick.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
		Tutorialjoystick.transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		Tutorialjoystick.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
		Tutorialjoystick.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		Tutorialjoystick.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
		Tutorialjoystick.SetActive(false);

		TutorialCamera.SetActive(true);
		TutorialCamera.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		TutorialCamera.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
		TutorialCamera.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		TutorialCamera.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
		TutorialCamera.transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds(2f);
		TutorialCamera.SetActive(false);
	}

	// For Gamplay Cutscene
	public IEnumerator CutsceneLev1()
	{
		thirdPersonPlayerCam.SetActive(false);
		Skipbutton.SetActive(true);
		Map.SetActive(false);
		thirdPersonControl.transform.GetChild(1).GetChild(1).GetComponent<Image>().enabled = false;
		thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<Image>().enabled = false;
		Cutscene1.SetActive(true);
		yield return new WaitForSeconds(25f);
		if(cutsceneSkipped == true)
		{
			yield return null;
		}
		else
		{
		Cutscene1.SetActive(false);
		thirdPersonControl.transform.GetChild(1).GetChild(1).GetComponent<Image>().enabled = true;
		thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<Image>().enabled = true;
		initializeObjective_Text();
		Map.SetActive(true);
		Skipbutton.SetActive(false);
		thirdPersonPlayerCam.SetActive(true);
		}
	}
	public IEnumerator CutsceneLev2()
	{
		thirdPersonPlayerCam.SetActive(false);
		Skipbutton.SetActive(true);
		Map.SetActive(false);
		thirdPersonControl.transform.GetChild(1).GetChild(1).GetComponent<Image>().enabled = false;
		thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<Image>().enabled = false;
		Cutscene2.SetActive(true);
		yield return new WaitForSeconds(18f);
		if(cutsceneSkipped == true)
		{
			yield return null;
		}
		else
		{
		Cutscene2.SetActive(false);
		thirdPersonControl.transform.GetChild(1).GetChild(1).GetComponent<Image>().enabled = true;
		thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<Image>().enabled = true;
		initializeObjective_Text();
		Map.SetActive(true);
		Skipbutton.SetActive(false);
		thirdPersonPlayerCam.SetActive(true);
		}
	}

	public void level_complete_dailoug()
	{
		// this function is only called once to disable/enable things after level complete/fail
		if (!level_complete_or_fail_event)
		{
			level_complete_or_fail_event = true;
			ConsoliGSSUtills.logScreen("User Completed LevelNo : " + selectedLevel_Prefs);
			if (PlayerPrefs.GetInt("Selected_level", 1) == PlayerPrefs.GetInt("unlockLevel", 1))
			{
				PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("unlockLevel", 1) + 1);
				unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);
			}
			Handheld.Vibrate();
			if (SoundManager_Script._instance != null)
			{
				SoundManager_Script._instance.gp_Sound_Stop();
				SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelComplete);
			}

			if (PlayerPrefs.GetInt("Selected_level", 1) == 3)
			{
				if (PlayerPrefs.GetInt("rateDialoug_show") != 1)
				{
					PlayerPrefs.SetInt("rateDialoug_show", 1);
					rate_us_dialoug.SetActive(true);
				}
			}

			level_complete.SetActive(true);

			if (SoundManager_Script._instance != null)
			{
				SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = false;
			}
			totalLevels[selectedLevel_Prefs].SetActive(false);
			StartCoroutine(delayedTimeScaler_CompleteFail());
		}
	}

	IEnumerator delayedTimeScaler_CompleteFail()
	{
		yield return new WaitForSeconds(1f);
		Time.timeScale = 0.0000001f;
		showAds();
	}

	public void next_button_pressed()
	{
		if (SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
		}
		if (SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
			SoundManager_Script._instance.Stop_levelFail_Or_CompleteSound();
		}

		PlayerPrefs.SetString("Coming_From_GP" ,"Yes");

		PlayerPrefs.SetInt("ChartBoastPart" , 0);

		SceneManager.LoadScene(1);
	}

	void showAds()
	{
		if (!displayAdsOnce)
		{
			displayAdsOnce = true;
			PlayerPrefs.SetInt("ChartBoastPart" , 1);
			Debug.Log("Interstitial Call Sent Now Show Ad = Gameplay(Fail/Complete) Interstitial");
			ConsoliGSSUtills.showAd(2);
		}
	}
}
