/*
 * Drives an AI race car by applying wheel-collider torques and steering toward a separate
 * NavMeshAgent object placed ahead of it, while tracking its next waypoint in the shared
 * `WaypointsScript.ListOfWaypoints`. `Start` sets the centre of mass, torques and per-wheel
 * sideways friction, then activates the agent and puts it 20 units in front. Each frame, `Update`
 * refreshes the normalized direction to the agent (`TargetDir`) and the distance to the next
 * waypoint, and resets the car at that waypoint when `CarAIIsInTrouble` is set. `FixedUpdate`
 * turns that direction, side raycasts, ground checks and timers into brakes, motor torque,
 * steering and dust. `OnTriggerEnter` advances the waypoint index.
 */
using UnityEngine;

[System.Serializable]
public class CarAIScript : MonoBehaviour {
	
	
	public LapTimeManagerScript LapTimeManager;
	public GameObject ThisCarAIObject;
	public GameObject NavMeshAgentGameObject;
	public NavMeshAgent NavMeshAgentForCarAI; 
	public NavMeshAgentForCarAI NavMeshAgentScript; 
	public WheelCollider WheelColliderFL;
	public WheelCollider WheelColliderFR;
	public WheelCollider WheelColliderRL;
	public WheelCollider WheelColliderRR;
	public ParticleEmitter WheelDustRL;
	public ParticleEmitter WheelDustRR;
	/// <summary>
	/// Set in FixedUpdate from the front-left wheel's rpm and read by doTireDustTrail to pick the
	/// dust level.
	/// </summary>
	private float CurrentSpeed = 0;
	private bool IsBraking = false;
	private float MaxBrakeTorque = 0;
	public float TurningAmount = 0.0f;
	private float EngineTorque = 0;
	private float CenterOfMassY = 0;
	private float CenterOfMassZ = 0;
	private float Velocity = 0;
	public float WheelColliderFLSidewaysFrictionStiffness=0;
	public float WheelColliderFRSidewaysFrictionStiffness=0;
	public float WheelColliderRLSidewaysFrictionStiffness=0;
	public float WheelColliderRRSidewaysFrictionStiffness=0;
		
	private float WheelColliderFLSuspensionDistance=0;
	private float WheelColliderFRSuspensionDistance=0;
	private float WheelColliderRLSuspensionDistance=0;
	private float WheelColliderRRSuspensionDistance=0;
	
	private bool Up = false;
	private bool Down = false;
	private bool Left = false;
	private bool Right = false;
	public Renderer CarRenderer;
	private Material BacklightsMaterial;
	private bool BrakingColorSet = false;
	private float meshWidth = 0;
	private float meshLength = 0;
	/// <summary>
	/// Divisor for the speed-dependent drag in FixedUpdate; a larger value means less drag at a
	/// given speed.
	/// </summary>
	public float RigidbodyVelocityLimiter = 0;
	
	private Vector3 TargetDir;
	public float RigidbodyVelocityLimiterDefault = 0;
	
	public int NextWaypointIndex = 0;
	public Transform TransformOfTheNextWaypoint;
	public float DistanceToTheNextWaypoint = 0;
	public bool CarAIIsInTrouble;
	
	public bool Intermediate1IsPassedForCarAI = false;
	public bool Intermediate2IsPassedForCarAI = false;
	public int IndexValueGivenAtStart;
	public int PositionForCarAIInGrid=0;
	public float PreviousTimeSpeedChanged;
	public float SpeedChangeTimeLimit=0;
	public bool IsChasingPlayerCarFarBehind = false;
	public bool CarAIIsOnTerrain;
	public bool Eliminated;

