using UnityEngine;

/// <summary>
/// Button callbacks of the main menu.
/// </summary>
public class MainButtons : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	}
	
	public void Btn_Play() {
		Application.LoadLevel(1);
	}
}
