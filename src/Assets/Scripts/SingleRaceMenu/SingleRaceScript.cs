/*
 * Runs the single-race menu screen with Unity's immediate-mode GUI. The player picks a race mode,
 * browses and buys cars, opens upgrades or track selection, goes back, and may see a periodic rate
 * popup. Awake loads the saved state from PlayerPrefs (chosen car, per-car lock flags, race mode,
 * money) and turns the money into a digit array. OnGUI reads that state on every call and writes
 * clicks back to both the fields and PlayerPrefs. Browsing works by switching which GameObject in
 * ArrayOfCars is active, and keeps ChosenCarIndex and the "ChosenCar" key in step with it.
 */
using UnityEngine;

[System.Serializable]

public class SingleRaceScript : MonoBehaviour
	{

	// ANDROID
   float sw;
	/// <summary>
	/// Screen width and height in pixels, refreshed in Awake and in each OnGUI call; every rect
	/// below is a fraction of these.
	/// </summary>
	float sh;

   /// <summary>
   /// Unity can call this several times per frame for layout and input events, so all drawing and
   /// button checks repeat; a button's branch runs only on the call where GUI.Button reports the
   /// click.
   /// </summary>
   public void OnGUI()
   {
		 sw = Screen.width;
		sh = Screen.height;

		// background image
		Rect backgroundInset = GUITextureBackgroundImage.pixelInset;
		// pixelInset is a struct, so it is copied, changed and assigned back, once for width and
		// once for height, stretching the background over the screen.
		backgroundInset.width = sw;
		GUITextureBackgroundImage.pixelInset = backgroundInset;
		backgroundInset = GUITextureBackgroundImage.pixelInset;
		backgroundInset.height = sh;
		GUITextureBackgroundImage.pixelInset = backgroundInset;
		// On an 800x480 screen this header lands at x=260, y=0, sized 288x81.6.
		GUI.DrawTexture(new Rect(sw*0.325f,sh*0,sw*0.36f,sh*0.17f),TextureHeaderSingleRaceImage);
		GUI.DrawTexture(new Rect(sw*0.07f,sh*0.11f,sw*0.32f,sh*0.07f),TextureRaceMode);
		GUI.DrawTexture(new Rect(sw*0.7f,sh*0.11f,sw*0.32f,sh*0.07f),TextureMoney);
		// Each stored digit (0–9) indexes TexturesNumbers, so that array needs ten textures in
		// digit order; successive digits sit 0.014 of the screen width apart.
		for(int i=0; i<NumberOfDigitsInMoneyNow; i++)
		{
		GUI.DrawTexture(new Rect(sw*(0.8f+i*0.014f),sh*0.115f,sw*0.03f,sh*0.06f),TexturesNumbers[ArrayOfDigitsInMoneyNow[i]]);
		}

		// car price
		GUI.DrawTexture(new Rect(sw*0.385f,sh*0.7f,sw*0.32f,sh*0.07f), ArrayOfCarPriceTextures[ChosenCarIndex] );


//info text
	
				GUI.DrawTexture(new Rect(sw*0.391f,sh*0.6f,sw*0.7f,sh*0.07f), ArrayOfInfoTextures[InfoTextureIndex]);
//info text

	// button normal
	 float NormalButtonWidthScale, NormalButtonHeightScale;
		NormalButtonWidthScale = 0.25f;
		NormalButtonHeightScale = 0.16f;
		// The three mode buttons act as a radio group.
		if(GUI.Button(new Rect(sw*0.05f,sh*0.15f, sw*NormalButtonWidthScale,sh*NormalButtonHeightScale),"",StyleButtonNormal))
			{
			// The click sound plays only when the SFX setting is nonzero (missing key counts as
			// on) and the sound is not already playing, so fast clicks don't restart it.
			if (PlayerPrefs.GetInt("SFX",1) != 0 && ClickSoundAudioSource.isPlaying == false) 
	ClickSoundAudioSource.Play();

			// Mode state is read from which texture the style currently shows, compared by
			// reference, so the backgrounds must be exactly the On/Off textures Awake assigns; an
			// already-on mode does nothing.
			if(StyleButtonNormal.normal.background == TextureNormalOn)
				{}
			else if(StyleButtonNormal.normal.background == TextureNormalOff)
			{
			StyleButtonTimeTrial.normal.background = (Texture2D)TextureTimeTrialOff;
			StyleButtonElimination.normal.background = (Texture2D)TextureEliminationOff;
			StyleButtonNormal.normal.background = (Texture2D)TextureNormalOn;

				
			// Awake reads this key back to restore the highlighted mode.
			PlayerPrefs.SetString("RaceMode","Normal");
 			
			}
			
			
			}

 // button TimeTrial
	 float TimeTrialButtonWidthScale, TimeTrialButtonHeightScale;
		TimeTrialButtonWidthScale = 0.25f;
		TimeTrialButtonHeightScale = 0.16f;
		if(GUI.Button(new Rect(sw*0.05f,sh*0.26f, sw*TimeTrialButtonWidthScale,sh*TimeTrialButtonHeightScale),"",StyleButtonTimeTrial))
			{
			if (PlayerPrefs.GetInt("SFX",1) != 0 && ClickSoundAudioSource.isPlaying == false) 
	ClickSoundAudioSource.Play();

			if(StyleButtonTimeTrial.normal.background == TextureTimeTrialOn)
				{}
			else if(StyleButtonTimeTrial.normal.background == TextureTimeTrialOff)
			{
			StyleButtonNormal.normal.background = (Texture2D)TextureNormalOff;
			StyleButtonElimination.normal.background = (Texture2D)TextureEliminationOff;
			StyleButtonTimeTrial.normal.background = (Texture2D)TextureTimeTrialOn;

		
			PlayerPrefs.SetString("RaceMode","TimeTrial");
 			
			}
			
			
			} 


	 // button Elimination
	 float EliminationButtonWidthScale, EliminationButtonHeightScale;
		EliminationButtonWidthScale = 0.25f;
		EliminationButtonHeightScale = 0.16f;
		if(GUI.Button(new Rect(sw*0.05f,sh*0.37f, sw*EliminationButtonWidthScale,sh*EliminationButtonHeightScale),"",StyleButtonElimination))
			{
			if (PlayerPrefs.GetInt("SFX",1) != 0 && ClickSoundAudioSource.isPlaying == false) 
	ClickSoundAudioSource.Play();

			if(StyleButtonElimination.normal.background == TextureEliminationOn)
				{}
			else if(StyleButtonElimination.normal.background == TextureEliminationOff)
			{
			StyleButtonNormal.normal.background = (Texture2D)TextureNormalOff;
			StyleButtonTimeTrial.normal.background = (Texture2D)TextureTimeTrialOff;
			StyleButtonElimination.normal.background = (Texture2D)TextureEliminationOn;

			
			PlayerPrefs.SetString("RaceMode","Elimination");
 			
			}
			
			
			}
			
			
		// The lock flag of the chosen car (0 unlocked, 1 locked) picks the icon, so
		// ArrayOfLockTextures needs at least two entries.
		GUI.DrawTexture(new Rect(sw*0.615f,sh*0.2f, sw*0.05f,sh*0.085f),ArrayOfLockTextures[ArrayOfInfoAboutCarLocked[ChosenCarIndex]]);
		
			// Select Track button
	 float SelectTrackButtonWidthScale, SelectTrackButtonHeightScale;
		SelectTrackButtonWidthScale = 0.25f;
		SelectTrackButtonHeightScale = 0.16f;
		if(GUI.Button(new Rect(sw*0.05f,sh*0.53f, sw*SelectTrackButtonWidthScale,sh*SelectTrackButtonHeightScale),"",StyleButtonSelectTrack))
			{
			
			if (PlayerPrefs.GetInt("SFX",1) != 0 && ClickSoundAudioSource.isPlaying == false) 
	ClickSoundAudioSource.Play();
			
			// A locked car cannot race; info index 2 replaces the info text instead of loading the
			// scene.
			if(ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 1)
				InfoTextureIndex=2;
			else
				{
				// The flag is set before the load so the loading box at the end of this method is
				// drawn while the level loads.
				LoadingScreenOn = true;
				Application.LoadLevel("SelectTrack");
				
				}
				
			}
			
						// Back button
	 float BackButtonWidthScale, BackButtonHeightScale;
		BackButtonWidthScale = 0.25f;
		BackButtonHeightScale = 0.16f;
		if(GUI.Button(new Rect(sw*0.05f,sh*0.66f, sw*BackButtonWidthScale,sh*BackButtonHeightScale),"",StyleButtonBack))
			{
			if (PlayerPrefs.GetInt("SFX",1) != 0 && ClickSoundAudioSource.isPlaying == false) 
	ClickSoundAudioSource.Play();
			
			LoadingScreenOn = true;
			Application.LoadLevel("SelectRaceType");
			
			}

          
        // STANDALONE VERSION
		// next left button
	 float NextLeftButtonWidthScale, NextLeftButtonHeightScale;
		NextLeftButtonWidthScale = 0.14f;
		NextLeftButtonHeightScale = 0.16f;
		// Both arrows reset the info text to index 0 before cycling the car.
		if(GUI.Button(new Rect(sw*0.35f,sh*0.36f, sw*NextLeftButtonWidthScale,sh*NextLeftButtonHeightScale),"",StyleButtonLeftArrow))
			{
			if (PlayerPrefs.GetInt("SFX",1) != 0 && ClickSoundAudioSource.isPlaying == false) 
	ClickSoundAudioSource.Play();
			InfoTextureIndex = 0;
			ShowNextCarObjectOnTheLeft();
			}
			
			
 // next right button
 		
	 float NextRightButtonWidthScale, NextRightButtonHeightScale;
		NextRightButtonWidthScale = 0.14f;
		NextRightButtonHeightScale = 0.16f;
		if(GUI.Button(new Rect(sw*0.8f,sh*0.36f, sw*NextRightButtonWidthScale,sh*NextRightButtonHeightScale),"",StyleButtonRightArrow))
			{
			if (PlayerPrefs.GetInt("SFX",1) != 0 && ClickSoundAudioSource.isPlaying == false) 
	ClickSoundAudioSource.Play();
			InfoTextureIndex = 0;
			ShowNextCarObjectOnTheRight();
			} 
			

// upgrade car button
 		
	 float UpgradeCarButtonWidthScale, UpgradeCarButtonHeightScale;
		UpgradeCarButtonWidthScale = 0.17f;
		UpgradeCarButtonHeightScale = 0.15f;
		if(GUI.Button(new Rect(sw*0.63f,sh*0.66f, sw*UpgradeCarButtonWidthScale,sh*UpgradeCarButtonHeightScale),"",StyleButtonUpgradeCar))
			{
			if (PlayerPrefs.GetInt("SFX",1) != 0 && ClickSoundAudioSource.isPlaying == false) 
		ClickSoundAudioSource.Play();
	
		// Upgrades open only for an unlocked car; a locked one shows info index 2, like Select
		// Track.
		if(ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 1)
				InfoTextureIndex = 2;
			else if(ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 0)
			{
			LoadingScreenOn = true;
			Application.LoadLevel("Upgrades");
			}
			
			}
			
// buy car button
 		
	 float BuyButtonWidthScale, BuyButtonHeightScale;
		BuyButtonWidthScale = 0.15f;
		BuyButtonHeightScale = 0.15f;
		if(GUI.Button(new Rect(sw*0.8f,sh*0.66f, sw*BuyButtonWidthScale,sh*BuyButtonHeightScale),"",StyleButtonBuy))
			{
			if (PlayerPrefs.GetInt("SFX",1) != 0 && ClickSoundAudioSource.isPlaying == false) 
	ClickSoundAudioSource.Play();
			
			// Buying resolves to one of three outcomes. An owned car gives index 3. A locked car
			// with too little money gives index 1. Otherwise the car is bought. With Money 70000:
			// car 2 (71500) gives index 1, while car 1 (65000) unlocks and leaves 5000.
			if(ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 0)
				InfoTextureIndex = 3;
	else
			if((ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 1)&&(Money < ArrayOfCarPrices[ChosenCarIndex]))
				InfoTextureIndex = 1;
	else
			if((ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 1)&&(Money >= ArrayOfCarPrices[ChosenCarIndex]))
			{
			
			// The unlock goes both to memory and to the "Car<i>Locked" key that Awake reads on the
			// next visit.
			ArrayOfInfoAboutCarLocked[ChosenCarIndex] = 0;
				PlayerPrefs.SetInt("Car" + ChosenCarIndex.ToString() +"Locked",0);
			// money deduction from the bank
			int money;
			
			// The price comes off the stored value, not the field; Awake and this branch always
			// set both together, so they agree.
			money = PlayerPrefs.GetInt("Money");
			money = money - ArrayOfCarPrices[ChosenCarIndex];
			Money = money;
			PlayerPrefs.SetInt("Money",Money);
			
			// show new money
			NumberOfDigitsInMoneyNow = money.ToString().Length;
			ArrayOfDigitsInMoneyNow = new int [NumberOfDigitsInMoneyNow];
			for(int i=NumberOfDigitsInMoneyNow-1; i>=0; i--)
				
			{
			ArrayOfDigitsInMoneyNow[i] = money %10;
				money = money/10;
				}
			
			
			// Index 4 is the info texture shown after a successful purchase.
			InfoTextureIndex=4;
			}
			
			}
			
			
	 //Rate Window
		if(RateNotNowButtonIsPressed == false)
    if(PlayerPrefs.GetInt("RateButtonIsPressed",0) == 0)
	  if(PlayerPrefs.GetInt("SingleRaceMenuShownCounter",0) % RatePoppingFrequency == 0 )
	   if(PlayerPrefs.GetInt("SingleRaceMenuShownCounter",0) != 0)
		{
					// The window is centred: x = sw/2 − 0.21·sw with width 0.42·sw, and the same
					// for height. It shows only when it was not dismissed here, the player never
					// rated, and the visit counter is a nonzero multiple of RatePoppingFrequency,
					// e.g. visits 15, 30, 45.
					RateWindowRect = new Rect(sw/2 - sw*0.21f, sh/2 - sh*0.3f, sw*0.42f,sh*0.58f);
				// GUI.Window returns the window rect, which is stored back; DrawRateWindow draws
				// inside it with coordinates relative to the window.
				RateWindowRect = GUI.Window(0, RateWindowRect, windowID => DrawRateWindow(), "",SkinRateWindow.window);
   }
   //  Rate Window End
   
   
   
    if(LoadingScreenOn)
		{
		// A lower GUI.depth draws this script's GUI in front of other scripts' OnGUI output.
		GUI.depth = -10;
		// The loading texture is centred at its own pixel size.
		GUI.Box(new Rect((Screen.width-LoadingScreen.width)/2,(Screen.height-LoadingScreen.height)/2, LoadingScreen.width, LoadingScreen.height),LoadingScreen);
		}
	// The flag clears once no level load is in progress.
	if(Application.isLoadingLevel == false)
		LoadingScreenOn = false;
   }
   
   
	/// <summary>
	/// True from a scene-changing click until Application.isLoadingLevel turns false.
	/// </summary>
	bool LoadingScreenOn;
	public Texture LoadingScreen;
	
	/// <summary>
	/// Called only from the window callback, so every rect here is relative to RateWindowRect.
	/// </summary>
	public void DrawRateWindow()
	 {
	 
	 // PARAMETERS
	 float etalonScreenWidth = 800;
		// Font size scales with screen width against an 800-pixel reference; at 1600 wide the
		// modifier is 2, so a base of 20 becomes 40.
		float ScreenWidthsModifier = Screen.width/etalonScreenWidth;
		
		
		// These lines change the shared skin's label style on every call; the padding is
		// proportional to the window width.
		SkinRateWindow.label.alignment = TextAnchor.UpperCenter;
		SkinRateWindow.label.padding.top = (int)(RateWindowRect.width*0.03f);
		SkinRateWindow.label.padding.left = (int)(RateWindowRect.width*0.1f);
		SkinRateWindow.label.padding.right = (int)(RateWindowRect.width*0.12f);
			SkinRateWindow.label.fontSize = (int)(FontSizeBase*ScreenWidthsModifier);
			
			string RateQuestion = "If you like the game, show us some support and rate it!";
		

		GUI.Label(new Rect(0, RateWindowRect.height*0.08f, RateWindowRect.width, RateWindowRect.height), RateQuestion, SkinRateWindow.label);
		
		
		
		// Rate Button
		if(GUI.Button(new Rect(RateWindowRect.width*0.5f-RateWindowRect.width*(0.38f)-RateWindowRect.width*0.01f,RateWindowRect.height*0.65f,RateWindowRect.width*0.38f,RateWindowRect.height*(0.28f)),"",StyleButtonRateInPopUpMenu))
		{
		if (PlayerPrefs.GetInt("SFX",1) != 0 && ClickSoundAudioSource.isPlaying == false) 
	ClickSoundAudioSource.Play();
		
		// Saving this flag hides the window for good and stops Awake from raising the visit
		// counter.
		PlayerPrefs.SetInt("RateButtonIsPressed",1);
  		// Opens the game's store listing through a market URI.
  		Application.OpenURL("market://details?id=com.telnevo.rallycross");
	
		}
		
		// Not now Button
		if(GUI.Button(new Rect(RateWindowRect.width*0.5f+RateWindowRect.width*(0.01f),RateWindowRect.height*0.65f,RateWindowRect.width*0.38f,RateWindowRect.height*(0.28f)),"",StyleButtonNotNowInPopUpMenu))
		{
		if (PlayerPrefs.GetInt("SFX",1) != 0 && ClickSoundAudioSource.isPlaying == false) 
	ClickSoundAudioSource.Play();
		
		// Dismissal is held only in this component, not in PlayerPrefs, so the window can return
		// on a later qualifying visit.
		RateNotNowButtonIsPressed = true;
		  }
	 
	 }

	 public  GUITexture GUITextureBackgroundImage;
	 public  Texture TextureHeaderSingleRaceImage;
	public  GUIStyle StyleButtonLeftArrow;
	public  GUIStyle StyleButtonRightArrow;
	public  GUIStyle StyleButtonSelectTrack;
	public  GUIStyle StyleButtonBack;
	public  GUIStyle StyleButtonBuy;
	public  GUIStyle StyleButtonUpgradeCar;
	public  GUIStyle StyleButtonNormal;
	public  GUIStyle StyleButtonTimeTrial;
	public  GUIStyle StyleButtonElimination;
	public  Texture TextureNormalOn;
	public  Texture TextureNormalOff;
	public  Texture TextureTimeTrialOn;
	public  Texture TextureTimeTrialOff;
	public  Texture TextureEliminationOn;
	public  Texture TextureEliminationOff;
	public  Texture TextureRaceMode;
	public  Texture TextureInfo;
	public  Texture TextureMoney;
	
	
	public AudioSource ClickSoundAudioSource;

	public GameObject[] ArrayOfCars;
	/// <summary>
	/// This index is used with ArrayOfCars, ArrayOfCarPriceTextures, ArrayOfInfoAboutCarLocked and
	/// ArrayOfCarPrices, so each needs an entry for it.
	/// </summary>
	public int ChosenCarIndex;
	public Texture[] ArrayOfCarPriceTextures;
	/// <summary>
	/// One flag per car: 0 unlocked, 1 locked.
	/// </summary>
	public int[] ArrayOfInfoAboutCarLocked;
	public Texture[] ArrayOfLockTextures;
	public Texture[] TexturesNumbers;
	public int NumberOfDigitsInMoneyNow;
	/// <summary>
	/// Digits of Money, most significant first, each 0–9.
	/// </summary>
	public int[] ArrayOfDigitsInMoneyNow;
	public int Money;
	public int[] ArrayOfCarPrices ;
	
	public Texture[] ArrayOfInfoTextures;
	/// <summary>
	/// Indexes 2, 3 and 4 are also set by the Select Track, Upgrade and Buy handlers.
	/// </summary>
	public int InfoTextureIndex; //0 - Infotext, 1 - Not enough money
	
// Rate Window
  	public bool RateNotNowButtonIsPressed;
	public Rect RateWindowRect;
  	public GUISkin SkinRateWindow;
  	public float FontSizeBase;
  	public GUIStyle StyleButtonRateInPopUpMenu;
	public GUIStyle StyleButtonNotNowInPopUpMenu ;
  	/// <summary>
  	/// Awake sets this to 15, overriding any inspector value.
  	/// </summary>
  	public int RatePoppingFrequency;
 
   /// <summary>
   /// Each load counts one menu visit, but only while the player has not rated.
   /// </summary>
   public void Awake ()
   {
   
   RatePoppingFrequency = 15;
   if(PlayerPrefs.GetInt("RateButtonIsPressed",0) == 0)
   PlayerPrefs.SetInt("SingleRaceMenuShownCounter",PlayerPrefs.GetInt("SingleRaceMenuShownCounter",0)+1);

  
		 // This fits the background the same way OnGUI does, before the first OnGUI call.
		 sw = Screen.width;
		sh = Screen.height;
	
		// background image
		Rect backgroundInset = GUITextureBackgroundImage.pixelInset;
		backgroundInset.width= sw;
		GUITextureBackgroundImage.pixelInset = backgroundInset;
		backgroundInset = GUITextureBackgroundImage.pixelInset;
		backgroundInset.height= sh;
		GUITextureBackgroundImage.pixelInset = backgroundInset;
		
		
		//Looks weird but for first screen FontSize should be Isual
		FontSizeBase=20;
   
		
   // Fixed prices for car indices 0–3.
   ArrayOfCarPrices = new int [4];
  ArrayOfCarPrices[0]=63000;
  	  ArrayOfCarPrices[1]=65000;
  	  ArrayOfCarPrices[2]=71500;
  	  ArrayOfCarPrices[3]=73000;
	
		// The arrow handlers treat the first active car as the current one, so only this car
		// should start active.
		ChosenCarIndex =  PlayerPrefs.GetInt("ChosenCar",0);
		ArrayOfCars[ChosenCarIndex].SetActive(true);
		
		// Car 0 is always unlocked; any other car whose key is missing reads as locked (default
		// 1).
		PlayerPrefs.SetInt("Car0Locked",0);
		
		ArrayOfInfoAboutCarLocked = new int[ArrayOfCars.Length];
		for(int i=0; i<ArrayOfCars.Length; i++)
		{
		ArrayOfInfoAboutCarLocked[i] = PlayerPrefs.GetInt("Car" + i.ToString() + "Locked",1);
		
		}
// Restores the mode highlight; a stored value matching no mode leaves the styles as set in the
// inspector.
string RaceMode = PlayerPrefs.GetString("RaceMode","Normal");
if(RaceMode == "Normal"){
StyleButtonNormal.normal.background = (Texture2D)TextureNormalOn;
			StyleButtonTimeTrial.normal.background = (Texture2D)TextureTimeTrialOff;
			StyleButtonElimination.normal.background = (Texture2D)TextureEliminationOff;
			}
else if(RaceMode == "TimeTrial"){
StyleButtonNormal.normal.background = (Texture2D)TextureNormalOff;
			StyleButtonTimeTrial.normal.background = (Texture2D)TextureTimeTrialOn;
			StyleButtonElimination.normal.background = (Texture2D)TextureEliminationOff;
			}
else if(RaceMode == "Elimination"){
StyleButtonNormal.normal.background = (Texture2D)TextureNormalOff;
			StyleButtonTimeTrial.normal.background = (Texture2D)TextureTimeTrialOff;
			StyleButtonElimination.normal.background = (Texture2D)TextureEliminationOn;}
			
		// money shows
		int money = PlayerPrefs.GetInt("Money");
		Money = money;
		// With no saved money, GetInt returns 0, giving one digit [0].
		NumberOfDigitsInMoneyNow = money.ToString().Length;
		ArrayOfDigitsInMoneyNow = new int [NumberOfDigitsInMoneyNow];
		for(int i=NumberOfDigitsInMoneyNow-1; i>=0; i--)
			
		{
			ArrayOfDigitsInMoneyNow[i] = money %10;
			money = money/10;
			}
		
		// money shows
		
		
	
	}   
	
	/// <summary>
	/// Deactivates the first active car and activates the previous one, wrapping from 0 to the
	/// last; with 4 cars, 2 becomes 1 and 0 becomes 3. If no car is active, index 0 counts as
	/// current, so the last car turns on. The result is saved as "ChosenCar" and mirrored in
	/// ChosenCarIndex.
	/// </summary>
	public void ShowNextCarObjectOnTheLeft()
	{
	
		int currentActiveIndex = 0;
		// first find the car chosen
		for(int i=0; i<ArrayOfCars.Length; i++)
		{
		if(ArrayOfCars[i].activeInHierarchy)
		{
		
		currentActiveIndex = i;
		ArrayOfCars[currentActiveIndex].SetActive(false);
		break;
		
		}
		
		}
		
		// now turn on next car
		if(currentActiveIndex==0)
		{
		currentActiveIndex=ArrayOfCars.Length-1;
		ArrayOfCars[currentActiveIndex].SetActive(true);
		}
		else
			{
			currentActiveIndex--;
			ArrayOfCars[currentActiveIndex].SetActive(true);
			}
		
		PlayerPrefs.SetInt("ChosenCar",currentActiveIndex);
		
		ChosenCarIndex = currentActiveIndex;
	
	}
	
	/// <summary>
	/// Mirror of the left handler: the last car wraps to 0, and 1 becomes 2. If no car is active,
	/// index 0 counts as current and car 1 turns on.
	/// </summary>
	public void ShowNextCarObjectOnTheRight()
	{
	
		int currentActiveIndex = 0;
		// first find the car chosen
		for(int i=0; i<ArrayOfCars.Length; i++)
		{
		if(ArrayOfCars[i].activeInHierarchy)
		{
		
		currentActiveIndex = i;
		ArrayOfCars[currentActiveIndex].SetActive(false);
		break;
		
		}
		
		}
		
		// now turn on next car
		if(currentActiveIndex==ArrayOfCars.Length-1)
		{
		currentActiveIndex=0;
		ArrayOfCars[currentActiveIndex].SetActive(true);
		}
		else
			{
			currentActiveIndex++;
			ArrayOfCars[currentActiveIndex].SetActive(true);
			}
		
		
		PlayerPrefs.SetInt("ChosenCar",currentActiveIndex);
		ChosenCarIndex = currentActiveIndex;
		
	}
 public void Main()
 {
 }
}
