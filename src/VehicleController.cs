using UnityEngine;

public class VehicleController : MonoBehaviour {
	//excavator1 refers to the yellow truck in the game
	//excavator2 refers to the red truck in the game
	public GameObject excavator1;
	public GameObject excavator2;
	public GameObject dumper;
	public GameObject [] exc;

    // Use this for initialization
    void Start()
    {
        
        // A car level's end leaves these static flags and timeScale set, and they survive scene
        // loads, so the excavator level resets them as TimeController and GameDialogs do.
        TimeController.isGamePaused = false;
        TimeController.isTimeOver = false;
        Time.timeScale = 1f;
        // The dumper stays kinematic until ChangeCar hands control to it.
        dumper.rigidbody.isKinematic = true;
        ActiveExc();
        GetComponent<AudioListener>().enabled = true;
	}
	//This function activates the vehicle in play mode and deactivated the other one
	public void ActiveExc()
	{
		for (int i = 0; i < exc.Length;i++ )
		{
			// "choice" is a zero-based index into exc, written by the selection menu; every other
			// entry is deactivated, and an out-of-range value deactivates all.
			if (i != (PlayerPrefs.GetInt("choice")))
			{
				exc[i].SetActive(false);
				
			}
			else { 
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
	//This function changes the car to dump truck
	public void ChangeCar() {
		
		dumper.rigidbody.isKinematic = false;
		dumper.GetComponent<CarController>().enabled = true;
		dumper.GetComponent<CarController>().Default();

        dumper.GetComponent<Rotation>().enabled = true;
	}

	public void ApplyBreaks(bool a)
	{
		// Each receiver needs an ApplyBreaks method.
		excavator1.SendMessage("ApplyBreaks");
		excavator2.SendMessage("ApplyBreaks");
		dumper.SendMessage("ApplyBreaks");

	}
}
