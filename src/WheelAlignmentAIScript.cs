using UnityEngine;
using System;






// This script is attached to all four wheels of every car
// Script synchronizes positon of the wheels and actual wheel colliders
// that are used to drive cars

// This script is used for cars that are driven by AI
[Serializable]
public class WheelAlignmentAIScript : MonoBehaviour {

	public WheelCollider CorrespondingCollider; // The WheelCollider that should be following the wheel graphic.
	//This code is only used to make graphical wheels spin, it does not drive the car
	public float RotationValue;						// Stored wheel values.


	private RaycastHit hit;
	private Vector3 ColliderCenterPoint;			// The center of the wheel, in local space.


	void FixedUpdate () {
        //Updated rotation value speedy if engine is working
        RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
        //position transform to the collider wheel
        transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(0, CorrespondingCollider.steerAngle + 90, RotationValue);
        

	}

	
}
