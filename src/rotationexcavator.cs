using UnityEngine;

public class rotationexcavator : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Frame-rate independent: 18 degrees per second, a full turn every 20 seconds.
        transform.Rotate(0f, 18 * Time.deltaTime,0);
	}
}
