using UnityEngine;

/// <summary>
/// Button callbacks. Every body in this class is empty.
/// </summary>
public class MainButtons : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	}
	
	public void Btn_Play() {
	}
}
