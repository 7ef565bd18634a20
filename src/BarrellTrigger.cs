/*
 * Pushes the linked barrel along world X when a Player-tagged collider enters.
 */
using UnityEngine;

public class BarrellTrigger : MonoBehaviour {
	public GameObject barrell;
	void OnTriggerEnter(Collider collision){
		if (collision.gameObject.tag == "Player") barrell.rigidbody.AddForce(new Vector3(100, 0, 0)*500);
	}
}
