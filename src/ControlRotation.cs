/*
 * Each frame this spins the object about its local forward axis.
 */
using UnityEngine;

public class ControlRotation : MonoBehaviour {

	public int speed = 5;

	void Start () {

	}
	
	void Update () {
		transform.Rotate(Vector3.forward * Time.deltaTime * speed);
	}
}
