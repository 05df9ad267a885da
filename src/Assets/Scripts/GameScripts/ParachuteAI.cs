/*
 * Turns on gravity for the attached rigidbody when Parachute is called.
 */
using UnityEngine;

public class ParachuteAI : MonoBehaviour
{
	private Rigidbody thisObject;
	public void Parachute() {
		gameObject.GetComponent<Rigidbody> ();
		rigidbody.useGravity = true;
	}


}
