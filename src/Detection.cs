using UnityEngine;
using System.Collections;

//Script of car at the end of game i.e. in Level5

public class Detection : MonoBehaviour {

	private RaycastHit hit;
	public GameObject parking;  //Barriers for parking
	public GameObject parkingRef; //Blank object alligned to prkg barriers
	private bool parked = false;
	private Camera cam;
	// Use this for initialization
	void Start () {

		cam = GameObject.FindWithTag ("MainCamera").camera;
	
	}
	
	// Update is called once per frame
	void Update () {

		float distanceToGround = 20f;
		Vector3 newRotation = transform.TransformDirection (Vector3.up);
		// Casts 20 units along the car's local down, so the check follows the car's tilt.
		if (Physics.Raycast (transform.position, -newRotation, out hit, distanceToGround)) {
						//"A ray go through the transform"
			Debug.Log (hit.collider.name);
			// The parked flag makes the snap and coroutine run only once, even while the ray keeps
			// hitting FinalParking.
			if ((hit.collider.name) == "FinalParking" && !parked) {
					//" It hit something named parking"
				Debug.Log ("ruk jao");
					// Kinematic first so physics does not move the car away from the snapped pose.
					rigidbody.isKinematic = true;
					// Keeps the car's own height and copies only x and z from the reference.
					transform.position = new Vector3 (parkingRef.transform.position.x, transform.position.y, parkingRef.transform.position.z); //fully park it
					transform.rotation = parkingRef.transform.rotation;
					parked = true;
					parking.SetActive (true);
					StartCoroutine ("Delay", (2)); // 2 sec for complete object

				}

				
		}

	}

	IEnumerator Delay(float t){
		GetComponent<CarController> ().Pause (true); 
		GetComponent<Rotation> ().enabled = false; //disable some scripts
		TimeController.isGamePaused = true;
		// WaitForSeconds is scaled time, so a zero time scale would hold the dialog back.
		yield return new WaitForSeconds (t);
		cam.GetComponent<GameDialogs> ().Dia_Success ();
	}
}
