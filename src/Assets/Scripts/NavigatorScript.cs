/*
 * Steers a NavMeshAgent toward the next transform in the static WaypointsScript.ListOfWaypoints
 * loop, offset along that waypoint's forward axis by -3, 0 or 3 units. OnTriggerEnter advances the
 * target when this object enters a listed waypoint, wrapping after the last one; FixedUpdate
 * resets the destination every physics step and re-rolls the offset once the randomly chosen
 * interval has passed.
 */
using UnityEngine;
 

[System.Serializable]
public class NavigatorScript : MonoBehaviour
{
	public NavigatorScript()
	{
	}




	
	
	public NavMeshAgent NavMesh;
	

	public int TargetWaypointIndex; 
	

	public float PreviousWaypointCrossedTimestamp; 
	

	private float PoikkeamaKeskilinjasta; 
	

	private int[] ArrayOfPoikkeamat; 
	

	public int RandomPoikkeama;	
	

	public int RandomPoikkeamanVaihtovali;
	

	private float PreviousTimeStamp;
	

	public virtual void Awake()
	{
		this.TargetWaypointIndex = 0; // locate first waypoint
		

		this.ArrayOfPoikkeamat = new int[3]; 
		
		this.ArrayOfPoikkeamat[0] = -3;
		this.ArrayOfPoikkeamat[1] = 0;
		this.ArrayOfPoikkeamat[2] = 3;
		
		

		this.RandomPoikkeama =  this.ArrayOfPoikkeamat[UnityEngine.Random.Range(0, this.ArrayOfPoikkeamat.Length )];
		// Float range truncated to int, giving 8 to 12 seconds; a roll of 10.7 becomes 10.
		this.RandomPoikkeamanVaihtovali = (int)UnityEngine.Random.Range(8f, 12f);
		
		this.PreviousTimeStamp = 0;
	}
	
	public virtual void FixedUpdate ()
	{

		// Another random variable
		if(Time.time - this.PreviousTimeStamp > this.RandomPoikkeamanVaihtovali)
		{
			// Uses Time.time, and PreviousTimeStamp starts at 0, so the first re-roll happens once
			// game time exceeds the interval.
			this.RandomPoikkeama = this.ArrayOfPoikkeamat[UnityEngine.Random.Range(0, this.ArrayOfPoikkeamat.Length )];
			
			this.NavMesh.destination = WaypointsScript.ListOfWaypoints[this.TargetWaypointIndex].position + WaypointsScript.ListOfWaypoints[this.TargetWaypointIndex].forward * this.RandomPoikkeama;
			
			this.PreviousTimeStamp = Time.time;
		}
	
		else 
			
			this.NavMesh.destination = WaypointsScript.ListOfWaypoints[this.TargetWaypointIndex].position + WaypointsScript.ListOfWaypoints[this.TargetWaypointIndex].forward * this.RandomPoikkeama;
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		
		
		
		// tarkistaa, mille wayspoint panttiviivalle ensin tullaan sisään, ja on asetettu kartalle
			Transform g = other.gameObject.transform;
			
		int i = WaypointsScript.ListOfWaypoints.IndexOf(g);

		if(i != -1) // i == -1 ei sitten OLE WaypointsScript.ListOfWaypoints:issa, eli asetettu tämän pelikentän waypointiksi
			
		{ 
			// With 5 waypoints, entering index 4 gives 5, which wraps to 0.
			this.TargetWaypointIndex = i + 1;
			
			if(this.TargetWaypointIndex == WaypointsScript.ListOfWaypoints.Count) this.TargetWaypointIndex = 0;
			
			this.PreviousWaypointCrossedTimestamp = Time.time; // this marks doom-time...
		}
	}




		public virtual void Main()
		{
		}
}
