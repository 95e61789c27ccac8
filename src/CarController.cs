/*
 * Drives a wheel-collider vehicle from on-screen pads, which are picked by raycasts from hcamera:
 * the mouse in the Unity editor, touches on other platforms. Each Update first turns pad presses
 * into the apply_gas and apply_brakes flags and the engine pitch, then turns those flags into
 * motor or brake torque, copies steer to the steered pair and spins the tyre meshes from wheel
 * rpm. Start must run first, since it creates the idle AudioSource and places the pads that Update
 * reads. Pause, the game-over flag and the TimeController statics halt that per-frame work, and
 * touching rot-tagged colliders changes enginePower.
 */
using UnityEngine;

public class CarController : MonoBehaviour
{
	/// <summary>
	/// Wheel colliders by index: 0 and 1 are steered and driven only in four-wheel drive, 2 and 3
	/// are always driven, and 4 and 5 are read only when isGameHasMoreTires is set.
	/// </summary>
	public Transform[] wheels;
	/// <summary>
	/// Visual disks for the steered pair, turned each frame by either steer angle or device tilt.
	/// </summary>
	public Transform[] frdisks;
	/// <summary>
	/// Tyre meshes in the same index order as wheels, spun from the matching collider's rpm.
	/// </summary>
	public Transform[] tyre;
	GameObject car;
	public Vector3 Center_of_Mass;
	public Vector3 Center_of_Mass_Break;
	public float enginePower = 0;
	public float maxSteer = 30.0f;
	public float divider = 30.0f;
	/// <summary>
	/// power and brake are reset to 0 every running frame and rebuilt from the pad flags; steer is
	/// copied to colliders 0 and 1 each frame but not changed in this class.
	/// </summary>
	public float power=0, brake = 0, steer = 0;
	float yamount = 0.0f;
	public bool isForwardGear = true;
	public bool isjoystickup = true;
	int keypressed=0;
	public GameObject GasPad, BreakPad, GearPad, joystick,timeTextMesh;
	public GameObject excavatorinsand, sandindumper, excavatorbody;
	public Sprite gearForward, gearReverse, joyForward, joyReverse;
	public Camera hcamera;
	bool front = false;
	bool back = false;
	bool apply_gas = false, apply_brakes = false;
	bool isPaused = false;
	bool animat = false;
	CarController carscript;
	bool status;
	string gearstring = "Forward";
	Vector3 v3StartRot;
	Vector2 v2Axis;
	float fStartAngle;
	bool flag = false;
	Vector2 lastMousePosition = new Vector2();
	public float totalRotation = 0,forceStrength;
	bool reachedMaxRotation = false;
	bool isMouseUp = false;
	private int platform;
	RaycastHit hitt;
	public int i;
	RaycastHit hit;
	RaycastHit hit2;
	Ray ray;
	private bool isGameOver = false;
	WheelHit whit;
	public bool isFourWheelDrive = false;
	public bool isGameStart = false;
	public AudioClip sound_carIdle;
	public AudioClip sound_raceUp;
	public AudioClip sound_raceDown;
	public AudioSource carIdle_audio;
	public AudioSource raceUp_audio;
	public AudioClip crashsound;
	private float timeToCollide;
	bool isGameFinished;
	bool isCollisionEnable = true;
	bool iscollided = false;
	public bool isGameHasMoreTires;
	Texture2D handleTexture;
	AudioClip brakeSound;
	RaycastHit hitinside;
	bool StartTheCar;
	public AudioClip Carignition;
	public GameObject StartTheCarText;
	public GameObject hornButton;
	public AudioClip hornSound;
	public float Brake;
	/// <summary>
	/// Effect objects switched on while gas is held and off on brake or release.
	/// </summary>
	public GameObject[] sparks;
	/// <summary>
	/// Recomputed each frame: true while the gas pad is pressed, and it drives the engine pitch.
	/// </summary>
	bool touchDown;
	private bool EngineStart=true;

