/*
 * Drives the in-level dialogs: success, failure, pause, game over and time-up. Each one raises
 * TimeController.isGamePaused, shows its panel over the shared allBG backdrop and hides the gear,
 * brake and race pads through DisableVehControls. Success also stores the next unlocked level and
 * the cash reward in PlayerPrefs, then freezes time a second later. The Btn_ methods load scenes
 * by build index: 0, the current scene, or 2.
 */
using UnityEngine;



public class GameDialogs : MonoBehaviour {
	public GameObject success;
	public GameObject failed;
	public GameObject timesup;
	public GameObject gameover;
	public GameObject paused;
	public GameObject allBG;
	public GameObject gearpad;
	public GameObject breakpad;
	public GameObject racepad;
	public TextMesh timesuccess;
	public TextMesh timefail;

	public GameObject btn_Paused;

	public static bool gameinads=true;
	
	public AudioClip levelcomplete;
	public AudioClip levelfail;
	AudioClip gamePlaySound;
	AudioClip btnPressed;
	
	bool isLevelFailed;	
	// Every level is played in scene 2; this is the one built here.
	int level;
	
	void Start (){
		level = PlayerPrefs.GetInt ("CurrentLevel", 1);
		// Time.timeScale is global and survives scene loads, so a scene reached while frozen by
		// pause or success must reset it here.
		Time.timeScale = 1f;
		btn_Paused = GameObject.Find("excavatorcontrollers/pause");
		levelcomplete = Resources.Load<AudioClip>("Sounds/LevelComplete");
		levelfail = Resources.Load<AudioClip>("Sounds/LEVEL FAIL");
		gamePlaySound =  Resources.Load<AudioClip>("Sounds/GP");
		btnPressed = Resources.Load<AudioClip>("Sounds/collides");
	}
	void Update(){
	}
	
	public void ShowAdd()
	{
		btn_Paused.SetActive(false);
	}

	public void Dia_Success()
	{
		TimeController.isGamePaused = true;

		if(Application.platform == RuntimePlatform.Android)
		{
			AdNetworkID_Android.ShowChartboostAd("Default");
			Debug.Log("*** Chartboost Interstitial() Called  ");
		}
		
		GetComponent<AudioSource>().clip = levelcomplete;
		GetComponent<AudioSource>().volume = 1;
		GetComponent<AudioSource>().loop = false;
		audio.Play();
		success.SetActive(true);
		allBG.SetActive(true);
        // Invoke runs on scaled time while timeScale is still 1, so the panel and sound start
        // before stopper sets timeScale to 0.
        Invoke("stopper", 1.0f);
        ShowAdd();
		// Saves the level that completing this one opens.
		PlayerPrefs.SetInt ("LevelOpen", level+1);

		int cash=PlayerPrefs.GetInt ("Cash");
		// The reward follows the level: level 4 gives (4 - 1) * 1000 = 3000. Saved cash is
		// only raised, never lowered.
		int newcash=(level-1)*1000;

		if(cash<newcash)
		{
		PlayerPrefs.SetInt ("Cash", (level-1)*1000);
		}
	}
	
	void stopper()
	{
		Time.timeScale = 0f;
		DisableVehControls (false);
	}
	public void Dia_Failed()
	{
		// The flag makes repeat calls in the same scene do nothing.
		if( !isLevelFailed )
		{
			AdNetworkID_Android.ShowChartboostAd("Default");
			GetComponent<AudioSource>().clip = levelfail;
			GetComponent<AudioSource>().volume = 1;
			GetComponent<AudioSource>().loop = false;
			audio.Play();
			TimeController.isGamePaused = true;
			audio.PlayOneShot(levelfail);
			failed.SetActive(true);
			allBG.SetActive(true);
			DisableVehControls(false);
			isLevelFailed = true;
		}
	}
	public void Dia_Paused(bool a)
	{
		paused.SetActive(a);
		allBG.SetActive(a);
		// The control pads show exactly when the pause panel is hidden.
		DisableVehControls(!a);
		audio.PlayOneShot(btnPressed);
	}
	public void Dia_GameOver()
	{
		TimeController.isGamePaused = true;
		gameover.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
	}
	public void Dia_TimesUp()
	{
		TimeController.isGamePaused = true;
		timesup.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		ShowAdd();
	
	}
	public void DisableVehControls(bool a)
	{
		gearpad.SetActive(a);
		breakpad.SetActive(a);
		racepad.SetActive(a);
	}

	public void Btn_Main()
	{
		audio.PlayOneShot(btnPressed);
		Debug.Log("Main Clicked");		
		Application.LoadLevel(0);
	}
	public void Btn_Restart()
	{
		// The static flag flips on each restart and keeps its value across the scene reload.
		if (gameinads==true) {
			gameinads=false;		
		} else {
			gameinads=true;
		}
		Application.LoadLevel(Application.loadedLevel);
		audio.PlayOneShot(btnPressed);
	}
	public void Btn_Next()
	{
		Application.LoadLevel(2);
		audio.PlayOneShot(btnPressed);
	}
	
	public void Btn_Resume() {
		Dia_Paused (false);
		audio.PlayOneShot (btnPressed);
		// Undoes both halves of the freeze that TimeController sets when the pause button is hit.
		TimeController.isGamePaused = false;
		Time.timeScale = 1.0f;
	}
}
