/*
 * Keeps one shared player for the gameplay's sounds: Awake stores the instance in _instance.
 * musicSource carries the music, which can be stopped and resumed, and soundSource plays button
 * clicks as one-shots and the level fail or complete clip. Both sources must be assigned before
 * any play call.
 */
using UnityEngine;

public class SoundManager_Script : MonoBehaviour {

	public static SoundManager_Script _instance;

	[Header("### Clips ###")]
	public AudioClip gpSound;
	public AudioClip levelFail;
	public AudioClip levelComplete;
	public AudioClip buttonClick;

	[Header("### Sources: music and sounds ###")]
	public AudioSource musicSource;
	public AudioSource soundSource;

	void Awake()
	{
		_instance = this;
	}

	public void playMusic_Sound(AudioClip clip)
	{
		musicSource.clip = clip;
		musicSource.Play();
	}

	public void gp_Sound_Stop()
	{
		musicSource.Stop();
	}

	public void gp_Sound_Resume()
	{
		musicSource.Play();
	}

	public void buttonClickSound()
	{
		soundSource.PlayOneShot(buttonClick);
	}

	public void levelFail_Or_CompleteSound(AudioClip clip)
	{
		soundSource.clip = clip;
		soundSource.Play();
	}

	public void Stop_levelFail_Or_CompleteSound()
	{
		soundSource.Stop();
	}
}
