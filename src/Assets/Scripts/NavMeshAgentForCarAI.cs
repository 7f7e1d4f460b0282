using UnityEngine;

[System.Serializable]
public class NavMeshAgentForCarAI : MonoBehaviour
{
	public NavMeshAgentForCarAI()
	{
	}




	public NavMeshAgent NavMesh;
	
	
	public int TargetWaypointIndex;
	
	public float PreviousWaypointCrossedTimestamp;
	
	private int[] ArrayOfPoikkeamat;
	
	
	
	
	public int RandomPoikkeama;

	public int RandomPoikkeamaHorizontal;

	public int RandomPoikkeamaVertical;
	
	
	
	public int DefaultPoikkeamaHorizontal;

	public int DefaultPoikkeamaVertical;
	
	
	
	
	
	/// <summary>
	/// The float range is truncated in Start, giving 7, 8 or 9 (10 only on an exact max), in
	/// seconds between offset changes.
	/// </summary>
	public int RandomPoikkeamanVaihtovali;
	
	private float PreviousTimestamp;
	

	public CarAIScript CarAIScript;
	
	
	

	public LapTimeManagerScript LapTimeManager;

	public int WaypointCrossedIndexPrevious; 

	public int TroubleTimeLimit; // if some racer stays on some waypoint too long, something is wrong. This limit knows how long is too long, until bottle is left on the table...
	
	
	
	public virtual void Start () 
	{
		// Take poikkeama state values
		
		this.ArrayOfPoikkeamat = new int[3]; 
		
		// Lane offsets along a waypoint's forward axis. Grid slots 0 and 2 start at 3, slots 1 and
		// 3 at -3, and any other slot keeps 0.
		this.ArrayOfPoikkeamat[0] = -3;
		this.ArrayOfPoikkeamat[1] = 0;
		this.ArrayOfPoikkeamat[2] = 3;
		// Take poikkeama state values
		
		
		
		if(this.CarAIScript.PositionForCarAIInGrid == 0)
		{
			this.DefaultPoikkeamaHorizontal = this.ArrayOfPoikkeamat[2];

			this.RandomPoikkeamaHorizontal = this.DefaultPoikkeamaHorizontal;

			this.DefaultPoikkeamaVertical = this.ArrayOfPoikkeamat[1];
		}
		
		else if(this.CarAIScript.PositionForCarAIInGrid == 1)
		{
			this.DefaultPoikkeamaHorizontal = this.ArrayOfPoikkeamat[0];

			this.RandomPoikkeamaHorizontal = this.DefaultPoikkeamaHorizontal;

			this.DefaultPoikkeamaVertical = this.ArrayOfPoikkeamat[1];
		}
		
		else if(this.CarAIScript.PositionForCarAIInGrid == 2)
		{
			this.DefaultPoikkeamaHorizontal = this.ArrayOfPoikkeamat[2];

			this.RandomPoikkeamaHorizontal = this.DefaultPoikkeamaHorizontal;

			this.DefaultPoikkeamaVertical = this.ArrayOfPoikkeamat[2];
		}
		
		else if(this.CarAIScript.PositionForCarAIInGrid == 3)
		{
			this.DefaultPoikkeamaHorizontal = this.ArrayOfPoikkeamat[0];

			this.RandomPoikkeamaHorizontal = this.DefaultPoikkeamaHorizontal;

			this.DefaultPoikkeamaVertical = this.ArrayOfPoikkeamat[2];
		}
		
		
		
		
		
		
		
		
		
		// Random poikkeaman vaihtovali
		this.RandomPoikkeamanVaihtovali = (int)UnityEngine.Random.Range(7f, 10f);
		// Random poikkeaman vaihtovali
		
		
		
		
		
		
		
		this.TargetWaypointIndex = 0; // locate first waypoint
		


		// This overrides any value set in the inspector.
		this.TroubleTimeLimit = 4; // if no waypoints crossed in this time, something has turned wrong ( bottle under table )
		
		// The first trouble deadline counts from this timestamp. With a duration of 3 and a limit
		// of 4, the earliest rescue comes 7 s after level load.
		this.PreviousWaypointCrossedTimestamp = this.LapTimeManager.StartingLightsAreOnDuration; // when last time some waypoint crossed // this value is same with this.LapTimeManagerScript.StartingLightsAreOnDuration
		
		// -1 matches no list index, so the first crossing always resets the timer.
		this.WaypointCrossedIndexPrevious = -1;
		
	}
	