	void Start()
	{
		Camera.main.transform.gameObject.GetComponent<AudioSource>().volume = 0.5f;
		isGameStart = true;
		yamount = 0;
		rigidbody.interpolation = RigidbodyInterpolation.Interpolate;

		brakeSound = Resources.Load<AudioClip>("Sounds/BRAKE -- 02");

		timeToCollide = Time.timeSinceLevelLoad;
	
		isCollisionEnable = true;
		iscollided = false;
		rigidbody.centerOfMass = Center_of_Mass;
		isForwardGear = true;
		isjoystickup = true;
		apply_gas = false;
		apply_brakes = false;
		platform = (int)Application.platform;
		carscript = this.transform.GetComponent<CarController>();

		flag = false;
		// Each pad keeps the depth and height of its current screen position. Only x is replaced
		// by an offset from the right screen edge and mapped back to world space through hcamera.
		// Gas and gear share one offset, and brake sits further in.
		Vector3 pos = hcamera.WorldToScreenPoint(GasPad.transform.position);
		pos.x = Screen.width - (Utils.getX(70));
		Vector3 scale = hcamera.ScreenToWorldPoint(pos);
		GasPad.transform.position = scale;
		
		pos = hcamera.WorldToScreenPoint(BreakPad.transform.position);
		pos.x = Screen.width - (Utils.getX(180));
		scale = hcamera.ScreenToWorldPoint(pos);
		BreakPad.transform.position = scale;
		
		pos = hcamera.WorldToScreenPoint(GearPad.transform.position);
		pos.x = Screen.width - (Utils.getX(70));
		scale = hcamera.ScreenToWorldPoint(pos);
		GearPad.transform.position = scale;

		// The default steer setting 15 gives 270 / 15 = 18; because the dividend is a float, a
		// stored 0 yields infinity instead of throwing.
		divider = (270.0f) / ((PlayerPrefs.GetInt("steer", 15)));
		isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive") == 1;
		sound_carIdle = (AudioClip)Resources.Load("Sounds/ENGINE IDLE", typeof(AudioClip));
		handleTexture = (Texture2D)Resources.Load("handle", typeof(Texture2D));
		// The engine loop starts 2 s late, so isPlaying is false until then and the touch-path
		// pitch and gas block in Update does nothing during that time.
		carIdle_audio = transform.gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.rolloffMode = AudioRolloffMode.Logarithmic;
		carIdle_audio.volume = 0.7f;
		carIdle_audio.loop = true;
		carIdle_audio.PlayDelayed(2);
		// The engine is started, so the horn can sound.
		EngineStart = false;
		StartTheCar = true;
		// Set up at half pitch but not played in this class.
		raceUp_audio = transform.gameObject.AddComponent<AudioSource>();
		raceUp_audio.clip = sound_raceUp;
		raceUp_audio.volume = 0.6f;
		raceUp_audio.playOnAwake = false;
		raceUp_audio.pitch = 0.5f;

	}

	/// <summary>
	/// Only flips the two public sound flags; no audio is touched.
	/// </summary>
	public void SoundPlayOneTime()
	{
		soundPlay = false;
		soundStopFlag = true;
	}	
	
	/// <summary>
	/// Once the loop stops, isPlaying is false, so Update's touch-path pitch and gas block is
	/// skipped until the sound plays again.
	/// </summary>
	public void SoundStop()
	{
		carIdle_audio.Stop();
		soundStopFlag = false;
		soundPlay = true;
	}

	public void isGameStarted(bool temp){
		isGameStart = temp;
	}

	public void Default()
	{
		GearPad.GetComponent<SpriteRenderer>().sprite = gearForward;
	}
	
