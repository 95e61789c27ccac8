/*
 * When this object enters a trigger tagged "timeslow", Update turns follow by -0.9 degrees about Y
 * each frame; five seconds later RestTimeSlow sets Time.timeScale to 1, and the next Update zeroes
 * follow's local rotation and stops turning.
 */
using UnityEngine;

public class TimeSlowMotion : MonoBehaviour
{

	public GameObject follow;
	bool isRotate;
	bool isRest;
	Quaternion restPos;
	// Use this for initialization
	void Start ()
    {
		isRest = false;
		restPos = follow.transform.rotation;
	}
	/// <summary>
	/// Blocks further triggers until RestTimeSlow clears it.
	/// </summary>
	bool isCollided = false;
	// Update is called once per frame
	void Update ()
    {

		if (isRotate) {
			if (!isRest) {
				follow.transform.Rotate(0.0f, -0.9f, 0.0f);
			}
			else if (isRest) {

				follow.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
				isRotate = false;
			}
		}

	}

    void OnTriggerEnter(Collider col)
    {
		if (col.collider.tag == "timeslow" && !isCollided) {
			Invoke("RestTimeSlow", 5.0f);
			isCollided = true;
			isRotate = true;
			isRest = false;

		}

	}
    void OnTriggerExit(Collider col)
    {
	}

    void OnTriggerStay(Collider col) 
	{
			
	}

    void RestTimeSlow()
    {
		Time.timeScale = 1;
		isCollided = false;
		isRest = true;
	}


}
