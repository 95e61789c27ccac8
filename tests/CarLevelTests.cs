/*
 * Checks the car level, scene 2, by passing command strings to Run: "pref" sets a saved value,
 * "load" opens a scene, "wait" lets seconds pass, and "touch", "tap" and "lift" work the pads.
 * Each test then reads objects found by name or path. CurrentLevel picks which stunts and coins
 * stay shown and where the kart starts. Other tests check how gas, gear and brake set the wheel
 * torques.
 */
using UnityEngine;
using Xunit;

public class CarLevelTests : Play
{
	/// <summary>
	/// The CarController on the object named "KartA01".
	/// </summary>
	static CarController Car { get { return Get<CarController>("KartA01"); } }

	/// <summary>
	/// Wheels 2 and 3 take the motor torque in every test; wheels 0 and 1 get it only with
	/// four-wheel drive.
	/// </summary>
	static WheelCollider Wheel(int n)
	{
		return Get<WheelCollider>("wheel" + n);
	}

	/// <summary>
	/// Keeps the names whose Active state matches the argument, in the order of this fixed list.
	/// Any array compared with the result must use that same order.
	/// </summary>
	static string[] Stunts(bool active)
	{
		return System.Array.FindAll(new[] { "Stunts/1", "Stunts/2", "Stunts/4", "Stunts/5-1", "Stunts/5-2", "coin1", "coin2", "coin3", "coin4", "coin5" }, name => Active(name) == active);
	}

	[Fact]
	public void LevelThreeKeepsItsStuntAndCoinStartsTheCarAndShowsItsIntro()
	{
		// On level 3, only Stunts/2 and coin3 of the ten names stay shown.
		Run("pref CurrentLevel 3", "load 2", "wait 0.1");
		Assert.Equal(new[] { "Stunts/2", "coin3" }, Stunts(true));
		Assert.Equal(new Vector3(-291.5f, -2.8f, -250.2f), Get("KartA01").transform.position);
		Assert.Equal("intro3", Get<SpriteRenderer>("levelDialog").sprite.name);
		SmoothFollow camera = Get<SmoothFollow>("MainCamera");
		Assert.Same(Get("follow").transform, camera.target);
		// The camera should sit 10 back along z and 5 up from the follow point. It is compared as
		// strings because ToString rounds to one decimal, so small float drift does not fail the
		// test.
		Vector3 behind = Get("follow").transform.position - new Vector3(0, 0, 10) + new Vector3(0, 5, 0);
		Assert.Equal(behind.ToString(), Get("MainCamera").transform.position.ToString());
		// The intro dialog is still up 1.5 s after the load and gone by 1.6 s.
		Run("wait 1.4");
		Assert.True(Active("levelDialog"));
		Run("wait 0.1");
		Assert.False(Active("levelDialog"));
	}

	[Fact]
	public void LevelFourTurnsTheCarAndFramesItWithItsOwnCameraValues()
	{
		Run("pref CurrentLevel 4", "load 2", "wait 0.1");
		Assert.Equal(new[] { "coin4" }, Stunts(true));
		// Level 4 turns the kart 90 degrees about y, compared to one decimal.
		Assert.Equal(Quaternion.Euler(0, 90, 0).ToString(), Get("KartA01").transform.rotation.ToString());
		SmoothFollow camera = Get<SmoothFollow>("MainCamera");
		Assert.Equal(camera.level4Distance, camera.distance);
		Assert.Equal(camera.level4Height, camera.height);
	}

	[Fact]
	public void LevelSixHidesEveryStuntAndCoin()
	{
		Run("pref CurrentLevel 6", "load 2", "wait 0.1");
		Assert.Empty(Stunts(true));
	}

	[Fact]
	public void TimerCountsDownAndTimeRunningOutFreezesTheLevel()
	{
		// One second into the 100-second limit the text reads "99/100"; 100 more seconds run it
		// out.
		Run("load 2", "wait 1");
		Assert.Equal("99/100", Get<TextMesh>("timeTM").text);
		Run("wait 100");
		Assert.True(Active("timesup"));
		Assert.Equal("LEVEL FAIL", Get<AudioSource>("MainCamera").lastPlayed.name);
		Assert.Equal(0, Time.timeScale);
		Assert.True(TimeController.isTimeOver);
	}

