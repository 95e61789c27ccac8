using UnityEngine;
using Xunit;

public class SteeringTests : Play
{
	static CarController Car { get { return Get<CarController>("KartA01"); } }

	[Fact]
	public void ArrowKeyAndDragTurnTheWheelAndReleaseCentresIt()
	{
		Run("load 2", "key RightArrow 0.5", "wait 0.1");
		Assert.Equal(240 / 18f, Car.steer, 3);
		Assert.Equal(Car.steer, Get<WheelCollider>("wheel0").steerAngle);
		Assert.Equal(Car.steer, Get<WheelCollider>("wheel1").steerAngle);
		Assert.Equal(240, GUI.drawnAngle);
		Assert.Equal("steering", GUI.drawnTexture.name);
		// The wheel's centre is at (95, 185): a drag from its top to 25 degrees right of it turns 65.
		Run("load 2", "touch 95 260", "move 170 220", "wait 0.1");
		Assert.Equal(65 / 18f, Car.steer, 3);
		Run("lift", "wait 0.1");
		Assert.Equal(0, Car.steer);
		// A finger that presses the gas pad and slides on it leaves the wheel alone.
		Run("load 2", "touch GasPad", "move 650 150", "wait 0.1");
		Assert.Equal(0, Car.steer);
	}

	[Fact]
	public void TheWheelStopsAt270()
	{
		Run("load 2", "key LeftArrow 1");
		Assert.Equal(-270, GUI.drawnAngle);
		Run("touch 95 260", "move 170 220", "wait 0.1");
		Assert.Equal(-270 / 18f + 65 / 18f, Car.steer, 3);
	}

	[Fact]
	public void TiltSteersAndHidesTheWheel()
	{
		Run("pref isSensorOn 1", "load 2", "tilt 0.2");
		Assert.Equal(10, Car.steer, 3);
		Assert.Null(GUI.drawnTexture);
		Run("tilt 0.05", "wait 0.5");
		Assert.Equal(0, Car.steer);
	}
}
