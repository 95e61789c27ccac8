/*
 * Checks the excavator scene (4) and the truck scene (3): the loader swings and hands control to
 * the dumper, the saved choice picks which excavator is active, and the trucks turn.
 */
using UnityEngine;
using Xunit;

public class ExcavatorTests : Play
{
	[Fact]
	public void LoaderSwingsAndAfterTheClipTheDumperTakesOver()
	{
		// A finished car level leaves the game paused and frozen; the excavator level starts afresh.
		Run("load 2", "wait 0.1", "call MainCamera Dia_Success", "wait 1.1", "call MainCamera Btn_Main");
		// The joystick tap starts the swing, which lasts one second.
		Run("load 4", "wait 0.1", "tap joystick", "wait 1");
		// Each frame turns it by the rising yamount: 0.005 + 0.010 + ... + 0.300, about 9 degrees.
		Assert.InRange(Get("excavator1/excavatorbody").transform.forward.x, 0.15f, 0.17f);
		Assert.Equal("joyReverse", Get<SpriteRenderer>("joystick").sprite.name);
		// The dumper's arrow is still hidden 2.9 s after the tap and shown at 3.0 s, when the
		// joystick goes away and the camera follows the dumper.
		Run("wait 1.9");
		Assert.False(Active("dumperArrow"));
		Run("wait 0.1");
		Assert.True(Active("dumperArrow"));
		Assert.False(Active("joystick"));
		Assert.Same(Get("dumper").transform, Get<SmoothFollow>("MainCamera").target);
		Assert.False(Get("dumper").rigidbody.isKinematic);
		Run("touch GasPad", "wait 0.5");
		Assert.Equal(18, Get<WheelCollider>("dumper/wheel2").motorTorque);
	}

	[Fact]
	public void OnlyTheChosenExcavatorIsActiveAndBrakesReachTheVehicles()
	{
		Run("pref choice 1", "load 4", "wait 0.1");
		Assert.False(Active("excavator1"));
		Assert.True(Active("excavator2"));
		// With choice 1, excavator1 is inactive, yet each of the two brake log lines appears
		// exactly once.
		Run("call MainCamera ApplyBreaks true");
		Assert.Equal(1, Logged("excavator1 breaks"));
		Assert.Equal(1, Logged("dumper breaks"));
	}

	[Fact]
	public void TrucksTurnOnTheirTurntable()
	{
		Run("load 3", "wait 1");
		// One second on the turntable leaves the yellow truck turned 18 degrees about y.
		Assert.Equal(Quaternion.Euler(0, 18, 0).ToString(), Get("yellow").transform.rotation.ToString());
	}
}
