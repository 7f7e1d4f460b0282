/*
 * Runs the career car-selection menu. Awake restores the chosen car, each car's lock flag and the
 * money balance from PlayerPrefs, and splits the balance into decimal digits. OnGUI then redraws
 * everything every frame, scaled as fractions of the screen: the header, the balance as digit
 * textures, the price, an info message, the lock icon and the buttons. The arrow buttons swap
 * which car object is active and save the new index. Buy deducts the price and unlocks the car.
 * ChosenCarIndex has to match the active car, because every price, lock and texture lookup is
 * indexed by it.
 */
using UnityEngine;


[System.Serializable]
public class CareerScript : MonoBehaviour {

    /// <summary>
    /// Screen width and height, cached at the start of each OnGUI so that every rect below is a
    /// fraction of the current screen size.
    /// </summary>
    float sw;
    float sh;

    public GUITexture GUITextureBackgroundImage;
    public Texture TextureHeaderCareerImage;
    public GUIStyle StyleButtonLeftArrow;
    public GUIStyle StyleButtonRightArrow;
    public GUIStyle StyleButtonSelectTrack;
    public GUIStyle StyleButtonContinue;
    public GUIStyle StyleButtonBack;
    public GUIStyle StyleButtonBuy;
    public GUIStyle StyleButtonUpgradeCar;
    public Texture TextureInfo;
    public Texture TextureMoney;
    public AudioSource ClickSoundAudioSource;
    bool LoadingScreenOn;
    public Texture LoadingScreen;
    public GameObject[] ArrayOfCars;
    public int ChosenCarIndex;
    public Texture[] ArrayOfCarPriceTextures;
    /// <summary>
    /// One entry per car, 1 for locked and 0 for unlocked; the value is also used directly as an
    /// index into ArrayOfLockTextures.
    /// </summary>
    public int[] ArrayOfInfoAboutCarLocked;
    public Texture[] ArrayOfLockTextures;
    public Texture[] TexturesNumbers;
    public int NumberOfDigitsInMoneyNow;
    /// <summary>
    /// Most significant digit first; each value 0–9 indexes TexturesNumbers.
    /// </summary>
    public int[] ArrayOfDigitsInMoneyNow;
    public int Money;
    public int[] ArrayOfCarPrices;
    public Texture[] ArrayOfInfoTextures;
    /// <summary>
    /// Index into ArrayOfInfoTextures: 0 after a car change, 1 when buying a locked car without
    /// enough money, 2 when continuing or upgrading a locked car, 3 when buying a car already
    /// unlocked, 4 after a purchase.
    /// </summary>
    public int InfoTextureIndex;
    public Texture CareerInfoBoardTexture;


