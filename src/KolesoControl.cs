/*
 * Turns the object 0.1 degrees about its local Z axis every frame.
 */
using UnityEngine;

public class KolesoControl : MonoBehaviour {
	void Update () {
		transform.rotation = transform.rotation * Quaternion.Euler (new Vector3 (0, 0, 0.1f));
	}
}
