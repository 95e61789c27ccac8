/*
 * Runs the level clock and the per-level setup of the play scene. Start takes the time limit from
 * timeToCompleteLevels by the loaded scene's build index and resets the static isTimeOver and
 * isGamePaused flags that other scripts use. It also points the camera at follow1 and keeps active
 * only the stunts and coins of the saved CurrentLevel. Update opens the pause dialog when
 * buttonPaused is clicked and counts the clock down while not paused. When the clock runs out, it
 * stops the car sound, shows the time-up dialog and freezes time, once.
 */
using UnityEngine;
using System.Collections;

public class TimeController : MonoBehaviour {

    public TextMesh timeTM;

    public float timeToCompleteLevel;
    public static bool isTimeOver;
    public static bool isGamePaused;

    public Sprite[] spriteList;
    public GameObject buttonPaused;

	AudioClip timesUp;
    public GameObject levelDialog;

    /// <summary>
    /// Seconds per scene build index, not per level number: index 2 gives 100, and indices 0 and 1
    /// hold 0.
    /// </summary>
    int[] timeToCompleteLevels = new int[] { 0, 0, 100, 100, 100, 150, 150, 200, 200, 250, 250, 250, 250, 250, 250, 250, 300, 300, 300, 300, 300, 300 };
    private string carKey = "Car";
    private string currentLevelKey = "CurrentLevel";

    /// <summary>
    /// Sets the same static flag that Rotation reads and GameDialogs raises.
    /// </summary>
    public static void setPause(bool val) {
        isGamePaused = val;
    }

    void loadSelectedCar()
    {
        GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollow>().ChangeTarget(follow1.transform);

    }

    void setUpLevelSettings()
    {
        // Each case sets the intro sprite spriteList[level - 1], places Car2 at that level's start
        // if it is active, and deactivates the stunt and coin objects of the other levels.
        // GameObject.Find only finds active objects, so each named object must be active when this
        // runs; a level outside 1 to 6 changes nothing.
        int currentLevel = PlayerPrefs.GetInt(currentLevelKey, 1);
        switch (currentLevel)
        {
            case 1:
                levelDialog.GetComponent<SpriteRenderer>().sprite = spriteList[0];
                if (Car2.activeInHierarchy)
                {
                    Car2.transform.localPosition = new Vector3(-291.78f, -1.88f, -274.25f);
                }
                GameObject.Find("Stunts/2").SetActive(false);
                GameObject.Find("Stunts/4").SetActive(false);
                GameObject.Find("Stunts/5-1").SetActive(false);
                GameObject.Find("Stunts/5-2").SetActive(false);

                GameObject.Find("coin2").SetActive(false);
                GameObject.Find("coin3").SetActive(false);
                GameObject.Find("coin4").SetActive(false);
                GameObject.Find("coin5").SetActive(false);
                GameObject.FindWithTag("MainCamera").SendMessageUpwards("resetValues");
                break;

            case 2:
                levelDialog.GetComponent<SpriteRenderer>().sprite = spriteList[1];
                if (Car2.activeInHierarchy)
                {
                    Car2.transform.localPosition = new Vector3(-247.4f, -1.88f, -274.42f);
                }
                GameObject.Find("Stunts/2").SetActive(false);
                GameObject.Find("Stunts/1").SetActive(false);
                GameObject.Find("Stunts/5-1").SetActive(false);
                GameObject.Find("Stunts/5-2").SetActive(false);

                GameObject.Find("coin1").SetActive(false);
                GameObject.Find("coin3").SetActive(false);
                GameObject.Find("coin4").SetActive(false);
                GameObject.Find("coin5").SetActive(false);
                GameObject.FindWithTag("MainCamera").SendMessageUpwards("resetValues");
                break;

            case 3:
                levelDialog.GetComponent<SpriteRenderer>().sprite = spriteList[2];
                if (Car2.activeInHierarchy)
                {
                    Debug.Log("Enter");
                    Car2.transform.localPosition = new Vector3(-291.5f, -2.8f, -250.2f);
                }
                GameObject.Find("Stunts/1").SetActive(false);
                GameObject.Find("Stunts/4").SetActive(false);
                GameObject.Find("Stunts/5-1").SetActive(false);
                GameObject.Find("Stunts/5-2").SetActive(false);

                GameObject.Find("coin1").SetActive(false);
                GameObject.Find("coin2").SetActive(false);
                GameObject.Find("coin4").SetActive(false);
                GameObject.Find("coin5").SetActive(false);
                GameObject.FindWithTag("MainCamera").SendMessageUpwards("resetValues");
                break;

            case 4:
                levelDialog.GetComponent<SpriteRenderer>().sprite = spriteList[3];
                if (Car2.activeInHierarchy)
                {
                    Car2.transform.localPosition = new Vector3(-309.7f, -2.8f, -332.8f);
                    // Levels 4 and 5 also turn Car2 90 degrees about y from its scene rotation.
                    Car2.transform.Rotate(new Vector3(0f, 90f, 0f));
                }
                GameObject.Find("Stunts/1").SetActive(false);
                GameObject.Find("Stunts/2").SetActive(false);
                GameObject.Find("Stunts/4").SetActive(false);
                GameObject.Find("Stunts/5-1").SetActive(false);
                GameObject.Find("Stunts/5-2").SetActive(false);

                GameObject.Find("coin1").SetActive(false);
                GameObject.Find("coin2").SetActive(false);
                GameObject.Find("coin3").SetActive(false);
                GameObject.Find("coin5").SetActive(false);
                // Level 4 sends setLevel4Values instead of resetValues to the camera object and
                // its parents.
                GameObject.FindWithTag("MainCamera").SendMessageUpwards("setLevel4Values");
                break;

            case 5:
                levelDialog.GetComponent<SpriteRenderer>().sprite = spriteList[4];
                if (Car2.activeInHierarchy)
                {
                    Car2.transform.localPosition = new Vector3(-291.5f, -2.8f, -303.3f);
                    Car2.transform.Rotate(new Vector3(0f, 90f, 0f));
                }
                // Level 5 is the only case that leaves Stunts/5-1 and Stunts/5-2 active.
                GameObject.Find("Stunts/1").SetActive(false);
                GameObject.Find("Stunts/2").SetActive(false);
                GameObject.Find("Stunts/4").SetActive(false);

                GameObject.Find("coin1").SetActive(false);
                GameObject.Find("coin2").SetActive(false);
                GameObject.Find("coin3").SetActive(false);
                GameObject.Find("coin4").SetActive(false);
                GameObject.FindWithTag("MainCamera").SendMessageUpwards("resetValues");
                break;

            case 6:
                // Level 6 hides every named stunt and all five coins, and sends no message to the
                // camera.
                levelDialog.GetComponent<SpriteRenderer>().sprite = spriteList[5];

                GameObject.Find("Stunts/1").SetActive(false);
                GameObject.Find("Stunts/2").SetActive(false);
                GameObject.Find("Stunts/4").SetActive(false);
                GameObject.Find("Stunts/5-1").SetActive(false);
                GameObject.Find("Stunts/5-2").SetActive(false);

                GameObject.Find("coin1").SetActive(false);
                GameObject.Find("coin2").SetActive(false);
                GameObject.Find("coin3").SetActive(false);
                GameObject.Find("coin4").SetActive(false);
                GameObject.Find("coin5").SetActive(false);
                break;
        }
    }