	public void OnGUI(){
		
		sw = Screen.width;
		sh = Screen.height;
		
		// The background inset is resized every frame so it keeps filling the screen if the
		// resolution changes.
		Rect backgroundInset = GUITextureBackgroundImage.pixelInset;
		backgroundInset.width = sw;
		backgroundInset.height = sh;
		GUITextureBackgroundImage.pixelInset = backgroundInset;
		
		GUI.DrawTexture( new Rect( sw*0.325f, sh*0f, sw*0.36f, sh*0.17f ), TextureHeaderCareerImage );
		
		GUI.DrawTexture( new Rect( sw*0.7f, sh*0.11f, sw*0.32f, sh*0.07f ), TextureMoney );
		
		int i;
		for( i=0; i<NumberOfDigitsInMoneyNow; ++i ){
		  // Each digit sits 0.014 of the width right of the previous one, so three digits start at
		  // 0.8, 0.814 and 0.828 of the width.
		  GUI.DrawTexture( new Rect( sw*(0.8f+i*0.014f), sh*0.115f, sw*0.03f, sh*0.06f ), TexturesNumbers[ArrayOfDigitsInMoneyNow[i]] ); 
		}
		//Info board
		GUI.DrawTexture( new Rect( sw*0.06f, sh*0.15f, sw*0.3f, sh*0.5f ), CareerInfoBoardTexture );
		
		GUI.DrawTexture( new Rect( sw*0.385f, sh*0.7f, sw*0.32f, sh*0.07f ), ArrayOfCarPriceTextures[ChosenCarIndex] );
		GUI.DrawTexture( new Rect( sw*0.39f, sh*0.6f, sw*0.7f, sh*0.07f ), ArrayOfInfoTextures[InfoTextureIndex] );
		
		//Locks
		float buttonWidth = 0.25f;
		float buttonHeight = 0.16f;
		GUI.DrawTexture( new Rect( sw*0.615f, sh*0.2f, sw*0.05f, sh*0.085f ), ArrayOfLockTextures[ArrayOfInfoAboutCarLocked[ChosenCarIndex]] );
		
		//Continue select track to race
		if( GUI.Button( new Rect( sw*0.05f, sh * 0.53f, sw * buttonWidth, sh * buttonHeight), "", StyleButtonContinue ) ){
			if( PlayerPrefs.GetInt("SFX",1) != 0 )
			if( ClickSoundAudioSource != null )
			if( ClickSoundAudioSource.isPlaying == false )
				ClickSoundAudioSource.Play();
			// A locked car cannot enter a race; only the message changes and no level loads.
			if( ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 1 )
			  InfoTextureIndex = 2;
			else{ 
			  // The flag is set before LoadLevel so the overlay at the end of this same OnGUI call
			  // is drawn while the level loads.
			  LoadingScreenOn = true;
			  Application.LoadLevel("SelectCareerLevel");
			  }
		}
		  
		//Back to previous screen button
		if( GUI.Button( new Rect( sw*0.05f, sh*0.66f, sw*buttonWidth, sh*buttonHeight ), "" , StyleButtonBack ) ){
			if( PlayerPrefs.GetInt("SFX",1) != 0 )
			if( ClickSoundAudioSource != null )
			if( ClickSoundAudioSource.isPlaying == false )
				ClickSoundAudioSource.Play();
			Application.LoadLevel("SelectRaceType");
		}
		
		//Select next car button
		buttonWidth = 0.14f;
		buttonHeight = 0.16f;
		if( GUI.Button( new Rect( sw * (0.35f), sh*0.36f, sw*buttonWidth, sh*buttonHeight), "", StyleButtonLeftArrow ) ){
			if( PlayerPrefs.GetInt("SFX",1) != 0 )
			if( ClickSoundAudioSource != null )
			if( ClickSoundAudioSource.isPlaying == false )
				ClickSoundAudioSource.Play();
			InfoTextureIndex = 0;
			ShowNextCarObjectOnTheLeft();
		}
		
		if( GUI.Button( new Rect( sw * (0.8f), sh*0.36f, sw*buttonWidth, sh*buttonHeight), "", StyleButtonRightArrow )){
			if( PlayerPrefs.GetInt("SFX",1) != 0 )
			if( ClickSoundAudioSource != null )
			if( ClickSoundAudioSource.isPlaying == false )
				ClickSoundAudioSource.Play();
			InfoTextureIndex = 0;
			ShowNextCarObjectOnTheRight();
		}
		
		//Upgrade car button
		if( GUI.Button( new Rect(sw*0.63f, sh*0.66f, sw*0.17f, sh*0.15f), "", StyleButtonUpgradeCar ) ){
			if( PlayerPrefs.GetInt("SFX",1) != 0 )
			if( ClickSoundAudioSource != null )
			if( ClickSoundAudioSource.isPlaying == false )
				ClickSoundAudioSource.Play();
			// Upgrades open only for a car flagged 0; any value other than 0 or 1 does nothing.
			if( ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 1 )
			  InfoTextureIndex = 2;
			else if( ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 0 )
			  Application.LoadLevel("Upgrades");
		  }
		
		  //Buy model to use for career mode
		  if( GUI.Button( new Rect( sw * 0.8f, sh*0.66f, sw*0.15f, sh*0.15f), "", StyleButtonBuy ) ){
			if( PlayerPrefs.GetInt("SFX",1) != 0 )
			if( ClickSoundAudioSource != null )
			if( ClickSoundAudioSource.isPlaying == false )
				ClickSoundAudioSource.Play();
			if( ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 0 )
			  InfoTextureIndex = 3;
			else if( ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 1 && Money < ArrayOfCarPrices[ChosenCarIndex] )
			  InfoTextureIndex = 1;
			else if( ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 1 && Money >= ArrayOfCarPrices[ChosenCarIndex] ){
			  // The flag is saved under the same "Car{index}Locked" key that Awake reads, so the
			  // unlock survives a restart.
			  ArrayOfInfoAboutCarLocked[ChosenCarIndex] = 0;
			  PlayerPrefs.SetInt( "Car" + ChosenCarIndex + "Locked",0 );
			  int money = 0;
			  // The balance is re-read from PlayerPrefs rather than taken from Money, and the
			  // result is written back to both.
			  money = PlayerPrefs.GetInt("Money",0);
			  money -= ArrayOfCarPrices[ChosenCarIndex];
			  Money = money;
			  PlayerPrefs.SetInt("Money",Money);
			  // The digits are rebuilt the same way as in Awake: 70000 − 65000 = 5000 gives
			  // "5000", so four digits [5,0,0,0].
			  NumberOfDigitsInMoneyNow = money.ToString().Length;
			  ArrayOfDigitsInMoneyNow = new int[NumberOfDigitsInMoneyNow];
			  int j;
			  
			  for( j=NumberOfDigitsInMoneyNow-1; j>=0; --j ){
				ArrayOfDigitsInMoneyNow[j] = money%10;
				money /= 10;
			  }
			  
			  InfoTextureIndex = 4;
			}
		  }
		  
		  if( LoadingScreenOn ){
			// A negative depth puts the loading box above the other GUI elements.
			GUI.depth = -10;
			GUI.Box( new Rect( (Screen.width - LoadingScreen.width)/2, (Screen.height - LoadingScreen.height)/2, LoadingScreen.width, LoadingScreen.height ), LoadingScreen );
		  }
		  // The overlay stays up only while a level is still loading.
		  if( !Application.isLoadingLevel )
			LoadingScreenOn = false;
		  }
	
