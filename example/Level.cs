// The host's level builder: the game's scenes are not written, so this one plain layout stands for
// every level 0..26. From the start, forward (−Z for the camera's starting yaw of 180) rolls into
// Finish, back into Die, right (−X) into BarrelTrigger and left (+X) into LiftTrigger.
using UnityEngine;

public static class Level {
	public static void Build(int level) {
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<FreeLookFromUnifyWiki>();

		Menu menu = new GameObject("Menu").AddComponent<Menu>();
		menu.tx_up = new Texture();
		menu.tx_down = new Texture();
		menu.tx_left = new Texture();
		menu.tx_right = new Texture();
		menu.customSkin = new GUISkin();

		new GameObject("LeftJoystick").AddComponent<Joystick>().zone = new Rect(0, 0, 0.3f, 0.4f);
		new GameObject("RightJoystick").AddComponent<Joystick>().zone = new Rect(0.7f, 0, 0.3f, 0.4f);

		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();
		player.AddComponent<BallController>().target = player.transform;

		Trigger("Finish", new Vector3(0, 0, -10)).AddComponent<FinishTrigger>();
		Trigger("Die", new Vector3(0, 0, 10)).AddComponent<DieTrigger>();

		GameObject barrel = new GameObject("Barrel");
		barrel.transform.position = new Vector3(-10, 0, -5);
		barrel.AddComponent<Rigidbody>();
		Trigger("BarrelTrigger", new Vector3(-10, 0, 0)).AddComponent<BarrellTrigger>().barrell = barrel;

		Trigger("LiftTrigger", new Vector3(10, 0, 0)).AddComponent<CylTrigger>();
		GameObject lift = new GameObject("Lift");
		lift.transform.position = new Vector3(15, 82.03f, 0);
		lift.transform.rotation = Quaternion.Euler(-90, 0, 0); //локальная ось Z смотрит вверх
		foreach (string name in new[] { "Ind1", "Ind2", "Ind3" }) new GameObject(name).AddComponent<Renderer>();

		new GameObject("Wheel").AddComponent<KolesoControl>();
	}

	static GameObject Trigger(string name, Vector3 position) {
		GameObject trigger = new GameObject(name);
		trigger.transform.position = position;
		Collider box = trigger.AddComponent<Collider>();
		box.isTrigger = true;
		box.size = new Vector3(4, 4, 4);
		return trigger;
	}
}