	void Update()
	{
		// Checked outside the running-state test, so Return stops the engine sound even while
		// paused or before the start.
		if(Input.GetKeyDown(KeyCode.Return)){
			SoundStop();
		}

		// Input and wheel forces run only in this state; otherwise the colliders keep their last
		// brake and motor torques, such as those set by Pause.
		if (!isPaused && !isGameOver && isGameStart && !TimeController.isTimeOver && !TimeController.isGamePaused) {
				ray = hcamera.ScreenPointToRay(Input.mousePosition);
				if (Input.touchCount > 0) {
						ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);
				}
				rigidbody.centerOfMass = Center_of_Mass;
				// Overwritten every frame, so the center of mass used while braking equals the
				// normal one.
				Center_of_Mass_Break = Center_of_Mass;
				// Pads are drawn flat each frame; the gas or brake step below tilts the active one
				// by 30 degrees.
				GasPad.transform.localRotation = Quaternion.Euler(0f, 0f,0f);
				BreakPad.transform.localRotation = Quaternion.Euler(0f, 0f,0f);
				power = 0;
				brake = 0;

				int i = 0;
				Touch touch;
				int count = Input.touchCount;
				// With no touches on a mobile player, both pedal flags are dropped, so lifting
				// every finger releases gas and brake.
				if (count == 0) {
						if (platform == (int)RuntimePlatform.Android || platform == (int)RuntimePlatform.IPhonePlayer) {
								power = 0;
								brake = 0;
								apply_brakes = false;
								apply_gas = false;
						}
				}
				touchDown = false;
				// Editor path: the mouse stands in for one touch, raycast against the pads.
				if (platform == (int)RuntimePlatform.OSXEditor || platform == (int)RuntimePlatform.WindowsEditor) {
						ray = hcamera.ScreenPointToRay(Input.mousePosition);
						if (Physics.Raycast(ray, out hit)) {
								// While the button is held, gas is re-armed every frame, and the
								// horn fires a one-shot every frame the button stays on it.
								if (Input.GetMouseButton(0)) {
									if(hit.collider.gameObject == hornButton) {
										if(!EngineStart){
											audio.PlayOneShot(hornSound);
										}
								   }
										if (hit.collider.gameObject == GasPad) {
												apply_gas = true;
												apply_brakes = false;
												touchDown = true;
										}
								}
								if (Input.GetMouseButtonDown(0)) {

                                        if (hit.collider.gameObject == BreakPad)
                                        {
                                           
                                            for (int j = 0; j < sparks.Length; j++)
                                            {
                                                    sparks[j].SetActive(false);
                                            }
                                            // The brake sound needs motion, but unlike the touch
                                            // path the brake engages even at rest.
                                            if (gameObject.rigidbody.velocity.magnitude > 0)
                                            {
                                                audio.PlayOneShot(brakeSound);
                                            }
                                            apply_brakes = true;
                                            apply_gas = false;
                                        }
										// Gear toggles once per click, and the sprite is swapped
										// to show the new gear.
										if (hit.collider.gameObject == GearPad) {
												if (isForwardGear) {
														hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
												} else {
														hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
												}
												isForwardGear = !isForwardGear;
										 }
								  }

								// Releasing over gas or brake clears both pedals; releasing over
								// anything else leaves the flags as they were.
								if (Input.GetMouseButtonUp(0) && Physics.Raycast(ray, out hit)) {
										if (hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad) {
												for (int j = 0; j < sparks.Length; j++) {
														sparks[j].SetActive(false);
												}
												power = 0;
												brake = 0;
												apply_brakes = false;
												apply_gas = false;
									    }
								   }
							  }
								// Editor pitch rises by 0.01 per held frame to just over 1.4 and
								// falls by 0.02 per released frame while above 1; volume is not
								// changed here.
								if (touchDown) {
								   if (carIdle_audio.pitch <= 1.4f) {
									  carIdle_audio.pitch += 0.01f;
								   }
								} else if(!touchDown){
									if(carIdle_audio.pitch > 1f){
										carIdle_audio.pitch -= 0.02f;
									}else if(carIdle_audio.pitch < 0f){
										carIdle_audio.pitch = 0;
									}	
								}
				} else {
						bool hit_gas = false;
						// Each touch is raycast on its own, so different fingers can press gas and
						// gear in the same frame.
						for (; i < count && !isGameOver; i++) {
								touch = Input.GetTouch(i);
								ray = hcamera.ScreenPointToRay(touch.position);
								if (Physics.Raycast(ray, out hit)) {
										// Pad actions fire only in the Began phase, one toggle per
										// tap.
										if (touch.phase == TouchPhase.Began) {
											
											// This path checks StartTheCar while the editor path
											// checks EngineStart; Start sets both so the horn
											// sounds on either path.
											if(hit.collider.gameObject == hornButton) {
												if(StartTheCar){
													audio.PlayOneShot(hornSound);
												}
										   }
												if (hit.collider.gameObject == GasPad) {

														for (int k = 0; k < sparks.Length; k++) {
																sparks[k].SetActive(true);
														}
														apply_gas = true;
														apply_brakes = false;
														touchDown = true;
													    audio.loop = true;

												}
												if (hit.collider.gameObject == BreakPad) {
														for (int j = 0; j < sparks.Length; j++) {
                                                            sparks[j].SetActive(false);
														}
                                                        // A brake tap at rest only cancels gas; the brake
                                                        // engages only if the body is moving.
                                                        if (gameObject.rigidbody.velocity.magnitude > 0)
                                                        {
                                                            apply_brakes = true;
                                                        }
														apply_gas = false;
												}
												if (hit.collider.gameObject == joystick) {
														if (isjoystickup) {
																hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
														} else {
																hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyForward;
														}
															isjoystickup = !isjoystickup;
												}
												if (hit.collider.gameObject == GearPad) {
														if (isForwardGear) {
																hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
														} else {
																hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
														}
												isForwardGear = !isForwardGear;
												}
										}
										// Ending a touch over gas or brake releases both pedals.
										if (touch.phase == TouchPhase.Ended) {
												if (hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad) {
														for (int j = 0; j < sparks.Length; j++) {
																sparks[j].SetActive(false);
														}
													power = 0;
													brake = 0;
													apply_brakes = false;
													apply_gas = false;
									    		}
									 }
								}
				}
				// touchDown is rebuilt from scratch: it is true if any current touch, in any
				// phase, lies on the gas pad.
				touchDown = false;
				for (i = 0; i < count && !isGameOver; i++) {
						touch = Input.GetTouch(i);
						ray = hcamera.ScreenPointToRay(touch.position);
						if (Physics.Raycast(ray, out hit)) {
								if (hit.collider.gameObject == GasPad) {
										touchDown = true;
										break;
								}
						}
				}
				// Holding gas raises pitch by 0.01 and volume by 0.02 per frame, up to pitch 1.4.
				// From pitch 1.0 that takes about 40 frames. Releasing lowers pitch by 0.02 per
				// frame while pitch is at least 1, and volume back to no less than the idle 0.7, and
				// also clears the gas.
				if (carIdle_audio.isPlaying && touchDown) {
						if (carIdle_audio.pitch <= 1.4f) {
								carIdle_audio.pitch += 0.01f;
								carIdle_audio.volume += 0.02f;
								for (int j = 0; j < sparks.Length; j++) {
										sparks[j].SetActive(true);
								}
								apply_gas = true;
								apply_brakes = false;
						}
				} else if (carIdle_audio.isPlaying && (!touchDown) && carIdle_audio.pitch >= 1) {
						carIdle_audio.pitch -= 0.02f;
						carIdle_audio.volume = Mathf.Max(carIdle_audio.volume - 0.04f, 0.7f);
						for (int j = 0; j < sparks.Length; j++) {
								sparks[j].SetActive(false);
						}
						power = 0;
						brake = 0;
						apply_gas = false;
				}

				}
				// Gas wins when both flags are set. Power is ±0.6 by gear and is then scaled by
				// enginePower: 0.6 × 30 = 18 torque, or 54 while a rot object holds it at 90.
				if (apply_gas) {
						GasPad.transform.localRotation = Quaternion.Euler(30f, 0f, 0f);
						if (isForwardGear) {
								power = 0.6f;
						} else {
								power = -0.6f;
						}
			   } else if (apply_brakes) {
						BreakPad.transform.localRotation = Quaternion.Euler(30f, 0f, 0f);
						rigidbody.centerOfMass = Center_of_Mass_Break;
						// Brake torque scales with mass, so a 1000 kg body gets 6. With neither
						// flag set, power and brake both stay 0 and the wheels coast.
						brake = rigidbody.mass * 0.006f;
				}
				power = power * enginePower;
				GetCollider(0).steerAngle = steer;
				GetCollider(1).steerAngle = steer;
				// While braking, all four wheels get brake torque and the drive torque is cut.
				if (brake > 0) {
						GetCollider(0).brakeTorque = brake;
						GetCollider(1).brakeTorque = brake;
						GetCollider(2).brakeTorque = brake;
						GetCollider(3).brakeTorque = brake;
						GetCollider(0).motorTorque = 0;
						GetCollider(1).motorTorque = 0;
						GetCollider(2).motorTorque = 0;
						GetCollider(3).motorTorque = 0;
				} else {
						GetCollider(0).brakeTorque = 0;
						GetCollider(1).brakeTorque = 0;
						GetCollider(2).brakeTorque = 0;
						GetCollider(3).brakeTorque = 0;
						GetCollider(2).motorTorque = power;
						GetCollider(3).motorTorque = power;
						// In four-wheel drive the steered pair is driven too.
						if (isFourWheelDrive) {
								GetCollider(0).motorTorque = power;
								GetCollider(1).motorTorque = power;
						}
				}
				// A steering setting of 0 shows the collider angle on the disks. Any other value
				// shows tilt at 20 degrees per unit of acceleration.x, so 0.5 gives 10 degrees,
				// whatever steer is.
				if (PlayerPrefs.GetInt("steering") == 0) {
						frdisks[0].localRotation = Quaternion.Euler(0, GetCollider(0).steerAngle, 0);
						frdisks[1].localRotation = Quaternion.Euler(0, GetCollider(1).steerAngle, 0);
				} else {
						frdisks[0].localRotation = Quaternion.Euler(0f, Input.acceleration.x * 20, 0);
						frdisks[1].localRotation = Quaternion.Euler(0f, Input.acceleration.x * 20, 0);
				}
				// rpm × 6 is degrees per second, since one revolution per minute is 360 degrees
				// over 60 s; at 100 rpm and 0.02 s that is 12 degrees this frame.
				tyre[0].Rotate(GetCollider(0).rpm * 6 * Time.deltaTime, 0, 0);
				tyre[1].Rotate(GetCollider(1).rpm * 6 * Time.deltaTime, 0, 0);
				tyre[2].Rotate(GetCollider(2).rpm * 6 * Time.deltaTime, 0, 0);
				tyre[3].Rotate(GetCollider(3).rpm * 6 * Time.deltaTime, 0, 0);
				// Needs at least six entries in both wheels and tyre.
				if (isGameHasMoreTires) {
				tyre[4].Rotate(GetCollider(4).rpm * 6 * Time.deltaTime, 0, 0);
				tyre[5].Rotate(GetCollider(5).rpm * 6 * Time.deltaTime, 0, 0);
				}
				// Collisions come back 0.5 s after timeToCollide, which Start sets to the level
				// time at spawn.
				if (Time.timeSinceLevelLoad - timeToCollide > 0.5f && !isCollisionEnable) {
						isCollisionEnable = true;
				}
		}
	}
 
	public void stopAllSounds()
	{
		carIdle_audio.Stop ();
	}

	/// <summary>
	/// Fetches the component afresh on each call, so wheels[n] must carry a WheelCollider.
	/// </summary>
	WheelCollider GetCollider(int n)
	{
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	/// <summary>
	/// Only logs; it applies no torque.
	/// </summary>
	public void ApplyBreaks () {
		Debug.Log (transform.name + " breaks");
	}
	
	/// <summary>
	/// Locks the four main wheels with brake torque of 0.9 × mass and cuts drive. Update skips
	/// force updates while isPaused is set, so the lock holds until unpaused; a call with false
	/// still sets it, and the next running frame replaces it.
	/// </summary>
	public void Pause(bool val)
	{
		isGameFinished = val;
		isPaused = val;
		power = 0;
		brake = 0;
		apply_brakes = false;
		apply_gas = false;
		GetCollider(0).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(1).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(2).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(3).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(0).motorTorque = 0;
		GetCollider(1).motorTorque = 0;
		GetCollider(2).motorTorque = 0;
		GetCollider(3).motorTorque = 0;
	}
	public bool soundPlay = true;
	public bool soundStopFlag = true;
	void SetGameOverWithCrash(bool val)
	{
		isGameOver = val;
	}

	void OnCollisionEnter(Collision collision)
	{
		// Touching a rot-tagged collider triples drive to 90.
		if(collision.collider.tag=="rot")
		{
			enginePower = 90;
		}
	}
	
	void OnCollisionStay(Collision collision)
	{
	}

	void OnCollisionExit(Collision collision)
	{
		// Exit sets a fixed 30, whatever enginePower was before and however many rot objects are
		// still touching.
		if(collision.collider.tag=="rot")
		{
			enginePower = 30;
		}
	}
	/// <summary>
	/// These three helpers check only the first touch's phase.
	/// </summary>
	private bool isTouchDown()
	{
		if(Input.touchCount>0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			return true;
		}
		return false;
	}
	private bool isTouchMoved()
	{
		if(Input.touchCount>0 && Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			
			return true;
		}
		return false;
	}
	private bool isTouchEnded()
	{
		if(Input.touchCount>0 && Input.GetTouch(0).phase == TouchPhase.Ended)
		{
			return true;
		}
		return false;
	}
	string sensorKey = "isSensorOn";
	string previousCollider = string.Empty;
}