	public void Awake(){
		sw = Screen.width;
		sh = Screen.height;
		
		Rect backgroundInset = GUITextureBackgroundImage.pixelInset;
		backgroundInset.width = sw;
		backgroundInset.height = sh;
		GUITextureBackgroundImage.pixelInset = backgroundInset;
		
		// Prices exist for car indexes 0 to 3 and are looked up by ChosenCarIndex.
		ArrayOfCarPrices = new int[4];
		ArrayOfCarPrices[0] = 63000;
		ArrayOfCarPrices[1] = 65000;
		ArrayOfCarPrices[2] = 71500;
		ArrayOfCarPrices[3] = 73000;
		
		ChosenCarIndex = PlayerPrefs.GetInt("ChosenCar",0);
		// Only the saved car is switched on here; the arrow methods find the current car by
		// scanning for the first active object.
		ArrayOfCars[ChosenCarIndex].SetActive(true);
		
		// Car 0 is stored as unlocked before the flags are read, so only the other cars fall back
		// to the locked default of 1 when no value has been saved.
		PlayerPrefs.SetInt("Car0Locked",0);
		
		ArrayOfInfoAboutCarLocked = new int[ArrayOfCars.Length];
		for( int i=0; i<ArrayOfCars.Length; ++i )
			ArrayOfInfoAboutCarLocked[i] = PlayerPrefs.GetInt("Car" + i + "Locked", 1 );
		
		int money = 0;
		money = PlayerPrefs.GetInt("Money",0);
		Money = money;
		
		NumberOfDigitsInMoneyNow = money.ToString().Length;
		
		ArrayOfDigitsInMoneyNow = new int[NumberOfDigitsInMoneyNow];
			  
		// The array is filled from the end by repeatedly taking the value mod 10: 63000 gives
		// [6,3,0,0,0]. A balance of 0 gives one digit, [0].
		for( int j=NumberOfDigitsInMoneyNow-1; j>=0; --j ){
			ArrayOfDigitsInMoneyNow[j] = money%10;
			money /= 10;
		}
	}
	
	//Select next car object on the left
  public void ShowNextCarObjectOnTheLeft(){
    // The first active car is switched off and the previous one is switched on, wrapping around.
    // With four cars, index 0 moves to 3. If no car is active, the index stays 0 and also wraps to
    // the last car.
    int currentActiveIndex = 0;
    for( int i=0; i<ArrayOfCars.Length; ++i )
      if( ArrayOfCars[i].activeInHierarchy ){
        currentActiveIndex = i;
        ArrayOfCars[currentActiveIndex].SetActive(false);
        break;
      }
    if( currentActiveIndex == 0 ){
      currentActiveIndex = ArrayOfCars.Length - 1;
      ArrayOfCars[currentActiveIndex].SetActive(true);
    }
    else{
      currentActiveIndex -= 1; 
      ArrayOfCars[currentActiveIndex].SetActive(true);
    }
    
    // The index is saved so that Awake reactivates this car the next time the screen opens.
    PlayerPrefs.SetInt("ChosenCar", currentActiveIndex);
    ChosenCarIndex = currentActiveIndex;
  }
  
    //Select next car object on the right
  public void ShowNextCarObjectOnTheRight(){
    int currentActiveIndex = 0;
    for( int i=0; i<ArrayOfCars.Length; ++i )
      if( ArrayOfCars[i].activeInHierarchy ){
        currentActiveIndex = i;
        ArrayOfCars[currentActiveIndex].SetActive(false);
        break;
      }
    // Moving right wraps from the last car to 0. If no car was active, the index starts at 0 and
    // moves to 1.
    if( currentActiveIndex == ArrayOfCars.Length-1 ){
      currentActiveIndex = 0;
      ArrayOfCars[currentActiveIndex].SetActive(true);
    }
    else{
      currentActiveIndex += 1; 
      ArrayOfCars[currentActiveIndex].SetActive(true);
    }
    
    PlayerPrefs.SetInt("ChosenCar", currentActiveIndex);
    ChosenCarIndex = currentActiveIndex;
  }
  
  
}
