/*
 * Loads the sound, music and vibration settings from PlayerPrefs, mutes the AudioSources and picks
 * icon sprites to match, and lets buttons toggle and save each setting. Each flag uses 0 for on,
 * with unmuted audio and sprite index 0, and 1 for off with sprite index 1. Missing keys read as
 * 0, so every setting starts on.
 */
using UnityEngine;
using UnityEngine.UI;
public class SoundController : MonoBehaviour {
	public static SoundController instance;
	public AudioSource sound;
	public AudioSource music;
	public AudioClip[] soundClip;
	public AudioClip musicClip;

	public Image soundIcon;
	public Image musicIcon;
	public Image shakeIcon;

	public Sprite[] soundImage;
	public Sprite[] musicImage;
	public Sprite[] shakeImage;

	public int isSound;
	public int isMusic;
	public int isVibrate;
	// Use this for initialization
	void Awake () {
		instance = this;	
		isMusic = PlayerPrefs.GetInt("music");
		if(isMusic == 0){
			music.mute = false;
			musicIcon.sprite = musicImage [0];
		}else{
			music.mute = true;
			musicIcon.sprite = musicImage [1];
		}

		isSound = PlayerPrefs.GetInt("sound");
		if(isSound == 0){
			sound.mute = false;
			soundIcon.sprite = soundImage [0];
		}else{
			sound.mute = true;
			soundIcon.sprite = soundImage [1];
		}

		isVibrate = PlayerPrefs.GetInt("shake");
		if(isVibrate == 0){			
			shakeIcon.sprite = shakeImage [0];
		}else{
			shakeIcon.sprite = shakeImage [1];
		}			
	}

	/// <summary>
	/// Repeats the Awake setup only when the game is already in the PLAY state.
	/// </summary>
	void Start(){
		if(GameController.instance.gameState == GameController.State.PLAY){
			if(isSound == 0){
				sound.mute = false;
				soundIcon.sprite = soundImage [0];
			}else{
				sound.mute = true;
				soundIcon.sprite = soundImage [1];
			}

			if(isVibrate == 0){			
				shakeIcon.sprite = shakeImage [0];
			}else{
				shakeIcon.sprite = shakeImage [1];
			}	
			if(isMusic == 0){
				music.mute = false;
				musicIcon.sprite = musicImage [0];
			}else{
				music.mute = true;
				musicIcon.sprite = musicImage [1];
			}

		}		
	}

	/// <summary>
	/// In this class the vibration flag changes only the icon and the saved value.
	/// </summary>
	public void OnClickShakeButton(){
		if(isVibrate == 0){
			isVibrate = 1;
		}else{
			isVibrate = 0;
		}

		if(isVibrate == 0){			
			shakeIcon.sprite = shakeImage [0];		
		}else{			

			shakeIcon.sprite = shakeImage [1];
		}
		PlayerPrefs.SetInt("shake",isVibrate);
	}

	/// <summary>
	/// Each toggle flips the flag between 0 and 1, applies the mute and sprite, then saves it so
	/// Awake restores it on the next launch.
	/// </summary>
	public void OnClickSoundButton(){
		if(isSound == 0){
			isSound = 1;
		}else{
			isSound = 0;
		}

		if(isSound == 0){
			sound.mute = false;
			soundIcon.sprite = soundImage [0];
		}else{
			sound.mute = true;
			soundIcon.sprite = soundImage [1];
		}
		PlayerPrefs.SetInt("sound", isSound);
	}

	public void OnClickMusicButton(){
		if(isMusic == 0){
			isMusic = 1;
		}else{
			isMusic = 0;
		}

		if(isMusic == 0){
			music.mute = false;
			musicIcon.sprite = musicImage [0];		
		}else{
			music.mute = true;			
			musicIcon.sprite = musicImage [1];
		}
		PlayerPrefs.SetInt("music", isMusic);
	}
}
