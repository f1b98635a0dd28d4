/*
 * Holds the game's shared state and money: gameState, the saved balance tienkhoidiem, and the
 * round total TongTien. Awake loads saved values and fits the camera to the screen. Start and
 * OnApplicationQuit together track minutes spent away from the game in minus, which CheckThoiGian
 * uses to decide on free money. TinhTongTien settles a round through the bots, then reports the
 * score and schedules BigWin, and the money checks reach the UI only by sending named events
 * through UIManager.SendGameEvent.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using DoozyUI;

public class GameController : MonoBehaviour
{
	public static GameController instance;
	public enum State {START,PLAY,PAUSE,GAMEOVER,WIN};
	public State gameState;

	public TextMesh tongtienText;
	public int TongTien;
	public int tienkhoidiem;

 		
	public TextMesh tiencuocText;

	private float secondsCount;
	private int minuteCount;
	private int hourCount;

	private System.DateTime currentDate;
	private System.DateTime oldDate;

	public System.TimeSpan difference;

	public int minus;

	public Camera mainCamera;
	public float resolution;

	public GameObject coinPre;

	public GameObject FireWorkPreFabs;

	public int sumCoin;	

	void Awake(){	

		minus = PlayerPrefs.GetInt("dif");

 		resolution = (float)Screen.width / (float)Screen.height;
		// Screens narrower than 3:2 get a larger orthographic view; 4:3 gives 1.33 and size 6.7,
		// while 16:9 gives 1.78 and keeps the scene value.
		if (resolution < 1.5f)
		{
			mainCamera.orthographicSize = 6.7f;
		}		
		instance = this;

		tienkhoidiem = PlayerPrefs.GetInt("tienkhoidiem", 5000);		
	}

	private void Start(){
		currentDate = System.DateTime.Now;
		// With no saved quit time, the default is the current time, so the first run adds zero
		// minutes.
		long sysDateLong = System.Convert.ToInt64(PlayerPrefs.GetString("sysString", currentDate.ToBinary().ToString()));
		System.DateTime oldDate = System.DateTime.FromBinary(sysDateLong);
		print ("oldDate:"+oldDate);

		difference = difference + currentDate.Subtract(oldDate);
		// Minutes pile up in minus across launches and are saved; only onClickWaitSucess resets
		// them.
		minus += (int)difference.TotalMinutes;

		PlayerPrefs.SetInt("dif",minus);

		Debug.Log ("Difference:"+difference);
	}

	private void Update(){


	}

	private void OnApplicationQuit(){

		PlayerPrefs.SetString("sysString", System.DateTime.Now.ToBinary().ToString());
		Debug.Log ("Saving this date to prefs:"+System.DateTime.Now);

	}

	public void TinhTongTien(int[] dice, List<BotController> Bot){
		

		foreach (BotController b in Bot) {	
			
			b.doiHinh();

		}



		foreach(BotController b in Bot){


			// TongTien is added to and not cleared here, so it carries over from earlier calls.
			TongTien += b.tinhtien(dice,b.bet);

		}

		tienkhoidiem += TongTien;

		tongtienText.text = "" + TongTien;

		UIManager.SendGameEvent("TinhTongTien");

		ZenSDK.instance.ReportScore("tienkhoidiem",tienkhoidiem);

		// BigWin runs two seconds later and reads TongTien at that time.
		Invoke("BigWin",2f);

		ZenSDK.instance.ShowFullScreen();
				
	}

	public void initCoin(Vector3 pos, Transform parent){



		Vector3 newPos = new Vector3 (-7.5f,3.5f,0);

		GameObject _coin = Instantiate (coinPre,newPos,Quaternion.identity) as GameObject;

		_coin.transform.DOMove (new Vector3(pos.x + Random.Range (-0.25f,0.2f),pos.y + Random.Range (-0.1f,0.2f),-2f),0.5f);

		_coin.transform.parent = parent;
	}

	public void initCoinWin(Vector3 pos, Transform parent){
		
		Vector3 newPos = new Vector3 (0,3.5f,0);

		GameObject _coin = Instantiate (coinPre,newPos,Quaternion.identity) as GameObject;

		_coin.transform.DOMove (new Vector3(pos.x,pos.y,-2f),0.5f);

		_coin.transform.parent = parent;
	}		

	public void BigWin(){

		// For example, sumCoin 2000 and TongTien 5000 pass both tests, while sumCoin 3000 fails
		// the second. Six fireworks follow at 0, 0.5, up to 2.5 seconds.
		if (TongTien >= 5000 && TongTien > sumCoin * 2) {

			UIManager.SendGameEvent ("BigWin");

			for (int i = 0; i < 6; i++) {	
				Invoke ("initFireWork", i * 0.5f);
			}
		} 
	}

	private void initFireWork(){
		
		GameObject _fireWork = Instantiate (FireWorkPreFabs);
		// Random.Range with ints excludes the upper bound, so it yields -1 or 0 and x is -5.5 or
		// 5.5.
		_fireWork.transform.position = new Vector3((Random.Range(-1,1) * 2 + 1) * 5.5f,3f,-1f);
	}

	public void SumCoin(){
		sumCoin += DiceController.Instance.botController.Bot[0].tiencuoc;
	}

	public void ThoiGianOnLineChoTien(){
		ZenSDK.instance.ShowVideoReward(delegate(bool success){
			if(success){
				choTienOnline();
				UIManager.SendGameEvent("VideoSucess");
			}else{
				UIManager.SendGameEvent("VideoSucess");
			}
		});

	}

	private void choTienOffline(){
		Debug.Log ("cho tien");
		tienkhoidiem += 5000;
		PlayerPrefs.SetInt("tienkhoidiem",tienkhoidiem);
	
	}

	private void choTienOnline(){
		Debug.Log ("cho tien");
		tienkhoidiem += 10000;
		PlayerPrefs.SetInt("tienkhoidiem",tienkhoidiem);
	
	}

	public void onClickWaitSucess(){

		choTienOffline ();
		minus = 0;
		PlayerPrefs.SetInt("dif",minus);
		UIManager.SendGameEvent("VideoSucess");
	}

	public void CheckThoiGian(){
		Debug.Log ("Check TG:"+minus);
		// Free money needs at least 30 minutes away and a balance of exactly zero.
		if (minus >= 30 && tienkhoidiem == 0) {
			UIManager.SendGameEvent ("WaitTimeSucess");
		} else {
			UIManager.SendGameEvent ("WaitTimeFail");
		}
	}


	public void CheckMoney(){
		Debug.Log ("IsVideoReward: " + ZenSDK.instance.IsVideoRewardReady ());
		if (tienkhoidiem == 0 && ZenSDK.instance.IsVideoRewardReady()) {

			UIManager.SendGameEvent ("MoneyCheck");
		} else if (tienkhoidiem == 0 &&  !ZenSDK.instance.IsVideoRewardReady ()) {
			UIManager.SendGameEvent ("PauseGame");
			CheckThoiGian ();
		}
	}
}
