/*
 * Runs the ball and camera through touch arrows, joysticks, tilt, keyboard axes and the pause
 * menu, checking the player's velocity direction or BallController's static values. Each test
 * starts with Play.Resume, sets input through the stub's Input fields or Play.Touch, and advances
 * with Play.Frames.
 */
using System;
using UnityEngine;
using Xunit;

// The camera starts at yaw 180: the ball's forward is −Z and its right −X.
public class BallControlTests {
	static Vector3 Velocity() => GameObject.Find("Player").rigidbody.velocity;

	// A drag of 10 px a frame outside the arrows turns the camera 0.15° a pixel.
	static void DragTurnsTheCamera(float y) {
		Play.Touch(100, y, 10, 0);
		Play.Frames(10);
		// Ten frames of 10 px make 100 px, which at 0.15° a pixel adds 15 to the starting 180,
		// hence 195.
		Assert.Equal(195, BallController.x, 3);
	}

	[Fact]
	public void TouchArrowsRollTheBallAndADragTurnsTheCamera() {
		Play.Resume(0);
		Play.Touch(Play.menu.joy_up.center.x, Play.menu.joy_up.center.y);
		Play.Frames(10);
		Play.Toward(new Vector3(0, 0, -1), Velocity());
		Input.touches.Clear();
		DragTurnsTheCamera(100);
	}

	[Fact]
	public void ArrowsRollTheBallAndTheLeftJoystickTurnsTheCamera() {
		Play.Resume(1);
		Play.Touch(Play.menu.joy_left.center.x, Play.menu.joy_left.center.y);
		Play.Frames(10);
		// With the ball's right being −X at yaw 180, the left arrow rolls it toward +X.
		Play.Toward(new Vector3(1, 0, 0), Velocity());
		Input.touches.Clear();
		Play.Touch(Screen.width * 0.25f, Screen.height * 0.8f);
		Play.Frames(3);
		Assert.Equal(182, BallController.x, 3);
	}

	[Fact]
	public void RightJoystickRollsTheBall() {
		Play.Resume(2);
		// 0.85 of the width is the centre line of the right joystick's zone as Level builds it
		// (0.7 + 0.3 / 2), so Joystick reads no sideways deflection and the roll must be straight
		// along −Z.
		Play.Touch(Screen.width * 0.85f, Screen.height * 0.61f);
		Play.Frames(10);
		Play.Toward(new Vector3(0, 0, -1), Velocity());
	}

	[Fact]
	public void TiltRollsTheBallAndADragTurnsTheCamera() {
		Play.Resume(3);
		Input.acceleration = new Vector3(0.5f, 0, -1);
		Play.Frames(10);
		Play.Toward(new Vector3(-0.707f, 0, -0.707f), Velocity());
		DragTurnsTheCamera(400);
	}

	[Fact]
	public void TiltHasADeadZoneAndABound() {
		Play.Resume(3);
		// Each reading lasts one frame: a small one must give zero on both, a middle one 0.6 on
		// both, and a large one is held at −1 on both.
		Input.acceleration = new Vector3(0.05f, 0, -0.45f);
		Play.Frames(1);
		Assert.Equal((0f, 0f), (BallController.to_forward, BallController.to_right));
		Input.acceleration = new Vector3(0.2f, 0, -0.7f);
		Play.Frames(1);
		Assert.Equal(0.6f, BallController.to_forward, 3);
		Assert.Equal(0.6f, BallController.to_right, 3);
		Input.acceleration = new Vector3(-1, 0, 0.5f);
		Play.Frames(1);
		Assert.Equal((-1f, -1f), (BallController.to_forward, BallController.to_right));
	}

	[Fact]
	public void KeyboardAxesRollTheBallInTheEditor() {
		Play.Resume();
		BallController.isAndroidMode = false;
		Input.axes["Horizontal"] = 1;
		Play.Frames(10);
		Play.Toward(Vector3.right, Velocity());
	}

	[Fact]
	public void CameraOrbitsTheBallWithinThePitchBoundsAndRestsInTheMenu() {
		Play.Resume();
		Transform view = Camera.main.transform, player = Play.Find("Player");
		Play.Frames(1);
		Assert.Equal(10, BallController.y);
		Assert.Equal(15, (view.position - player.position).magnitude, 3);
		// In one step the value 200 is held at 80, and the asserted distance grows from 15 to 20
		// as the screen turns portrait, the height over the ball being 20·sin 80° on that sphere.
		BallController.y = 200;
		Screen.width = 300;
		Screen.height = 600;
		Play.Frames(1);
		Assert.Equal(80, BallController.y);
		Assert.Equal(20, (view.position - player.position).magnitude, 3);
		Assert.Equal(20 * Math.Sin(80 * Math.PI / 180), view.position.y - player.position.y, 3);

		// After Escape the time scale is 0 (see MenuTests), so Engine.Frame's deltaTime is 0 and
		// neither the camera nor the ball may move despite tilt, touch and a new value.
		Input.keysDown.Add(KeyCode.Escape);
		Play.Frames(1);
		Vector3 seen = view.position;
		BallController.y = 40;
		Input.acceleration = new Vector3(0, 0, -1);
		Play.Touch(Play.menu.joy_up.center.x, Play.menu.joy_up.center.y);
		Play.Frames(5);
		Assert.Equal(seen, view.position);
		Assert.Equal(Vector3.zero, Velocity());
	}
}