    void Start() {
        timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
		timesUp = Resources.Load<AudioClip>("Sounds/LEVEL FAIL");
        checkIt = false;
        // Invoke uses scaled time, so the intro dialog hides after 1.5 seconds of unpaused play.
        Invoke("leveldialog", 1.5f);
        isTimeOver = false;
        isGamePaused = false;
        loadSelectedCar();
        setUpLevelSettings();
        AdNetworkID_Android.ShowADMobBanner();
        
    }
    void leveldialog()
    {
    
        levelDialog.SetActive(false);
    }
    public Camera cam;
    RaycastHit hit;
    Ray ray;
    bool checkIt;
    public GameObject follow1;
    public GameObject Car2;
    CarController carController;
    void Update()
    {
      
        ray = cam.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {

            // The pause button is a collider picked by raycast; the pause dialog comes from a
            // GameDialogs on this same object, while the time-up dialog below uses the main
            // camera's.
            if (Physics.Raycast(ray, out hit) && hit.collider.gameObject == buttonPaused)
            {
                GetComponent<GameDialogs>().Dia_Paused(true);                
                
				isGamePaused=true;
				Time.timeScale = 0;
               
            }
        }

        // isTimeOver makes this block run only on the first frame the clock is below zero, so the
        // dialog and sound do not repeat.
        if (timeToCompleteLevel < 0 && !isTimeOver)
        {
            carController = FindObjectOfType(typeof(CarController)) as CarController;
            carController.SoundStop();
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
			audio.PlayOneShot (timesUp);
            isTimeOver = true;
			Time.timeScale= 0;
        }

        // Shown as whole seconds over the limit: 57.8 left shows 57/100, and -0.3 truncates to 0.
        timeTM.text = ((int)timeToCompleteLevel).ToString() + "/" + timeToCompleteLevels[Application.loadedLevel].ToString();
        if (!isGamePaused)
            timeToCompleteLevel -= Time.deltaTime;
    }

    IEnumerator Delay(float t)
    {
        // Repeats the time-up steps after t seconds but leaves isTimeOver, the sound and timeScale
        // untouched.
        yield return new WaitForSeconds(t);
        carController = FindObjectOfType(typeof(CarController)) as CarController;
        carController.SoundStop();
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
    }
}
