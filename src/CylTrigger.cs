/*
 * Runs a lift: entering its trigger starts a countdown that turns three indicators red one per
 * second, then the lift travels up until its y reaches 111 or down until 82.03, flips direction
 * and resets the countdown. Its state is static, so Menu.Start resets it at level start.
 */
using UnityEngine;
using System.Collections;

public class CylTrigger : MonoBehaviour {
	public static bool motor = false;
	public static bool toup = true;
	public static bool waitact = true;
	public static int indicator = 0;
	
	public GameObject cyl;
	public GameObject ind1;
	public GameObject ind2;
	public GameObject ind3;
	
	void Awake () {
		cyl = GameObject.Find("Lift");
		ind1 = GameObject.Find("Ind1");		
		ind2 = GameObject.Find("Ind2");
		ind3 = GameObject.Find("Ind3");
	}
	
	bool IsWait(int sec) {
		if(waitact == true){
			StartCoroutine(WaitSec(sec));	
			return false;
		}
		return true;
	}
	
	IEnumerator WaitSec(int sec){
		indicator = 1;
		yield return new WaitForSeconds(1);
		indicator = 2;
		yield return new WaitForSeconds(1);
		indicator = 3;
		yield return new WaitForSeconds(1);
		waitact = false;
	}
	
	void Update () {
		if (indicator == 0 ) {
			ind1.transform.renderer.material.color = Color.white;
			ind2.transform.renderer.material.color = Color.white;
			ind3.transform.renderer.material.color = Color.white;
		}
		if (indicator >= 1) ind1.transform.renderer.material.color = Color.red;
		if (indicator >= 2) ind2.transform.renderer.material.color = Color.red;
		if (indicator >= 3) ind3.transform.renderer.material.color = Color.red;
		// Translate moves along local Z while the stop check reads world y; upward speed is twice
		// the downward speed.
		if (motor == true) if (IsWait(3)) {
			if (toup == true) {
				if (cyl.transform.position.y < 111){
					cyl.transform.Translate(new Vector3(0,0,1)*Time.deltaTime*2);
				}else{
					motor = false;
					toup = false;
					waitact = true;
					indicator = 0;
				}
			}else{
				if (cyl.transform.position.y > 82.03f){
					cyl.transform.Translate(new Vector3(0,0,-1)*Time.deltaTime);
				}else{
					motor = false;
					toup = true;
					waitact = true;
					indicator = 0;
				}
			}
		}
	}
	
	/// <summary>
	/// Any collider entering starts the lift, not only the player.
	/// </summary>
	void OnTriggerEnter(Collider other){
		motor = true;
	}
}
