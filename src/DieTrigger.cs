/*
 * Restarts the current level and returns to the menu state when the player enters.
 */
using UnityEngine;

public class DieTrigger : MonoBehaviour {
	void OnTriggerEnter(Collider collision){
		if (collision.gameObject.tag == "Player") {
			Application.LoadLevel(Application.loadedLevel);
			Menu.gameMode = false;
		}
	}
}
