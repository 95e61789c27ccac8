using UnityEngine;

/// <summary>
/// Keeps the camera distance behind its target, along the target's facing, and height above it,
/// looking at it. TimeController and excavatormovement change the target and the framing by message.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float level4Distance = 6.0f;
	public float level4Height = 8.0f;
	float defaultDistance;
	float defaultHeight;

	void Awake()
	{
		// Kept here, so the order of the Start calls doesn't matter.
		defaultDistance = distance;
		defaultHeight = height;
	}

	void LateUpdate()
	{
		if (!target)
			return;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}

	public void ChangeTarget(Transform t)
	{
		target = t;
	}

	// Once the loading is done the camera follows the dump truck.
	public void ChangeTarget()
	{
		target = GetComponent<VehicleController>().dumper.transform;
	}

	public void resetValues()
	{
		distance = defaultDistance;
		height = defaultHeight;
	}

	public void setLevel4Values()
	{
		distance = level4Distance;
		height = level4Height;
	}
}
