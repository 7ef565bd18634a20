using UnityEngine;

public class FreeLookFromUnifyWiki : MonoBehaviour {
	 
 // These variables are for adjusting the movement speed in the game editor.
 public float lookSpeed			= 15.0f;
 public float moveSpeed			= 15.0f;
 public float rotationX;
 public float rotationY;
	void Update () {
		rotationX += Input.GetAxis("Mouse X") * lookSpeed;
		rotationY += Input.GetAxis("Mouse Y") * lookSpeed;
		
		// Clamping the look value so you can not do a total 360 spin.
		rotationY = Mathf.Clamp(rotationY, -90, 90);
		
		// Applying the rotation values to the gameObject.
		transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
		// Yaw is applied around world up first, then pitch around the new local left axis, so the
		// view does not roll.
		transform.localRotation = transform.localRotation * Quaternion.AngleAxis(rotationY, Vector3.left);

		// Moves moveSpeed units per frame at full axis input, so speed depends on frame rate.
		transform.position += transform.forward * moveSpeed * Input.GetAxis("Vertical");
		transform.position += transform.right * moveSpeed * Input.GetAxis("Horizontal");

	}
}
