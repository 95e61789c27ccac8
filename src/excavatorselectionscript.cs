/*
 * Runs the vehicle selection menu, where exnumber 1 is the yellow truck and 2 the red one. Update
 * shows the matching objects and saves the choice, and clicks found by a raycast from the main
 * camera move between the trucks, buy the red truck or load the next scene.
 */
using UnityEngine;

public class excavatorselectionscript : MonoBehaviour {
    //this scripts handles vehicle selection in the menu section
	Ray ray;
	RaycastHit hit;
	int exnumber;
	public TextMesh price,cash;
	public GameObject red,yellow,buy,cashdialog,Okbutton,yelowbusbar,whitebusbar;
	void Start () {
		AdMob.showInterstitial();
		exnumber=1;
		Debug.Log(PlayerPrefs.GetInt("Cash"));
		cash.text=PlayerPrefs.GetInt("Cash")+"$";
	}
	
	// Update is called once per frame
	void Update () {
		// Written every frame, so the saved "choice" is always exnumber minus one, 0 or 1, which
		// VehicleController.ActiveExc reads.
		PlayerPrefs.SetInt("choice",exnumber-1);
		Debug.Log("update");
		if (exnumber == 1)
		{
			buy.SetActive(false);
			yellow.SetActive(true);
			yelowbusbar.SetActive(true);
			whitebusbar.SetActive(false);
			red.SetActive(false);
			price.text = "0$";

		}
		else if (exnumber == 2)
		{

			yellow.SetActive(false);
			yelowbusbar.SetActive(false);
			red.SetActive(true);
			whitebusbar.SetActive(true);
			price.text = "5000$";
			// Buy shows only while "redtruckstatus" is 0; buying sets it to 1.
			if (PlayerPrefs.GetInt("redtruckstatus") == 0)
			{

				buy.SetActive(true);
			}

		}
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
		{
			Debug.Log(hit.collider.name);
			if(hit.collider.name=="left"){
				Debug.Log("left click");
				if(exnumber<2){
					exnumber++;
				}
			}
			if(hit.collider.name=="right"){
				cashdialog.SetActive(false);
				if(exnumber>1){
					Debug.Log("left click");
					exnumber--;
				}
			}
			if(hit.collider.name=="select"){
				cashdialog.SetActive(false);
                // Selecting the red truck loads the next scene only once it is bought; the yellow
                // one loads it at once.
                if (exnumber > 1)
                {
                    if (exnumber == 2 && PlayerPrefs.GetInt("redtruckstatus") == 1)
                    {
                        Application.LoadLevel(Application.loadedLevel + 1);
                    }

                }
                else
                {
                    Application.LoadLevel(Application.loadedLevel + 1);
                }
			}
			if(hit.collider.name=="okbutton"){
				Debug.Log("clickitok");
				cashdialog.SetActive(false);
			}
			if(hit.collider.name=="buy"&&exnumber>1 && exnumber==2 &&PlayerPrefs.GetInt("redtruckstatus")==0){
				// Example: with 6000 cash, buying leaves 1000; with 4000, the cash dialog opens
				// instead.
				if(PlayerPrefs.GetInt("Cash")>=5000){
					PlayerPrefs.SetInt("redtruckstatus",1);
					PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")-5000);
					cash.text=PlayerPrefs.GetInt("Cash")+"$";
					buy.SetActive(false);
				}
				else{
					cashdialog.SetActive(true);
				}
			}
		}
	}
}
