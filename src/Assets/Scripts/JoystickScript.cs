/*
 * Turns touches on an Android on-screen joystick into smoothed gas and steering values, stored in
 * public fields. On each physics step it checks every touch against the joystick texture and the
 * fire button. It takes distance and angle from the touch offset, eases gasRatio and steerRatio
 * toward targets, and lets them fall off when the joystick is not held.
 */
using UnityEngine;

[System.Serializable]
public class JoystickScript : MonoBehaviour {

  //Joystick button
  float joystickButtonWidthHalf;
  float joystickButtonHeightHalf;
  
  public float leftRatio;
  public float rightRatio;
  
  public float steerRatio;
  public float gasRatio;

  public GUITexture buttonFire;
  public bool joystickButtonPressed;
  public bool fireButtonPressed;
  
  public bool gameStarted;
	// Use this for initialization
	public void Start () {
		// The half sizes serve both as the offset subtracted from touch positions and as the
		// radius used to normalise distance.
		joystickButtonWidthHalf = this.guiTexture.pixelInset.width / 2;
		joystickButtonHeightHalf = this.guiTexture.pixelInset.height / 2;
	}
	
	public void FixedUpdate () {
	  if( Application.platform == RuntimePlatform.Android ){
	    // Both flags are cleared every step, so they reflect only the touches present now.
	    joystickButtonPressed = false;
	    fireButtonPressed = false;
	    
	    float touchPosX = 0;
	    float touchPosY = 0;
	    float distFromCenter = 0;
	    
	    
	    foreach(Touch touchLoop in Input.touches){
	      if( this.guiTexture.HitTest( touchLoop.position ) ){
	        gameStarted = true;
	        joystickButtonPressed = true;
	        touchPosX = touchLoop.position.x - joystickButtonWidthHalf;
	        touchPosY = touchLoop.position.y - joystickButtonHeightHalf;
	        distFromCenter = Mathf.Sqrt( touchPosX*touchPosX + touchPosY*touchPosY );
	        // The distance is clamped to at least 0.01 because the Asin below divides by it.
	        if( distFromCenter < 0.01f )
	          distFromCenter = 0.01f;
	      }
	      
	      if( buttonFire.guiTexture.HitTest( touchLoop.position ) ){
	        fireButtonPressed = true;
	      }
	    }
	    
	    if( joystickButtonPressed ){
	      // The target is the normalised distance to the fourth power: half the radius gives
	      // 0.0625 and the full radius gives 1.
	      float normGas = distFromCenter / joystickButtonWidthHalf;
	      gasRatio = Mathf.Lerp( gasRatio, normGas*normGas*normGas*normGas, 1 * Time.deltaTime );
	      
	      // x/distance lies in [−1,1], so the angle is between −π/2 and π/2 and normAngle between
	      // −1 and 1. Straight up or down gives 0; fully sideways gives ±1.
	      float angle = Mathf.Asin( touchPosX / distFromCenter );
	      float normAngle = angle / (Mathf.PI / 2);
	      
	      steerRatio = Mathf.Lerp( steerRatio, normAngle, 4 * Time.deltaTime );
	    }
	    else if( !joystickButtonPressed ){
	      gasRatio = 0.0f;
	      steerRatio = Mathf.Lerp( steerRatio, 0, 20 * Time.deltaTime );
	    }
	    
	    if( Input.touchCount == 0 ){
	      gasRatio = 0;
	      steerRatio = Mathf.Lerp( steerRatio, 0, 20 * Time.deltaTime );
	    }
	    
	   }
	}
}
