/*
 * Builds and draws the post-race results screen. Awake reads the race mode and type from
 * PlayerPrefs and the finished race's figures from LapTimeManagerScript's static fields. It splits
 * the race time and fastest lap into digit indices, computes the prize money, adds it to the
 * stored "Money" total and, in Career, decides pass or fail and updates the level index and track
 * unlocks. OnGUI then redraws every frame from those precomputed fields. Each number is drawn as
 * textures taken from TexturesNumbers, with the row layout chosen by RaceMode. Awake must
 * therefore run before any OnGUI call, because OnGUI indexes the arrays that Awake fills.
 */
using UnityEngine;
using System.Linq;

[System.Serializable()]
public class ResultsScript : MonoBehaviour {
	
	// Screen size variables 
	private float sw;
	
	/// <summary>
	/// Both screen sizes are refreshed at the start of every OnGUI call, so the layout follows
	/// resolution changes.
	/// </summary>
	private float sh;
	
	public Texture TextureBackgroundImage;
	
	public Texture TextureResultsImage;
	
	public GUIStyle StyleButtonBack;
	
	public GUIStyle StyleButtonAgain;
	
	public AudioSource ClickSoundAudioSource;
	
	/// <summary>
	/// Set when the replay button is pressed so the loading overlay is drawn; cleared again
	/// whenever Unity reports no level is loading.
	/// </summary>
	private bool LoadingScreenOn;
	
	public Texture LoadingScreen;
	
	/// <summary>
	/// Indexed directly by single digit values 0–9, and index 10 is drawn as the separator between
	/// minutes, seconds and tenths, so the array needs at least 11 entries.
	/// </summary>
	public Texture[] TexturesNumbers;
	
	public Texture TexturePosition;
	
	public Texture TextureRaceTime;
	
	public Texture TextureFastestLapTime;
	
	public Texture TextureMoneyEarned;
	
	public Texture TextureMoneyNow;
	
	// Single Race and Career specific
	
	private int Position;
	
	/// <summary>
	/// Whole race duration in seconds, as published by LapTimeManagerScript and split into the
	/// digit fields below.
	/// </summary>
	private float RaceTimeFloat;
	
	private int Minutes;
	
	private int Seconds;
	
	private int TensOfSeconds;
	
	private int OnesOfSeconds;
	
	private int OneTenthOfSeconds;
	
	private float FastestLapTimeFloat;
	
	/// <summary>
	/// The fields ending in 2 hold the same minute/second/tenth breakdown for the fastest lap
	/// instead of the whole race.
	/// </summary>
	private int Minutes2;
	
	private int Seconds2;
	
	private int TensOfSeconds2;
	
	private int OnesOfSeconds2;
	
	private int OneTenthOfSeconds2;
	
	/// <summary>
	/// Starting prize before penalties; Awake sets it per mode (6600 Normal, 4400 TimeTrial, 5500
	/// Elimination).
	/// </summary>
	private int MaxMoneyFromRace;
	
	public int MoneyEarned;
	
	public int MoneyNow;
	
	public int NumberOfDigitsInMoneyEarned;
	
	/// <summary>
	/// Digits of MoneyEarned, most significant first, each used as an index into TexturesNumbers.
	/// </summary>
	public int[] ArrayOfDigitsInMoneyEarned;
	
	public int NumberOfDigitsInMoneyNow;
	
	public int[] ArrayOfDigitsInMoneyNow;
	
	public string RaceMode;
	
	/// <summary>
	/// 0 for Normal, 1 for TimeTrial, 2 for Elimination; other mode strings leave the serialized
	/// value untouched.
	/// </summary>
	public int RaceModeInt;
	
	public Texture[] TexturesHeaders;
	
	// Career specific
	
	public int ChosenCareerLevelIndex;
	
	public string RaceType;
	
	/// <summary>
	/// 0 for SingleRace, 1 for Career; the back button uses it to pick the scene to return to.
	/// </summary>
	public int RaceTypeInt;
	
	public Texture TextureHeaderCareer;
	
	/// <summary>
	/// Computed once in Awake and only read by OnGUI to pick the passed or not-passed texture.
	/// </summary>
	public bool CareerLevelPassed;
	
	public Texture TextureCareerLevel;
	
	public Texture TextureCareerLevelPassed;
	
	public Texture TextureCareerLevelNotPassed;
	
