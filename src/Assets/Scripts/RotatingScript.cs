/*
 * Spins the object about its local up axis at 60 degrees per second.
 */
using UnityEngine;

[System.Serializable()]
public class RotatingScript : MonoBehaviour {
	
	public void Update(){
		transform.Rotate(-Vector3.up * 60f * Time.deltaTime);
	}
}
