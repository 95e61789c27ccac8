/*
 * Holds a public arrowTarget reference and has no behaviour of its own.
 */
using UnityEngine;

public class TargetPod : MonoBehaviour
{	
	public GameObject arrowTarget;

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}
}
