/*
 * Runs the main menu through immediate-mode GUI: each OnGUI pass scales every rect from the
 * current screen size, draws the art and four buttons (play loads the SelectRaceType scene, rate
 * and the promo open store URLs, credits opens a window, quit exits), then the optional credits
 * window, loading overlay, consent banner and jiggling promo image. Awake decides whether the
 * consent banner appears, creates the ad banner, requests an interstitial at most once while a
 * static flag stays set, fills the promo addresses and starts menu music. GetMyGameAdIndex and
 * JiggleMyGameAd are coroutines started from OnGUI; each sets its Called flag on entry and clears
 * it when done, so at most one of each runs while OnGUI just reads MyGameAdIndex and
 * rotationAngle. Buttons inside window callbacks only set flags that OnGUI acts on afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


[System.Serializable]
public class MainScript : MonoBehaviour
{
	/// <summary>
	/// Creates both promo lists empty so Awake can append to them, and sets the promo rotation
	/// period used by GetMyGameAdIndex to 4 seconds.
	/// </summary>
	public MainScript()
	{
		ListOfMyGameAdImages = new System.Collections.Generic.List<UnityEngine.Texture>();
		ListOfMyGameAddresses = new System.Collections.Generic.List<string>();
		myAdChangingFrequency = 4;
	}
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Screen width and height in pixels, refreshed at the start of every OnGUI pass; all menu
	/// rects are fractions of them.
	/// </summary>
	private float sw;
	
	private float sh;






	public Texture TextureBackgroundImage;

	public Texture TextureCarImage;

	public Texture TextureGameNameImage;

	public Texture TextureAdHeaderImage;

	public GUIStyle StyleButtonPlay;

	public GUIStyle StyleButtonRate;

	public GUIStyle StyleButtonCredits;
	
	public GUIStyle StyleButtonQuit;
	
	public GUIStyle StyleButtonEmpty;



	public AudioSource ClickSoundAudioSource;



	
	/// <summary>
	/// Set by the Play button and cleared in any OnGUI pass where no level load is in progress.
	/// </summary>
	private bool LoadingScreenOn;

	public Texture LoadingScreen;
	
	/// <summary>
	/// Stays true while the credits window is open; the window's close button clears it.
	/// </summary>
	private bool CreditsButtonIsPressed;
	
	private Rect CreditsWindowRect;
	
	public GUISkin SkinCreditsWindow;
	
	public float FontSizeBase;
	
	public JukeboxScript Jukebox;
	
	public bool IsPressedOnce;
	
	private bool ShowMyAd;
	
	/// <summary>
	/// True while a JiggleMyGameAd coroutine is running, so OnGUI starts a new one only after the
	/// previous cycle ends.
	/// </summary>
	public bool CalledJiggleMyGameAd;
	
	private float rotationAngle;
	
	/// <summary>
	/// Indexed together with ListOfMyGameAddresses by MyGameAdIndex; the index range comes from
	/// this list's count, so the address list needs at least as many entries.
	/// </summary>
	public List<Texture> ListOfMyGameAdImages;

	public List<string> ListOfMyGameAddresses;
	
	
	/// <summary>
	/// True while GetMyGameAdIndex waits out its period; the FirstTime flag makes only the first
	/// call pick a random start.
	/// </summary>
	public bool CalledGetMyGameAdIndex;
	public bool CalledGetMyGameAdIndexFirstTime;
	public int MyGameAdIndex;
	/// <summary>
	/// Seconds each promo stays on screen before the index advances.
	/// </summary>
	public int myAdChangingFrequency;
	
	/// <summary>
	/// Static, so these values outlive this component when the menu scene is loaded again.
	/// </summary>
	[NonSerialized]	
	public static bool BannerInitAndCreated;
	
	[NonSerialized]
	public static bool InterstitialRequested;
	
	[NonSerialized]
	public static int InterstitialCounter;
	
	[NonSerialized]
	public static bool InterstitialShownInSelectRaceType;
	
	[NonSerialized]
	public static string IdBanner = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_ID";
	
	[NonSerialized]
	public static string IdInterstitial = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_ID";
	
	[NonSerialized]
	public static int InterstitialPoppingFrequency = 1;
	
	
	
	/// <summary>
	/// Set in Awake when showCookieDialog returns true and cleared by the banner's OK button.
	/// </summary>
	public bool drawCookieWindow;
	
	
	/// <summary>
	/// Set inside DrawCookieWindow, then acted on and reset by OnGUI after the window call.
	/// </summary>
	private bool CookieOkButtonIsPressed;
	private bool CookieDetailsButtonIsPressed;
	
	private Rect CookieWindowRect;
	
	public GUISkin SkinCookieWindow;
	public GUISkin SkinCookieWindowDetailsButton;
	public GUISkin SkinCookieWindowOkButton;
	
	
	
	

	
	public virtual void OnGUI() 
	{
		
		sw = Screen.width;
		
		sh = Screen.height;
		
		// Drawn first so every later texture, button and window paints over it.
		GUI.DrawTexture( new Rect(0,0, sw,sh) , TextureBackgroundImage );
		
		// On an 800x480 screen the title sits at (192, 28.8) sized 240x144, and the car at (64,
		// 134.4) sized 360x254.4.
		GUI.DrawTexture( new Rect(sw*0.24f, sh*0.06f ,  sw*0.3f, sh*0.3f) , TextureGameNameImage );
		GUI.DrawTexture( new Rect(sw*0.08f, sh*0.28f ,  sw*0.45f, sh*0.53f) , TextureCarImage );


		float plw = 0.18f; //play button width
		float plh = 0.17f; //play button height


		// The four buttons share one column at 54% of width and step down by 14% of height while
		// each is 17% tall.
		if( GUI.Button(new Rect(sw*0.54f, sh*0.18f, sw*plw, sh*plh), "", StyleButtonPlay) ) 
		{
			// SFX defaults to 1, so the click sounds unless the preference is stored as 0; a click
			// already playing is not restarted.
			if(PlayerPrefs.GetInt("SFX", 1) != 0)
				if(!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();

			// Raised before LoadLevel so the overlay further down is drawn in this same pass.
			LoadingScreenOn = true;
			Application.LoadLevel("SelectRaceType");
		}

		if( GUI.Button(new Rect(sw*0.54f, sh*0.32f, sw*plw, sh*plh), "", StyleButtonRate) )
		{
			if(PlayerPrefs.GetInt("SFX", 1) != 0)
				if(!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();

			// Records the press in PlayerPrefs before opening the store page.
			PlayerPrefs.SetInt("RateButtonIsPressed", 1);
			Application.OpenURL("market://details?id=com.telnevo.rallycross");
			
		}

		if( GUI.Button(new Rect(sw*0.54f, sh*0.46f, sw*plw, sh*plh), "", StyleButtonCredits) ) 
		{
			if(PlayerPrefs.GetInt("SFX", 1) != 0)
				if(!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();

			this.CreditsButtonIsPressed = true;
			
		}		
		

		if( GUI.Button(new Rect(sw*0.54f, sh*0.6f, sw*plw, sh*plh), "", StyleButtonQuit) ) 
		{
			if(PlayerPrefs.GetInt("SFX", 1) != 0)
				if(!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
			
			Application.Quit();	
		} 
		
		
		
		if (this.CreditsButtonIsPressed ) 
		{
			// Left edge at 0.5 - 0.21 = 0.29 of width, top at 0.2 of height; on 800x480 that is
			// (232, 96) sized 336x278.4.
			CreditsWindowRect = new Rect (sw/2 - (sw * 0.21f), sh/2 - (sh*0.3f), 
			                              sw * 0.42f, sh * 0.58f);
			
			
			// The rect is rebuilt before each call, so a dragged window snaps back; id 0 must
			// differ from the cookie window's id 1.
			CreditsWindowRect = GUI.Window (0, CreditsWindowRect, delegate(int id) { DrawCreditsWindow(); }, "", SkinCreditsWindow.window);
		} 
		
		
		
		if(this.LoadingScreenOn)
		{
			// A lower depth draws this script's GUI in front of other scripts' GUI.
			GUI.depth = -10;
			// Centres the texture at its native pixel size: a 512x256 image on a 1280x720 screen
			// lands at (384, 232).
			GUI.Box(new Rect((Screen.width - LoadingScreen.width) / 2,
			                 (Screen.height - LoadingScreen.height) / 2,
			                 LoadingScreen.width,
			                 LoadingScreen.height), 
			        LoadingScreen);
			
		}
		
		if(!Application.isLoadingLevel) LoadingScreenOn = false;
		
		
		
		
		if(this.drawCookieWindow)
		{
			// A strip across the full width at the top edge, 5% of the screen height tall.
			CookieWindowRect = new Rect (0, 0, 
			                             sw, sh * 0.05f);
			
			
			CookieWindowRect = GUI.Window (1, CookieWindowRect, delegate(int id) { DrawCookieWindow(); }, "", SkinCookieWindow.window);
		}
		
		// The stored CookiesAccepted flag makes showCookieDialog return false on later launches.
		if(this.CookieOkButtonIsPressed)
		{
			this.drawCookieWindow = false;
			PlayerPrefs.SetInt("CookiesAccepted", 1);
			this.CookieOkButtonIsPressed = false;
			
		}
		
		
		if(this.CookieDetailsButtonIsPressed)
		{
			// The banner stays up after Details; only OK dismisses it.
			this.drawCookieWindow = true;
			Application.OpenURL("http://www.google.com/intl/en/policies/privacy/partners/");
			this.CookieDetailsButtonIsPressed = false;
		}
		
		
		if(this.ShowMyAd)
		{
			
			float adButtonX = sw * 0.75f;
			float adButtonY = sh * 0.25f;
			
			float adButtonWidth = sw * 0.12f;
			float adButtonHeight = sh * 0.21f;
			
			
			// The header image sits 2% of width left of and 13% of height above the promo button.
			GUI.DrawTexture(new Rect(adButtonX - sw*0.02f, adButtonY - sh*0.13f, 
			                         sw*0.16f, sh*0.14f),TextureAdHeaderImage);
			
			
			// Starts a new index step only when none is waiting, so the promo changes once per
			// myAdChangingFrequency seconds.
			if(!this.CalledGetMyGameAdIndex) StartCoroutine(GetMyGameAdIndex());
			
			// An empty-styled button takes clicks over the promo area; it is laid out before the
			// rotation below, so its hit area stays unrotated.
			if(GUI.Button(new Rect(adButtonX, adButtonY, 
			                       adButtonWidth, adButtonHeight), "" ,StyleButtonEmpty))
				Application.OpenURL(this.ListOfMyGameAddresses[MyGameAdIndex]);
			
			
			
			
			Vector2 pivot = new Vector2(adButtonX + adButtonWidth/2, 
			                            adButtonY + adButtonHeight/2);
			
			
			
			if(!this.CalledJiggleMyGameAd) StartCoroutine(JiggleMyGameAd());
			// RotateAroundPivot changes GUI.matrix for everything drawn after it in this pass,
			// which here is only the promo texture.
			GUIUtility.RotateAroundPivot(this.rotationAngle, pivot);
			
			
			// ScaleToFit with alpha blending and an aspect of 0 keeps the texture's own aspect
			// ratio inside the button rect.
			GUI.DrawTexture(new Rect(adButtonX, adButtonY, 
			                         adButtonWidth, adButtonHeight), ListOfMyGameAdImages[MyGameAdIndex],
			                ScaleMode.ScaleToFit,
			                true,
			                0);
			
		}
		
		
	}
	


	/// <summary>
	/// With 4 images and index 3 the next call wraps to 0; Random.Range on ints excludes the upper
	/// bound, so the first pick lies in 0..Count-1.
	/// </summary>
	public virtual IEnumerator GetMyGameAdIndex()
	{
		
		this.CalledGetMyGameAdIndex = true;
		
		if(!this.CalledGetMyGameAdIndexFirstTime)
		{
			this.CalledGetMyGameAdIndexFirstTime = true;
			
			MyGameAdIndex = UnityEngine.Random.Range(0, ListOfMyGameAdImages.Count);
		}
		else
		{
			MyGameAdIndex += 1;
			
			
			if(MyGameAdIndex > (ListOfMyGameAdImages.Count - 1)) MyGameAdIndex = 0;
		}
		
		
		
		// Keeps CalledGetMyGameAdIndex true for the whole wait, blocking further starts from
		// OnGUI.
		yield return new WaitForSeconds(myAdChangingFrequency);
		
		this.CalledGetMyGameAdIndex = false;
	}
	
	
	
	
	/// <summary>
	/// One cycle: level for 0.75 s, then +1.5, -1.5, +1.5, -1.5 degrees for 0.15 s each, ending at
	/// +1.5 after about 1.35 s; the next OnGUI pass starts a new cycle, which resets to 0.
	/// </summary>
	public virtual IEnumerator JiggleMyGameAd()
	{
		
		float rotationValue = 1.5f;
		float yieldTime = 0.15f;
		
		this.CalledJiggleMyGameAd = true;
		
		this.rotationAngle = 0;
		
		yield return new WaitForSeconds(yieldTime * 5);
		
		this.rotationAngle = rotationValue;
		yield return new WaitForSeconds(yieldTime);
		
		this.rotationAngle = -rotationValue;	
		yield return new WaitForSeconds(yieldTime);
		
		this.rotationAngle = rotationValue;
		yield return new WaitForSeconds(yieldTime);
		
		this.rotationAngle = -rotationValue;
		yield return new WaitForSeconds(yieldTime);
		
		this.rotationAngle = rotationValue;	
		
		
		this.CalledJiggleMyGameAd = false;
	}
	
	

	/// <summary>
	/// Called inside the GUI.Window callback, so rects are relative to the window; the shared
	/// skin's label style is rewritten on every call.
	/// </summary>
	public virtual void DrawCreditsWindow() 
	{
		
		float baseWidth = 800;
		
		// Screen width relative to 800 px: at 1600 wide resizer is 2, and with FontSizeBase 20 the
		// font size becomes 40.
		float resizer = Screen.width/baseWidth;
		
		SkinCreditsWindow.label.alignment = TextAnchor.UpperCenter;
		
		SkinCreditsWindow.label.padding.top = (int)(this.CreditsWindowRect.width * 0.03f);

		
		SkinCreditsWindow.label.padding.left = (int)(this.CreditsWindowRect.width * 0.1f);
		
		SkinCreditsWindow.label.padding.right = (int)(this.CreditsWindowRect.width * 0.12f);
		
		SkinCreditsWindow.label.fontSize = (int)(this.FontSizeBase * resizer);
		
		string creditsText = "Programming and design:\nTelnevo\n\nMusic:\nBelteRo, Zenverel";
		
		GUI.Label(new Rect(0, CreditsWindowRect.height * 0.08f, CreditsWindowRect.width, CreditsWindowRect.height), 
		                    creditsText, SkinCreditsWindow.label);
		
		// Close button: left edge at width/2 - width/8 = 0.375 of window width, 0.23 wide, in the
		// bottom 30% of the window.
		if(GUI.Button(new Rect((CreditsWindowRect.width/2 - 
		                       CreditsWindowRect.width/4/2), 
		                       CreditsWindowRect.height * 0.7f, 
		                       CreditsWindowRect.width*0.23f,
		                       CreditsWindowRect.height * 0.28f),
		              "", SkinCreditsWindow.button)) 
		{
			if(PlayerPrefs.GetInt("SFX", 1) != 0)
				if(!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();

			
			// Clearing the flag makes the next OnGUI pass skip the credits window.
			CreditsButtonIsPressed = false;
		}
		
	}
	
	/// <summary>
	/// Right padding of 25% of width keeps the notice text clear of the Details button at 83% and
	/// the OK button at 91.5%.
	/// </summary>
	public virtual void DrawCookieWindow()
	{
		
		float baseWidth = 800;
		
		float resizer = Screen.width/baseWidth;
		
		SkinCookieWindow.label.alignment = TextAnchor.MiddleLeft;
		
		SkinCookieWindow.label.padding.top = (int)(this.CookieWindowRect.width * 0);
		
		SkinCookieWindow.label.padding.left = (int)(this.CookieWindowRect.width * 0.01f);
		
		SkinCookieWindow.label.padding.right = (int)(this.CookieWindowRect.width * 0.25f);
		
		// At 800 px width the font size is 20 * 1 * 0.9 = 18.
		SkinCookieWindow.label.fontSize = (int)(20 * resizer * 0.9f);
		
		const string cookieNoticeText = "This app use device identifiers to personalise content and ads.";
		
		GUI.Label(new Rect(0, 0
		                   , CookieWindowRect.width, CookieWindowRect.height), 
		          cookieNoticeText, SkinCookieWindow.label);
		
		
		if(GUI.Button(new Rect(CookieWindowRect.width * 0.915f, 
		                       CookieWindowRect.height * 0, 
		              			CookieWindowRect.width*0.08f,
		                       CookieWindowRect.height * 1f),
		              "", SkinCookieWindowOkButton.button)) 
		{
			// Only a flag here; OnGUI applies it after the window call returns.
			this.CookieOkButtonIsPressed = true;
		}
		
		if(GUI.Button(new Rect(CookieWindowRect.width * 0.83f, 
		                       CookieWindowRect.height * 0, 
		              CookieWindowRect.width*0.08f,
		                       CookieWindowRect.height * 1f),
		              "", SkinCookieWindowDetailsButton.button)) 
		{
			this.CookieDetailsButtonIsPressed = true;
		}
		
	}
	
	/// <summary>
	/// Returns false once consent is stored. Otherwise returns true as soon as the SIM country, the
	/// network country or the default time zone ID matches; it also returns true if a SIM or
	/// network lookup threw or the zone ID is shorter than 10 characters, and false only when every
	/// check ran without a match.
	/// </summary>
	public virtual bool showCookieDialog()
	{

		if(PlayerPrefs.GetInt("CookiesAccepted", 0) != 0) return false;
		
		// Upper-case two-letter codes, compared with the upper-cased SIM and network ISO values.
		List<string> countryCodeList = new List<string>();
		
		countryCodeList.Add("AT");
		countryCodeList.Add("BE");
		countryCodeList.Add("BG");
		countryCodeList.Add("HR");
		countryCodeList.Add("CY");
		countryCodeList.Add("CZ");
		countryCodeList.Add("DK");
		countryCodeList.Add("EE");
		countryCodeList.Add("FI");
		countryCodeList.Add("FR");
		countryCodeList.Add("GF");
		countryCodeList.Add("PF");
		countryCodeList.Add("TF");
		countryCodeList.Add("DE");
		countryCodeList.Add("GR");
		countryCodeList.Add("HU");
		countryCodeList.Add("IE");
		countryCodeList.Add("IT");
		countryCodeList.Add("LV");
		countryCodeList.Add("LT");
		countryCodeList.Add("LU");
		countryCodeList.Add("MT");
		countryCodeList.Add("NL");
		countryCodeList.Add("PL");
		countryCodeList.Add("PT");
		countryCodeList.Add("RO");
		countryCodeList.Add("SK");
		countryCodeList.Add("SI");
		countryCodeList.Add("ES");
		countryCodeList.Add("SE");
		countryCodeList.Add("ES");
		countryCodeList.Add("GB");
		
		bool countryCheckFailed = false;
		
		// Reaches the telephony service through the current activity's getSystemService with the
		// TELEPHONY_SERVICE constant.
		AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass contextClass = new AndroidJavaClass("android.content.Context");
		string tMgrService = contextClass.GetStatic<string>("TELEPHONY_SERVICE");
		AndroidJavaObject tMgrInstance = currentActivity.Call<AndroidJavaObject>("getSystemService", tMgrService);
		string countryCodeFromSIM;
		
		
		try 
		{
			
			countryCodeFromSIM = tMgrInstance.Call<string>("getSimCountryIso");
			
			// A null or non-two-letter value is skipped without marking the check failed.
			if(countryCodeFromSIM != null && countryCodeFromSIM.Length == 2)
			{
				
				countryCodeFromSIM = countryCodeFromSIM.ToUpper();
				
				for(int n=0; n < countryCodeList.Count; n++)
					if(countryCodeList[n].Equals(countryCodeFromSIM)) return true;
				
				
			}
			
			
		} 
		
		catch (Exception) 
		{
			countryCheckFailed = true;
		}
		
		int phoneType;
		int phoneTypeCDMA;
		string countryCodeFromNetwork;
		
		try  
		{
			
			phoneType = tMgrInstance.Call<int>("getPhoneType");
			phoneTypeCDMA = tMgrInstance.GetStatic<int>("PHONE_TYPE_CDMA");
			
			// The network country lookup runs only when the phone type differs from CDMA.
			if(phoneType != phoneTypeCDMA)
			{
				
				countryCodeFromNetwork = tMgrInstance.Call<string>("getNetworkCountryIso");
				
				if(countryCodeFromNetwork != null && countryCodeFromNetwork.Length == 2)
				{
					
					countryCodeFromNetwork = countryCodeFromNetwork.ToUpper();
					
					for(int n=0; n < countryCodeList.Count; n++)
						if(countryCodeList[n].Equals(countryCodeFromNetwork)) return true;
					
					
				} 
				
			}
			
				
		} 
		
		catch (Exception) 
		{
			countryCheckFailed = true;
		}
		
		AndroidJavaClass timeZoneClass = new AndroidJavaClass("java.util.TimeZone");
		
		AndroidJavaObject defaultTimeZone = timeZoneClass.CallStatic<AndroidJavaObject>("getDefault");
		
		String timeZoneId = defaultTimeZone.Call<String>("getID");

		// Lower-casing makes the match case-insensitive: Europe/Helsinki becomes europe/helsinki,
		// contains euro, and returns true.
		timeZoneId = timeZoneId.ToLower();

		try 
		{
			// Short IDs such as UTC (3 characters) never reach the substring test and count as a
			// failed check.
			if(timeZoneId.Length < 10) countryCheckFailed = true;
			else if(timeZoneId.Contains("euro")) return true;
		} 
		
		catch (Exception)
		{
			countryCheckFailed = true;
		}
		
		
		try 
		{
			if(timeZoneId.Length < 10) countryCheckFailed = true;
			else if(timeZoneId.Contains("europe")) return true;
		} 
		
		catch (Exception)
		{
			countryCheckFailed = true;
		}
		
		// An unresolved location falls back to showing the notice.
		if(countryCheckFailed) return true;
		else return false;
		
	}
	
	
	public virtual void Awake() 
	{
		// Runs the country checks before the menu first draws, so the banner can appear in the
		// first OnGUI pass.
		if( showCookieDialog()) this.drawCookieWindow = true;
		
		this.ShowMyAd = true;
		
		if(this.ShowMyAd) 
		{

			AdMobAndroid.createBanner(IdBanner, 
			                          AdMobAndroidAd.SMART_BANNER, 
			                          AdMobAdPlacement.BOTTOM_LEFT);
			AdMobAndroid.hideBanner(false);
			
			
			
			// The static flag keeps later Awake calls, such as on returning to the menu, from
			// requesting another interstitial.
			if(!InterstitialRequested)
			{
				InterstitialRequested = true;
				AdMobAndroid.requestInterstital(IdInterstitial);
			}

		}
		
		
		// Appended on every Awake, in the same order as the promo images.
		this.ListOfMyGameAddresses.Add("market://details?id=com.telnevo.truckchallenge");
		this.ListOfMyGameAddresses.Add("market://details?id=com.telnevo.laneracer3d");
		this.ListOfMyGameAddresses.Add("market://details?id=com.telnevo.racingrc");
		this.ListOfMyGameAddresses.Add("market://details?id=com.telnevo.motorcyclechallenge");
		
		
		// Base font size for the credits text, scaled by screen width in DrawCreditsWindow.
		this.FontSizeBase = 20;
		

		// MusicOn defaults to 1; the fade-in starts only if menu music is playing below its
		// maximum volume.
		if(PlayerPrefs.GetInt("MusicOn", 1) != 0)
		{

			JukeboxScript.instance.Play();


			if(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying)
			{
				float MaxBackgroundMusicVolume = JukeboxScript.instance.MaxBackgroundMusicVolume;
				
				if(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume < MaxBackgroundMusicVolume) 
					StartCoroutine(JukeboxScript.instance.FadeMenuBackgroundMusicIn());
			}
		}
		

	}
	
		public virtual void Main()
		{
		}
}
