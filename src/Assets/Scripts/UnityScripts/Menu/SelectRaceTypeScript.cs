/*
 * Runs the race-type menu. Awake restores the system sleep timeout, shows an interstitial ad only
 * while a static flag on MainScript is unset, and starts or fades in the menu music when the
 * MusicOn preference allows it. OnGUI draws the background, title and car images and four buttons,
 * which load the SingleRace, Career, Options and Main scenes. The first two also store RaceType in
 * PlayerPrefs and show the loading overlay.
 */
using UnityEngine;
[System.Serializable]
public class SelectRaceTypeScript : MonoBehaviour
{
	float sw;
	float sh;
	
	public Texture TextureBackgroundImage;
	public Texture TextureCarImage;
    public Texture TextureGameNameImage;
	public GUIStyle StyleButtonSingleRace;
	public GUIStyle StyleButtonCareer;
	public GUIStyle StyleButtonOptions;
	public GUIStyle StyleButtonBack;
	public AudioSource ClickSoundAudioSource;
	
	bool LoadingScreenOn;
	public Texture LoadingScreen;
	
    public void OnGUI()
    {
        sw = Screen.width;
        sh = Screen.height;
        
        GUI.DrawTexture(new Rect(0, 0, sw, sh), TextureBackgroundImage);
        
        GUI.DrawTexture(new Rect(sw * 0.24f, sh * 0.06f, sw * 0.3f, sh * 0.3f), TextureGameNameImage);
        
        GUI.DrawTexture(new Rect(sw * 0.08f, sh * 0.28f, sw * 0.45f, sh * 0.53f), TextureCarImage);
        
        // Fractions of screen size for the stacked buttons, whose tops step by 0.14 of the height;
        // on a 720 px screen each button is 115.2 px tall, with tops at 144, 244.8, 345.6 and
        // 446.4.
        float width = 0.25f, height = 0.16f;
        if (GUI.Button(new Rect(sw * 0.6f, sh * 0.2f, sw * width, sh * height), string.Empty, StyleButtonSingleRace)) 
		{
			if (PlayerPrefs.GetInt("SFX", 1) != 0) if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
			// RaceType is written before the load, so it is in PlayerPrefs when the next scene
			// starts.
			PlayerPrefs.SetString("RaceType", "SingleRace");
			LoadingScreenOn = true;
			Application.LoadLevel("SingleRace");    
        }
        if (GUI.Button(new Rect(sw * 0.6f, sh * 0.34f, sw * width, sh * height), string.Empty, StyleButtonCareer)) 
		{
			if (PlayerPrefs.GetInt("SFX", 1) != 0) if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
			PlayerPrefs.SetString("RaceType", "Career");
			LoadingScreenOn = true;
			Application.LoadLevel("Career");    
        }
        if (GUI.Button(new Rect(sw * 0.6f, sh * 0.48f, sw * width, sh * height), string.Empty, StyleButtonOptions)) 
		{
			if (PlayerPrefs.GetInt("SFX", 1) != 0) if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
			Application.LoadLevel("Options");    
        }
		if (GUI.Button(new Rect(sw * 0.6f, sh * 0.62f, sw * width, sh * height), string.Empty, StyleButtonBack)) 
		{
			if (PlayerPrefs.GetInt("SFX", 1) != 0) if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
			Application.LoadLevel("Main");    
        }
        
        if (LoadingScreenOn)
        {
            GUI.depth = -10;
            // Centres the loading texture at its native size; GUI.depth -10 puts it over the
            // buttons.
            GUI.Box(new Rect((Screen.width - LoadingScreen.width) / 2, (Screen.height - LoadingScreen.height) / 2, LoadingScreen.width, LoadingScreen.height), LoadingScreen);
        }
        
        // The flag is cleared on any pass where no scene load is running.
        if (!Application.isLoadingLevel) LoadingScreenOn = false;
    }
    
    public void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        
        // The flag is set before the readiness check, so if no ad is ready on the first visit,
        // later visits do not try again.
        if(!MainScript.InterstitialShownInSelectRaceType)
		{
			MainScript.InterstitialShownInSelectRaceType = true;
			if(AdMobAndroid.isInterstitalReady())
				AdMobAndroid.displayInterstital();
		}
		
		// Music defaults to on. If the track is playing below its maximum volume it fades in; if
		// it is stopped, it starts at volume 0 and fades in from there.
		if(PlayerPrefs.GetInt("MusicOn", 1) != 0)
		{
			if(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying == true)
			{
				float MaxBackgroundMusicVolume = JukeboxScript.instance.MaxBackgroundMusicVolume;
				if(!(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume >= MaxBackgroundMusicVolume))
					StartCoroutine(JukeboxScript.instance.FadeMenuBackgroundMusicIn());
			}
			
			if(!JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying)
			{
				JukeboxScript.instance.Play();
				JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume = 0;
				StartCoroutine(JukeboxScript.instance.FadeMenuBackgroundMusicIn());
			}
		}
    }
}