	[Fact]
	public void PauseFreezesTheTimeUntilResumed()
	{
		Run("load 2", "wait 1", "tap pause");
		// Pausing hides the GasPad and sets timeScale to 0.
		Assert.True(Active("paused"));
		Assert.False(Active("GasPad"));
		Assert.Equal(0, Time.timeScale);
		TimeController timer = Get<TimeController>("MainCamera");
		float time = timer.timeToCompleteLevel;
		// Two seconds while paused leave the remaining time as it was; after Btn_Resume, one
		// second takes at least 0.9 off it.
		Run("wait 2");
		Assert.Equal(time, timer.timeToCompleteLevel);
		Run("call MainCamera Btn_Resume", "wait 1");
		Assert.False(Active("paused"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(timer.timeToCompleteLevel < time - 0.9f);
	}

	[Fact]
	public void GasDrivesTheRearWheelsRaisesThePitchAndLightsTheSparks()
	{
		// Holding gas for a second puts 18 on the rear wheels only and lifts the idle pitch above
		// 1.3.
		Run("load 2", "touch GasPad", "wait 1");
		Assert.Equal(18, Wheel(2).motorTorque);
		Assert.Equal(18, Wheel(3).motorTorque);
		Assert.Equal(0, Wheel(0).motorTorque);
		Assert.True(Car.carIdle_audio.pitch > 1.3f);
		Assert.True(Active("sparks"));
		Run("lift", "wait 0.1");
		Assert.Equal(0, Wheel(2).motorTorque);
		// After one tap on GearPad the pad shows the reverse sprite and the same gas gives -18.
		Run("tap GearPad", "touch GasPad", "wait 0.1");
		Assert.Equal("gearReverse", Get<SpriteRenderer>("GearPad").sprite.name);
		Assert.Equal(-18, Wheel(3).motorTorque);
	}

	[Fact]
	public void FourWheelDriveDrivesTheFrontWheelsTooAndTheBrakeCutsThem()
	{
		Run("pref fourwheeldrive 1", "load 2", "touch GasPad", "wait 0.1");
		Assert.Equal(18, Wheel(0).motorTorque);
		Assert.Equal(18, Wheel(1).motorTorque);
		// A second finger brakes while the first still holds the gas at full pitch.
		Run("wait 1", "speed KartA01 0 0 5", "touch BreakPad", "wait 0.1");
		// Braking gives 9, checked to three decimals, and takes the motor torque off the front
		// wheels as well.
		Assert.Equal(9, Wheel(0).brakeTorque, 3);
		Assert.Equal(0, Wheel(0).motorTorque);
		Assert.Equal(0, Wheel(1).motorTorque);
	}

	[Fact]
	public void BrakeOnAPhoneHoldsOnlyWhileTheCarMoves()
	{
		// A kart at rest gets no brake torque. Once the speed command gives it 5 along z, all four
		// wheels get 9 and the rear motor torque drops to 0.
		Run("load 2", "touch BreakPad", "wait 0.1");
		Assert.Equal(0, Wheel(0).brakeTorque);
		Run("lift", "speed KartA01 0 0 5", "touch BreakPad", "wait 0.1");
		for (int i = 0; i < 4; i++)
			Assert.Equal(9, Wheel(i).brakeTorque, 3);
		Assert.Equal(0, Wheel(2).motorTorque);
	}

	[Fact]
	public void RotSurfaceTriplesTheEnginePowerWhileTouched()
	{
		// Touching the rot surface sets enginePower to 90. Parting from the ground leaves it
		// there; only parting from rot brings it back to 30.
		Run("load 2", "wait 0.1", "hit KartA01 rot");
		Assert.Equal(90, Car.enginePower);
		Run("part KartA01 ground");
		Assert.Equal(90, Car.enginePower);
		Run("part KartA01 rot");
		Assert.Equal(30, Car.enginePower);
	}

	[Fact]
	public void HornSoundsOnTheCarsAudio()
	{
		Run("load 2", "tap hornButton");
		Assert.Equal("hornSound", Get<AudioSource>("KartA01").lastPlayed.name);
	}

	[Fact]
	public void InTheEditorTheMouseDrivesHornsAndBrakesWithASound()
	{
		// The static platform is switched to the editor, where the mouse works the pads; the brake
		// then plays its sound and acts with no wait.
		Application.platform = RuntimePlatform.WindowsEditor;
		Run("load 2", "touch GasPad", "wait 0.1");
		Assert.Equal(18, Wheel(2).motorTorque);
		Run("lift", "tap hornButton");
		Assert.Equal("hornSound", Get<AudioSource>("KartA01").lastPlayed.name);
		Run("speed KartA01 0 0 5", "touch BreakPad");
		Assert.Equal("BRAKE -- 02", Get<AudioSource>("KartA01").lastPlayed.name);
		Assert.Equal(9, Wheel(1).brakeTorque, 3);
	}
}
