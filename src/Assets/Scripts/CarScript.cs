/// <summary>
/// Drives a four-wheeled car through Unity WheelColliders and handles its effects and track
/// progress. Start sets up the centre of mass, sideways friction, one skid-mark object per wheel,
/// the brake-light material and saved settings. FixedUpdate turns keyboard input (or, on Android,
/// tilt or touch input) into motor torque, brake torque, steering and friction each physics step.
/// It then applies boost, terrain drag, skid marks, dust and road sound. Update sets the engine
/// sound pitch and gear and puts the car back at its next waypoint when CarIsInTrouble is set,
/// while OnTriggerEnter moves that waypoint forward.
/// </summary>
[System.Serializable]
public class CarScript : UnityEngine.MonoBehaviour
{
	public LapTimeManagerScript LapTimeManager;

	public TouchInputScript TouchInput;

	public UnityEngine.GameObject CarGameObject;

	public UnityEngine.BoxCollider ColliderCar;

	public UnityEngine.GUIText fps;

	public UnityEngine.WheelCollider WheelColliderFL;

	public UnityEngine.WheelCollider WheelColliderFR;

	public UnityEngine.WheelCollider WheelColliderRL;

	public UnityEngine.WheelCollider WheelColliderRR;

	public UnityEngine.ParticleEmitter WheelDustRL;

	public UnityEngine.ParticleEmitter WheelDustRR;

	public UnityEngine.Transform skidmarkPrefab;

	/// <summary>
	/// Skid-mark objects made in Start, one per wheel, which doSkidmarksAndTireSlippingSound moves
	/// to its wheel while that wheel slides.
	/// </summary>
	private UnityEngine.Transform WheelSkidmarkFL;

	private UnityEngine.Transform WheelSkidmarkFR;

	private UnityEngine.Transform WheelSkidmarkRL;

	private UnityEngine.Transform WheelSkidmarkRR;

	/// <summary>
	/// Signed speed taken from the front-left wheel's rpm, negative when rolling backward, and
	/// recomputed each FixedUpdate once the starting lights are off.
	/// </summary>
	public float CurrentSpeed;

	private bool IsBraking;

	private float MaxBrakeTorque;

	private bool IsBackwarding;

	public float MotorTorqueDefault;

	/// <summary>
	/// Torque used for forward drive; FixedUpdate resets it from MotorTorqueDefault every step,
	/// scaled by BoostMultiplier while boosting.
	/// </summary>
	public float MotorTorque;

	public float MotorTorqueReverse;

	public float TurningAmount;

	public float TurningAmountRatioWheel;

	private float EngineTorque;

	private float MaxBackwardSpeed;

	private float CenterOfMassY;

	private float CenterOfMassZ;

	/// <summary>
	/// Holds the squared magnitude of the rigidbody velocity, not the speed itself.
	/// </summary>
	public float Velocity;

	public float RigidbodyVelocityLimiterDefault;

	public float RigidbodyVelocityLimiter;

	/// <summary>
	/// Minimum absolute sideways slip a wheel needs before its skid-mark object follows it.
	/// </summary>
	private float SkidmarkSlipLimit;

	public float WheelColliderFLSidewaysFrictionStiffness;

	public float WheelColliderFRSidewaysFrictionStiffness;

	public float WheelColliderRLSidewaysFrictionStiffness;

	public float WheelColliderRRSidewaysFrictionStiffness;

	private float WheelColliderFLSuspensionDistance;

	private float WheelColliderFRSuspensionDistance;

	private float WheelColliderRLSuspensionDistance;

	private float WheelColliderRRSuspensionDistance;

	private bool Up;

	private bool Down;

	private bool Left;

	private bool Right;

	public UnityEngine.Renderer CarRenderer;

	private UnityEngine.Material BacklightsMaterial;

	/// <summary>
	/// Set when the brake lights are red, so SetColor is only called when the braking state changes
	/// rather than every step.
	/// </summary>
	private bool BrakingColorSet;

	public UnityEngine.GameObject BoostTrailRenderer;

	public UnityEngine.AudioSource EngineAudioSource;

	public UnityEngine.AudioSource CrashAudioSource;

	public UnityEngine.AudioSource BrakingAudioSource;

	public UnityEngine.AudioSource AudioSourceRoadSound;

	/// <summary>
	/// Static, so every CarScript instance reads and writes the same waypoint index.
	/// </summary>
	[System.NonSerialized]
	public static int NextWaypointIndex;

	public UnityEngine.Transform TransformOfTheNextWaypoint;

	public float DistanceToTheNextWaypoint;

	/// <summary>
	/// When true, the next Update moves the car onto the next waypoint, stops it and clears the
	/// flag.
	/// </summary>
	public bool CarIsInTrouble;

