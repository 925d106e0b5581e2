/*
 * Counts TimerVal down by the scaled frame time, shows it rounded up as m:ss in child 0's Text,
 * and fails the level once, on the frame it is clamped to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeScript : MonoBehaviour {

	public float TimerVal;

	void Update()
	{
		if (TimerVal <= 0f)
		{
			return;
		}
		TimerVal -= Time.deltaTime;
		if (TimerVal < 0f)
		{
			TimerVal = 0f;
		}
		int secondsLeft = (int)System.Math.Ceiling(TimerVal);
		transform.GetChild(0).GetComponent<Text>().text = secondsLeft / 60 + ":" + (secondsLeft % 60).ToString("00");
		if (TimerVal == 0f)
		{
			Gameplay_Script_Handler.gsh.level_fail_dailoug();
		}
	}
}