	public int AmountOfBrakeTorqueToLimitSpeed;
	public void  Start (){
		meshWidth = ThisCarAIObject.collider.bounds.size.x  ;
		meshLength = ThisCarAIObject.collider.bounds.size.y  ;
		CenterOfMassY = -1.05f;
		CenterOfMassZ = 0;
		// Puts the centre of mass 1.05 below the body origin, which makes the car less likely to
		// tip over in turns.
		rigidbody.centerOfMass = new Vector3(0,CenterOfMassY,CenterOfMassZ) ;
		EngineTorque = 110f;
		MaxBrakeTorque = 140f;
		
		RigidbodyVelocityLimiter = RigidbodyVelocityLimiterDefault;
		
		
		// WheelFrictionCurve is a struct, so it must be copied, changed and assigned back; setting
		// stiffness on the property directly would not reach the collider.
		var frictionFL = WheelColliderFL.sidewaysFriction;
		frictionFL.stiffness = WheelColliderFLSidewaysFrictionStiffness;
		WheelColliderFL.sidewaysFriction = frictionFL;
		
		var frictionFR = WheelColliderFR.sidewaysFriction;
		frictionFR.stiffness = WheelColliderFRSidewaysFrictionStiffness;
		WheelColliderFR.sidewaysFriction = frictionFR;
		
		var frictionRL = WheelColliderRL.sidewaysFriction;
		frictionRL.stiffness = WheelColliderRLSidewaysFrictionStiffness;
		WheelColliderRL.sidewaysFriction = frictionRL;
		
		var frictionRR = WheelColliderRR.sidewaysFriction;
		frictionRR.stiffness = WheelColliderRRSidewaysFrictionStiffness;
		WheelColliderRR.sidewaysFriction = frictionRR;
		
		NextWaypointIndex = 0;
		
		
	NavMeshAgentGameObject.SetActive(true);
		// Starts the steering target 20 units ahead along the car's facing, so TargetDir points
		// forward on the first frames.
		NavMeshAgentForCarAI.transform.position = transform.position + (transform.forward *20);
		
		// The integer overload excludes the upper bound, so the interval between random rear-brake
		// changes is 6, 7 or 8 seconds.
		SpeedChangeTimeLimit = Random.Range(6,9);
		
		AmountOfBrakeTorqueToLimitSpeed = 50;
	}
	
	public void  Update (){
	if(Eliminated)
	return;
	
	 // Normalized so FixedUpdate's cross and dot products give a pure direction, independent of
	 // how far ahead the agent is.
	 TargetDir = NavMeshAgentForCarAI.transform.position - transform.position;
	 TargetDir = TargetDir.normalized;
	 // OnTriggerEnter wraps NextWaypointIndex back to 0 past the list end, which keeps this lookup
	 // in range.
	 TransformOfTheNextWaypoint = WaypointsScript.ListOfWaypoints[NextWaypointIndex];
	DistanceToTheNextWaypoint = (TransformOfTheNextWaypoint.position - transform.position).magnitude;
	
	if(CarAIIsInTrouble)
	{
		// Recovery teleports the car to the next waypoint, offset by the agent script's two
		// deviation values, then clears the flag so it happens once.
		transform.position = 
		TransformOfTheNextWaypoint.position
		+ Vector3.forward*NavMeshAgentScript.DefaultPoikkeamaHorizontal
		+ ((-Vector3.right)*NavMeshAgentScript.DefaultPoikkeamaVertical)*2;
		
		transform.rotation = Quaternion.FromToRotation(Vector3.right, -TransformOfTheNextWaypoint.transform.forward);
CarAIIsInTrouble = false;
		
				// Velocities are zeroed so momentum from before the reset does not carry the car
				// off again.
				transform.rigidbody.velocity = Vector3.zero;
transform.rigidbody.angularVelocity = Vector3.zero;

	}
	}
	