	public float TimeWhenPuttingBackStartedAfterProblem;

	public int TimeBlinkingDuration;

	public float BoostMultiplier;

	/// <summary>
	/// Ratios fall as the index rises, so a higher index gives fewer engine rpm per wheel rpm.
	/// </summary>
	public float[] GearRatio;

	public int CurrentGear;

	public float MaxEngineRPM;

	public float MinEngineRPM;

	public float EngineRPM;

	private float WheelColliderFrontMassDefault;

	private float WheelColliderRearMassDefault;

	/// <summary>
	/// Factor applied to the wheel masses while the ground under the car is the object named
	/// "Terrain".
	/// </summary>
	private float TerrainSpeedDecrementMultiplier;

	/// <summary>
	/// 0 selects tilt steering and 1 selects on-screen touch steering on Android.
	/// </summary>
	private int SteeringMode;

	/// <summary>
	/// Cached from PlayerPrefs in Start and gates only the road sound; Update reads the setting
	/// live for the engine sound.
	/// </summary>
	private int SFXOn;

	private bool CarIsOnTerrain;

	public void Awake()
	{
		// Resets the shared waypoint index so a reloaded scene starts from the first waypoint.
		UnityEngine.Application.targetFrameRate = 30;
		CarScript.NextWaypointIndex = 0;
	}

	public void Start()
	{
		this.TimeBlinkingDuration = 2;
		this.BoostMultiplier = 1.3f;
		this.TerrainSpeedDecrementMultiplier = 3f;
		this.MaxEngineRPM = 8000f;
		this.MinEngineRPM = 5000f;
		this.EngineRPM = 0f;
		this.CurrentGear = 0;
		this.GearRatio = new float[]{8f, 6.5f, 5.6f, 5f, 4.3f};
		this.CenterOfMassY = -1f;
		this.CenterOfMassZ = 0f;
		// Puts the centre of mass one unit below the rigidbody origin.
		this.rigidbody.centerOfMass = new UnityEngine.Vector3(0f, this.CenterOfMassY, this.CenterOfMassZ);
		// Default wheel masses are saved here so the terrain check can scale them and later
		// restore them.
		this.WheelColliderFrontMassDefault = this.WheelColliderFL.mass;
		this.WheelColliderRearMassDefault = this.WheelColliderRL.mass;
		this.MaxBackwardSpeed = -60f;
		this.MaxBrakeTorque = 140f;
		this.RigidbodyVelocityLimiter = this.RigidbodyVelocityLimiterDefault;
		this.SkidmarkSlipLimit = 16f;
		// WheelFrictionCurve is a struct, so each curve is copied, changed and written back for
		// the change to take effect.
		UnityEngine.WheelFrictionCurve frictionFL = this.WheelColliderFL.sidewaysFriction;
		frictionFL.stiffness = this.WheelColliderFLSidewaysFrictionStiffness;
		this.WheelColliderFL.sidewaysFriction = frictionFL;
		UnityEngine.WheelFrictionCurve frictionFR = this.WheelColliderFR.sidewaysFriction;
		frictionFR.stiffness = this.WheelColliderFRSidewaysFrictionStiffness;
		this.WheelColliderFR.sidewaysFriction = frictionFR;
		UnityEngine.WheelFrictionCurve frictionRL = this.WheelColliderRL.sidewaysFriction;
		frictionRL.stiffness = this.WheelColliderRLSidewaysFrictionStiffness;
		this.WheelColliderRL.sidewaysFriction = frictionRL;
		UnityEngine.WheelFrictionCurve frictionRR = this.WheelColliderRR.sidewaysFriction;
		frictionRR.stiffness = this.WheelColliderRRSidewaysFrictionStiffness;
		this.WheelColliderRR.sidewaysFriction = frictionRR;
		this.WheelSkidmarkFL = (UnityEngine.Transform)UnityEngine.Object.Instantiate(this.skidmarkPrefab, this.WheelColliderFL.transform.position, this.WheelColliderFL.transform.rotation);
		this.WheelSkidmarkFR = (UnityEngine.Transform)UnityEngine.Object.Instantiate(this.skidmarkPrefab, this.WheelColliderFR.transform.position, this.WheelColliderFR.transform.rotation);
		this.WheelSkidmarkRL = (UnityEngine.Transform)UnityEngine.Object.Instantiate(this.skidmarkPrefab, this.WheelColliderRL.transform.position, this.WheelColliderRL.transform.rotation);
		this.WheelSkidmarkRR = (UnityEngine.Transform)UnityEngine.Object.Instantiate(this.skidmarkPrefab, this.WheelColliderRR.transform.position, this.WheelColliderRR.transform.rotation);
		int index = 0;
		// Renderer.materials returns per-renderer copies whose names end in " (Instance)", which
		// is why the names compared below carry that suffix.
		UnityEngine.Material[] mats = this.CarRenderer.materials;
		int length = mats.Length;
		// Keeps the first material, in array order, whose name matches any of the four brake-light
		// names.
		for(; index < length; index++)
		{
			if(mats[index].name == "Backlights (Instance)")
			{
				this.BacklightsMaterial = mats[index];
				break;
			}
			if(mats[index].name == "BacklightsCar2 (Instance)")
			{
				this.BacklightsMaterial = mats[index];
				break;
			}
			if(mats[index].name == "BrakelightsCar5 (Instance)")
			{
				this.BacklightsMaterial = mats[index];
				break;
			}
			if(mats[index].name == "BrakelightsCar6 (Instance)")
			{
				this.BacklightsMaterial = mats[index];
				break;
			}
		}
		CarScript.NextWaypointIndex = 0;
		// Both settings come from PlayerPrefs; steering defaults to tilt (0) and sound defaults to
		// on (1).
		this.SteeringMode = UnityEngine.PlayerPrefs.GetInt("Steering", 0);
		this.SFXOn = UnityEngine.PlayerPrefs.GetInt("SFX", 1);
	}

