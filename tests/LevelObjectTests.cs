/*
 * Plays the objects Level.Build lays out: finish and die triggers, the barrel push, the lift
 * countdown, the wheel and the free-look camera, reading results back through GameObject.Find.
 */
using UnityEngine;
using Xunit;

public class LevelObjectTests {
	// Resumes play and sets the ball rolling at this velocity for 60 frames.
	static void Roll(Vector3 velocity) {
		// Engine.Physics has no drag, so the ball keeps this velocity and must cover 8 units (a
		// trigger 10 away less half its 4-unit box) within the 60 frames.
		Play.Click("Resume Game");
		GameObject.Find("Player").rigidbody.velocity = velocity;
		Play.Frames(60);
	}

	static Color ColorOf(string name) => GameObject.Find(name).renderer.material.color;

	[Fact]
	public void FinishLoadsTheNextLevelAndSavesIt() {
		Play.Begin(3);
		PlayerPrefs.SetInt("MAXLevel", 9);
		Roll(new Vector3(0, 0, -10));
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(4, PlayerPrefs.GetInt("Level", 0));
		Assert.Equal(9, PlayerPrefs.GetInt("MAXLevel", 0));
		// The level shown is the index plus one, so index 4 reads Level: 5; MAXLevel keeps 9,
		// which is above the level reached.
		Assert.True(Play.Drawn("Level: 5"));

		// Index 26 is the last of 0..26, so finishing it wraps to 0.
		Play.Begin(26);
		Roll(new Vector3(0, 0, -10));
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("Level", 1));
		Assert.Equal(26, PlayerPrefs.GetInt("MAXLevel", 0));
	}

	[Fact]
	public void DieReloadsTheLevelWithTheMenu() {
		Play.Begin(3);
		Roll(new Vector3(0, 0, 10));
		Assert.Equal(3, Application.loadedLevel);
		Assert.False(Menu.gameMode);
		Assert.True(Play.Drawn("Start Game"));
		// Level.Build never places Player, so after Engine.Load rebuilds the level it stands at
		// zero.
		Assert.Equal(Vector3.zero, Play.Find("Player").position);
	}

	[Fact]
	public void BarrelTriggerPushesTheBarrelForThePlayerOnly() {
		Play.Begin();
		Roll(new Vector3(-10, 0, 0));
		Play.Toward(Vector3.right, GameObject.Find("Barrel").rigidbody.velocity);

		Play.Begin();
		GameObject.Find("Player").tag = "Untagged";
		Roll(new Vector3(-10, 0, 0));
		Assert.Equal(Vector3.zero, GameObject.Find("Barrel").rigidbody.velocity);
	}

	[Fact]
	public void LiftCountsDownThenRisesAndComesBackDown() {
		Play.Begin();
		Play.Click("Resume Game");
		Transform player = Play.Find("Player"), lift = Play.Find("Lift");
		player.position = new Vector3(10, 0, 0);
		Play.Frames(2);
		Assert.Equal((Color.red, Color.white), (ColorOf("Ind1"), ColorOf("Ind2")));
		Play.Frames(53);
		Assert.Equal((Color.red, Color.white), (ColorOf("Ind2"), ColorOf("Ind3")));
		Play.Frames(50);
		Assert.Equal(Color.red, ColorOf("Ind3"));
		Assert.Equal(82.03f, lift.position.y);
		Play.Frames(800);
		Assert.InRange(lift.position.y, 111, 111.1f);
		Assert.Equal(Color.white, ColorOf("Ind1"));

		// One frame off the trigger lets Engine.Physics drop it from the collider's inside list,
		// so coming back is a new entry and OnTriggerEnter fires again.
		player.position = Vector3.zero;
		Play.Frames(1);
		player.position = new Vector3(10, 0, 0);
		Play.Frames(1700);
		Assert.InRange(lift.position.y, 82, 82.03f);
	}

	[Fact]
	public void WheelTurnsATenthOfADegreeAFrame() {
		Play.Begin();
		Transform wheel = Play.Find("Wheel");
		Quaternion start = wheel.rotation;
		// 900 frames at 0.1° make 90°, so the wheel's right must end where its up began.
		Play.Frames(900);
		Play.Toward(start * Vector3.up, wheel.rotation * Vector3.right);
	}

	[Fact]
	public void FreeLookTurnsWithTheMouseAndMovesWithTheKeys() {
		Play.Begin();
		Transform view = Camera.main.transform;
		Input.axes["Mouse X"] = 6;
		Play.Frames(1);
		// Each axis is zeroed after its frame, so every check sees one step only.
		Input.axes["Mouse X"] = 0;
		Play.Toward(Vector3.right, view.forward);
		Input.axes["Vertical"] = 1;
		Play.Frames(1);
		Assert.Equal(15, view.position.x, 3);
		Input.axes["Vertical"] = 0;
		Input.axes["Mouse Y"] = 10;
		Play.Frames(1);
		Assert.Equal(90, Camera.main.gameObject.GetComponent<FreeLookFromUnifyWiki>().rotationY);
		Play.Toward(Vector3.up, view.forward);
	}
}
