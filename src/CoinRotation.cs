/*
 * Spins the object by one degree about each axis every frame, so its speed follows the frame rate.
 */
using UnityEngine;

public class CoinRotation : MonoBehaviour
{
	void Start()
	{
	
	}

	void Update()
	{
		transform.Rotate(-1f, -1f, -1f);
	}
}
