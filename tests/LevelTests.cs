/*
 * Checks how level 2's pickups and contacts end a level, using the same command strings as the
 * other tests. "enter" and "leave" are trigger contacts, "hit" and "part" are collisions, and
 * "place" moves an object. Completing a level writes the saved LevelNumber, CurrentLevel,
 * LevelOpen and Cash. The same file covers failures, the parking finish, the score, slow motion,
 * skid marks and the spinning props.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void CoinUnlocksTheNextLevelAndTheNextContactCompletesIt()
	{
		// Taking coin1 removes it and sets LevelNumber to 2 at once; the level is only completed
		// by the next contact.
		Run("pref CurrentLevel 1", "load 2", "wait 0.1", "enter KartA01 coin1/coin");
		Assert.Null(Get("coin1/coin"));
		Assert.Equal(2, Pref("LevelNumber"));
		Run("hit KartA01 ground");
		Assert.True(Active("success"));
		Assert.Equal(2, Pref("CurrentLevel"));
		Assert.Equal(2, Pref("LevelOpen"));
		Assert.Equal("LevelComplete", Get<AudioSource>("MainCamera").lastPlayed.name);
		Run("wait 1");
		Assert.Equal(0, Time.timeScale);
	}

	/// <summary>
	/// Each row gives the level, the coins it needs, and the LevelNumber expected afterwards. Level
	/// 3 needs three coins and unlocks 4; level 6 needs one and leaves LevelNumber at 0.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 2)]
	[InlineData(2, 1, 3)]
	[InlineData(3, 3, 4)]
	[InlineData(4, 3, 5)]
	[InlineData(5, 4, 6)]
	[InlineData(6, 1, 0)]
	public void EachLevelNeedsItsCoins(int level, int coins, int unlocked)
	{
		// Level 6 shows no coins; it takes one of a hidden group.
		string coin = "enter KartA01 coin" + System.Math.Min(level, 5) + "/coin";
		Run("pref CurrentLevel " + level, "load 2", "wait 0.1");
		// One coin short of the count, a ground hit must not succeed; the last coin makes the next
		// hit succeed.
		for (int i = 1; i < coins; i++)
			Run(coin);
		Run("hit KartA01 ground");
		Assert.False(Active("success"));
		Run(coin, "hit KartA01 ground");
		Assert.True(Active("success"));
		Assert.Equal(unlocked, Pref("LevelNumber"));
		// CurrentLevel moves to the next level but stays at 6 after level 6, while LevelOpen is
		// always level + 1. Cash is (level - 1) * 1000; for example, level 4 gives 3000.
		Assert.Equal(level < 6 ? level + 1 : 6, Pref("CurrentLevel"));
		Assert.Equal(level + 1, Pref("LevelOpen"));
		Assert.Equal((level - 1) * 1000, Pref("Cash"));
	}

	[Fact]
	public void TheUnlockedLevelOnlyRises()
	{
		// With LevelNumber already 5, neither the coin nor Done1 brings it down to 2.
		Run("pref LevelNumber 5", "pref CurrentLevel 1", "load 2", "wait 0.1", "enter KartA01 coin1/coin");
		Assert.Equal(5, Pref("LevelNumber"));
		Run("load 2", "wait 0.1", "hit Done1 KartA01");
		Assert.True(Active("success"));
		Assert.Equal(5, Pref("LevelNumber"));
	}

	[Fact]
	public void DialogButtonsShowPanelsAndLoadScenes()
	{
		Run("load 2", "call MainCamera Dia_GameOver");
		Assert.True(Active("gameover") && Active("allBG"));
		Assert.False(Active("GasPad") || Active("BreakPad") || Active("GearPad"));
		Run("call MainCamera Btn_Restart");
		// The count covers the first load, so the restart makes it 2 and Btn_Next makes it 3.
		Assert.Equal(2, Logged("scene 2"));
		Assert.False(GameDialogs.gameinads);
		Run("call MainCamera Btn_Next");
		Assert.Equal(3, Logged("scene 2"));
		Run("call MainCamera Btn_Main");
		Assert.Equal(0, Application.loadedLevel);
		// gameinads is static and outlives the test, so it is put back to true at the end.
		GameDialogs.gameinads = true;
	}

	[Fact]
	public void ConeFailsOnceBarrierFreezesAndFinishUnlocks()
	{
		// Two cone hits give one failure and one ad request and leave time running. Hitting Stop1
		// fails the level and freezes time.
		Run("load 2", "wait 0.1", "hit Cone KartA01", "hit Cone KartA01");
		Assert.True(Active("failed"));
		Assert.Equal(1, Logged("AdNetworkID_Android.ShowChartboostAd Default"));
		Assert.Equal(1, Time.timeScale);
		Run("load 2", "wait 0.1", "hit Stop1 KartA01");
		Assert.True(Active("failed"));
		Assert.Equal(0, Time.timeScale);
		Run("load 2", "wait 0.1", "hit Done1 KartA01");
		Assert.Equal(2, Pref("LevelNumber"));
		Assert.True(Active("success"));
	}

	[Fact]
	public void ConeIgnoresWhatIsNotACar()
	{
		Run("load 2", "wait 0.1", "hit Cone ground");
		Assert.False(Active("failed"));
	}

	[Fact]
	public void FinalParkingSnapsAndHoldsTheCarThenSucceeds()
	{
		// Placed at y -995, the kart snaps to the spot's x and z but keeps its own y. It is then
		// held kinematic with a brake of 1350, and success comes between 1.9 and 2.1 s later.
		Run("load 2", "wait 0.1", "place KartA01 -500 -995 -500", "wait 0.1");
		Transform car = Get("KartA01").transform, spot = Get("parkingRef").transform;
		Assert.Equal(new Vector3(spot.position.x, -995, spot.position.z), car.position);
		Assert.Equal(spot.rotation, car.rotation);
		Assert.True(Active("parking"));
		Assert.True(car.rigidbody.isKinematic);
		Assert.Equal(1350, Get<WheelCollider>("wheel2").brakeTorque, 3);
		Assert.False(Get<Rotation>("KartA01").enabled);
		Run("wait 1.8");
		Assert.False(Active("success"));
		Run("wait 0.2");
		Assert.True(Active("success"));
	}

	[Fact]
	public void ParkingSpotScoresOnceAndFireworksGoOffAtTheContact()
	{
		// A second enter without a leave adds no score.
		Run("load 2", "wait 0.1", "enter KartA01 parking1", "enter KartA01 parking1");
		Assert.Equal("100", Get<TextMesh>("txtScore").text);
		Assert.Equal("coin sound", Get<AudioSource>("KartA01").lastPlayed.name);
		Run("hit KartA01 parking1");
		// The fireworks appear at the midpoint of the kart's and the spot's positions.
		Vector3 contact = (Get("KartA01").transform.position + Get("parking1").transform.position) * 0.5f;
		Assert.Equal(contact, Get("fireworks(Clone)").transform.position);
		Run("wait 0.5");
		Assert.False(Active("parking1"));
		// After a leave, entering again scores another 100. The arrow must point along the unit
		// vector towards the target, compared to one decimal.
		Run("leave KartA01 parking1", "enter KartA01 parking1");
		Assert.Equal("200", Get<TextMesh>("txtScore").text);
		Transform arrow = Get("DirectionalArrow").transform;
		Vector3 toTarget = Get("target").transform.position - arrow.position;
		Assert.Equal((toTarget * (1 / toTarget.magnitude)).ToString(), arrow.forward.ToString());
	}

	[Fact]
	public void SlowMotionSwingsTheFollowPointThenSnapsBack()
	{
		// The follow point is turned one second into slow motion, then back to identity with
		// timeScale 1 by five seconds.
		Run("load 2", "wait 0.1", "enter KartA01 timeslow", "wait 1");
		Assert.NotEqual(Quaternion.identity, Get("follow").transform.localRotation);
		Run("wait 4");
		Assert.Equal(Quaternion.identity, Get("follow").transform.localRotation);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SkidMarksShowForTwoSecondsOrOnSideSlip()
	{
		// Called directly, ShowSkidMarks keeps the marks for between 1.9 and 2.1 s.
		Run("load 2", "call wheel0 ShowSkidMarks", "wait 1.9");
		Assert.True(Active("skidobjects") && Active("SkidSmokes"));
		Run("wait 0.2");
		Assert.False(Active("skidobjects") || Active("SkidSmokes"));
		WheelCollider wheel = Get<WheelCollider>("wheel0");
		// A sideways slip of 0.81 shows the marks and plays the wheel's audio. A forward slip of
		// 0.86 keeps them and 0.84 hides them.
		wheel.groundHit.sidewaysSlip = 0.81f;
		Run("wait 0.1");
		Assert.True(Active("skidobjects") && Active("SkidSmokes"));
		Assert.True(Get<AudioSource>("wheel0").isPlaying);
		// A new WheelHit also puts sidewaysSlip back to 0, so only the forward slip counts here.
		wheel.groundHit = new WheelHit { forwardSlip = 0.86f };
		Run("wait 0.1");
		Assert.True(Active("skidobjects"));
		wheel.groundHit.forwardSlip = 0.84f;
		Run("wait 0.1");
		Assert.False(Active("skidobjects"));
		Assert.False(Get<AudioSource>("wheel0").isPlaying);
	}

	[Fact]
	public void CoinsSpinAndTheDeletedConeRises()
	{
		Run("load 2", "wait 1");
		Assert.NotEqual(Quaternion.identity, Get("coin1/coin").transform.rotation);
		// After one second DelItSelf is expected at y -994, to two decimals.
		Assert.Equal(-1000 + 6f, Get("DelItSelf").transform.position.y, 2);
	}
}
