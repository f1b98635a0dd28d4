/*
 * Drives the game's menus and HUD through DoozyUI's UIManager, showing and hiding named UI
 * elements while setting GameController.instance.gameState and Time.timeScale together, so a
 * paused screen also freezes the game clock. Escape presses in Update branch on the current state,
 * and the public methods act as button handlers. OnSentGameEvent reacts to string events whose
 * names match those GameController passes to UIManager.SendGameEvent, refreshing the money label
 * or opening panels. A big win starts the CountTo coroutine, which animates score while OnGUI
 * copies it into win_money.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DoozyUI;
using UnityEngine.UI;

namespace DoozyUI
{
	public class PlaymakerEventDispatcher: MonoBehaviour {}
}

public class UiController : MonoBehaviour {
	/// <summary>
	/// Set in Awake so other scripts can reach this component; a second instance in the scene would
	/// overwrite it.
	/// </summary>
	public static UiController instance;

	public Text Txt_money;
	public Text win_money;
	public Text Txt_wait;
	public bool isBigWin;
	public float duration = 0.5f;
	public int score;
	public GameObject popup;
	public GameObject help;

	void Awake () {
		instance = this;
	}

	// Use this for initialization
	void Start () {
		GameController.instance.gameState = GameController.State.START;		
		SoundController.instance.music.Play ();
		Txt_money.text = "" + GameController.instance.tienkhoidiem;
		// A zero time scale freezes the game at the start screen until PlayGame or Continue sets
		// it back to 1.
		Time.timeScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			// The START branches depend on this order: this one opens the quit popup only when
			// neither popup nor help is open, so the later START branches close whichever one is
			// open, and if both are open the popup closes first.
			if(GameController.instance.gameState == GameController.State.START && popup.activeSelf == false && help.activeSelf == false){
				UIManager.ShowUiElement ("OverLay", "Uncategorized");
				UIManager.ShowUiElement ("Popup", "Uncategorized");
			}else if(GameController.instance.gameState == GameController.State.PLAY){
				UIManager.ShowUiElement ("OverLay", "Uncategorized");	
				UIManager.ShowUiElement ("Menu", "Uncategorized");
				UIManager.HideUiElement ("InGameHuD");
				// Menu sets the state to PAUSE, so the next Escape falls into the PAUSE branch and
				// resumes play.
				Menu ();
			}else if(GameController.instance.gameState == GameController.State.PAUSE){
				UIManager.HideUiElement ("Menu");	
				UIManager.ShowUiElement ("InGameHuD", "Uncategorized");
				Continue ();
			}else if(GameController.instance.gameState == GameController.State.GAMEOVER){
				PlayGame ();
			}else if(GameController.instance.gameState == GameController.State.START && popup.activeSelf == true){
				onclickNo ();
			}else if(GameController.instance.gameState == GameController.State.START && help.activeSelf == true){
				Exit ();
			}


		}

	}

	public void onclickYes(){
		Application.Quit ();	
	}

	public void onclickNo(){
		UIManager.HideUiElement ("Popup");
		UIManager.HideUiElement ("OverLay");
	}

	public void onclickRate(){
		ZenSDK.instance.Rate ();
	}

	public void onclickLike(){		
		ZenSDK.instance.Like ();
	}

	public void onclickLeaderBoard(){		
		ZenSDK.instance.ShowLeaderboard ();
	}

	public void Menu(){
		GameController.instance.gameState = GameController.State.PAUSE;		
		UIManager.ShowUiElement ("OverLay", "Uncategorized");
		Time.timeScale = 0;


	}

	public void Continue(){
		GameController.instance.gameState = GameController.State.PLAY;
		UIManager.HideUiElement ("OverLay");
		Time.timeScale = 1;



	}

	public void PlayGame(){		
		GameController.instance.gameState = GameController.State.PLAY;
		UIManager.ShowUiElement ("InGameHuD", "Uncategorized");
		UIManager.HideUiElement ("PlayGame");	
		Time.timeScale = 1;
	
	}

	public void Home(){	
		GameController.instance.gameState = GameController.State.START;
		UIManager.ShowUiElement ("PlayGame", "Uncategorized");
		UIManager.HideUiElement ("Menu");
		UIManager.HideUiElement ("OverLay");		
		Time.timeScale = 0;
	}

	public void Hint(){
		GameController.instance.gameState = GameController.State.START;
		UIManager.ShowUiElement ("OverLay", "Uncategorized");
		UIManager.ShowUiElement ("Help", "Uncategorized");
	}

	public void Exit(){
		GameController.instance.gameState = GameController.State.START;
		UIManager.HideUiElement ("OverLay");
		UIManager.HideUiElement ("Help");
	}
		

	public void OnSentGameEvent(string gameEvent) {
		switch (gameEvent) {
		case "TinhTongTien":
			Txt_money.text =  "" + GameController.instance.tienkhoidiem;

			
			break; 

		case "TruTien":
			
			Txt_money.text =  "" + GameController.instance.tienkhoidiem;

			break; 

		case "OfflineChoTien":
			Txt_money.text =  "" + GameController.instance.tienkhoidiem;
			break;

		case "MoneyCheck":
			// Invoke counts scaled time, so the one-second delay only elapses while Time.timeScale
			// is above zero.
			Invoke ("MoneyCheck", 1f);
			break;

		case "BigWin":
			ShowBigWin();
			break;

		case "VideoSucess":
			ShowHideUIElement ();
			Txt_money.text =  "" + GameController.instance.tienkhoidiem;
			break;

		case "VideoFalse":
			ShowHideUIElement ();

			break;

		case "WaitTimeSucess":
			UIManager.ShowUiElement ("Offline24ChoTien", "Uncategorized");
			break;

		case "WaitTimeFail":
			UIManager.ShowUiElement ("PhaiDoiThoiGian", "Uncategorized");
			// Shows minutes left before the 30-minute wait that GameController.CheckThoiGian
			// requires; for example, minus 10 gives "21M".
			Txt_wait.text = "" + (31 - GameController.instance.minus) + "M";
			break;

		case "PauseGame":
			GameController.instance.gameState = GameController.State.GAMEOVER;
			// PauseGame uses the GAMEOVER state, so an Escape press afterwards runs PlayGame.
			Time.timeScale = 0;
			break;

		case "ResumeGame":
			GameController.instance.gameState = GameController.State.PLAY;
			Time.timeScale = 1;
			break;

		}
	}

	public void MoneyCheck(){
		GameController.instance.gameState = GameController.State.GAMEOVER;
		UIManager.ShowUiElement ("OverLay", "Uncategorized");
		UIManager.ShowUiElement ("MoneyCheck", "Uncategorized");
		Time.timeScale = 0;
	}

	/// <summary>
	/// Closes every money-related panel and returns to play with the clock running again.
	/// </summary>
	public void ShowHideUIElement(){
		GameController.instance.gameState = GameController.State.PLAY;
		UIManager.ShowUiElement ("InGameHuD", "Uncategorized");
		UIManager.HideUiElement ("OverLay");
		UIManager.HideUiElement ("MoneyCheck");
		UIManager.HideUiElement ("Offline24ChoTien");
		UIManager.HideUiElement ("PhaiDoiThoiGian");
		Time.timeScale = 1;
	}

	void OnGUI()
	{
		// OnGUI can run more than once per frame; it copies the score only while CountTo has
		// isBigWin set.
		if (isBigWin) {
			win_money.text = "" + score;
		}

	}

	public void ShowBigWin(){
		GameController.instance.gameState = GameController.State.WIN;
		UIManager.ShowUiElement ("BigWin", "Uncategorized");
		Invoke ("HideBigWin", 4);
		StartCoroutine ("CountTo",GameController.instance.TongTien);

	}

	/// <summary>
	/// Counts score from its current value to target over duration seconds; score is not reset, so
	/// a later big win starts from the earlier total. For duration 0.5, start 0 and target 10000, a
	/// frame at timer 0.25 gives progress 0.5 and score 5000. Time.deltaTime is scaled, so the
	/// count advances only while Time.timeScale is above zero.
	/// </summary>
	IEnumerator CountTo(int target){
		isBigWin = true;
		int start = score;

		for (float timer = 0 ; timer < duration; timer += Time.deltaTime) {
			float progress = timer / duration;
			score = (int)Mathf.Lerp (start, target, progress);

			yield return null;
		}

		// The loop stops before progress reaches 1, so the score is set to the exact target here,
		// and OnGUI shows it for one more frame before the count stops.
		score = target;
		yield return null;
		isBigWin = false;
	}

	public void HideBigWin(){
		UIManager.HideUiElement ("BigWin");
		GameController.instance.gameState = GameController.State.PLAY;
	}
}
