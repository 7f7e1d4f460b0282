/*
 * Draws the in-race touch HUD and turns Android touches into steering, pedal and boost flags that
 * other scripts can read from the public fields. Start scales the GUITexture controls to the
 * screen width, places them for the steering mode saved in PlayerPrefs and caches the wheel's
 * pixel size and position; OnGUI and Update depend on those cached values. Each frame, Update
 * hit-tests every touch against the controls, computes TurningRatio and the wheel angle, drains or
 * refills the boost bar, and OnGUI draws that bar and the wheel. OnGUI also runs the pause and
 * back buttons, which change Time.timeScale and audio and can show an interstitial before leaving
 * the race.
 */
using UnityEngine;
using System;

[Serializable]
public class TouchInputScript :MonoBehaviour
{
	public		LapTimeManagerScript	LapTimeManager;
	private float						sw;					//	Screen width.
	private		float						sh;					//	Screen height.
	//PAUSE.------->
	public Texture 						TextureTextGamePaused;
	public Texture  					TextureButtonPause;
	private bool						GamePaused;
	public GUIStyle 					StyleButtonPause;
	private float 						ButtonPauseWidth;
	private float 						ButtonPauseHeight;
	//BACK.------->
	public Texture  					TextureButtonBack;
	public GUIStyle 					StyleButtonBack;
	private float 						ButtonBackWidth;
	private float 						ButtonBackHeight;

	//INGAME GUI.------->
	public int							SteeringMode;					//	Steering method.
	public Texture  					TextureWheel;
	public GUITexture					GUITextureWheel;
	public GUITexture					GUITextureWheelApuSquare;
	public bool 						WheelPressed;
	public float						GUITextureWheelWidth;
	public float						GUITextureWheelHeight;
	public float						GUITextureWheelWidthHalf;
	public float						GUITextureWheelHeightHalf;
	public float						GUITextureWheelPosXBasedOnScreenResolution;
	public float						GUITextureWheelPosYBasedOnScreenResolution;
	public float						TurningRatio;
	public float						TurningWheelSmootherer;
	//WHEELROTATION.------->
	private float						TextureWheelRotAngle;
	private Vector2						pivotPoint;
	public GUIText						GuiTextAngle;
	//BOOST.------->
	private float						ButtonBoostWidth;
	private float						ButtonBoostHeight;
	/// <summary>
	/// Fraction of the bar that is filled, kept between 0 and 1 by the refill clamp; OnGUI draws
	/// the full texture at this fraction of the bar height.
	/// </summary>
	public float						BoostBarAmount;
	public bool							BoostLeft;
	public float						PreviousTimeExtraBoostGiven;
	public float						TimeLimitToGiveExtraBoost;
	public float						BoostExtraRatio;
	public float						HowFastBoostBarDecreaseWhenBoosted;
	public Texture2D					BoostBarEmpty;
	public Texture2D					BoostBarFull;
	public Vector2						BoostBarPos									= new Vector2(0, 0);
	public Vector2						BoostBarSize								= new Vector2(0, 0);
	public bool							BoostButtonPressed;
	public bool							BrakePedalTouched;
	public bool							GasPedalTouched;

	//UTILITY.------->
	public GUITexture					GUITextureBoostButton;
	public GUITexture					GUITextureBrakePedal;
	public GUITexture					GUITextureGasPedal;
	/// <summary>
	/// Time scale read in Start, restored when the game is unpaused or left through the back
	/// button.
	/// </summary>
	private float						TimeScale;

	/// <summary>
	/// Reference screen width in pixels; ScaleGUITextures divides Screen.width by it.
	/// </summary>
	private float						BaseValue;

	public float						BoostBarAmountAtStart;

