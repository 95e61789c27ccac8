using UnityEngine;

public class ConeHit : MonoBehaviour {
	// Use this for initialization

	private string levelKey = "LevelNumber";

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only barriers named Stop1 to Stop5 count. Any other name falls through to the finish-point
	/// check.
	/// </summary>
	private bool isStopBarrierHit(string name) {
		switch (name){
		case "Stop1":
			return true;
		case "Stop2":
			return true;
		case "Stop3":
			return true;
		case "Stop4":
			return true;
		case "Stop5":
			return true;
		}
		return false;
	}

	/// <summary>
	/// Side effect: a match unlocks the next level, so DoneN raises the saved level number to N+1
	/// (Done5 to 6), never lowering it. Returns false and writes nothing for other names.
	/// </summary>
	private bool isFinishPointHit(string name) {
		switch (name){
		case "Done1":
			PlayerPrefs.SetInt(levelKey, Mathf.Max(PlayerPrefs.GetInt(levelKey, 1), 2));
			return true;
		case "Done2":
			PlayerPrefs.SetInt(levelKey, Mathf.Max(PlayerPrefs.GetInt(levelKey, 1), 3));
			return true;
		case "Done3":
			PlayerPrefs.SetInt(levelKey, Mathf.Max(PlayerPrefs.GetInt(levelKey, 1), 4));
			return true;
		case "Done4":
			PlayerPrefs.SetInt(levelKey, Mathf.Max(PlayerPrefs.GetInt(levelKey, 1), 5));
			return true;
		case "Done5":
			PlayerPrefs.SetInt(levelKey, Mathf.Max(PlayerPrefs.GetInt(levelKey, 1), 6));
			return true;
		}
		return false;
	}
	void OnCollisionEnter(Collision col)
	{
		Debug.Log( "GameObject : " + col.gameObject.name + " Collider " +  gameObject.name);
		
		// The branch is chosen by this object's own name. A cone fails only for the three listed
		// car names, and any other collider is ignored.
		if (gameObject.name == "Cone") {
			if (col.gameObject.name == "KartA01") {
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
			} else if (col.gameObject.name == "black porche") {
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
			} else if (col.gameObject.name == "ferari2") {
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
			} 
		}
		
		else 
		
		if (isStopBarrierHit(gameObject.name)){
					GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
					// A zero time scale freezes physics after a barrier hit. A cone hit leaves
					// time running.
					Time.timeScale = 0.0f;
		} else
		if (isFinishPointHit(gameObject.name)){
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
		}
	}
	
	
}
