// The game's scenes, built in code as plainly as they can be: only the objects, names, paths and tags
// that the scripts reference, wired to their public fields. Screen buttons stand on the screen's
// 800 x 480 rect; things of the world stand far below it, so that no tap meets them.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The host's callback for Application.LoadLevel, which has already emptied the scene; a number
	/// with no case only logs itself and leaves the scene empty.
	/// </summary>
	public static void Build(int n)
	{
		Debug.Log("scene " + n);
		switch (n)
		{
		case 0: Menu(); break;
		case 1: Levels(); break;
		case 2: CarLevel(); break;
		case 3: TruckChoice(); break;
		case 4: ExcavatorLevel(); break;
		case 5: CarChoice(); break;
		}
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z are local to it; an object made
	/// inactive also keeps its children out of the frame, since the engine goes by
	/// activeInHierarchy.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	// A sprite with a box collider, 60 x 40 pixels.
	static GameObject Button(string name, float x, float y, GameObject parent = null)
	{
		GameObject go = Make(name, x, y, 0, parent);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<BoxCollider>();
		go.transform.localScale = new Vector3(60, 40, 1);
		return go;
	}

	static GameObject Thing(string name, float x, float z, string tag = "Untagged")
	{
		// Takes x and z only; y is fixed at -1000.
		GameObject go = Make(name, x, -1000, z);
		go.AddComponent<BoxCollider>();
		go.tag = tag;
		return go;
	}

	static Camera MainCamera()
	{
		// The tag and the Camera component are what Camera.main looks for, so each scene gets its
		// one main camera here.
		GameObject go = Make("MainCamera");
		go.tag = "MainCamera";
		return go.AddComponent<Camera>();
	}

	static void Menu()
	{
		mainmenu menu = MainCamera().gameObject.AddComponent<mainmenu>();
		menu.CounterAd = 5;
		menu.Horn = Button("Horn", 100, 400);
		menu.HeadLights = Button("HeadLights", 200, 400);
		menu.Window = Button("Window", 300, 400);
		menu.Gear = Button("ForwardGear", 400, 400);
		// Bound to no field; it exists only as a named object with a collider.
		Button("ReverseGear", 500, 400);
		menu.ChangeColor = Button("ChangeColor", 600, 400);
		menu.Race = Button("Race", 700, 400);
		menu.Brake = Button("Brake", 100, 320);
		menu.exit = Button("exit", 740, 40);
		menu.moreapps = Button("moreapps", 640, 40);
		menu.fb = Button("feedback", 540, 40);
		menu.play = Button("play", 400, 220);
		menu.play.AddComponent<MainButtons>();
		// Made inactive, so the yes and no buttons inside it are inactive too until it is switched
		// on; the host's Find still reaches them.
		menu.dialogexit = Make("dialogexit", active: false);
		menu.yes = Button("yes", 300, 120, menu.dialogexit);
		menu.no = Button("no", 500, 120, menu.dialogexit);
	}

	static void Levels()
	{
		GameObject cam = MainCamera().gameObject;
		cam.AddComponent<AudioSource>();
		LevelSelection selection = cam.AddComponent<LevelSelection>();
		selection.levels = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// Six buttons in a row, 120 apart: level1 at x 100, level6 at x 700.
			selection.levels[i] = Button("level" + (i + 1), 100 + i * 120, 300);
			// Locked until LevelSelection switches its collider on.
			selection.levels[i].GetComponent<BoxCollider>().enabled = false;
		}
		selection.backBtn = Button("backBtn", 60, 40);
		selection.loading = Make("loading", active: false);
	}

	// A car as CarController needs it: wheels with colliders, tyres, front disks, sparks and the pads.
	static CarController Car(GameObject car, Camera camera)
	{
		// The Rigidbody is what the host's speed command sets.
		car.AddComponent<Rigidbody>().mass = 1500;
		car.AddComponent<AudioSource>();
		car.AddComponent<BoxCollider>();
		CarController controller = car.AddComponent<CarController>();
		controller.enginePower = 30;
		controller.hcamera = camera;
		controller.wheels = new Transform[4];
		controller.tyre = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			// Wheels 0 and 1 sit at z 1.5, wheels 2 and 3 at z -1.5; even indices at x -1, odd
			// ones at x 1, all half a unit down.
			controller.wheels[i] = Make("wheel" + i, i % 2 == 0 ? -1 : 1, -0.5f, i < 2 ? 1.5f : -1.5f, car).transform;
			controller.wheels[i].gameObject.AddComponent<WheelCollider>();
			// Each tyre is a child of its wheel, at the wheel's own place.
			controller.tyre[i] = Make("tyre" + i, parent: controller.wheels[i].gameObject).transform;
		}
		controller.frdisks = new[] { Make("disk0", parent: car).transform, Make("disk1", parent: car).transform };
		controller.sparks = new[] { Make("sparks", parent: car, active: false) };
		controller.GasPad = Button("GasPad", 700, 80);
		controller.BreakPad = Button("BreakPad", 600, 80);
		controller.GearPad = Button("GearPad", 700, 200);
		// Sprites and clips are bare named objects, so the show command prints them by name.
		controller.gearForward = new Sprite { name = "gearForward" };
		controller.gearReverse = new Sprite { name = "gearReverse" };
		// Rotation goes on last; ExcavatorLevel fetches it by GetComponent to switch it off.
		car.AddComponent<Rotation>();
		return controller;
	}

	static void CarLevel()
	{
		Camera camera = MainCamera();
		GameObject cam = camera.gameObject;
		cam.AddComponent<AudioSource>();
		GameDialogs dialogs = cam.AddComponent<GameDialogs>();
		TimeController timer = cam.AddComponent<TimeController>();
		cam.AddComponent<SmoothFollow>();
		dialogs.success = Make("success", active: false);
		dialogs.failed = Make("failed", active: false);
		dialogs.timesup = Make("timesup", active: false);
		dialogs.gameover = Make("gameover", active: false);
		dialogs.paused = Make("paused", active: false);
		dialogs.allBG = Make("allBG", active: false);

		GameObject car = Make("KartA01", -300, -2, -300);
		CarController controller = Car(car, camera);
		controller.hornButton = Button("hornButton", 400, 440);
		controller.hornSound = new AudioClip { name = "hornSound" };
		// The dialogs get the same three pad objects that the controller uses.
		dialogs.gearpad = controller.GearPad;
		dialogs.breakpad = controller.BreakPad;
		dialogs.racepad = controller.GasPad;

		timer.cam = camera;
		// The pause button's parent is made at the origin, so its local place 750, 440 is also its
		// world place.
		timer.buttonPaused = Button("pause", 750, 440, Make("excavatorcontrollers"));
		timer.timeTM = Make("timeTM").AddComponent<TextMesh>();
		timer.levelDialog = Make("levelDialog");
		timer.levelDialog.AddComponent<SpriteRenderer>();
		timer.spriteList = new Sprite[6];
		for (int i = 0; i < 6; i++)
			timer.spriteList[i] = new Sprite { name = "intro" + (i + 1) };
		// One unit above the car and moving with it; TimeSlowMotion gets the same object below.
		timer.follow1 = Make("follow", 0, 1, 0, car);
		timer.Car2 = car;

		car.AddComponent<CoinHit>();
		Detection detection = car.AddComponent<Detection>();
		// FinalParking spans 10 by 10 around (-500, -1000, -500); parkingRef stands one unit above
		// it and 4 less in z, turned 90 degrees about y, and parking stands one unit above its
		// centre, hidden.
		Thing("FinalParking", -500, -500).transform.localScale = new Vector3(10, 1, 10);
		detection.parkingRef = Make("parkingRef", -500, -999, -504);
		detection.parkingRef.transform.rotation = Quaternion.Euler(0, 90, 0);
		detection.parking = Make("parking", -500, -999, -500, active: false);
		Detection2 spots = car.AddComponent<Detection2>();
		spots.txtScore = Make("txtScore").AddComponent<TextMesh>();
		spots.target = Make("target", -600, -1000, -600).transform;
		spots.DirectionalArrow = Make("DirectionalArrow", 0, 2, 0, car).transform;
		spots.fireworks = Make("fireworks", active: false);
		car.AddComponent<TimeSlowMotion>().follow = timer.follow1;
		// Skid marks go on wheel 0 only, reading that wheel's collider.
		Skidmarks skid = controller.wheels[0].gameObject.AddComponent<Skidmarks>();
		skid.wheelcollider = controller.wheels[0].GetComponent<WheelCollider>();
		skid.skidobjects = Make("skidobjects", active: false);
		skid.SkidSmokes = Make("SkidSmokes", active: false);
		skid.brake = new AudioClip { name = "skid" };

		GameObject stunts = Make("Stunts");
		// Paths such as "Stunts/5-1" find these through Engine.Find, which matches a path from its
		// last name up through the parents.
		foreach (string stunt in new[] { "1", "2", "4", "5-1", "5-2" })
			Make(stunt, parent: stunts);
		// The coins CoinHit asks of levels 1 to 5.
		int[] coins = { 1, 1, 3, 3, 4 };
		for (int i = 1; i <= 5; i++)
		{
			// Group i stands at x -700 - 20 i, so coin1 is at -720 and coin5 at -800; its coins
			// are children 5 apart in z, so level 5's four coins sit at local z 0, 5, 10 and 15.
			GameObject group = Make("coin" + i, -700 - 20 * i, -1000, -700);
			for (int j = 0; j < coins[i - 1]; j++)
			{
				GameObject coin = Make("coin", 0, 0, 5 * j, group);
				coin.AddComponent<BoxCollider>();
				coin.AddComponent<CoinRotation>();
			}
		}
		// The three barriers share one place, each with its own ConeHit.
		foreach (string barrier in new[] { "Cone", "Stop1", "Done1" })
			Thing(barrier, -800, -800).AddComponent<ConeHit>();
		Make("DelItSelf", -900, -1000, -900).AddComponent<DelItSelf>();
		// Four tagged things 20 apart in x, from -400 to -460.
		Thing("parking1", -400, -400, "parking");
		Thing("timeslow", -420, -400, "timeslow");
		Thing("rot", -440, -400, "rot");
		Thing("ground", -460, -400, "ground");
	}

	static void TruckChoice()
	{
		excavatorselectionscript selection = MainCamera().gameObject.AddComponent<excavatorselectionscript>();
		selection.price = Make("price").AddComponent<TextMesh>();
		selection.cash = Make("cash").AddComponent<TextMesh>();
		selection.yellow = Make("yellow", -100, -1000, 0);
		selection.yellow.AddComponent<rotationexcavator>();
		selection.red = Make("red", -200, -1000, 0);
		selection.red.AddComponent<rotationexcavator>();
		selection.yelowbusbar = Make("yelowbusbar");
		selection.whitebusbar = Make("whitebusbar");
		// Bound to no field, like ReverseGear in the menu.
		Button("left", 100, 240);
		Button("right", 700, 240);
		Button("select", 400, 60);
		selection.buy = Button("buy", 400, 140);
		selection.cashdialog = Make("cashdialog", active: false);
		// Inside the inactive cash dialog, so hidden along with it.
		selection.Okbutton = Button("okbutton", 400, 300, selection.cashdialog);
	}

	static void ExcavatorLevel()
	{
		Camera camera = MainCamera();
		GameObject cam = camera.gameObject;
		cam.AddComponent<AudioSource>();
		// The only scene that adds an AudioListener.
		cam.AddComponent<AudioListener>();
		VehicleController vehicles = cam.AddComponent<VehicleController>();
		cam.AddComponent<SmoothFollow>();
		vehicles.dumper = Make("dumper", -300, -2, -300);
		// The dumper is built as a full car, then its CarController and Rotation are switched off,
		// so the engine sends them no Start, Update or other frame message.
		Car(vehicles.dumper, camera).enabled = false;
		vehicles.dumper.GetComponent<Rotation>().enabled = false;
		GameObject joystick = Button("joystick", 100, 80);
		// The arrow and the sand are hidden children of the dumper; the text object is hidden and
		// stands on its own.
		GameObject arrow = Make("dumperArrow", 0, 3, 0, vehicles.dumper, false);
		GameObject sand = Make("sandindumper", 0, 1, 0, vehicles.dumper, false);
		GameObject fillAgain = Make("fillAgainTextMesh", 400, 300, active: false);
		fillAgain.AddComponent<TextMesh>();
		vehicles.exc = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// The two excavators stand at x -320 and -340.
			GameObject excavator = Make("excavator" + (i + 1), -320 - 20 * i, -2, -300);
			// Reading the indexer creates the "Take 001" state, which is what lets Animation.Play
			// for that name return true; its length is set to 3.
			excavator.AddComponent<Animation>()["Take 001"].length = 3;
			excavatormovement loader = excavator.AddComponent<excavatormovement>();
			loader.hcamera = camera;
			// Both excavators share one joystick, arrow, sand and text object.
			loader.joystick = joystick;
			loader.dumperArrow = arrow;
			loader.sandindumper = sand;
			loader.fillAgainTextMesh = fillAgain;
			loader.excavatorinsand = Make("excavatorinsand", parent: excavator, active: false);
			loader.excavatorbody = Make("excavatorbody", parent: excavator);
			loader.joyForward = new Sprite { name = "joyForward" };
			loader.joyReverse = new Sprite { name = "joyReverse" };
			// Off: it is here to take the ApplyBreaks message.
			excavator.AddComponent<CarController>().enabled = false;
			vehicles.exc[i] = excavator;
		}
		// The same objects as exc[0] and exc[1], reachable by either field.
		vehicles.excavator1 = vehicles.exc[0];
		vehicles.excavator2 = vehicles.exc[1];
	}

	static void CarChoice()
	{
		GameObject cam = MainCamera().gameObject;
		cam.AddComponent<AudioSource>();
		CarSelection selection = cam.AddComponent<CarSelection>();
		// Two cars, car0 at x -100 and car1 at x -200.
		selection.Cars = new[] { Make("car0", -100, -1000, 0), Make("car1", -200, -1000, 0) };
		selection.next = Button("next", 700, 240);
		selection.prev = Button("prev", 100, 240);
		selection.selectbtn = Button("selectbtn", 400, 60);
		selection.backBtn = Button("backBtn", 60, 420);
		selection.loading = Make("loading", active: false);
	}
}
