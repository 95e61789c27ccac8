/*
 * Shows one of two car models on a selection screen, spins it, and on mouse-down raycasts from the
 * main camera to handle back, next, previous and select. The chosen index is read from and saved
 * to PlayerPrefs under the Car key; select stores it and back discards it, and both load scene 0.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour
{
	private string carKey  = "Car";
	public bool check;
	public GameObject backBtn, loading, next, prev, selectbtn;
	RaycastHit hit;
	public AudioClip bsound;
	public GameObject[] Cars;
	/// <summary>
	/// The stored index must be 0 or 1 for Start and Update to index Cars.
	/// </summary>
	private int totalNumberOfCars = 2;
	private int selectedCar;
	void Start()
	{
		bsound = Resources.Load<AudioClip>("collides");
		selectedCar = PlayerPrefs.GetInt(carKey, 0);
		for(int j = 0; j < totalNumberOfCars;++j)
		{
			if (j != selectedCar) {
					Cars [j].SetActive (false);	
			} else {
					Cars [j].SetActive (true);	
			}
		}
	}

	/// <summary>
	/// Time.timeScale carries over between scenes, so it is reset to 1 here.
	/// </summary>
	void Awake() {
			Time.timeScale = 1.0f;
	}
	
	void Update()
	{
		Cars[selectedCar].transform.RotateAround(Cars[selectedCar].transform.position, Vector3.up, Time.deltaTime * 20);
		check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
		if (check && Input.GetMouseButtonDown(0)) {
				// This sound plays on any hit and again for a button, so a button click plays it
				// twice.
				audio.PlayOneShot(bsound);
				if (hit.collider != null && hit.collider.gameObject == backBtn) {
						audio.PlayOneShot(bsound);
						loading.SetActive(true);
						Application.LoadLevel(0);
				} else if (hit.collider != null && hit.collider.gameObject == next) {
						audio.PlayOneShot(bsound);
							// With two cars, next and prev both just flip between 0 and 1.
							if (selectedCar == 1) {
								selectedCar = 0;
								Cars[0].SetActive(true);
								Cars[1].SetActive(false);	
							} else {
								++selectedCar;
								Cars[0].SetActive(false);
								Cars[1].SetActive(true);	
							}
				} else if (hit.collider != null && hit.collider.gameObject == prev) {
						audio.PlayOneShot(bsound);
						if (selectedCar == 1) {
								--selectedCar;
								Cars[0].SetActive(true);
								Cars[1].SetActive(false);	
						} else {
								++selectedCar;
								Cars[0].SetActive(false);
								Cars[1].SetActive(true);
						}
				} else if (hit.collider != null && hit.collider.gameObject == selectbtn) {
						audio.PlayOneShot(bsound);
						loading.SetActive(true);
						PlayerPrefs.SetInt(carKey, selectedCar);
						Application.LoadLevel(0);
				}
		}
	}
}