	public virtual void FixedUpdate () 
	{
		
		// Nothing steers while the lights are on, so the check below always passes.
		if(this.LapTimeManager.StartingLightsAreOn) return;
		
		if(!this.LapTimeManager.StartingLightsAreOn)
				if(Time.timeSinceLevelLoad - this.PreviousWaypointCrossedTimestamp > this.TroubleTimeLimit) // if some CarAI has trouble
				{																							   // and waypoint check gives no results:
				
					// Rescue jump: with 10 waypoints and NextWaypointIndex 9, the agent is moved
					// to waypoint 0 and then aimed at waypoint 1, so the index always wraps inside
					// the list.
					this.NavMesh.transform.position = WaypointsScript.ListOfWaypoints[(this.CarAIScript.NextWaypointIndex + 1) % WaypointsScript.ListOfWaypoints.Count].position;
				
				
				
					this.NavMesh.destination = WaypointsScript.ListOfWaypoints[(this.CarAIScript.NextWaypointIndex + 2) % WaypointsScript.ListOfWaypoints.Count].position +
					                           WaypointsScript.ListOfWaypoints[(this.CarAIScript.NextWaypointIndex + 2) % WaypointsScript.ListOfWaypoints.Count].forward * this.RandomPoikkeamaHorizontal;


					this.CarAIScript.CarAIIsInTrouble = true;


					// Restarting the trouble window here is what stops the teleport from repeating
					// on every FixedUpdate until a waypoint is crossed.
					this.PreviousWaypointCrossedTimestamp = Time.timeSinceLevelLoad; // This must be kept on!
				
				}
				
				// Another random variable
				else if(Time.timeSinceLevelLoad - this.PreviousTimestamp > this.RandomPoikkeamanVaihtovali)
				{
						// From either side (-3 or 3) the offset always returns to the centre 0.
						// From the centre each of the three values is equally likely, so it can
						// stay at 0 but never jumps straight from -3 to 3.
						if(this.RandomPoikkeamaHorizontal == this.ArrayOfPoikkeamat[0])
						{
							this.RandomPoikkeamaHorizontal = this.ArrayOfPoikkeamat[1];
						}
			
						else if(this.RandomPoikkeamaHorizontal == this.ArrayOfPoikkeamat[1])
						{
							this.RandomPoikkeamaHorizontal = this.ArrayOfPoikkeamat[UnityEngine.Random.Range(0, this.ArrayOfPoikkeamat.Length)];
						}
			
						else if(this.RandomPoikkeamaHorizontal == this.ArrayOfPoikkeamat[2])
						{
							this.RandomPoikkeamaHorizontal = this.ArrayOfPoikkeamat[1];
						}
			
						this.NavMesh.destination = WaypointsScript.ListOfWaypoints[this.TargetWaypointIndex].position + WaypointsScript.ListOfWaypoints[this.TargetWaypointIndex].forward * this.RandomPoikkeamaHorizontal;
					
						this.PreviousTimestamp = Time.timeSinceLevelLoad;
				}
				else 
					
					this.NavMesh.destination = WaypointsScript.ListOfWaypoints[this.TargetWaypointIndex].position + WaypointsScript.ListOfWaypoints[this.TargetWaypointIndex].forward * this.RandomPoikkeamaHorizontal;
	}
	

	
	public virtual void OnTriggerEnter(Collider other) 
	{

			// tarkistaa, mille wayspoint panttiviivalle ensin tullaan sisään, ja on asetettu kartalle
			Transform g = other.gameObject.transform;
			
			// IndexOf returns -1 for any collider that is not a registered waypoint.
			int i = WaypointsScript.ListOfWaypoints.IndexOf(g);
			
			if(i != -1) // i == -1 ei sitten OLE WaypointsScript.ListOfWaypoints:issa, eli asetettu tämän pelikentän waypointiksi
			
			{ 
				// After the last waypoint, the target wraps back to 0.
				this.TargetWaypointIndex = i + 1;
			
				if(this.TargetWaypointIndex == WaypointsScript.ListOfWaypoints.Count) this.TargetWaypointIndex = 0;
			
				// Re-entering the waypoint crossed last does not extend the deadline, so a car
				// shuffling over one trigger still gets rescued.
				if(this.WaypointCrossedIndexPrevious != i && !this.LapTimeManager.StartingLightsAreOn)
				   this.PreviousWaypointCrossedTimestamp = Time.timeSinceLevelLoad; // this marks doom-time...

				this.WaypointCrossedIndexPrevious = i; // Update previous target index, to prevent stupid looongg timestamp adjustments
				
			
			}
		
	}




		public virtual void Main()
		{
		}
}
