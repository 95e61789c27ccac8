/*
 * Runs the level-select screen. Awake keeps the saved LevelOpen count between 1 and 6. Each frame,
 * the first levelOpen entries of levels get their colliders enabled and their sprites hidden. A
 * click is raycast from the mouse: it either stores the chosen level under CurrentLevel and loads
 * scene 2, or, when it hits backBtn, loads the previous scene index.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

    private RaycastHit hit;

    public bool check;

    public GameObject backBtn;

    public GameObject loading;

    public GameObject[] levels;

    [Range(0, 15)]
    public int levelOpen;

    public AudioClip bsound;

    private int currentLevel;
    private string levelKey = "LevelNumber";
    private string currentLevelKey = "CurrentLevel";
	void Awake()
	{
		Debug.Log (PlayerPrefs.GetInt ("LevelOpen"));
		if (PlayerPrefs.GetInt ("LevelOpen") == 0)
			PlayerPrefs.SetInt ("LevelOpen", 1);

		if(PlayerPrefs.GetInt("LevelOpen")>=6)
			PlayerPrefs.SetInt ("LevelOpen", 6);
		
		// levelOpen comes from the LevelNumber key, default 1; levels must hold at least that many
		// entries or the loop in Update indexes past its end.
		levelOpen = PlayerPrefs.GetInt(levelKey, 1);
		currentLevel = PlayerPrefs.GetInt(currentLevelKey, 1);
    }
    void Start()
    {
        bsound = Resources.Load<AudioClip>("collides");
        currentLevel = PlayerPrefs.GetInt(currentLevelKey, 1);
        AdNetworkID_Android.ShowADMobBanner();
	}
	void Update () {
        for (int i = 0; i < levelOpen; i++)
        {
            levels[i].GetComponent<BoxCollider>().enabled = true;
            levels[i].GetComponent<SpriteRenderer>().enabled = false;
        }

        check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);

        if (check && Input.GetMouseButtonDown(0))
        {
            audio.PlayOneShot(bsound);
            if (hit.collider != null && hit.collider.gameObject != backBtn)
            {
                audio.PlayOneShot(bsound);
                loading.SetActive(true);
				if (hit.collider.name == "level1") {
					PlayerPrefs.SetInt (currentLevelKey, 1);
				}
				else if (hit.collider.name == "level2") {
					PlayerPrefs.SetInt(currentLevelKey, 2);
				}
				else if (hit.collider.name == "level3") {
					PlayerPrefs.SetInt(currentLevelKey, 3);
				}
				else if (hit.collider.name == "level4") {
					PlayerPrefs.SetInt(currentLevelKey, 4);
				}
				else if (hit.collider.name == "level5") {
					PlayerPrefs.SetInt(currentLevelKey, 5);
				}
				else if (hit.collider.name == "level6") {
					PlayerPrefs.SetInt(currentLevelKey, 6);
				}
				// A hit whose name matches none of level1 to level6 still loads scene 2, with
				// CurrentLevel left as it was.
				Application.LoadLevel (2);
            }
            else
                Application.LoadLevel(Application.loadedLevel - 1);
        }
	}
}