	public virtual void OnGUI			()
	{
		sw = Screen.width;			//	Setting the screen width.
		sh = Screen.height;			//	Setting the screen height.

		BoostBarPos = new Vector2(sw*0.89f, sh*0.18f);
		BoostBarSize = new Vector2(sw*0.040f, sh*0.3f);
		
		GUI.DrawTexture(new Rect(BoostBarPos.x, BoostBarPos.y, BoostBarSize.x, BoostBarSize.y), BoostBarEmpty);
		// The filled part sits at the bottom of the bar: with sh 720 the bar is 216 high, so an
		// amount of 0.5 draws 108 pixels starting at y 129.6 + 216 - 108 = 237.6.
		GUI.DrawTexture(new Rect(BoostBarPos.x, BoostBarPos.y+BoostBarSize.y - BoostBarSize.y*BoostBarAmount, BoostBarSize.x, BoostBarSize.y*BoostBarAmount), BoostBarFull);

		if (GamePaused)
		{
			GUI.DrawTexture(new Rect(sw*0.25f, sh*0.35f, sw*0.5f, sh*0.18f), TextureTextGamePaused, ScaleMode.ScaleToFit);
		} //if (GamePaused)

		ButtonPauseWidth = 0.080f;
		ButtonPauseHeight = 0.150f;

		//PAUSE.------->	
		if (GUI.Button(new Rect(sw*0.910f, sh*0.010f, sw*ButtonPauseWidth, sh*ButtonPauseHeight), TextureButtonPause, StyleButtonPause))
		{
			// Reading timeScale instead of GamePaused means the button resumes whenever time is
			// stopped, whatever set it to zero.
			if (Time.timeScale == 0)
			{
				Time.timeScale = TimeScale; 
				GamePaused = false; 
				// Audio is paused or resumed only when the MusicOn preference (default 1) is
				// nonzero.
				if (PlayerPrefs.GetInt("MusicOn", 1) != 0)
				{
					AudioListener.pause = false;
				} //if (PlayerPrefs.GetInt("MusicOn", 1) != 0)
			} //if (Time.timeScale == 0)

			else
			{
				Time.timeScale = 0; 
				GamePaused = true; 
				if (PlayerPrefs.GetInt("MusicOn", 1) != 0)
				{
					AudioListener.pause = true;
				} //if (PlayerPrefs.GetInt("MusicOn", 1) != 0)
			} //else
		} //if (GUI.Button(new Rect(sw*0.910f, sh*0.010f, sw*ButtonPauseWidth, sh*ButtonPauseHeight), TextureButtonPause, StyleButtonPause))
	


		ButtonBackWidth = 0.080f;
		ButtonBackHeight = 0.150f;

		//BACK.------->
		if (GUI.Button(new Rect(sw*0.825f, sh*0.010f, sw*ButtonBackWidth, sh*ButtonBackHeight), TextureButtonBack, StyleButtonBack))
		{
			if (GamePaused == true)
			{
				if (AdMobAndroid.isInterstitalReady())
				{
					// An interstitial is shown only when the counter is a multiple of the
					// frequency, and the counter only advances while one is ready.
					if (MainScript.InterstitialCounter%MainScript.InterstitialPoppingFrequency == 0)
					{
						AdMobAndroid.displayInterstital();	
					} // if (MainScript.InterstitialCounter%MainScript.InterstitialPoppingFrequency == 0)
							MainScript.InterstitialCounter += 1;
				} // if (AdMobAndroid.isInterstitalReady())
				
				AdMobAndroid.hideBanner(false);
				
				// Only this paused branch restores the time scale and unpauses audio before the
				// next scene loads.
				Time.timeScale = TimeScale;
				AudioListener.pause = false;
				Application.LoadLevel("SelectRaceType");
			} //if (GamePaused == true)

			else
			{
				if (AdMobAndroid.isInterstitalReady())
				{
					if (MainScript.InterstitialCounter%MainScript.InterstitialPoppingFrequency == 0)
					{
						AdMobAndroid.displayInterstital();	
					} // if (MainScript.InterstitialCounter%MainScript.InterstitialPoppingFrequency == 0)
							MainScript.InterstitialCounter += 1;
				} // if (AdMobAndroid.isInterstitalReady())
				
				AdMobAndroid.hideBanner(false);
				
				Application.LoadLevel("SelectRaceType");
			}
		} //if (GUI.Button(new Rect(sw*0.825f, sh*0.010f, sw*ButtonBackWidth, sh*ButtonBackHeight), TextureButtonBack, StyleButtonBack))

		//TURNING WHEEL.------->
		if (SteeringMode == 1)
		{
			//PIVOTPOINT.------->
			pivotPoint = new Vector2(GUITextureWheelPosXBasedOnScreenResolution + GUITextureWheelWidthHalf, Screen.height - GUITextureWheelPosYBasedOnScreenResolution - GUITextureWheelHeightHalf);
			// The rotation changes the GUI matrix for everything drawn after it in this OnGUI
			// call, which is why the wheel is drawn last.
			GUIUtility.RotateAroundPivot(TextureWheelRotAngle, pivotPoint);
			GUI.DrawTexture(new Rect(GUITextureWheelPosXBasedOnScreenResolution, sh - GUITextureWheelPosYBasedOnScreenResolution - GUITextureWheelHeight, GUITextureWheelWidth, GUITextureWheelHeight), TextureWheel, ScaleMode.ScaleToFit);

		} //if (SteeringMode == 1)

	}//function OnGUI()
	
	
	public virtual void Start()
	{
		// Must be set before ScaleGUITextures, which divides by it.
		BaseValue = 800;
		TimeScale = Time.timeScale;
		BoostLeft = true;
		
		// Runs before the wheel size is read below, so the cached sizes are the scaled ones.
		ScaleGUITextures();
		
		//STEERING.------->
		SteeringMode = PlayerPrefs.GetInt("Steering", 0);
		if (SteeringMode == 0)
		{
			Vector3 brakePedalPosition = GUITextureBrakePedal.transform.position;
			// Positions are viewport fractions, so 0.030 is 3% of the screen width from the left
			// edge.
			brakePedalPosition.x = 0.030f;
			brakePedalPosition.y = 0.010f;
			brakePedalPosition.z = 0;
			GUITextureBrakePedal.transform.position = brakePedalPosition;

		} //if (SteeringMode == 0)
		else if (SteeringMode == 1)
		{
			Vector3 brakePedalPosition = GUITextureBrakePedal.transform.position;
			brakePedalPosition.x = 0.720f;
			brakePedalPosition.y = 0.010f;
			brakePedalPosition.z = 0;
			GUITextureBrakePedal.transform.position = brakePedalPosition;


			Vector3 apuSquarePosition = GUITextureWheelApuSquare.transform.position;
			// Centres the touch square on the wheel horizontally: with a square 300 wide, a wheel
			// 200 wide and a screen 800 wide, x moves left by (300 - 200) / 800 / 2 = 0.0625.
			apuSquarePosition.x = GUITextureWheel.transform.position.x - (GUITextureWheelApuSquare.guiTexture.pixelInset.width - GUITextureWheel.guiTexture.pixelInset.width)/Screen.width/2;
			apuSquarePosition.y = GUITextureWheel.transform.position.y;
			apuSquarePosition.z = GUITextureWheel.transform.position.z;
			GUITextureWheelApuSquare.transform.position = apuSquarePosition;
		} //else if (SteeringMode == 1)

		GUITextureWheelWidth = GUITextureWheel.guiTexture.pixelInset.width;
		GUITextureWheelHeight = GUITextureWheel.guiTexture.pixelInset.height;
		
		GUITextureWheelWidthHalf = GUITextureWheelWidth / 2;
		GUITextureWheelHeightHalf = GUITextureWheelHeight / 2;
		
		// Converts the wheel's viewport position to pixels for OnGUI and for the steering maths in
		// Update.
		GUITextureWheelPosXBasedOnScreenResolution = GUITextureWheel.transform.position.x * Screen.width;
		GUITextureWheelPosYBasedOnScreenResolution = GUITextureWheel.transform.position.y * Screen.height;
		
		//TURNING.------->
		TurningWheelSmootherer = 0.80f;
		
	} //function Start()

