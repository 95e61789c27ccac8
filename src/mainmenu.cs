/*
 * Runs the main menu: Update opens the exit dialog on Escape, on Android or in the Windows editor,
 * and handles clicks found by a raycast from the main camera. Each click on a feature button
 * counts down CounterAd and flashes the button gray for 0.2 seconds; when the count reaches zero,
 * the AdNetworkID_Android ad methods are called and the count restarts from its value at Start.
 * The exit button and Escape alternate showing an ad through exitads, and the exit dialog hides
 * the menu buttons until No restores them.
 */
using UnityEngine;
using System.Collections;
public class mainmenu : MonoBehaviour {
    //this scripts handle functions in the main menu
	Ray ray;
	RaycastHit hit;
	string sensorKey = "isSensorOn";
	int sensorIsOn;
	public GameObject dialogexit;
	public GameObject fb,exit,play,moreapps,yes,no;
	/// <summary>
	/// Static, so it keeps its value across scene loads; true means the next exit request shows the
	/// ad.
	/// </summary>
	public static bool exitads=true;
	AudioClip btnPressed;
	public Sprite[] carChangeSprite;
	public GameObject setting,Horn,HeadLights,Window,Gear,ChangeColor,Race,Brake;
	/// <summary>
	/// Number of feature-button clicks between ads; public, so it is set on the component and
	/// copied to CounterDefault at Start.
	/// </summary>
	public int CounterAd;
	int CounterDefault;
	// Use this for initialization
	void Start () {
		CounterDefault=CounterAd;

       
        AdNetworkID_Android.LoadAdNetworks();
        AdNetworkID_Android.LoadMainMenuAd();

	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
            {
                // Toggles, so the ad shows on every other exit request: true shows it and clears
                // the flag, false only sets it again.
                if (exitads)
                {
                    AdNetworkID_Android.ShowHeyzapAd();
                    exitads = false;
                }
                else
                {

                    exitads = true;
                }
                dialogexit.SetActive(true);
                exit.SetActive(false);
                moreapps.SetActive(false);
                ChangeColor.SetActive(false);
                Gear.SetActive(false);
                Window.SetActive(false);
                HeadLights.SetActive(false);
                Horn.SetActive(false);
                Race.SetActive(false);
                Brake.SetActive(false);


            }
        }

		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
		{
			Debug.Log (CounterAd.ToString ());
			// Each of these eight names spends one count toward the next ad; changecolor resets
			// the gray tint.
			if(hit.collider.name=="Horn")
			{
				CounterAd--;
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
			}
			if(hit.collider.name=="HeadLights")
			{
				CounterAd--;
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
			}
			if(hit.collider.name=="Window")
			{
				CounterAd--;
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
			}
			if(hit.collider.name=="ForwardGear")
			{
				CounterAd--;
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
			}
			if(hit.collider.name=="ReverseGear")
			{
				CounterAd--;
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
			}
			if(hit.collider.name=="ChangeColor")
			{
				CounterAd--;
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
			}
			if(hit.collider.name=="Race")
			{
				CounterAd--;
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
			}
			if(hit.collider.name=="Brake")
			{
				CounterAd--;
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
			}
            if (hit.collider.name == "exit")
            {
                if (exitads)
                {
                    AdNetworkID_Android.ShowHeyzapAd();
                    exitads = false;
                }
                else
                {

                    exitads = true;
                }
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
				dialogexit.SetActive(true);
				moreapps.SetActive(false);
				exit.SetActive(false);
				ChangeColor.SetActive(false);
				Gear.SetActive(false);
				Window.SetActive(false);
				HeadLights.SetActive(false);
				Horn.SetActive(false);
				Race.SetActive(false);
                Brake.SetActive(false);


            }
            // Matches by name or by the moreapps reference itself, so either way of identifying
            // the button triggers it.
            if (hit.collider.name == "moreapps"||hit.collider.gameObject==moreapps)
            {
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Northwind+Apps");
            }
            if (hit.collider.name == "feedback")
            {
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
                AdNetwork.SendFeedbackMail();
            }
            // Checked after any click on a collider, but only the feature buttons lower the count.
            // Example: with CounterAd set to 3, the third feature click brings it to 0, calls the
            // ad methods and sets it back to 3.
            if (CounterAd <= 0)
            {
                AdNetworkID_Android.ShowHeyzapAd();
                AdNetworkID_Android.ShowADMobBanner();
                CounterAd = CounterDefault;
            }
            if (hit.collider.gameObject == yes)
            {
                Application.Quit();
            }
            // Restores every button hidden by the exit dialog and resets exitads, so the next exit
            // request shows the ad again.
            if (hit.collider.gameObject == no)
            {

                dialogexit.SetActive(false);
				moreapps.SetActive(true);
				exit.SetActive(true);
				ChangeColor.SetActive(true);
				Gear.SetActive(true);
				Window.SetActive(true);
				HeadLights.SetActive(true);
				Horn.SetActive(true);
				Race.SetActive(true);
				Brake.SetActive(true);
                exitads=true;
            }
        }
	}
	/// <summary>
	/// Waits 0.2 seconds, then sets the sprite tint back to white; the click handlers set it gray
	/// first.
	/// </summary>
	IEnumerator changecolor(GameObject gob){
		yield return new WaitForSeconds(0.2f);
		gob.GetComponent<SpriteRenderer>().color=Color.white;
	}
}
