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

	private UnityEngine.Transform WheelSkidmarkFL;

	private UnityEngine.Transform WheelSkidmarkFR;

	private UnityEngine.Transform WheelSkidmarkRL;

	private UnityEngine.Transform WheelSkidmarkRR;

	public float CurrentSpeed;

	private bool IsBraking;

	private float MaxBrakeTorque;

	private bool IsBackwarding;

	public float MotorTorqueDefault;

	public float MotorTorque;

	public float MotorTorqueReverse;

	public float TurningAmount;

	public float TurningAmountRatioWheel;

	private float EngineTorque;

	private float MaxBackwardSpeed;

	private float CenterOfMassY;

	private float CenterOfMassZ;

	public float Velocity;

	public float RigidbodyVelocityLimiterDefault;

	public float RigidbodyVelocityLimiter;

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

	private bool BrakingColorSet;

	public UnityEngine.GameObject BoostTrailRenderer;

	public UnityEngine.AudioSource EngineAudioSource;

	public UnityEngine.AudioSource CrashAudioSource;

	public UnityEngine.AudioSource BrakingAudioSource;

	public UnityEngine.AudioSource AudioSourceRoadSound;

	[System.NonSerialized]
	public static int NextWaypointIndex;

	public UnityEngine.Transform TransformOfTheNextWaypoint;

	public float DistanceToTheNextWaypoint;

	public bool CarIsInTrouble;

	public float TimeWhenPuttingBackStartedAfterProblem;

	public int TimeBlinkingDuration;

	public float BoostMultiplier;

	public float[] GearRatio;

	public int CurrentGear;

	public float MaxEngineRPM;

	public float MinEngineRPM;

	public float EngineRPM;

	private float WheelColliderFrontMassDefault;

	private float WheelColliderRearMassDefault;

	private float TerrainSpeedDecrementMultiplier;

	private int SteeringMode;

	private int SFXOn;

	private bool CarIsOnTerrain;

	public void Awake()
	{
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
		this.rigidbody.centerOfMass = new UnityEngine.Vector3(0f, this.CenterOfMassY, this.CenterOfMassZ);
		this.WheelColliderFrontMassDefault = this.WheelColliderFL.mass;
		this.WheelColliderRearMassDefault = this.WheelColliderRL.mass;
		this.MaxBackwardSpeed = -60f;
		this.MaxBrakeTorque = 140f;
		this.RigidbodyVelocityLimiter = this.RigidbodyVelocityLimiterDefault;
		this.SkidmarkSlipLimit = 16f;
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
		UnityEngine.Material[] mats = this.CarRenderer.materials;
		int length = mats.Length;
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
				this.EngineRPM = (this.WheelColliderFL.rpm + this.WheelColliderFR.rpm) / 2f * this.GearRatio[this.CurrentGear];
				this.ShiftGears();
				this.EngineAudioSource.pitch = UnityEngine.Mathf.Abs(this.EngineRPM / this.MaxEngineRPM) + 0.1f;
				bool pitchInRange = this.EngineAudioSource.pitch <= 1.1f;
				if(!pitchInRange)
				{
					this.EngineAudioSource.pitch = 1.1f;
				}
			}
			else
			{
				bool stopEngineSound = this.EngineAudioSource.isPlaying && UnityEngine.PlayerPrefs.GetInt("SFX", 1) == 0;
				if(stopEngineSound)
				{
					this.EngineAudioSource.Stop();
				}
			}
		}
		this.TransformOfTheNextWaypoint = WaypointsScript.ListOfWaypoints[CarScript.NextWaypointIndex] as UnityEngine.Transform;
		this.DistanceToTheNextWaypoint = (this.TransformOfTheNextWaypoint.position - this.transform.position).magnitude;
		if(this.CarIsInTrouble)
		{
			this.transform.position = this.TransformOfTheNextWaypoint.position;
			this.transform.rotation = UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.right, -this.TransformOfTheNextWaypoint.transform.forward);
			this.transform.rigidbody.velocity = UnityEngine.Vector3.zero;
			this.transform.rigidbody.angularVelocity = UnityEngine.Vector3.zero;
			this.CarIsInTrouble = false;
		}
	}

	public void OnTriggerEnter(UnityEngine.Collider other)
	{
		UnityEngine.Transform hitTransform = other.gameObject.transform;
		int waypointIndex = WaypointsScript.ListOfWaypoints.IndexOf(hitTransform);
		bool isWaypoint = waypointIndex != -1;
		if(isWaypoint)
		{
			CarScript.NextWaypointIndex = waypointIndex + 1;
			bool passedLastWaypoint = CarScript.NextWaypointIndex == WaypointsScript.ListOfWaypoints.Count;
			if(passedLastWaypoint)
			{
				CarScript.NextWaypointIndex = 0;
			}
			this.TransformOfTheNextWaypoint = WaypointsScript.ListOfWaypoints[CarScript.NextWaypointIndex] as UnityEngine.Transform;
			this.DistanceToTheNextWaypoint = (this.TransformOfTheNextWaypoint.position - this.transform.position).magnitude;
		}
	}

	public void FixedUpdate()
	{
		bool active = true;
		bool startingLightsAreOn = this.LapTimeManager.StartingLightsAreOn;
		if(startingLightsAreOn)
		{
			this.WheelColliderFL.brakeTorque = this.MaxBrakeTorque;
			this.WheelColliderFR.brakeTorque = this.MaxBrakeTorque;
		}
		else
		{
			this.WheelColliderFL.brakeTorque = 0f;
			this.WheelColliderFR.brakeTorque = 0f;
			this.CurrentSpeed = 6.28318548f * this.WheelColliderFL.radius * (this.WheelColliderFL.rpm * 60f / 1000f) * 1.6f;
			this.Velocity = this.rigidbody.velocity.sqrMagnitude;
			this.rigidbody.drag = this.Velocity / this.RigidbodyVelocityLimiter;
			bool isKeyboardPlatform = UnityEngine.Application.platform != UnityEngine.RuntimePlatform.Android;
			if(isKeyboardPlatform)
			{
				float steeringRatio = 0.4f;
				bool pressingAgainstMotion = ((this.CurrentSpeed > 0f && UnityEngine.Input.GetAxis("Vertical") < 0f) || (this.CurrentSpeed < 0f && UnityEngine.Input.GetAxis("Vertical") > 0f));
				if(pressingAgainstMotion)
				{
					this.IsBraking = true;
				}
				else
				{
					this.IsBraking = false;
				}
				bool isBraking = this.IsBraking;
				if(isBraking)
				{
					this.WheelColliderFL.motorTorque = 0f;
					this.WheelColliderFR.motorTorque = 0f;
					this.WheelColliderRL.motorTorque = 0f;
					this.WheelColliderRR.motorTorque = 0f;
					this.WheelColliderFL.brakeTorque = this.MaxBrakeTorque;
					this.WheelColliderFR.brakeTorque = this.MaxBrakeTorque;
					this.WheelColliderRL.brakeTorque = this.MaxBrakeTorque;
					this.WheelColliderRR.brakeTorque = this.MaxBrakeTorque;
					bool brakingColorMissing = !this.BrakingColorSet;
					if(brakingColorMissing)
					{
						this.BacklightsMaterial.SetColor("_Color", UnityEngine.Color.red);
						this.BrakingColorSet = true;
					}
				}
				else
				{
					bool movingBackward = this.CurrentSpeed < 0f;
					if(movingBackward)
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
					bool brakingColorSet = this.BrakingColorSet;
					if(brakingColorSet)
					{
						this.BacklightsMaterial.SetColor("_Color", new UnityEngine.Color(0.4f, 0f, 0f));
						this.BrakingColorSet = false;
					}
					bool isBackwarding = this.IsBackwarding;
					if(isBackwarding)
					{
						this.WheelColliderFL.motorTorque = UnityEngine.Input.GetAxis("Vertical") * this.MotorTorqueReverse;
						this.WheelColliderFR.motorTorque = UnityEngine.Input.GetAxis("Vertical") * this.MotorTorqueReverse;
						this.WheelColliderRL.motorTorque = UnityEngine.Input.GetAxis("Vertical") * this.MotorTorqueReverse;
						this.WheelColliderRR.motorTorque = UnityEngine.Input.GetAxis("Vertical") * this.MotorTorqueReverse;
						bool backwardLimitReached = this.CurrentSpeed < this.MaxBackwardSpeed;
						if(backwardLimitReached)
						{
							this.WheelColliderFL.motorTorque = 0f;
							this.WheelColliderFR.motorTorque = 0f;
							this.WheelColliderRL.motorTorque = 0f;
							this.WheelColliderRR.motorTorque = 0f;
						}
					}
					else
					{
						bool notBackwarding = !this.IsBackwarding;
						if(notBackwarding)
						{
							this.WheelColliderFL.motorTorque = UnityEngine.Input.GetAxis("Vertical") * this.MotorTorque;
							this.WheelColliderFR.motorTorque = UnityEngine.Input.GetAxis("Vertical") * this.MotorTorque;
							this.WheelColliderRL.motorTorque = UnityEngine.Input.GetAxis("Vertical") * this.MotorTorque;
							this.WheelColliderRR.motorTorque = UnityEngine.Input.GetAxis("Vertical") * this.MotorTorque;
						}
					}
				}
				this.WheelColliderFL.steerAngle = this.TurningAmount * steeringRatio * UnityEngine.Input.GetAxis("Horizontal");
				this.WheelColliderFR.steerAngle = this.TurningAmount * steeringRatio * UnityEngine.Input.GetAxis("Horizontal");
				bool brakingGripKeyboard = this.IsBraking;
				if(brakingGripKeyboard)
				{
					UnityEngine.WheelFrictionCurve frictionFL = this.WheelColliderFL.sidewaysFriction;
					frictionFL.stiffness = this.WheelColliderFLSidewaysFrictionStiffness * 1.3f;
					this.WheelColliderFL.sidewaysFriction = frictionFL;
					UnityEngine.WheelFrictionCurve frictionFR = this.WheelColliderFR.sidewaysFriction;
					frictionFR.stiffness = this.WheelColliderFRSidewaysFrictionStiffness * 1.3f;
					this.WheelColliderFR.sidewaysFriction = frictionFR;
				}
				else
				{
					bool normalGripKeyboard = !this.IsBraking;
					if(normalGripKeyboard)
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
			bool isTouchPlatform = UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android;
			if(isTouchPlatform)
			{
				float turningInput = 0f;
				bool tiltSteering = this.SteeringMode == 0;
				if(tiltSteering)
				{
					this.TurningAmountRatioWheel = 1f;
					turningInput = UnityEngine.Input.acceleration.x;
					this.Up = this.TouchInput.GasPedalTouched;
					bool boostPressedTilt = this.TouchInput.BoostButtonPressed == active;
					if(boostPressedTilt)
					{
						this.Up = active;
					}
					this.Down = this.TouchInput.BrakePedalTouched;
					bool tiltedLeft = UnityEngine.Input.acceleration.x < 0f;
					if(tiltedLeft)
					{
						this.Left = active;
						this.Right = false;
					}
					else
					{
						this.Left = false;
						this.Right = active;
					}
				}
				else
				{
					bool wheelSteering = this.SteeringMode == 1;
					if(wheelSteering)
					{
						this.TurningAmountRatioWheel = 0.6f;
						turningInput = this.TouchInput.TurningRatio;
						this.Up = this.TouchInput.GasPedalTouched;
						bool boostPressedWheel = this.TouchInput.BoostButtonPressed == active;
						if(boostPressedWheel)
						{
							this.Up = active;
						}
						this.Down = this.TouchInput.BrakePedalTouched;
						bool turnedLeft = turningInput < 0f;
						if(turnedLeft)
						{
							this.Left = active;
							this.Right = false;
						}
						else
						{
							this.Left = false;
							this.Right = active;
						}
					}
				}
				bool noPedal = !this.Up && !this.Down;
				if(noPedal)
				{
					this.WheelColliderFL.motorTorque = 0f;
					this.WheelColliderFR.motorTorque = 0f;
					this.WheelColliderRL.motorTorque = 0f;
					this.WheelColliderRR.motorTorque = 0f;
				}
				bool up = this.Up;
				if(up)
				{
					this.WheelColliderFL.motorTorque = this.MotorTorque;
					this.WheelColliderFR.motorTorque = this.MotorTorque;
					this.WheelColliderRL.motorTorque = this.MotorTorque;
					this.WheelColliderRR.motorTorque = this.MotorTorque;
				}
				bool left = this.Left;
				if(left)
				{
					this.WheelColliderFL.steerAngle = this.TurningAmount * this.TurningAmountRatioWheel * turningInput;
					this.WheelColliderFR.steerAngle = this.TurningAmount * this.TurningAmountRatioWheel * turningInput;
				}
				bool right = this.Right;
				if(right)
				{
					this.WheelColliderFL.steerAngle = this.TurningAmount * this.TurningAmountRatioWheel * turningInput;
					this.WheelColliderFR.steerAngle = this.TurningAmount * this.TurningAmountRatioWheel * turningInput;
				}
				bool notSteering = !this.Left && !this.Right;
				if(notSteering)
				{
					this.WheelColliderFL.steerAngle = 0f;
					this.WheelColliderFR.steerAngle = 0f;
				}
				bool down = this.Down;
				if(down)
				{
					bool movingForward = this.CurrentSpeed > 0f;
					if(movingForward)
					{
						this.IsBraking = active;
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
					bool notDown = !this.Down;
					if(notDown)
					{
						this.IsBraking = false;
					}
				}
				bool touchBraking = this.IsBraking;
				if(touchBraking)
				{
					this.WheelColliderFL.motorTorque = 0f;
					this.WheelColliderFR.motorTorque = 0f;
					this.WheelColliderRL.motorTorque = 0f;
					this.WheelColliderRR.motorTorque = 0f;
					this.WheelColliderFL.brakeTorque = this.MaxBrakeTorque;
					this.WheelColliderFR.brakeTorque = this.MaxBrakeTorque;
					this.WheelColliderRL.brakeTorque = this.MaxBrakeTorque;
					this.WheelColliderRR.brakeTorque = this.MaxBrakeTorque;
					bool touchBrakingColorMissing = !this.BrakingColorSet;
					if(touchBrakingColorMissing)
					{
						this.BacklightsMaterial.SetColor("_Color", UnityEngine.Color.red);
						this.BrakingColorSet = true;
					}
				}
				else
				{
					bool touchNotBraking = !this.IsBraking;
					if(touchNotBraking)
					{
						this.WheelColliderFL.brakeTorque = 0f;
						this.WheelColliderFR.brakeTorque = 0f;
						this.WheelColliderRL.brakeTorque = 0f;
						this.WheelColliderRR.brakeTorque = 0f;
						bool touchBrakingColorSet = this.BrakingColorSet;
						if(touchBrakingColorSet)
						{
							this.BacklightsMaterial.SetColor("_Color", new UnityEngine.Color(0.4f, 0f, 0f));
							this.BrakingColorSet = false;
						}
					}
				}
				bool brakingGripTouch = this.IsBraking;
				if(brakingGripTouch)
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
					bool normalGripTouch = !this.IsBraking;
					if(normalGripTouch)
					{
						UnityEngine.WheelFrictionCurve frictionFL = this.WheelColliderFL.sidewaysFriction;
						frictionFL.stiffness = this.WheelColliderFLSidewaysFrictionStiffness;
						this.WheelColliderFL.sidewaysFriction = frictionFL;
						UnityEngine.WheelFrictionCurve frictionFR = this.WheelColliderFR.sidewaysFriction;
						frictionFR.stiffness = this.WheelColliderFRSidewaysFrictionStiffness;
						this.WheelColliderFR.sidewaysFriction = frictionFR;
					}
				}
				bool notAccelerating = !this.Up;
				if(notAccelerating)
				{
					UnityEngine.WheelFrictionCurve frictionFL = this.WheelColliderFL.sidewaysFriction;
					frictionFL.stiffness = this.WheelColliderFLSidewaysFrictionStiffness * 1.3f;
					this.WheelColliderFL.sidewaysFriction = frictionFL;
					UnityEngine.WheelFrictionCurve frictionFR = this.WheelColliderFR.sidewaysFriction;
					frictionFR.stiffness = this.WheelColliderFRSidewaysFrictionStiffness * 1.3f;
					this.WheelColliderFR.sidewaysFriction = frictionFR;
				}
			}
			bool boostActive = this.TouchInput.BoostButtonPressed && this.TouchInput.BoostLeft;
			if(boostActive)
			{
				this.MotorTorque = this.MotorTorqueDefault * this.BoostMultiplier;
			}
			else
			{
				this.MotorTorque = this.MotorTorqueDefault;
			}
			int rayLength = 2;
			UnityEngine.RaycastHit hitInfo = default(UnityEngine.RaycastHit);
			bool groundHit = UnityEngine.Physics.Raycast(this.transform.position, -this.transform.up, out hitInfo, (float)rayLength);
			if(groundHit)
			{
				bool onTerrain = hitInfo.collider.gameObject.name == "Terrain";
				if(onTerrain)
				{
					this.CarIsOnTerrain = active;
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
			bool firstTrack = this.LapTimeManager.ChosenTrackNumber == 0;
			if(firstTrack)
			{
				bool carIsOnTerrain = this.CarIsOnTerrain;
				if(carIsOnTerrain)
				{
					this.doTireDustTrail();
				}
				else
				{
					bool carIsOffTerrain = !this.CarIsOnTerrain;
					if(carIsOffTerrain)
					{
						this.WheelDustRL.emit = false;
						this.WheelDustRR.emit = false;
					}
				}
			}
			else
			{
				bool secondTrack = this.LapTimeManager.ChosenTrackNumber == 1;
				if(secondTrack)
				{
					this.doTireDustTrail();
				}
				else
				{
					bool thirdTrack = this.LapTimeManager.ChosenTrackNumber == 2;
					if(thirdTrack)
					{
						bool onTerrainThirdTrack = this.CarIsOnTerrain;
						if(onTerrainThirdTrack)
						{
							this.doTireDustTrail();
						}
						else
						{
							bool offTerrainThirdTrack = !this.CarIsOnTerrain;
							if(offTerrainThirdTrack)
							{
								this.WheelDustRL.emit = false;
								this.WheelDustRR.emit = false;
							}
						}
					}
				}
			}
			bool sfxEnabled = this.SFXOn == 1;
			if(sfxEnabled)
			{
				this.doRoadSound();
			}
		}
	}

	public virtual void doRoadSound()
	{
		bool startRoadSound = this.CurrentSpeed > 10f && !this.AudioSourceRoadSound.isPlaying;
		if(startRoadSound)
		{
			this.AudioSourceRoadSound.Play();
		}
	}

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
		bool slippingFL = UnityEngine.Mathf.Abs(hitFL.sidewaysSlip) > this.SkidmarkSlipLimit;
		if(slippingFL)
		{
			this.WheelSkidmarkFL.transform.position = this.WheelColliderFL.transform.position;
		}
		bool slippingFR = UnityEngine.Mathf.Abs(hitFR.sidewaysSlip) > this.SkidmarkSlipLimit;
		if(slippingFR)
		{
			this.WheelSkidmarkFR.transform.position = this.WheelColliderFR.transform.position;
		}
		bool slippingRL = UnityEngine.Mathf.Abs(hitRL.sidewaysSlip) > this.SkidmarkSlipLimit;
		if(slippingRL)
		{
			this.WheelSkidmarkRL.transform.position = this.WheelColliderRL.transform.position;
		}
		bool slippingRR = UnityEngine.Mathf.Abs(hitRR.sidewaysSlip) > this.SkidmarkSlipLimit;
		if(slippingRR)
		{
			this.WheelSkidmarkRR.transform.position = this.WheelColliderRR.transform.position;
		}
	}

	public virtual void ShiftGears()
	{
		bool rpmTooHigh = this.EngineRPM >= this.MaxEngineRPM;
		if(rpmTooHigh)
		{
			int currentGear = this.CurrentGear;
			int i = 0;
			int length = this.GearRatio.Length;
			while(i < length)
			{
				bool gearFits = this.WheelColliderFL.rpm * this.GearRatio[i] < this.MaxEngineRPM;
				if(gearFits)
				{
					currentGear = i;
					break;
				}
				i++;
			}
			this.CurrentGear = currentGear;
		}
		bool rpmTooLow = this.EngineRPM <= this.MinEngineRPM;
		if(rpmTooLow)
		{
			int lowerGear = this.CurrentGear;
			for(int j = this.GearRatio.Length - 1; j >= 0; j--)
			{
				bool gearKeepsRpm = this.WheelColliderFL.rpm * this.GearRatio[j] > this.MinEngineRPM;
				if(gearKeepsRpm)
				{
					lowerGear = j;
					break;
				}
			}
			this.CurrentGear = lowerGear;
		}
	}

	public virtual void doTireDustTrail()
	{
		int highSpeed = 40;
		int lowSpeed = 20;
		int highEmission = 20;
		int lowEmission = 10;
		bool fastEnough = this.CurrentSpeed > (float)highSpeed;
		if(fastEnough)
		{
			this.WheelDustRL.particleEmitter.minEmission = (float)highEmission;
			this.WheelDustRR.particleEmitter.minEmission = (float)highEmission;
			this.WheelDustRL.particleEmitter.maxEmission = (float)highEmission;
			this.WheelDustRR.particleEmitter.maxEmission = (float)highEmission;
			this.WheelDustRL.emit = true;
			this.WheelDustRR.emit = true;
		}
		else
		{
			bool mediumSpeed = this.CurrentSpeed >= (float)lowSpeed && this.CurrentSpeed <= (float)highSpeed;
			if(mediumSpeed)
			{
				this.WheelDustRL.emit = true;
				this.WheelDustRR.emit = true;
				this.WheelDustRL.particleEmitter.minEmission = (float)lowEmission;
				this.WheelDustRR.particleEmitter.minEmission = (float)lowEmission;
				this.WheelDustRL.particleEmitter.maxEmission = (float)lowEmission;
				this.WheelDustRR.particleEmitter.maxEmission = (float)lowEmission;
			}
			else
			{
				bool slowSpeed = this.CurrentSpeed <= (float)lowSpeed;
				if(slowSpeed)
				{
					this.WheelDustRL.emit = false;
					this.WheelDustRR.emit = false;
				}
			}
		}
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