	public virtual void Update()
	{
		// Touch flags are cleared and recomputed only on Android; on other platforms they keep
		// whatever value they already have.
		if (Application.platform == RuntimePlatform.Android)
		{
			WheelPressed = false;
			BrakePedalTouched = false;
			GasPedalTouched = false;
			
			if (SteeringMode == 0)
			{
				for (int i=0; i < Input.touches.Length; i++)
				{
					//BOOST BUTTON.------->
					if (BoostLeft == true && BoostButtonPressed == false)
					{
						BoostButtonPressed = GUITextureBoostButton.HitTest(Input.touches[i].position);
					} //if (BoostLeft == true && BoostButtonPressed == false)
					
					//BRAKE BUTTON.------->
					if (BrakePedalTouched == false)
					{
						BrakePedalTouched = GUITextureBrakePedal.HitTest(Input.touches[i].position);
					} //if (BrakePedalTouched == false)
					
					//GAS BUTTON.------->
					if (GasPedalTouched == false)
					{
						GasPedalTouched = GUITextureGasPedal.HitTest(Input.touches[i].position);
					} //if (GasPedalTouched == false)
					
				} //for (var i=0; i<Input.touches.Length; i++)
			} //if (SteeringMode == 0)

		//2.Steering wheel.------->
			else if (SteeringMode == 1)
			{		
				for (var i=0; i < Input.touches.Length; i++) 
				{
					if (GUITextureWheelApuSquare.guiTexture.HitTest(Input.touches[i].position))
					{

						WheelPressed = true;

						// Horizontal distance of the touch from the square's x position plus half
						// its width, in pixels: with the square 300 wide at 0.1 of an 800 screen,
						// a touch at x 300 gives 300 - 150 - 80 = 70.
						TurningRatio = (Input.touches[i].position.x
							- GUITextureWheelApuSquare.guiTexture.pixelInset.width/2
									- GUITextureWheelApuSquare.transform.position.x * Screen.width);
								// Continuing the example, with a wheel half width of 100 the ratio
								// is 70 / 100 * 0.8 = 0.56, then clamped to the range -1 to 1.
								TurningRatio = TurningRatio / GUITextureWheelWidthHalf * TurningWheelSmootherer;

							if (TurningRatio < -1)
							{
							TurningRatio = -1;
							}
							else if (TurningRatio > 1)
							{
							TurningRatio = 1;
							}

					} //if (GUITextureWheelApuSquare.guiTexture.HitTest(Input.touches[i].position))

				//BOOST BUTTON.------->
					if (BoostLeft == true && BoostButtonPressed == false)
					{
						BoostButtonPressed = GUITextureBoostButton.HitTest(Input.touches[i].position);
					} //if (BoostLeft == true && BoostButtonPressed == false)

				//BRAKE BUTTON.------->
					if (BrakePedalTouched == false)
					{
						BrakePedalTouched = GUITextureBrakePedal.HitTest(Input.touches[i].position);
					} //if (BrakePedalTouched == false)

				//GAS BUTTON.------->
					if (GasPedalTouched == false)
					{
						GasPedalTouched = GUITextureGasPedal.HitTest(Input.touches[i].position);
					} //if (GasPedalTouched == false)

				} //for (var i=0; i<Input.touches.Length; i++)


					//WHEEL ROTAION.------->
				if (WheelPressed == true)
				{
					// Maps the ratio to a wheel angle between -90 and 90 degrees.
					TextureWheelRotAngle = TurningRatio * 90;

				} //if (WheelPressed == true)

				if (WheelPressed == false)
				{
					// Eases the wheel back toward centre when it is not touched; at 60 fps t is
					// about 0.167, so 0.56 becomes about 0.467 in one frame.
					TurningRatio = Mathf.Lerp(TurningRatio, 0, 10 * Time.deltaTime);

					TextureWheelRotAngle = TurningRatio * 90;

				} //if (WheelPressed == false)


				if (Input.touchCount == 0)
				{
					// With no touches at all, WheelPressed is also false, so this second Lerp runs
					// in the same frame and the wheel re-centres about twice as fast.
					TurningRatio = Mathf.Lerp(TurningRatio, 0, 10 * Time.deltaTime);

					TextureWheelRotAngle = TurningRatio * 90;
					
				} //if (Input.touchCount == 0)


			} //else if (SteeringMode == 1)


		} //if (Application.platform == RuntimePlatform.Android)

		//BOOST.------->
			if (BoostButtonPressed == true && BoostLeft == true)
			{
				// Scaled by Time.timeScale rather than deltaTime, so the drain is a fixed amount
				// per frame and stops while the game is paused.
				BoostBarAmount -= HowFastBoostBarDecreaseWhenBoosted * Time.timeScale;

				if (BoostBarAmount <= 0)
				{
					// Clearing the press here is the only place boost stops; the player must touch
					// the button again after a refill.
					BoostLeft = false;
					BoostButtonPressed = false;
				} //if (BoostBarAmount <= 0)
			} //if (BoostButtonPressed == true && BoostLeft == true)
			
			
			
			// Time.timeSinceLevelLoad is scaled time, so refills do not build up while timeScale
			// is 0.
			if (Time.timeSinceLevelLoad - PreviousTimeExtraBoostGiven > TimeLimitToGiveExtraBoost)
			{
				// Adds one sixth of the bar (about 0.167) per interval, so an empty bar needs six
				// intervals to fill.
				BoostBarAmount += (1 / 3f / 2);
				
				if (BoostBarAmount >= 1)
				{
					BoostBarAmount = 1;
				} //if (BoostBarAmount >= 1)
				
				// Any refill, however small, re-enables boost.
				BoostLeft = true;
				
				PreviousTimeExtraBoostGiven = Time.timeSinceLevelLoad;
			} //if (Time.timeSinceLevelLoad - PreviousTimeExtraBoostGiven > TimeLimitToGiveExtraBoost)
		
	} //function Update()
		
		
	public virtual void ScaleGUITextures()
	{
		// With BaseValue 800, a 1600-pixel-wide screen gives a ratio of 2 and doubles each
		// control's size; a 480-wide screen gives 0.6.
		var		ratio = Screen.width / BaseValue;

		// Only width and height are scaled and the inset's x and y stay as they are; calling this
		// again would scale the sizes a second time.
		Rect wheelInset = GUITextureWheel.pixelInset;
		wheelInset.width = wheelInset.width * ratio;
		wheelInset.height = wheelInset.height * ratio;
		GUITextureWheel.pixelInset = wheelInset;
		
		//BOOST.------->
		Rect boostInset = GUITextureBoostButton.pixelInset;
		boostInset.width = boostInset.width * ratio;
		boostInset.height = boostInset.height * ratio;
		GUITextureBoostButton.pixelInset = boostInset;
		
		//BRAKE.------->
		Rect brakeInset = GUITextureBrakePedal.pixelInset;
		brakeInset.width = brakeInset.width * ratio;
		brakeInset.height = brakeInset.height * ratio;
		GUITextureBrakePedal.pixelInset = brakeInset;
		
		//GAS.------->
		Rect gasInset = GUITextureGasPedal.pixelInset;
		gasInset.width = gasInset.width * ratio;
		gasInset.height = gasInset.height * ratio;
		GUITextureGasPedal.pixelInset = gasInset;
		
		//WHEEL.------->
		Rect apuSquareInset = GUITextureWheelApuSquare.pixelInset;
		apuSquareInset.width = apuSquareInset.width * ratio;
		apuSquareInset.height = apuSquareInset.height * ratio;
		// The touch square is scaled with the same ratio as the wheel, which keeps the centring
		// offset computed in Start proportional.
		GUITextureWheelApuSquare.pixelInset = apuSquareInset;
	} //function ScaleGUITextures()
	
	
	public virtual void SetBoostAndBrakeGUITexturePositions()
	{		
	} //function SetBoostAndBrakeGUITexturePositions()

	public virtual void Main()
	{
	} //function Main()
}
