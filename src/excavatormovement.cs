using UnityEngine;
using System.Collections;

public class excavatormovement : MonoBehaviour {
    //status is checked to see weather the sand is picked or not


	public GameObject dumperArrow;


	bool status;
	bool isjoystickup;
	float yamount;
    //this is reference for game object to raycast
	RaycastHit hit;

	RaycastHit hit2;
	public Camera hcamera;
	Ray ray;
	public GameObject excavatorinsand;
	public GameObject sandindumper;
	public GameObject excavatorbody;
	public GameObject joystick;
	public GameObject sandpar;
	public Sprite joyForward;
	public Sprite joyReverse;
	public GameObject fillAgainTextMesh;
	Vector3 fillAgainTextMeshPos;
    //this is assigned to define how many times the sand has to be picked in  level.
	public int howManyTimesPick;
	/// <summary>
	/// Pick counts indexed by the loaded scene's build index, which must be below 18.
	/// </summary>
	private int[] picksPerScene = { 0,0,0, 1,1,1,1,1,1,1,
								   1,1,1,1,1,1,1,1
							  };

	private int Counter;
	bool dumped;
	bool isJoyStickPressed;
	void Start ()
    {
		if (sandpar)
		{

			sandpar.SetActive(false);
		}
		//Application.loadedLevel is to get the current loaded level
        howManyTimesPick = picksPerScene[Application.loadedLevel];

		fillAgainTextMeshPos = fillAgainTextMesh.transform.localPosition;

		yamount = 0;
		//isjoystickup specifies weather the player has pressed the loader or not
		isjoystickup = true;
		dumped = false;


	}
	
	// Update is called once per frame
	void Update ()
    {
        //the loader is raised while the sand is being picked
        if (status && yamount <= 0.7f)
        {
            excavatorinsand.SetActive(true);
            // yamount climbs 0.005 per frame and doubles as that frame's turn in degrees, so the
            // swing speeds up; from zero it passes 0.69 after about 139 frames.
            yamount += 0.005f;
            if (yamount > 0.69)
            {
                // Sand is added only from the second pick on, and at most once per pick because
                // only SwitchVehicle clears dumped.
                if (Counter > 1 && !dumped)
                {
                    Vector3 sandScale = sandindumper.transform.localScale;
                    sandindumper.transform.localScale = new Vector3(sandScale.x, sandScale.y + 0.5f, sandScale.z);
                    dumped = true;
                }
                Debug.Log(yamount);
                status = false;
                excavatorinsand.SetActive(false);
                sandindumper.SetActive(true);
            }
            excavatorbody.transform.Rotate(0f, yamount, 0f);
        }
        //the loader is lowered again
        if (!status && yamount >= 0)
        {
            // Lowering turns back by the same steps in reverse order, undoing the turn made while
            // raising.
            excavatorbody.transform.Rotate(0f, -yamount, 0f);
            yamount -= 0.005f;
        }
        // isJoyStickPressed blocks further presses until SwitchVehicle's wait ends, so each pick
        // counts once.
        ray = hcamera.ScreenPointToRay(Input.mousePosition);
		//The loader is rotated if the joystick is pressed
        if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0) &&
            hit.collider.gameObject == joystick && !isJoyStickPressed)
        {
            fillAgainTextMesh.transform.localPosition = fillAgainTextMeshPos;
            fillAgainTextMesh.SetActive(false);
            Debug.Log("new " + hit.collider.gameObject.name);
            // Toggled, not set, so a press during a raise stops it.
            status = !status;
            hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
            isjoystickup = !isjoystickup;
            isJoyStickPressed = true;
            animation.Play("Take 001");
            Counter++;
            // The wait equals the Take 001 clip length, so the joystick unlocks when the animation
            // ends.
            StartCoroutine("SwitchVehicle", animation["Take 001"].length);
        }
	}

    //after the loader animation the dump truck takes over once the sand has been picked often enough
    IEnumerator SwitchVehicle(float t)
    {
        yield return new WaitForSeconds(t);
        isJoyStickPressed = false;
        joystick.GetComponent<SpriteRenderer>().sprite = joyForward;
        // The truck takes over only on the press that makes Counter equal howManyTimesPick; the
        // joystick is then hidden, so no later press counts.
        if (Counter == howManyTimesPick)
        {
            dumperArrow.SetActive(true);
            joystick.SetActive(false);
            GameObject mainCamera = GameObject.FindWithTag("MainCamera");
            mainCamera.SendMessageUpwards("ChangeTarget");
            // VehicleController must sit on the MainCamera-tagged object, or this lookup fails.
            GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();
            Debug.Log("Car Change");
            dumped = true;
        }
        else
        {
            // Otherwise the prompt shows and dumped is cleared so the next pick can add sand.
            fillAgainTextMesh.SetActive(true);
            dumped = false;
        }
    }

}