	public void  FixedUpdate (){
		if(Eliminated)
		{
			WheelColliderFL.motorTorque = 0;
		WheelColliderFR.motorTorque = 0;
			
		WheelColliderRL.motorTorque = 0;
		WheelColliderRR.motorTorque = 0;
		
		WheelColliderFL.brakeTorque = MaxBrakeTorque;
		WheelColliderFR.brakeTorque = MaxBrakeTorque;
		
		WheelColliderRL.brakeTorque = MaxBrakeTorque;
		WheelColliderRR.brakeTorque = MaxBrakeTorque;
		}
		
		else {
		// While the starting lights are on, only the front wheels are braked; motor torque is not
		// set in this branch.
		if(LapTimeManager.StartingLightsAreOn)
		{
		WheelColliderFL.brakeTorque = MaxBrakeTorque;
		WheelColliderFR.brakeTorque = MaxBrakeTorque;
		}else{
	
	WheelColliderFL.brakeTorque = 0;
	WheelColliderFR.brakeTorque = 0;
	
	// Wheel circumference times rpm×60/1000 gives km/h, then ×1.6; e.g. radius 0.4 and 500 rpm
	// give 2.513 × 30 × 1.6 ≈ 120.6.
	CurrentSpeed = 2 * Mathf.PI * WheelColliderFL.radius * ((WheelColliderFL.rpm * 60)/1000) * 1.6f;
	
	Velocity = rigidbody.velocity.sqrMagnitude;
	 // Drag grows with the square of speed; e.g. speed 20 gives sqrMagnitude 400, and a limiter of
	 // 200 gives drag 2, which caps top speed.
	 rigidbody.drag = Velocity/RigidbodyVelocityLimiter ; 
	 
	 // Matching the agent's speed to the car's keeps the steering target from running away or
	 // being overtaken.
	 NavMeshAgentForCarAI.speed = Mathf.Sqrt (Velocity);
	 
	// vauhtivoimat
		
		Up = true;
		
		
		// Up is set true just above, so full engine torque goes to all four wheels on every step
		// that reaches here.
		if (Up)
			{
			WheelColliderFL.motorTorque = EngineTorque;
			WheelColliderFR.motorTorque = EngineTorque;
			
			WheelColliderRL.motorTorque = EngineTorque;
			WheelColliderRR.motorTorque = EngineTorque;
			}
			//turningit
				
		var RaycastRange1 = 1.5f;
		var RaycastRange2 = 5;
		
		RaycastHit hit;
		
		// Avoidance rays run in order: front-left, front-right, centre-left, centre-right, each
		// 1.5 long (the ×5 only scales direction). The first ray that hits anything ends the
		// chain, even if it is not a car, and then steering is left unchanged.
		if (Physics.Raycast(transform.position + transform.forward*meshWidth,-transform.right* RaycastRange2,out hit, RaycastRange1))
			{
			if( hit.collider.tag == "Player" || hit.collider.tag == "CarAI")
			{
			
			// A car on the left eases steering toward +TurningAmount/2, away from it; Lerp with
			// Time.deltaTime moves only a small fraction per step.
			WheelColliderFL.steerAngle = Mathf.Lerp( WheelColliderFL.steerAngle, TurningAmount/2, Time.deltaTime);
			WheelColliderFR.steerAngle = Mathf.Lerp( WheelColliderFR.steerAngle, TurningAmount/2, Time.deltaTime);
			
				}
		}
		else if (Physics.Raycast(transform.position + transform.forward*meshWidth, transform.right*RaycastRange2,out hit, RaycastRange1))
			{
			if( hit.collider.tag == "Player" || hit.collider.tag == "CarAI")
			{
			
			WheelColliderFL.steerAngle = Mathf.Lerp( WheelColliderFL.steerAngle, -TurningAmount/2, Time.deltaTime);
			WheelColliderFR.steerAngle = Mathf.Lerp( WheelColliderFR.steerAngle, -TurningAmount/2, Time.deltaTime);
			
				}
		}
			else if (Physics.Raycast(transform.position,-transform.right*RaycastRange2,out hit, RaycastRange1))
			{
			if( hit.collider.tag == "Player" || hit.collider.tag == "CarAI")
			{
			
			// A contact beside the car's centre steers harder, at 1.5 × TurningAmount, than one
			// near the front.
			WheelColliderFL.steerAngle = Mathf.Lerp( WheelColliderFL.steerAngle, (TurningAmount/2)*3, Time.deltaTime);
			WheelColliderFR.steerAngle = Mathf.Lerp( WheelColliderFR.steerAngle, (TurningAmount/2)*3, Time.deltaTime);
			
				}
		}
		else if (Physics.Raycast(transform.position,transform.right*RaycastRange2,out hit, RaycastRange1))
			{
			if( hit.collider.tag == "Player" || hit.collider.tag == "CarAI")
			{
			
			WheelColliderFL.steerAngle = Mathf.Lerp( WheelColliderFL.steerAngle, (-TurningAmount/2)*3, Time.deltaTime);
			WheelColliderFR.steerAngle = Mathf.Lerp( WheelColliderFR.steerAngle, (-TurningAmount/2)*3, Time.deltaTime);
			
				}
		}
		
		else{
			   // The sign of the cross product's y tells the side of TargetDir: negative means the
			   // agent is to the left, positive to the right.
			   var TargetDirCrossProduct = Vector3.Cross(transform.forward, TargetDir);
				     var angle1 = TargetDirCrossProduct.y;
				
				    if(angle1 < 0 )
				    {
				    	Left = true; Right = false;
				    }
				    else if(angle1 > 0 )
				    {
				    	Left = false; Right = true;
				    }
				    else if (angle1 == 0)
				    {
				    	// When the agent is dead ahead, neither branch below runs and the wheels
				    	// keep their last steer angle.
				    	Left = false; Right = false;
				    }
				 
				  
				var DotProductValue = Vector3.Dot(TargetDir, transform.forward);
				    // Clamping the dot to 1 prevents NaN from Acos when rounding pushes it just
				    // above 1; e.g. dot 0.5 gives 60°, which TurningAmount 30 limits to 30.
				    var angle2 = Mathf.Acos(Mathf.Min(DotProductValue, 1f))* 57.29578f; // 1 radian = 57.29578 degrees
				    
				    var angleLimited = Mathf.Min(angle2,TurningAmount); // this limits wheel angle
				    
				    
				   if(Left)
				   {
				   	WheelColliderFL.steerAngle = -angleLimited;
					WheelColliderFR.steerAngle = -angleLimited; 
				   }
				   else if (Right)
				   {
				   	WheelColliderFL.steerAngle = angleLimited;
					WheelColliderFR.steerAngle = angleLimited;
				   }  
				    
				}
	
		// ajetaan CarAI tiellä
		RaycastHit TerrainRaycastHit;
		
		int TerrainCheckRange = 2;
		
		// Ground check 2 units straight down; when nothing is hit, CarAIIsOnTerrain keeps its
		// previous value.
		if(Physics.Raycast(transform.position,-transform.up, out TerrainRaycastHit, 
		TerrainCheckRange
		))
		{
			if(TerrainRaycastHit.collider.gameObject.name == "Terrain")
			 CarAIIsOnTerrain = true;
			else
			 CarAIIsOnTerrain = false;
		}
			
	// Every SpeedChangeTimeLimit seconds the rear brakes get a random torque from 0 to
	// AmountOfBrakeTorqueToLimitSpeed − 1, varying pace, unless the car is chasing.
	if(Time.timeSinceLevelLoad - PreviousTimeSpeedChanged > SpeedChangeTimeLimit)
	{
		if(!IsChasingPlayerCarFarBehind)
		{
	int RandomSpeedChange	= Random.Range (0,AmountOfBrakeTorqueToLimitSpeed);
	WheelColliderRL.brakeTorque = RandomSpeedChange;
	WheelColliderRR.brakeTorque = RandomSpeedChange;
	PreviousTimeSpeedChanged = Time.timeSinceLevelLoad;
		}
	
			
			}
			
	
	// While chasing, rear brakes are cleared on every step, overriding any random braking set
	// earlier.
	if(IsChasingPlayerCarFarBehind)
	{
		WheelColliderRL.brakeTorque = 0;
WheelColliderRR.brakeTorque = 0;
}
			
	// Track 0 shows dust only on terrain; track 1 always shows it; other track numbers leave the
	// emitters unchanged.
	if(LapTimeManager.ChosenTrackNumber == 0)
{	if(CarAIIsOnTerrain)
		{
		doTireDustTrail();
		}
		else if(!CarAIIsOnTerrain)
		{
		  WheelDustRL.emit = false;
		  WheelDustRR.emit = false;
		}
}else if(LapTimeManager.ChosenTrackNumber == 1)
{
doTireDustTrail(); // show dust always in track 2
}
	}
	}
	}
	