	public Texture TextureHeaderResults;
	
	/// <summary>
	/// Immediate-mode GUI: everything is redrawn on every GUI event from the fields Awake prepared,
	/// so no layout state persists between calls.
	/// </summary>
	public void OnGUI (){
		// Get sizes of the screen
		
		sw = Screen.width;
		
		sh = Screen.height;
		
		// Draw all GUI elements
		
		GUI.DrawTexture(new Rect(0f, 0f, sw, sh), 
		TextureBackgroundImage);
		
		// All rectangles are fractions of the screen size, so the layout scales with resolution.
		GUI.DrawTexture(new Rect(0.325f * sw, 0 * sh, 0.36f * sw, 0.17f * sh),
		TextureHeaderResults);
		
		// Draw the view according to RaceMode

		var LabelLeft = 0.28f; // Left edge of the labels
		
		var LabelWidth = 0.4f; // Width of the labels
		
		var LabelHeight = 0.08f; // Height of the labels
		
		// Digit rows sit slightly lower than their label rows (0.265 vs 0.26) so the glyphs line
		// up vertically with the label art.
		var Line2NumbersTop = 0.265f; // Time numbers - LINE 2
		
		var NumberWidth = 0.04f; // Width of a number
		
		var NumberHeight = 0.07f; // Height of a number
		
		var Line3NumbersTop = 0.345f; // Time number - LINE 3
		
		// Normal shows five rows spaced 0.08 of the screen height apart (position, race time,
		// fastest lap, money earned, money now), plus a career row at 0.58.
		if(RaceMode == "Normal")// you earn all 5 
		{
			GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.18f, sw * LabelWidth, sh * LabelHeight), 
			TexturePosition);
			