	public void Update()
	{
		if(this.EngineAudioSource != null)
		{
			if(UnityEngine.PlayerPrefs.GetInt("SFX", 1) != 0)
			{
				if(!this.EngineAudioSource.isPlaying)
				{
					this.EngineAudioSource.Play();
				}
				// Engine rpm is the mean front wheel rpm times the current gear ratio; front rpms
				// of 600 and 700 in gear 0 give 650 × 8 = 5200. This value and the gear are only
				// updated while engine sound is enabled and an engine AudioSource is assigned.
				this.EngineRPM = (this.WheelColliderFL.rpm + this.WheelColliderFR.rpm) / 2f * this.GearRatio[this.CurrentGear];
				this.ShiftGears();
				// Pitch follows engine rpm as a share of the maximum; 5200 rpm gives 5200 / 8000 +
				// 0.1 = 0.75, and the next check caps it at 1.1.
				this.EngineAudioSource.pitch = UnityEngine.Mathf.Abs(this.EngineRPM / this.MaxEngineRPM) + 0.1f;
				if(!(this.EngineAudioSource.pitch <= 1.1f))
				{
					this.EngineAudioSource.pitch = 1.1f;
				}
			}
			else
			{
				if(this.EngineAudioSource.isPlaying && UnityEngine.PlayerPrefs.GetInt("SFX", 1) == 0)
				{
					this.EngineAudioSource.Stop();
				}
			}
		}
		// The target is refreshed every frame from the shared index, which OnTriggerEnter
		// advances.
		this.TransformOfTheNextWaypoint = WaypointsScript.ListOfWaypoints[CarScript.NextWaypointIndex];
		this.DistanceToTheNextWaypoint = (this.TransformOfTheNextWaypoint.position - this.transform.position).magnitude;
		if(this.CarIsInTrouble)
		{
			this.transform.position = this.TransformOfTheNextWaypoint.position;
			// Turns the car so its local +X axis points along the waypoint's backward direction.
			this.transform.rotation = UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.right, -this.TransformOfTheNextWaypoint.transform.forward);
			// Both velocities are cleared so the car does not carry its old motion into the new
			// position.
			this.transform.rigidbody.velocity = UnityEngine.Vector3.zero;
			this.transform.rigidbody.angularVelocity = UnityEngine.Vector3.zero;
			this.CarIsInTrouble = false;
		}
	}

	public void OnTriggerEnter(UnityEngine.Collider other)
	{
		UnityEngine.Transform hitTransform = other.gameObject.transform;
		// IndexOf returns -1 for any trigger that is not in the waypoint list, and those triggers
		// are ignored.
		int waypointIndex = WaypointsScript.ListOfWaypoints.IndexOf(hitTransform);
		if(waypointIndex != -1)
		{
			CarScript.NextWaypointIndex = waypointIndex + 1;
			// Wraps at the end of the list; with 5 waypoints, passing waypoint 4 gives 5, which
			// equals Count and becomes 0.
			if(CarScript.NextWaypointIndex == WaypointsScript.ListOfWaypoints.Count)
			{
				CarScript.NextWaypointIndex = 0;
			}
			this.TransformOfTheNextWaypoint = WaypointsScript.ListOfWaypoints[CarScript.NextWaypointIndex];
			this.DistanceToTheNextWaypoint = (this.TransformOfTheNextWaypoint.position - this.transform.position).magnitude;
		}
	}

	public void FixedUpdate()
	{
		// While the starting lights are on, only the front wheels are braked and none of the rest
		// of the step runs, so speed, drag and input are left untouched.
		if(this.LapTimeManager.StartingLightsAreOn)
		{
			this.WheelColliderFL.brakeTorque = this.MaxBrakeTorque;
			this.WheelColliderFR.brakeTorque = this.MaxBrakeTorque;
		}
		else
		{
			this.WheelColliderFL.brakeTorque = 0f;
			this.WheelColliderFR.brakeTorque = 0f;
			// Speed is 2π·radius times rpm·60/1000, times 1.6; radius 0.4 and 500 rpm give 2.513 ×
			// 30 × 1.6 ≈ 120.6.
			this.CurrentSpeed = 2f * UnityEngine.Mathf.PI * this.WheelColliderFL.radius * (this.WheelColliderFL.rpm * 60f / 1000f) * 1.6f;
			this.Velocity = this.rigidbody.velocity.sqrMagnitude;
			// Drag grows with the square of speed; at 20 m/s the squared speed is 400, and a
			// limiter of 2000 gives a drag of 0.2.
			this.rigidbody.drag = this.Velocity / this.RigidbodyVelocityLimiter;
			if(UnityEngine.Application.platform != UnityEngine.RuntimePlatform.Android)
			{
				float steeringRatio = 0.4f;
				// Input against the direction of travel counts as braking; at speed 50 with a
				// Vertical axis of -1 the car brakes instead of driving in reverse.
				if((this.CurrentSpeed > 0f && UnityEngine.Input.GetAxis("Vertical") < 0f) || (this.CurrentSpeed < 0f && UnityEngine.Input.GetAxis("Vertical") > 0f))
				{
					this.IsBraking = true;
				}
				else
				{
					this.IsBraking = false;
				}
				if(this.IsBraking)
				{
					this.WheelColliderFL.motorTorque = 0f;
					this.WheelColliderFR.motorTorque = 0f;
					this.WheelColliderRL.motorTorque = 0f;
					this.WheelColliderRR.motorTorque = 0f;
					this.WheelColliderFL.brakeTorque = this.MaxBrakeTorque;
					this.WheelColliderFR.brakeTorque = this.MaxBrakeTorque;
					this.WheelColliderRL.brakeTorque = this.MaxBrakeTorque;
					this.WheelColliderRR.brakeTorque = this.MaxBrakeTorque;
					if(!this.BrakingColorSet)
					{
						this.BacklightsMaterial.SetColor("_Color", UnityEngine.Color.red);
						this.BrakingColorSet = true;
					}
				}
				else
				{
					if(this.CurrentSpeed < 0f)
					{
						this.IsBackwarding = true;
					}
					else
					{
						this.IsBackwarding = false;
					}
					this.WheelColliderFL.brakeTorque = 0f;
					this.WheelColliderFR.brakeTorque = 0f;
					this.WheelColliderRL.brakeTorque = 0f;
					this.WheelColliderRR.brakeTorque = 0f;
					if(this.BrakingColorSet)
					{
						this.BacklightsMaterial.SetColor("_Color", new UnityEngine.Color(0.4f, 0f, 0f));
						this.BrakingColorSet = false;
					}
					if(this.IsBackwarding)
					{
						this.WheelColliderFL.motorTorque = UnityEngine.Input.GetAxis("Vertical") * this.MotorTorqueReverse;
						this.WheelColliderFR.motorTorque = UnityEngine.Input.GetAxis("Vertical") * this.MotorTorqueReverse;
						this.WheelColliderRL.motorTorque = UnityEngine.Input.GetAxis("Vertical") * this.MotorTorqueReverse;
						this.WheelColliderRR.motorTorque = UnityEngine.Input.GetAxis("Vertical") * this.MotorTorqueReverse;
						// Reverse torque is cut once speed falls below MaxBackwardSpeed (-60),
						// which caps backward speed without braking.
						if(this.CurrentSpeed < this.MaxBackwardSpeed)
						{
							this.WheelColliderFL.motorTorque = 0f;
							this.WheelColliderFR.motorTorque = 0f;
							this.WheelColliderRL.motorTorque = 0f;
							this.WheelColliderRR.motorTorque = 0f;
						}
					}
					else
					{
						if(!this.IsBackwarding)
						{
							this.WheelColliderFL.motorTorque = UnityEngine.Input.GetAxis("Vertical") * this.MotorTorque;
							this.WheelColliderFR.motorTorque = UnityEngine.Input.GetAxis("Vertical") * this.MotorTorque;
							this.WheelColliderRL.motorTorque = UnityEngine.Input.GetAxis("Vertical") * this.MotorTorque;
							this.WheelColliderRR.motorTorque = UnityEngine.Input.GetAxis("Vertical") * this.MotorTorque;
						}
					}
				}
				// The keyboard path scales steering by 0.4; a TurningAmount of 30 with full
				// Horizontal input gives 12 degrees.
				this.WheelColliderFL.steerAngle = this.TurningAmount * steeringRatio * UnityEngine.Input.GetAxis("Horizontal");
				this.WheelColliderFR.steerAngle = this.TurningAmount * steeringRatio * UnityEngine.Input.GetAxis("Horizontal");
				if(this.IsBraking)
				{
					UnityEngine.WheelFrictionCurve frictionFL = this.WheelColliderFL.sidewaysFriction;
					// Front sideways grip is raised to 1.3 times its base value while braking and
					// restored otherwise.
					frictionFL.stiffness = this.WheelColliderFLSidewaysFrictionStiffness * 1.3f;
					this.WheelColliderFL.sidewaysFriction = frictionFL;
					UnityEngine.WheelFrictionCurve frictionFR = this.WheelColliderFR.sidewaysFriction;
					frictionFR.stiffness = this.WheelColliderFRSidewaysFrictionStiffness * 1.3f;
					this.WheelColliderFR.sidewaysFriction = frictionFR;
				}
				else
				{
					if(!this.IsBraking)
					{
						UnityEngine.WheelFrictionCurve frictionFL = this.WheelColliderFL.sidewaysFriction;
						frictionFL.stiffness = this.WheelColliderFLSidewaysFrictionStiffness;
						this.WheelColliderFL.sidewaysFriction = frictionFL;
						UnityEngine.WheelFrictionCurve frictionFR = this.WheelColliderFR.sidewaysFriction;
						frictionFR.stiffness = this.WheelColliderFRSidewaysFrictionStiffness;
						this.WheelColliderFR.sidewaysFriction = frictionFR;
					}
				}
			}
			if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
			{
				float turningInput = 0f;
				if(this.SteeringMode == 0)
				{
					// Tilt mode uses the device's x acceleration as the steering input at full
					// TurningAmount, whereas touch mode scales TurningAmount by 0.6.
					this.TurningAmountRatioWheel = 1f;
					turningInput = UnityEngine.Input.acceleration.x;
					this.Up = this.TouchInput.GasPedalTouched;
					if(this.TouchInput.BoostButtonPressed)
					{
						// The boost button also counts as gas, so boosting drives forward without
						// the gas pedal.
						this.Up = true;
					}
					this.Down = this.TouchInput.BrakePedalTouched;
					// In both modes exactly one of Left or Right ends up true, so steering is
					// always taken from turningInput. If SteeringMode is neither 0 nor 1, the four
					// flags keep their earlier values, which start false.
					if(UnityEngine.Input.acceleration.x < 0f)
					{
						this.Left = true;
						this.Right = false;
					}
					else
					{
						this.Left = false;
						this.Right = true;
					}
				}
				else
				{
					if(this.SteeringMode == 1)
					{
						this.TurningAmountRatioWheel = 0.6f;
						turningInput = this.TouchInput.TurningRatio;
						this.Up = this.TouchInput.GasPedalTouched;
						if(this.TouchInput.BoostButtonPressed)
						{
							this.Up = true;
						}
						this.Down = this.TouchInput.BrakePedalTouched;
						if(turningInput < 0f)
						{
							this.Left = true;
							this.Right = false;
						}
						else
						{
							this.Left = false;
							this.Right = true;
						}
					}
				}
				// With neither pedal held, drive torque is cleared, so the car coasts.
				if(!this.Up && !this.Down)
				{
					this.WheelColliderFL.motorTorque = 0f;
					this.WheelColliderFR.motorTorque = 0f;
					this.WheelColliderRL.motorTorque = 0f;
					this.WheelColliderRR.motorTorque = 0f;
				}
				if(this.Up)
				{
					this.WheelColliderFL.motorTorque = this.MotorTorque;
					this.WheelColliderFR.motorTorque = this.MotorTorque;
					this.WheelColliderRL.motorTorque = this.MotorTorque;
					this.WheelColliderRR.motorTorque = this.MotorTorque;
				}
				if(this.Left)
				{
					this.WheelColliderFL.steerAngle = this.TurningAmount * this.TurningAmountRatioWheel * turningInput;
					this.WheelColliderFR.steerAngle = this.TurningAmount * this.TurningAmountRatioWheel * turningInput;
				}
				if(this.Right)
				{
					this.WheelColliderFL.steerAngle = this.TurningAmount * this.TurningAmountRatioWheel * turningInput;
					this.WheelColliderFR.steerAngle = this.TurningAmount * this.TurningAmountRatioWheel * turningInput;
				}
				if(!this.Left && !this.Right)
				{
					this.WheelColliderFL.steerAngle = 0f;
					this.WheelColliderFR.steerAngle = 0f;
				}
				// The brake pedal first sets reverse torque; if the car is still moving forward,
				// IsBraking is set and the block below replaces that torque with full braking. The
				// pedal therefore brakes while moving forward and reverses once stopped. It also
				// overrides the gas pedal, because this runs after the gas torque is set.
				if(this.Down)
				{
					if(this.CurrentSpeed > 0f)
					{
						this.IsBraking = true;
					}
					else
					{
						this.IsBraking = false;
					}
					this.WheelColliderFL.motorTorque = -this.MotorTorqueReverse;
					this.WheelColliderFR.motorTorque = -this.MotorTorqueReverse;
					this.WheelColliderRL.motorTorque = -this.MotorTorqueReverse;
					this.WheelColliderRR.motorTorque = -this.MotorTorqueReverse;
				}
				else
				{
					if(!this.Down)
					{
						this.IsBraking = false;
					}
				}
				// The brake state is applied after all torque writes so that braking always wins
				// over the torque set above.
				if(this.IsBraking)
				{
					this.WheelColliderFL.motorTorque = 0f;
					this.WheelColliderFR.motorTorque = 0f;
					this.WheelColliderRL.motorTorque = 0f;
					this.WheelColliderRR.motorTorque = 0f;
					this.WheelColliderFL.brakeTorque = this.MaxBrakeTorque;
					this.WheelColliderFR.brakeTorque = this.MaxBrakeTorque;
					this.WheelColliderRL.brakeTorque = this.MaxBrakeTorque;
					this.WheelColliderRR.brakeTorque = this.MaxBrakeTorque;
					if(!this.BrakingColorSet)
					{
						this.BacklightsMaterial.SetColor("_Color", UnityEngine.Color.red);
						this.BrakingColorSet = true;
					}
				}
				else
				{
					if(!this.IsBraking)
					{
						this.WheelColliderFL.brakeTorque = 0f;
						this.WheelColliderFR.brakeTorque = 0f;
						this.WheelColliderRL.brakeTorque = 0f;
						this.WheelColliderRR.brakeTorque = 0f;
						if(this.BrakingColorSet)
						{
							this.BacklightsMaterial.SetColor("_Color", new UnityEngine.Color(0.4f, 0f, 0f));
							this.BrakingColorSet = false;
						}
					}
				}
				// Braking raises front sideways grip to 1.4 times its base value, but the !Up
				// check below then sets 1.3 whenever gas is not held. So 1.4 remains only when
				// braking with gas held, and coasting also ends at 1.3.
				if(this.IsBraking)
				{
					UnityEngine.WheelFrictionCurve frictionFL = this.WheelColliderFL.sidewaysFriction;
					frictionFL.stiffness = this.WheelColliderFLSidewaysFrictionStiffness * 1.4f;
					this.WheelColliderFL.sidewaysFriction = frictionFL;
					UnityEngine.WheelFrictionCurve frictionFR = this.WheelColliderFR.sidewaysFriction;
					frictionFR.stiffness = this.WheelColliderFRSidewaysFrictionStiffness * 1.4f;
					this.WheelColliderFR.sidewaysFriction = frictionFR;
				}
				else
				{
					if(!this.IsBraking)
					{
						UnityEngine.WheelFrictionCurve frictionFL = this.WheelColliderFL.sidewaysFriction;
						frictionFL.stiffness = this.WheelColliderFLSidewaysFrictionStiffness;
						this.WheelColliderFL.sidewaysFriction = frictionFL;
						UnityEngine.WheelFrictionCurve frictionFR = this.WheelColliderFR.sidewaysFriction;
						frictionFR.stiffness = this.WheelColliderFRSidewaysFrictionStiffness;
						this.WheelColliderFR.sidewaysFriction = frictionFR;
					}
				}
				if(!this.Up)
				{
					UnityEngine.WheelFrictionCurve frictionFL = this.WheelColliderFL.sidewaysFriction;
					frictionFL.stiffness = this.WheelColliderFLSidewaysFrictionStiffness * 1.3f;
					this.WheelColliderFL.sidewaysFriction = frictionFL;
					UnityEngine.WheelFrictionCurve frictionFR = this.WheelColliderFR.sidewaysFriction;
					frictionFR.stiffness = this.WheelColliderFRSidewaysFrictionStiffness * 1.3f;
					this.WheelColliderFR.sidewaysFriction = frictionFR;
				}
			}
			// Boost needs both the button and remaining boost; a default torque of 100 becomes
			// 130. The torque for this step has already been applied, so the change takes effect
			// from the next FixedUpdate.
			if(this.TouchInput.BoostButtonPressed && this.TouchInput.BoostLeft)
			{
				this.MotorTorque = this.MotorTorqueDefault * this.BoostMultiplier;
			}
			else
			{
				this.MotorTorque = this.MotorTorqueDefault;
			}
			int rayLength = 2;
			UnityEngine.RaycastHit hitInfo = default(UnityEngine.RaycastHit);
			// A 2-unit ray is cast straight down from the car. If it hits nothing, the terrain
			// flag and wheel masses keep their last values.
			if(UnityEngine.Physics.Raycast(this.transform.position, -this.transform.up, out hitInfo, rayLength))
			{
				if(hitInfo.collider.gameObject.name == "Terrain")
				{
					this.CarIsOnTerrain = true;
					// Off-road, the wheel masses are tripled from their saved defaults; on any
					// other surface they are restored.
					this.WheelColliderFL.mass = this.TerrainSpeedDecrementMultiplier * this.WheelColliderFrontMassDefault;
					this.WheelColliderFR.mass = this.TerrainSpeedDecrementMultiplier * this.WheelColliderFrontMassDefault;
					this.WheelColliderRL.mass = this.TerrainSpeedDecrementMultiplier * this.WheelColliderRearMassDefault;
					this.WheelColliderRR.mass = this.TerrainSpeedDecrementMultiplier * this.WheelColliderRearMassDefault;
				}
				else
				{
					this.CarIsOnTerrain = false;
					this.WheelColliderFL.mass = this.WheelColliderFrontMassDefault;
					this.WheelColliderFR.mass = this.WheelColliderFrontMassDefault;
					this.WheelColliderRL.mass = this.WheelColliderRearMassDefault;
					this.WheelColliderRR.mass = this.WheelColliderRearMassDefault;
				}
			}
			this.doSkidmarksAndTireSlippingSound();
			// Tracks 0 and 2 raise dust only on terrain, track 1 always does, and any other track
			// number leaves the dust emitters as they are.
			if(this.LapTimeManager.ChosenTrackNumber == 0)
			{
				if(this.CarIsOnTerrain)
				{
					this.doTireDustTrail();
				}
				else
				{
					if(!this.CarIsOnTerrain)
					{
						this.WheelDustRL.emit = false;
						this.WheelDustRR.emit = false;
					}
				}
			}
			else
			{
				if(this.LapTimeManager.ChosenTrackNumber == 1)
				{
					this.doTireDustTrail();
				}
				else
				{
					if(this.LapTimeManager.ChosenTrackNumber == 2)
					{
						if(this.CarIsOnTerrain)
						{
							this.doTireDustTrail();
						}
						else
						{
							if(!this.CarIsOnTerrain)
							{
								this.WheelDustRL.emit = false;
								this.WheelDustRR.emit = false;
							}
						}
					}
				}
			}
			// Road sound is only ever started here and never stopped by this class.
			if(this.SFXOn == 1)
			{
				this.doRoadSound();
			}
		}
	}

	/// <summary>
	/// Starts the road loop once speed passes 10 if it is not already playing.
	/// </summary>
	public virtual void doRoadSound()
	{
		if(this.CurrentSpeed > 10f && !this.AudioSourceRoadSound.isPlaying)
		{
			this.AudioSourceRoadSound.Play();
		}
	}

	/// <summary>
	/// Reads each wheel's ground contact and moves that wheel's skid-mark object onto the wheel
	/// when the absolute sideways slip exceeds SkidmarkSlipLimit (16). Below the limit the object
	/// stays where it was last placed.
	/// </summary>
	public virtual void doSkidmarksAndTireSlippingSound()
	{
		UnityEngine.WheelHit hitFL = default(UnityEngine.WheelHit);
		UnityEngine.WheelHit hitFR = default(UnityEngine.WheelHit);
		UnityEngine.WheelHit hitRL = default(UnityEngine.WheelHit);
		UnityEngine.WheelHit hitRR = default(UnityEngine.WheelHit);
		this.WheelColliderFL.GetGroundHit(out hitFL);
		this.WheelColliderFR.GetGroundHit(out hitFR);
		this.WheelColliderRL.GetGroundHit(out hitRL);
		this.WheelColliderRR.GetGroundHit(out hitRR);
		if(UnityEngine.Mathf.Abs(hitFL.sidewaysSlip) > this.SkidmarkSlipLimit)
		{
			this.WheelSkidmarkFL.transform.position = this.WheelColliderFL.transform.position;
		}
		if(UnityEngine.Mathf.Abs(hitFR.sidewaysSlip) > this.SkidmarkSlipLimit)
		{
			this.WheelSkidmarkFR.transform.position = this.WheelColliderFR.transform.position;
		}
		if(UnityEngine.Mathf.Abs(hitRL.sidewaysSlip) > this.SkidmarkSlipLimit)
		{
			this.WheelSkidmarkRL.transform.position = this.WheelColliderRL.transform.position;
		}
		if(UnityEngine.Mathf.Abs(hitRR.sidewaysSlip) > this.SkidmarkSlipLimit)
		{
			this.WheelSkidmarkRR.transform.position = this.WheelColliderRR.transform.position;
		}
	}

	/// <summary>
	/// Called from Update with the EngineRPM just computed; gears are picked from front-left wheel
	/// rpm alone. Both checks run in the same call, upshift first.
	/// </summary>
	public virtual void ShiftGears()
	{
		if(this.EngineRPM >= this.MaxEngineRPM)
		{
			int currentGear = this.CurrentGear;
			int i = 0;
			int length = this.GearRatio.Length;
			// Upshift takes the lowest-index gear that keeps rpm below the maximum. At 1000 wheel
			// rpm gear 0 gives 8000, which is not below 8000, while gear 1 gives 6500, so gear 1
			// is chosen. If no gear fits, the gear is unchanged.
			while(i < length)
			{
				if(this.WheelColliderFL.rpm * this.GearRatio[i] < this.MaxEngineRPM)
				{
					currentGear = i;
					break;
				}
				i++;
			}
			this.CurrentGear = currentGear;
		}
		if(this.EngineRPM <= this.MinEngineRPM)
		{
			int lowerGear = this.CurrentGear;
			// Downshift scans from the highest index down for the first gear above the minimum
			// rpm. At 700 wheel rpm, gears 4 to 1 give 3010 to 4550, and gear 0 gives 5600, so
			// gear 0 is chosen. At rest no gear qualifies and the gear is kept.
			for(int j = this.GearRatio.Length - 1; j >= 0; j--)
			{
				if(this.WheelColliderFL.rpm * this.GearRatio[j] > this.MinEngineRPM)
				{
					lowerGear = j;
					break;
				}
			}
			this.CurrentGear = lowerGear;
		}
	}

	/// <summary>
	/// Sets rear dust emission from CurrentSpeed in three bands. It is called from FixedUpdate only
	/// on tracks and surfaces where dust is wanted.
	/// </summary>
	public virtual void doTireDustTrail()
	{
		int highSpeed = 40;
		int lowSpeed = 20;
		int highEmission = 20;
		int lowEmission = 10;
		if(this.CurrentSpeed > highSpeed)
		{
			this.WheelDustRL.particleEmitter.minEmission = highEmission;
			this.WheelDustRR.particleEmitter.minEmission = highEmission;
			this.WheelDustRL.particleEmitter.maxEmission = highEmission;
			this.WheelDustRR.particleEmitter.maxEmission = highEmission;
			this.WheelDustRL.emit = true;
			this.WheelDustRR.emit = true;
		}
		else
		{
			// Exactly 20 and exactly 40 both fall in this lower band, at 10 particles, so emission
			// stops only below 20.
			if(this.CurrentSpeed >= lowSpeed && this.CurrentSpeed <= highSpeed)
			{
				this.WheelDustRL.emit = true;
				this.WheelDustRR.emit = true;
				this.WheelDustRL.particleEmitter.minEmission = lowEmission;
				this.WheelDustRR.particleEmitter.minEmission = lowEmission;
				this.WheelDustRL.particleEmitter.maxEmission = lowEmission;
				this.WheelDustRR.particleEmitter.maxEmission = lowEmission;
			}
			else
			{
				if(this.CurrentSpeed <= lowSpeed)
				{
					this.WheelDustRL.emit = false;
					this.WheelDustRR.emit = false;
				}
			}
		}
		// Dust is thrown backward in local z at 0.8 times the body speed; 25 m/s gives 20.
		float dustSpeedRL = this.rigidbody.velocity.magnitude * 0.8f;
		UnityEngine.Vector3 localVelocity = this.WheelDustRL.particleEmitter.localVelocity;
		localVelocity.z = dustSpeedRL;
		this.WheelDustRL.particleEmitter.localVelocity = localVelocity;
		float dustSpeedRR = this.rigidbody.velocity.magnitude * 0.8f;
		UnityEngine.Vector3 localVelocity2 = this.WheelDustRR.particleEmitter.localVelocity;
		localVelocity2.z = dustSpeedRR;
		this.WheelDustRR.particleEmitter.localVelocity = localVelocity2;
	}
}