	 public void OnTriggerEnter (Collider  other ){
		
		var trans = other.gameObject.transform;
		
		// IndexOf returns −1 for any trigger that is not a waypoint, so other triggers are
		// ignored.
		var indexOfThisWaypoint = WaypointsScript.ListOfWaypoints.IndexOf(trans);
		
		if(indexOfThisWaypoint!= -1)
		{
			
			// Wraps to the first waypoint after the last; e.g. with 10 waypoints, entering index 9
			// gives 10, which becomes 0.
			NextWaypointIndex = indexOfThisWaypoint +1;
			
			if(NextWaypointIndex == WaypointsScript.ListOfWaypoints.Count)
			NextWaypointIndex = 0;
			TransformOfTheNextWaypoint = WaypointsScript.ListOfWaypoints[NextWaypointIndex];
	DistanceToTheNextWaypoint = (TransformOfTheNextWaypoint.position - transform.position).magnitude;
	
		}
	}
	
	 public void doTireDustTrail (){
		
		var FastSpeedLimit = 40;
		
		var MediumSpeedLimit = 20;
		var FastDustParticleCount = 20;
		var MediumDustParticleCount = 10;
		
		// Above 40 emits 20 particles; from 20 to 40 emits 10; below 20 stops. Exactly 20 takes
		// the middle branch because it is tested first.
		if(CurrentSpeed > FastSpeedLimit)
		{
					WheelDustRL.particleEmitter.minEmission = FastDustParticleCount;
					WheelDustRR.particleEmitter.minEmission = FastDustParticleCount;
					
					WheelDustRL.particleEmitter.maxEmission = FastDustParticleCount;
					WheelDustRR.particleEmitter.maxEmission = FastDustParticleCount;
		WheelDustRL.emit = true;
		WheelDustRR.emit = true;
		}
		
		
		else if(CurrentSpeed >= MediumSpeedLimit && CurrentSpeed <= FastSpeedLimit)
		{
				WheelDustRL.emit = true;
				WheelDustRR.emit = true;
					WheelDustRL.particleEmitter.minEmission = MediumDustParticleCount;
					WheelDustRR.particleEmitter.minEmission = MediumDustParticleCount;
					
					WheelDustRL.particleEmitter.maxEmission = MediumDustParticleCount;
					WheelDustRR.particleEmitter.maxEmission = MediumDustParticleCount;
					}
		else if(CurrentSpeed <= MediumSpeedLimit)
		{
				WheelDustRL.emit = false;
				WheelDustRR.emit = false;
					}
		
		var WheelDustRLLocalVelocity = WheelDustRL.particleEmitter.localVelocity;
		// Particle forward velocity is 0.8 of the car's speed, so the dust trail scales with how
		// fast the car moves.
		WheelDustRLLocalVelocity.z = transform.rigidbody.velocity.magnitude*0.8f ;
		WheelDustRL.particleEmitter.localVelocity = WheelDustRLLocalVelocity;
		
		var WheelDustRRLocalVelocity = WheelDustRR.particleEmitter.localVelocity;
		WheelDustRRLocalVelocity.z = transform.rigidbody.velocity.magnitude*0.8f ;
		WheelDustRR.particleEmitter.localVelocity = WheelDustRRLocalVelocity;
	}
}