			// Position indexes TexturesNumbers as a single glyph, so it must lie within the
			// array's digit range.
			GUI.DrawTexture(new Rect(sw * 0.57f, sh * 0.185f, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[Position]);
			
			// LINE TWO
			
			GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.26f, sw * LabelWidth, sh * LabelHeight), 
			TextureRaceTime);
			
			// A time reads minutes, separator, tens, ones, separator, tenths. With the race time
			// at 125.37 s this draws 2, 10, 0, 5, 10, 3 from left to right.
			GUI.DrawTexture(new Rect(sw * 0.57f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[Minutes]);
			
			// Each glyph starts 0.019 of the width after the previous one but is 0.04 wide, so
			// neighbouring glyph rectangles overlap.
			GUI.DrawTexture(new Rect(sw * 0.589f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[10]);
			
			GUI.DrawTexture(new Rect(sw * 0.608f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[TensOfSeconds]);
			
			GUI.DrawTexture(new Rect(sw * 0.627f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[OnesOfSeconds]);
			
			GUI.DrawTexture(new Rect(sw * 0.646f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[10]);
			
			GUI.DrawTexture(new Rect(sw * 0.665f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[OneTenthOfSeconds]);
			
			// LINE THREE
			
			GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.34f, sw * LabelWidth, sh * LabelHeight), 
			TextureFastestLapTime);
			
			GUI.DrawTexture(new Rect(sw * 0.57f, sh * Line3NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[Minutes2]);
			
			GUI.DrawTexture(new Rect(sw * 0.589f, sh * Line3NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[10]);
			
			GUI.DrawTexture(new Rect(sw * 0.608f, sh * Line3NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[TensOfSeconds2]);
			
			GUI.DrawTexture(new Rect(sw * 0.627f, sh * Line3NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[OnesOfSeconds2]);
			
			GUI.DrawTexture(new Rect(sw * 0.646f, sh * Line3NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[10]);
			
			GUI.DrawTexture(new Rect(sw * 0.665f, sh * Line3NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[OneTenthOfSeconds2]);
			
			//LINE FOUR
			
			GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.42f, sw * LabelWidth, sh * LabelHeight), 
			TextureMoneyEarned);
			
			// Draws however many digits Awake stored, so longer amounts simply extend further
			// right.
			for(var i = 0; i < NumberOfDigitsInMoneyEarned; i += 1)
			{
				GUI.DrawTexture(new Rect(sw * (0.57f + i * 0.019f), sh * 0.43f, sw * NumberWidth, sh * NumberHeight), 
				TexturesNumbers[ArrayOfDigitsInMoneyEarned[i]]);
			}
			
			//LINE FIVE
			
			GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.5f, sw * LabelWidth, sh * LabelHeight), 
			TextureMoneyNow);
			
			for(var i = 0; i < NumberOfDigitsInMoneyNow; i += 1)
			{
				GUI.DrawTexture(new Rect(sw * (0.57f + i * 0.019f), sh * 0.51f, sw * NumberWidth, sh * NumberHeight), 
				TexturesNumbers[ArrayOfDigitsInMoneyNow[i]]);
			}
			
			// Career Stuff
			
			if(RaceType == "Career")
			{
				// The left label is the same in both branches; only the right-hand
				// passed/not-passed texture differs.
				if(CareerLevelPassed == true)
				{
				GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.58f, sw * LabelWidth, sh * LabelHeight), 
				TextureCareerLevel);
				
				GUI.DrawTexture(new Rect(sw * (LabelLeft + 0.286f), sh * 0.58f, sw * LabelWidth, sh * LabelHeight), 
				TextureCareerLevelPassed);
				}
				
				else
				{
				GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.58f, sw * LabelWidth, sh * LabelHeight), 
				TextureCareerLevel);
				
				GUI.DrawTexture(new Rect(sw * (LabelLeft + 0.286f), sh * 0.58f, sw * LabelWidth, sh * LabelHeight), 
				TextureCareerLevelNotPassed);
				}
				
			}
			
		} // end of if "Normal"
		
		
		else if(RaceMode == "TimeTrial")// you earn all 4
		{
			// TimeTrial has no position row, so the race time moves up to the first row and every
			// later row shifts up by 0.08.
			var Line1NumbersTop = 0.185f;
			
			GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.18f, sw * LabelWidth, sh * LabelHeight), 
			TextureRaceTime);
			
			GUI.DrawTexture(new Rect(sw * 0.57f, sh * Line1NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[Minutes]);
			
			GUI.DrawTexture(new Rect(sw * 0.589f, sh * Line1NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[10]);
			
			GUI.DrawTexture(new Rect(sw * 0.608f, sh * Line1NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[TensOfSeconds]);
			
			GUI.DrawTexture(new Rect(sw * 0.627f, sh * Line1NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[OnesOfSeconds]);
			
			GUI.DrawTexture(new Rect(sw * 0.646f, sh * Line1NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[10]);
			
			GUI.DrawTexture(new Rect(sw * 0.665f, sh * Line1NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[OneTenthOfSeconds]);
			
			// LINE TWO
			
			GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.26f, sw * LabelWidth, sh * LabelHeight), 
			TextureFastestLapTime);
			
			GUI.DrawTexture(new Rect(sw * 0.57f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[Minutes2]);
			
			GUI.DrawTexture(new Rect(sw * 0.589f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[10]);
			
			GUI.DrawTexture(new Rect(sw * 0.608f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[TensOfSeconds2]);
			
			GUI.DrawTexture(new Rect(sw * 0.627f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[OnesOfSeconds2]);
			
			GUI.DrawTexture(new Rect(sw * 0.646f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[10]);
			
			GUI.DrawTexture(new Rect(sw * 0.665f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[OneTenthOfSeconds2]);
			
			//LINE THREE
			
			GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.34f, sw * LabelWidth, sh * LabelHeight), 
			TextureMoneyEarned);
			
			// Money earned sits on row three here (0.34 label, 0.35 digits) instead of row four as
			// in Normal.
			for(var i = 0; i < NumberOfDigitsInMoneyEarned; i += 1)
			{
				GUI.DrawTexture(new Rect(sw * (0.57f + i * 0.019f), sh * 0.35f, sw * NumberWidth, sh * NumberHeight), 
				TexturesNumbers[ArrayOfDigitsInMoneyEarned[i]]);
			}						   
			
			//LINE FOUR
			
			GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.42f, sw * LabelWidth, sh * LabelHeight), 
			TextureMoneyNow);
			
			for(var i = 0; i < NumberOfDigitsInMoneyNow; i += 1)
			{
				GUI.DrawTexture(new Rect(sw * (0.57f + i * 0.019f), sh * 0.43f, sw * NumberWidth, sh * NumberHeight), 
				TexturesNumbers[ArrayOfDigitsInMoneyNow[i]]);
			}
			
			// Career Stuff
			
			if(RaceType == "Career")
			{
				if(CareerLevelPassed == true)
				{
				GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.5f, sw * LabelWidth, sh * LabelHeight), 
				TextureCareerLevel);
				
				GUI.DrawTexture(new Rect(sw * (LabelLeft + 0.286f), sh * 0.5f, sw * LabelWidth, sh * LabelHeight), 
				TextureCareerLevelPassed);
				}
				
				else
				{
				GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.5f, sw * LabelWidth, sh * LabelHeight), 
				TextureCareerLevel);
				
				GUI.DrawTexture(new Rect(sw * (LabelLeft + 0.286f), sh * 0.5f, sw * LabelWidth, sh * LabelHeight), 
				TextureCareerLevelNotPassed);
				}
				
			}
			
		} // end of if "TimeTrial"
		
		
		else if(RaceMode == "Elimination")// you earn all 4 
		{
			// Elimination shows the position and race time but no fastest-lap row, so the money
			// rows move up one slot.
			GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.18f, sw * LabelWidth, sh * LabelHeight), 
			TexturePosition);
			
			GUI.DrawTexture(new Rect(sw * 0.57f, sh * 0.185f, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[Position]);
			
			// LINE TWO
			

			GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.26f, sw * LabelWidth, sh * LabelHeight), 
			TextureRaceTime);
			
			GUI.DrawTexture(new Rect(sw * 0.57f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[Minutes]);
			
			GUI.DrawTexture(new Rect(sw * 0.589f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[10]);
			
			GUI.DrawTexture(new Rect(sw * 0.608f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[TensOfSeconds]);
			
			GUI.DrawTexture(new Rect(sw * 0.627f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[OnesOfSeconds]);
			
			GUI.DrawTexture(new Rect(sw * 0.646f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[10]);
			
			GUI.DrawTexture(new Rect(sw * 0.665f, sh * Line2NumbersTop, sw * NumberWidth, sh * NumberHeight), 
			TexturesNumbers[OneTenthOfSeconds]);
			
			//LINE THREE
			
			GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.34f, sw * LabelWidth, sh * LabelHeight), 
			TextureMoneyEarned);
			
			for(var i = 0; i < NumberOfDigitsInMoneyEarned; i += 1)
			{
				GUI.DrawTexture(new Rect(sw * (0.57f + i * 0.019f), sh * 0.35f, sw * NumberWidth, sh * NumberHeight), 
				TexturesNumbers[ArrayOfDigitsInMoneyEarned[i]]);
			}
			
			//LINE FOUR
			
			GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.42f, sw * LabelWidth, sh * LabelHeight), 
			TextureMoneyNow);
			
			for(var i = 0; i < NumberOfDigitsInMoneyNow; i += 1)
			{
				GUI.DrawTexture(new Rect(sw * (0.57f + i * 0.019f), sh * 0.43f, sw * NumberWidth, sh * NumberHeight), 
				TexturesNumbers[ArrayOfDigitsInMoneyNow[i]]);
			}
			
			// Career Stuff
			
			if(RaceType == "Career")
			{
				if(CareerLevelPassed == true)
				{
				GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.5f, sw * LabelWidth, sh * LabelHeight), 
				TextureCareerLevel);
				
				GUI.DrawTexture(new Rect(sw * (LabelLeft + 0.286f), sh * 0.5f, sw * LabelWidth, sh * LabelHeight), 
				TextureCareerLevelPassed);
				}
				
				else
				{
				GUI.DrawTexture(new Rect(sw * LabelLeft, sh * 0.5f, sw * LabelWidth, sh * LabelHeight), 
				TextureCareerLevel);
				
				GUI.DrawTexture(new Rect(sw * (LabelLeft + 0.286f), sh * 0.5f, sw * LabelWidth, sh * LabelHeight), 
				TextureCareerLevelNotPassed);
				}
				
			}
			
		} // end of if "Elimination"
		

		// The two buttons share a size and top edge; only their left edges and styles differ.
		var ButtonWidth = 0.25f; // Button width
		
		var ButtonHeight = 0.16f; // Button height

		// An empty caption is passed because StyleButtonAgain supplies the button's look.
		if (GUI.Button(new Rect(0.16f *  sw, 0.66f * sh, ButtonWidth *  sw, ButtonHeight *  sh), 
					string.Empty, StyleButtonAgain))
		{
			// Click Sound
			
			if (PlayerPrefs.GetInt("SFX", 1) != 0)
            {
                // The click sound plays only when the SFX preference is non-zero (on by default)
                // and is not restarted if it is already playing.
                if(!ClickSoundAudioSource.isPlaying)
                ClickSoundAudioSource.Play();
            }
			
			// Menu music is paused before the track scene loads.
			JukeboxScript.instance.Pause();
			
			LoadingScreenOn = true;
			
			// The replayed scene is named by the stored ChosenTrack integer as a string, so a
			// value of 0 loads the scene named "0".
			Application.LoadLevel(PlayerPrefs.GetInt("ChosenTrack", 0).ToString());
		}
		
		if (GUI.Button(new Rect(0.6f *  sw, 0.66f * sh, ButtonWidth *  sw, ButtonHeight *  sh), 
					string.Empty, StyleButtonBack))// button go back
		{
			// Click Sound
			
			if (PlayerPrefs.GetInt("SFX", 1) != 0)
            {
                if(!ClickSoundAudioSource.isPlaying)
                ClickSoundAudioSource.Play();
            }
			
			AdMobAndroid.hideBanner( false );
			
			// If RaceTypeInt is neither 0 nor 1, this button plays its sound but loads no scene.
			if(RaceTypeInt == 0)
			Application.LoadLevel("SingleRace");
			
			else if(RaceTypeInt == 1)
			Application.LoadLevel("Career");
		}
			
		if(LoadingScreenOn)
		{
			// A lower depth draws this GUI above other OnGUI scripts, so the overlay covers the
			// screen during the load.
			GUI.depth = -10;

			// Add background/box to the scene
			GUI.Box(new Rect((Screen.width - LoadingScreen.width) / 2,
			(Screen.height - LoadingScreen.height) / 2,
			LoadingScreen.width,LoadingScreen.height),
			LoadingScreen);
		}
		
		// Runs every frame, so the overlay shows only while a load is in progress.
		if(!Application.isLoadingLevel)
		LoadingScreenOn = false;
	}

	
	// Awake is called when the script instance is being loaded.
	
	public void Awake(){
		AdMobAndroid.hideBanner( false );
		
		// Music
		
		if (PlayerPrefs.GetInt("MusicOn", 1) != 0)	
		{
			// Music handling applies only when the MusicOn preference is non-zero (default on).
			// Music already playing is faded up only if it is below the jukebox's maximum volume.
			if(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying == true)
			{
				var MaxVolume = JukeboxScript.instance.MaxBackgroundMusicVolume;
				
				if(!(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume >= MaxVolume))
				StartCoroutine(JukeboxScript.instance.FadeMenuBackgroundMusicIn());
			}
			
			// If nothing is playing, the music starts at volume 0 so the fade coroutine brings it
			// in from silence.
			if(!JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying)
			{
				JukeboxScript.instance.Play();
				
				JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume = 0;
				
				StartCoroutine(JukeboxScript.instance.FadeMenuBackgroundMusicIn());
			}
		}
		
		// RaceMode selects which figures are read and which prize formula applies. A mode string
		// other than the three handled leaves the money and time fields unset.
		RaceMode = PlayerPrefs.GetString("RaceMode", "Normal");
		
		if(RaceMode == "Normal")
		{
			RaceModeInt = 0;
			
			// For example, Position 2, a 125.37 s race and a 40.8 s fastest lap give 6600 − 2000 −
			// 1250 − 400 = 2950.
			MaxMoneyFromRace = 6600;
			
			Position = LapTimeManagerScript.ResultsPosition;
			
			RaceTimeFloat = LapTimeManagerScript.ResultsRaceTime;
			
			// 125.37 s gives Minutes 2 and Seconds 5 (125.37 % 60 = 5.37, truncated).
			Minutes = (int)(RaceTimeFloat / 60);
			
			Seconds = (int)(RaceTimeFloat % 60);
						
			TensOfSeconds = Seconds / 10;
			
			OnesOfSeconds = Seconds % 10;
								
			// Tenths come from the whole time scaled by 10: (int)1253.7 = 1253, then 1253 % 10 =
			// 3.
			OneTenthOfSeconds = (int)(RaceTimeFloat * 10);
			
			OneTenthOfSeconds = OneTenthOfSeconds % 10;
			
			// Min() needs at least one recorded lap; the shortest lap becomes the fastest-lap
			// figure.
			FastestLapTimeFloat = LapTimeManagerScript.ListOfLapTimes.Min();
						
			Minutes2 = (int)(FastestLapTimeFloat / 60);
			
			Seconds2 = (int)(FastestLapTimeFloat % 60);
						
			TensOfSeconds2 = Seconds2 / 10;
			
			OnesOfSeconds2 = Seconds2 % 10;
								
			OneTenthOfSeconds2 = (int)(FastestLapTimeFloat * 10);
			
			OneTenthOfSeconds2 = OneTenthOfSeconds2 % 10;
						
			// Calculate the Money Earned
			
			MoneyEarned = MaxMoneyFromRace;
			
			// Each place down the order costs 1000.
			MoneyEarned = MoneyEarned - (Position * 1000);
			
			// Times are truncated to whole seconds before the 10-per-second penalty, so 125.9 s
			// costs 1250.
			MoneyEarned = MoneyEarned - ((int)RaceTimeFloat * 10);
			
			MoneyEarned = MoneyEarned - ((int)FastestLapTimeFloat * 10);
			
			// The prize never drops below 500, so a slow or low-placed finish still pays something
			// and the digit loop never sees a negative value.
			if(MoneyEarned < 500)
			MoneyEarned = 500;
			
			// The digit count comes from the decimal string length. The loop below fills the array
			// from the end, so 2950 becomes [2, 9, 5, 0].
			NumberOfDigitsInMoneyEarned = MoneyEarned.ToString().Length;
			
			ArrayOfDigitsInMoneyEarned = new int[NumberOfDigitsInMoneyEarned];
			
			var NumberHolderMoneyEarned = MoneyEarned;
			
			for(var i = NumberOfDigitsInMoneyEarned - 1; i >= 0; i--)
			{
				ArrayOfDigitsInMoneyEarned[i] = NumberHolderMoneyEarned % 10;
				
				NumberHolderMoneyEarned = NumberHolderMoneyEarned / 10;
			}
			
			// The prize is added to the persisted total immediately, so every time this scene's
			// Awake runs the money is credited again.
			var CurrentMoney = PlayerPrefs.GetInt("Money", 0);
			
			CurrentMoney = CurrentMoney + MoneyEarned;
			
			PlayerPrefs.SetInt("Money", CurrentMoney);
			
			MoneyNow = CurrentMoney;
			
			NumberOfDigitsInMoneyNow = MoneyNow.ToString().Length;
			
			ArrayOfDigitsInMoneyNow = new int[NumberOfDigitsInMoneyNow];
			
			var NumberHolderMoneyNow = MoneyNow;
			
			for(var i = NumberOfDigitsInMoneyNow - 1; i >= 0; i--)
			{
				ArrayOfDigitsInMoneyNow[i] = NumberHolderMoneyNow % 10;
				
				NumberHolderMoneyNow = NumberHolderMoneyNow / 10;
			}
		}
		
		else if(RaceMode == "TimeTrial")
		{
			RaceModeInt = 1;
			
			// TimeTrial has no position penalty; only race time and fastest lap reduce the 4400
			// base.
			MaxMoneyFromRace = 4400;
			
			RaceTimeFloat = LapTimeManagerScript.ResultsRaceTime;
			
			Minutes = (int)(RaceTimeFloat / 60);
			
			Seconds = (int)(RaceTimeFloat % 60);
						
			TensOfSeconds = Seconds / 10;
			
			OnesOfSeconds = Seconds % 10;
								
			OneTenthOfSeconds = (int)(RaceTimeFloat * 10);
			
			OneTenthOfSeconds = OneTenthOfSeconds % 10;
			
			FastestLapTimeFloat = LapTimeManagerScript.ListOfLapTimes.Min();
						
			Minutes2 = (int)(FastestLapTimeFloat / 60);
			
			Seconds2 = (int)(FastestLapTimeFloat % 60);
						
			TensOfSeconds2 = Seconds2 / 10;
			
			OnesOfSeconds2 = Seconds2 % 10;
								
			OneTenthOfSeconds2 = (int)(FastestLapTimeFloat * 10);
			
			OneTenthOfSeconds2 = OneTenthOfSeconds2 % 10;
						
						
			// Calculate the Money Earned
			
			MoneyEarned = MaxMoneyFromRace;

			// For example, a 100.2 s race and a 30.5 s lap give 4400 − 1000 − 300 = 3100.
			MoneyEarned = MoneyEarned - ((int)RaceTimeFloat * 10);
			
			MoneyEarned = MoneyEarned - ((int)FastestLapTimeFloat * 10);
			
			if(MoneyEarned < 500)
			MoneyEarned = 500;
			
			NumberOfDigitsInMoneyEarned = MoneyEarned.ToString().Length;
			
			ArrayOfDigitsInMoneyEarned = new int[NumberOfDigitsInMoneyEarned];
			
			var NumberHolderMoneyEarned = MoneyEarned;
			
			for(var i = NumberOfDigitsInMoneyEarned - 1; i >= 0; i--)
			{
				ArrayOfDigitsInMoneyEarned[i] = NumberHolderMoneyEarned % 10;
				
				NumberHolderMoneyEarned = NumberHolderMoneyEarned / 10;
			}
			
			var CurrentMoney = PlayerPrefs.GetInt("Money", 0);
			
			CurrentMoney = CurrentMoney + MoneyEarned;
			
			PlayerPrefs.SetInt("Money", CurrentMoney);
			
			MoneyNow = CurrentMoney;
			
			NumberOfDigitsInMoneyNow = MoneyNow.ToString().Length;
			
			ArrayOfDigitsInMoneyNow = new int[NumberOfDigitsInMoneyNow];
			
			var NumberHolderMoneyNow = MoneyNow;
			
			for(var i = NumberOfDigitsInMoneyNow - 1; i >= 0; i--)
			{
				ArrayOfDigitsInMoneyNow[i] = NumberHolderMoneyNow % 10;
				
				NumberHolderMoneyNow = NumberHolderMoneyNow / 10;
			}
		} // end of if Time Trail
		
		else if(RaceMode == "Elimination")
		{
			RaceModeInt = 2;
			
			// FastestLapTimeFloat is not assigned in this branch, so the fastest-lap fields keep
			// their previous values here.
			MaxMoneyFromRace = 5500;
			
			Position = LapTimeManagerScript.ResultsPosition;
			
			RaceTimeFloat = LapTimeManagerScript.ResultsRaceTime;
			
			Minutes = (int)(RaceTimeFloat / 60);
			
			Seconds = (int)(RaceTimeFloat % 60);
						
			TensOfSeconds = Seconds / 10;
			
			OnesOfSeconds = Seconds % 10;
								
			OneTenthOfSeconds = (int)(RaceTimeFloat * 10);
			
			OneTenthOfSeconds = OneTenthOfSeconds % 10;
						
			// Calculate the Money Earned
			
			MoneyEarned = MaxMoneyFromRace;
			
			MoneyEarned = MoneyEarned - (Position * 1000);
			
			// Unlike the other modes, race time is added here: Position 3 and 90.5 s give 5500 −
			// 3000 + 900 = 3400.
			MoneyEarned = MoneyEarned + ((int)RaceTimeFloat * 10);
						
			if(MoneyEarned < 500)
			MoneyEarned = 500;
			
			NumberOfDigitsInMoneyEarned = MoneyEarned.ToString().Length;
			
			ArrayOfDigitsInMoneyEarned = new int[NumberOfDigitsInMoneyEarned];
			
			var NumberHolderMoneyEarned = MoneyEarned;
			
			for(var i = NumberOfDigitsInMoneyEarned - 1; i >= 0; i--)
			{
				ArrayOfDigitsInMoneyEarned[i] = NumberHolderMoneyEarned % 10;
				
				NumberHolderMoneyEarned = NumberHolderMoneyEarned / 10;
			}
			
			var CurrentMoney = PlayerPrefs.GetInt("Money", 0);
			
			CurrentMoney = CurrentMoney + MoneyEarned;
			
			PlayerPrefs.SetInt("Money", CurrentMoney);
			
			MoneyNow = CurrentMoney;
			
			NumberOfDigitsInMoneyNow = MoneyNow.ToString().Length;
			
			ArrayOfDigitsInMoneyNow = new int[NumberOfDigitsInMoneyNow];
			
			var NumberHolderMoneyNow = MoneyNow;
			
			for(var i = NumberOfDigitsInMoneyNow - 1; i >= 0; i--)
			{
				ArrayOfDigitsInMoneyNow[i] = NumberHolderMoneyNow % 10;
				
				NumberHolderMoneyNow = NumberHolderMoneyNow / 10;
			}
		} // end of if Elimination
		
		// RaceType defaults to SingleRace. Only the two known strings set RaceTypeInt; any other
		// string leaves its serialized value.
		RaceType = PlayerPrefs.GetString("RaceType", "SingleRace");
				
		if(RaceType == "SingleRace")
		RaceTypeInt = 0;
		
		else if(RaceType == "Career")
		RaceTypeInt = 1;
		
		if(RaceType == "Career")
		{				
			// The chosen level decides the goal: levels 0, 3 and 5 compare the fastest lap with
			// CareerGoalTime, and levels 1, 2, 4, 6 and 7 compare Position with
			// CareerGoalPosition. Any other index leaves CareerLevelPassed unchanged.
			ChosenCareerLevelIndex = PlayerPrefs.GetInt("ChosenCareerLevelIndex", 0);
			
			// The fastest lap is truncated to tenths so the comparison matches the displayed time:
			// 40.87 gives (int)408.7 = 408, then 408 / 10 = 40.8.
			var RoundedFastestLapTime = (int)(FastestLapTimeFloat * 10f) / 10f;
			
			if(ChosenCareerLevelIndex == 0)
			{
				// With no stored CareerGoalTime the goal is 0, which a positive lap time cannot
				// meet.
				if(RoundedFastestLapTime <= PlayerPrefs.GetFloat("CareerGoalTime", 0f))
				CareerLevelPassed = true;
				
				else
				CareerLevelPassed = false;
			}
			
			else if(ChosenCareerLevelIndex == 1)
			{
				// A lower position number is better, so finishing at or above the goal place
				// passes; the default goal is 4.
				if(Position <= PlayerPrefs.GetInt("CareerGoalPosition", 4))
				CareerLevelPassed = true;
				
				else
				CareerLevelPassed = false;
			}
			
			else if(ChosenCareerLevelIndex == 2)
			{
				if(Position <= PlayerPrefs.GetInt("CareerGoalPosition", 4))
				CareerLevelPassed = true;
				
				else
				CareerLevelPassed = false;
			}
			
			else if(ChosenCareerLevelIndex == 3)
			{
				if(RoundedFastestLapTime <= PlayerPrefs.GetFloat("CareerGoalTime", 0f))
				{
				CareerLevelPassed = true;
				
				// Passing level 3 also writes 0 to Track2Locked.
				PlayerPrefs.SetInt("Track2Locked", 0);
				}
				
				else
				CareerLevelPassed = false;
			}
			
			else if(ChosenCareerLevelIndex == 4)
			{
				if(Position <= PlayerPrefs.GetInt("CareerGoalPosition", 4))
				CareerLevelPassed = true;
				
				else
				CareerLevelPassed = false;
			}
			
			else if(ChosenCareerLevelIndex == 5)
			{
				
				if(RoundedFastestLapTime <= PlayerPrefs.GetFloat("CareerGoalTime", 0f))
				CareerLevelPassed = true;
				
				else
				CareerLevelPassed = false;
			}
			
			else if(ChosenCareerLevelIndex == 6)
			{
				if(Position <= PlayerPrefs.GetInt("CareerGoalPosition", 4))
				CareerLevelPassed = true;
				
				else
				CareerLevelPassed = false;
			}
			
			else if(ChosenCareerLevelIndex == 7)
			{
				if(Position <= PlayerPrefs.GetInt("CareerGoalPosition", 4))
				{
				CareerLevelPassed = true;
				
				// Passing level 7 also writes 0 to Track3Locked.
				PlayerPrefs.SetInt("Track3Locked", 0);
				}
				
				else
				CareerLevelPassed = false;
			}
			
			// A failed level leaves CareerLevelIndex as it was.
			if(CareerLevelPassed == true)// if the level has been passed
			{
				// CareerLevelIndexMax caps the stored index: with a max of 7, passing level 3
				// stores 4, while passing level 7 stores 7.
				var LevelIndexMax = PlayerPrefs.GetInt("CareerLevelIndexMax", 0);
				
				if(ChosenCareerLevelIndex >= LevelIndexMax)
				{
					PlayerPrefs.SetInt("CareerLevelIndex", LevelIndexMax);
				}
				else
				PlayerPrefs.SetInt("CareerLevelIndex", ChosenCareerLevelIndex + 1);
			}
		} // end of if we're in Career and check if the level has been passed
	}
	
}
