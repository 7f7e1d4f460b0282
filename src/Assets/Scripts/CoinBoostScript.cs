using UnityEngine;

[System.Serializable]
public class CoinBoostScript : MonoBehaviour {
    public TouchInputScript TouchInput;

    //Visible
    public float PreviousTimeVisible;
    public float VisibleDurationTime;

    public AudioSource CoinPickupAudioSource;
    public float AddValueWhenCoinPicked;

	// Use this for initialization
    //Don't show this sprite when just start the game
    public void Start()
    {
        GetComponent<Renderer>().enabled = false;
    }
	
	// Update is called once per frame
	public void Update () {
        
        //Animate rotation
        transform.Rotate(-Vector3.up * 70f * Time.deltaTime);

        //Once [VisibleDurationTime] has passed since it was last placed, show the sprite again
        if(!(Time.timeSinceLevelLoad - this.PreviousTimeVisible <= VisibleDurationTime))
        {
		    GetComponent<Renderer>().enabled = true;
            //Change position of a sprite by some waypoints forward
            int indexOfWaypointAfewStepsForward = CarScript.NextWaypointIndex + 5;
            // Wraps past the last waypoint: with 20 waypoints and next index 17, 17 + 5 = 22
            // becomes 2.
            if(indexOfWaypointAfewStepsForward > WaypointsScript.ListOfWaypoints.Count - 1)
                indexOfWaypointAfewStepsForward-=WaypointsScript.ListOfWaypoints.Count;
            transform.position = WaypointsScript.ListOfWaypoints[indexOfWaypointAfewStepsForward].position;

            //Save the timestamp
            PreviousTimeVisible = Time.timeSinceLevelLoad;
        }
	}

  public void OnTriggerEnter(Collider other){
    if(other.tag == "Player"){
      // Only a visible coin adds boost, so touching it again before it reappears does nothing.
      if( this.GetComponent<Renderer>().enabled == true ){
        if( this.CoinPickupAudioSource != null )
        if( PlayerPrefs.GetInt("SFX",1) != 0 )
        if( this.CoinPickupAudioSource.isPlaying == false )
            this.CoinPickupAudioSource.Play();
          
        TouchInput.BoostBarAmount += AddValueWhenCoinPicked;
        TouchInput.BoostLeft = true;
        // Caps the bar at 1.0.
        if( TouchInput.BoostBarAmount >= 1.0f )
		    TouchInput.BoostBarAmount = 1.0f;

      }
      // PreviousTimeVisible is not reset here, so the coin reappears VisibleDurationTime after it
      // was placed, not after pickup.
      GetComponent<Renderer>().enabled = false;
      
    }
  }
}
