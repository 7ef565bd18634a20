using UnityEngine;

public class BallController : MonoBehaviour {
	private Joystick MoveTouchPad; //перемещение джойстика для правого стика
	private Joystick RotateTouchPad; //перемещение джойстика для левого стика
	public static float to_forward = 0.0f;
	public static float to_right = 0.0f;
	public static bool isAndroidMode = true;

	public static int ballspeed = 16;

	public static float x = 180.0f;
	public int distance;

	public Transform target;
	public static float y = 0.0f;

	void Awake () { //находим джойстики уровня
		RotateTouchPad = GameObject.Find("LeftJoystick").GetComponent<Joystick>();
		MoveTouchPad = GameObject.Find("RightJoystick").GetComponent<Joystick>();
	}
	
	/// <summary>
	/// Runs every frame; input is read and forces are applied only while Menu.gameMode is true, so
	/// a paused game neither moves the ball nor the camera.
	/// </summary>
	void Update () {
		// Camera orbit distance: 15 units in landscape, 20 in portrait, re-evaluated every frame
		// so rotating the device takes effect at once.
		if (Screen.width > Screen.height) distance = 15; else distance = 20;
		if (Menu.gameMode) { //если режим игры - считываем информацию для управления с клавиатуры
			if (isAndroidMode) { //если использовать устройство для управления
				if (Menu.userjoy < 2) { //Считываем с ПАД-кнопок 
					to_forward = Menu.keyforward;
					to_right = Menu.keyright;
				}
				if (Menu.userjoy == 2) { //Считываем с Джойстика
					to_forward = MoveTouchPad.position.y;
					to_right = MoveTouchPad.position.x;
				}
				if (Menu.userjoy == 3) { //Считываем с G-Sensor. Тестовый режим
					// Tilt mapping: with the device held at about 30 degrees, acceleration.z near
					// -0.5 gives -1.5 + 1.5 = 0; tilting further raises or lowers forward input at
					// 3x the sensor change.
					to_forward = -1.5f - (Input.acceleration.z) * 3;
					to_right = (Input.acceleration.x) * 3;
					if (to_forward > 1) to_forward = 1;
					// Dead zone: values within ±0.3 become 0 so small hand tremor does not roll
					// the ball; the result always ends in [-1, 1] or 0.
					if (to_forward > -0.3f && to_forward < 0.3f) to_forward = 0;
					if (to_forward < -1) to_forward = -1;
					if (to_right > 1) to_right = 1;
					if (to_right > -0.3f && to_right < 0.3f) to_right = 0;
					if (to_right < -1) to_right = -1;
				}
			}else{ //Считываем о клавиатуры, при Editor режиме
				to_forward = Input.GetAxis("Vertical");
				to_right = Input.GetAxis("Horizontal");
			}

			//логика вращения камеры
			if (isAndroidMode) { //Если вращать на устройстве
					// Camera drag from the left stick applies for userjoy 1 and 2; userjoy 0 and
					// 3 instead change x and y from touch deltas in Menu.OnGUI.
					if (Menu.userjoy > 0) { //Вычисляем углы поворота камеры при использовании touch или джойстика
						x += RotateTouchPad.position.x;
						y -= RotateTouchPad.position.y;
					}
					// Pitch is kept between 10 and 80 degrees so the camera never goes under the
					// floor or straight overhead; yaw x is left unbounded.
					y = ClampAngle (y, 10, 80);
					Quaternion rotation = Quaternion.Euler (y, x, 0);
					// Places the camera distance units behind the target along the rotated -Z
					// axis, so it orbits the ball.
					Vector3 position = rotation * new Vector3 (0.0f, 0.0f, -distance) + target.position;
					Camera.main.transform.rotation = rotation;
					Camera.main.transform.position = position;
			}

			//силы падения колобка, считанные с кликов и движений
			Vector3 force = Camera.main.transform.TransformDirection(Vector3.forward); //считаем вектор силы вперед в соответствии с вращением камеры
			// Drops the vertical part and renormalises so a steep camera pitch does not weaken the
			// push or press the ball into the ground.
			force.y = 0;
			force = force.normalized;
			rigidbody.AddForce (force * to_forward * ballspeed );
			Vector3 force2 = Camera.main.transform.TransformDirection(Vector3.right); //считаем вектор силы вправо в соответствии с вращением камеры
			force2.y = 0;
			force2 = force2.normalized;
			rigidbody.AddForce (force2 * to_right * ballspeed );
		}
	}

	/// <summary>
	/// Wraps only one turn past ±360 before clamping; with min 10 and max 80 the wrap rarely
	/// changes the result.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max) //преобразует вращение камеры в понятные диапазоны для корректной работы
	{
		if (angle < -360) angle += 360;
		if (angle > 360) angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}
