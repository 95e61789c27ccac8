using UnityEngine;
using System.Collections;

public class Skidmarks : MonoBehaviour {
    //ray cast wheel hit to the wheelcollider of the car
	public WheelCollider wheelcollider;
    //assign skid objects here
	public GameObject skidobjects;

	public GameObject SkidSmokes;
	RaycastHit hit;
    //to get the collider center of the wheel collider
	Vector3 colliderCenter;
    //to get the wheel collider wheel hit
	WheelHit whit;


	// Use if you want to play Skid sound
	AudioSource source;
	public AudioClip brake;
	bool tostop;
	public bool isTrue;
	// Use this for initialization
	void Start () {
		source = gameObject.AddComponent<AudioSource>();
		source.clip = brake;
		source.loop = true;
		// Audio decay/falloff characteristics
		source.rolloffMode = AudioRolloffMode.Logarithmic;


	}
	
	// Update is called once per frame
	void Update () {
			wheelcollider.GetGroundHit(out whit);


			// Check whether the sideways slip amount has exceeded 
			// some arbitrary number signifying the wheels are skidding 
			// the value can be increased or decreased if necessary.
			if (Mathf.Abs(whit.sidewaysSlip) > 0.8)
			{
				skidobjects.SetActive(true);
				SkidSmokes.SetActive(true);
				// tostop starts false, so the sound plays only after a non-skidding frame has set
				// it.
				if (tostop)
				{
					audio.Play();
					tostop = false;
				}
			}
			else if (Mathf.Abs(whit.forwardSlip) <= 0.85)
			{
				// Marks hide only when side slip is at most 0.8 and forward slip at most 0.85;
				// otherwise the previous state is kept.
				skidobjects.SetActive(false);
				SkidSmokes.SetActive(false);
				tostop = true;

				source.audio.Stop();
				
			}
			// Forces marks and smoke on after the slip checks, overriding any hide while
			// ShowSkidMarks' two seconds run.
			if (isTrue)
			{
				skidobjects.SetActive(true);
				SkidSmokes.SetActive(true);


			}
	}
	
	//This function shows the skids marks according to the player input
	public void ShowSkidMarks()
	{
		isTrue = true;
		// A new call restarts the two seconds.
		StopCoroutine("StopSkids");
		StartCoroutine("StopSkids", 2);
	}
	IEnumerator StopSkids(float t)
	{
		yield return new WaitForSeconds(t);
		isTrue = false;
		skidobjects.SetActive(false);
		SkidSmokes.SetActive(false);
	}

}
