using UnityEngine;

//This script is added on a cone at the start of the game
//It will move the cone upwards till it isnt visible

public class DelItSelf : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves up 0.1 local units each frame, so speed depends on frame rate. At 60 fps that is
		// about 6 units per second, and it never stops.
		transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y + 0.1f, transform.localPosition.z); //Just push it up
	}
}
