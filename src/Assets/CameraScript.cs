using UnityEngine;

[System.Serializable]
public class CameraScript : MonoBehaviour {
	public Transform target;
	public float heightDamping; // sileyttäminen
	public float rotationDamping; // sileyttäminen
	public float distance;
	public float height;
	public float aboveHead;
	public bool apu = false;
		
		public float WantedRotationEulerAngleZ;
		public float CurrentRotationEulerAngleZ;
		public float RotationChangeSpeed;
		
		
	/// <summary>
	/// Start overwrites any values set in the Inspector, so tune these numbers here rather than on
	/// the component.
	/// </summary>
	public void  Start (){
		heightDamping = 3;
		rotationDamping = 2;
		height = 2.3f;
		distance = 6.5f;
		aboveHead = 0.8f;
	}
	
	public void  LateUpdate (){
	    if (!target)
	        	return;
	 
		// LerpAngle takes the short way across 0/360, so going from 350 to 10 is a 20 degree turn,
		// not 340.
		float wantedRotationAngle = target.eulerAngles.y;
 		float wantedHeight = target.position.y + height;
 
 		float currentRotationAngle = transform.eulerAngles.y; 
 		float currentHeight = transform.position.y;
 
		// Damp the rotation around the y-axis
 		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle,wantedRotationAngle, rotationDamping*Time.deltaTime);
 		
 		// Damp the height
 		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping*Time.deltaTime);
 
 		// Convert the angle into a rotation
 		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
 			
 		// Set the position of the camera on the x-z plane to:
 		// distance meters behind the target
 		transform.position = target.position;
 		transform.position -= currentRotation * Vector3.forward * distance;
		// Only the height is damped; x and z snap straight to the point behind the target.
		transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);
 		// Always look at the target
 		transform.LookAt(target.position+new Vector3(0, aboveHead,0));
 
}
}
