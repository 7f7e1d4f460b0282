/*
 * Draws a full-screen options menu with Unity's immediate-mode GUI, placing every element as a
 * fraction of the current screen size, and saves music, sound-effect and steering choices in
 * PlayerPrefs. Awake reads the saved values and sets each toggle button's background texture.
 * OnGUI then treats that background as the current state, swapping texture and saved value
 * together on each click. The music toggle also pauses or plays the shared JukeboxScript instance,
 * and the back button loads the SelectRaceType scene behind a centred loading image.
 */
using UnityEngine;

[System.Serializable]
public class OptionsScript: MonoBehaviour{
	/// <summary>
	/// Refreshed at the start of every OnGUI call, so the layout follows resolution changes.
	/// </summary>
	private float sw, sh; // ScreenWidth, ScreenHeight

	public Texture TextureBackgroundImage;
	
	public Texture TextureOptionsImage; 
	public Texture TextureOnImage; 
	public Texture TextureOffImage;
	
	public Texture TextureMusic;
	public Texture TextureSound;
	public Texture TextureSteering;
	public Texture TextureTiltOn; 
	public Texture TextureTiltOff;
	public Texture TextureArrowsOn; 
	public Texture TextureArrowsOff;

	public GUIStyle StyleButtonBack;
	
	public GUIStyle StyleButtonMusic;
	public GUIStyle StyleButtonSound;
	public GUIStyle StyleButtonSteering;
	public GUIStyle StyleButtonTilt;
	public GUIStyle StyleButtonArrows;

	public AudioSource ClickSoundAudioSource;

	private bool LoadingScreenOn = false;
	public Texture LoadingScreen;

	public void OnGUI () {
		sw = Screen.width; sh = Screen.height;
		GUI.DrawTexture(new Rect(0, 0, sw, sh), TextureBackgroundImage);
		GUI.DrawTexture(new Rect(sw * 0.325f, sh * 0, sw * .36f, sh * .17f), TextureOptionsImage);

		var TextOffsetX = 0.23f; var TextWidth = 0.20f; var TextHeight = 0.1f;
		GUI.DrawTexture(new Rect(sw * TextOffsetX, sh * 0.22f, sw * TextWidth, sh * TextHeight), TextureMusic);
		GUI.DrawTexture(new Rect(sw * TextOffsetX, sh * 0.35f, sw * TextWidth, sh * TextHeight), TextureSound);
		GUI.DrawTexture(new Rect(sw * TextOffsetX, sh * 0.48f, sw * TextWidth, sh * TextHeight), TextureSteering);
		
		if(GUI.Button(new Rect(sw * (TextOffsetX + 0.19f), sh * 0.20f, sw * 0.08f, sh * 0.15f), string.Empty, StyleButtonMusic)){
			 // The click plays only while "SFX" is non-zero (default 1), and is not restarted if
			 // it is still sounding from an earlier click.
			 if(PlayerPrefs.GetInt("SFX", 1) != 0){if(ClickSoundAudioSource.isPlaying == false){ ClickSoundAudioSource.Play();}} 
			
			// Textures are compared by reference, so if the background matches neither the On nor
			// the Off texture, the click changes nothing but the sound.
			if(StyleButtonMusic.normal.background == TextureOnImage){
				// The fields are typed Texture, so this downcast throws InvalidCastException
				// unless the assigned asset is a Texture2D.
				StyleButtonMusic.normal.background = (Texture2D)TextureOffImage;
				PlayerPrefs.SetInt("MusicOn", 0);
				JukeboxScript.instance.Pause();
			} else if(StyleButtonMusic.normal.background == TextureOffImage){
				StyleButtonMusic.normal.background = (Texture2D)TextureOnImage;
				PlayerPrefs.SetInt("MusicOn", 1);
				JukeboxScript.instance.Play();
			}
		}
		
		if(GUI.Button(new Rect(sw * (TextOffsetX + 0.19f), sh * 0.33f, sw * 0.08f, sh * 0.15f), string.Empty, StyleButtonSound)){
			 if(PlayerPrefs.GetInt("SFX", 1) != 0){if(ClickSoundAudioSource.isPlaying == false){ ClickSoundAudioSource.Play();}} 
			
			// "SFX" was read before this flip, so switching sound on plays no click, while
			// switching it off still plays one.
			if(StyleButtonSound.normal.background == TextureOnImage){
				StyleButtonSound.normal.background = (Texture2D)TextureOffImage;
				PlayerPrefs.SetInt("SFX", 0);
			} else if(StyleButtonSound.normal.background == TextureOffImage){
				StyleButtonSound.normal.background = (Texture2D)TextureOnImage;
				PlayerPrefs.SetInt("SFX", 1);
			}
		}
		
		var TextOffsetWidthButton = 0.2f; var TextOffsetHeightButton = 0.16f;
		// With TextOffsetX 0.23, Tilt starts at 0.40 of the width and Arrows at 0.56, each 0.2
		// wide. They act as a radio pair: clicking the already-selected one does nothing, and
		// selecting one shows the other as off. "Steering" 0 means tilt and 1 means arrows.
		if(GUI.Button(new Rect(sw * (TextOffsetX + 0.17f), sh * 0.46f, sw * TextOffsetWidthButton, sh * TextOffsetHeightButton), string.Empty, StyleButtonTilt)){
			 if(PlayerPrefs.GetInt("SFX", 1) != 0){if(ClickSoundAudioSource.isPlaying == false){ ClickSoundAudioSource.Play();}} 
			
			if(StyleButtonTilt.normal.background == TextureTiltOff){
				StyleButtonTilt.normal.background = (Texture2D)TextureTiltOn;
				StyleButtonArrows.normal.background = (Texture2D)TextureArrowsOff;
				PlayerPrefs.SetInt("Steering", 0);
			}
		}
		
		if(GUI.Button(new Rect(sw * (TextOffsetX + 0.17f + 0.16f), sh * 0.46f, sw * TextOffsetWidthButton, sh * TextOffsetHeightButton), string.Empty, StyleButtonArrows)){
			 if(PlayerPrefs.GetInt("SFX", 1) != 0){if(ClickSoundAudioSource.isPlaying == false){ ClickSoundAudioSource.Play();}} 
			
			if(StyleButtonArrows.normal.background == TextureArrowsOff){
				StyleButtonArrows.normal.background = (Texture2D)TextureArrowsOn;
				StyleButtonTilt.normal.background = (Texture2D)TextureTiltOff;
				PlayerPrefs.SetInt("Steering", 1);
			}
		}
		
		var TextOffsetWidthBackButton = 0.25f; var TextOffsetHeightBackButton = 0.16f;
		if(GUI.Button(new Rect(sw * 0.6f, sh * 0.62f, sw * TextOffsetWidthBackButton, sh * TextOffsetHeightBackButton), string.Empty, StyleButtonBack)){
			 if(PlayerPrefs.GetInt("SFX", 1) != 0){if(ClickSoundAudioSource.isPlaying == false){ ClickSoundAudioSource.Play();}} 
			// The flag is set before the load call, so the loading image is drawn later in this
			// same OnGUI pass.
			LoadingScreenOn = true;
			Application.LoadLevel("SelectRaceType");
		}

		if (LoadingScreenOn) {
			// A lower depth draws this GUI over that of other scripts' OnGUI calls.
			GUI.depth = -10;
			// Centred at the image's pixel size, for example (1280 - 512) / 2 = 384 on a 1280-wide
			// screen.
			GUI.Box(new Rect((Screen.width- LoadingScreen.width)/2, (Screen.height- LoadingScreen.height)/2 ,LoadingScreen.width, LoadingScreen.height), LoadingScreen);
		}
		if (Application.isLoadingLevel == false){
			LoadingScreenOn = false;
		}
	}
	
	/// <summary>
	/// The fade-in coroutine is started on this component only if music is enabled and the menu
	/// track is already playing below its maximum volume.
	/// </summary>
	public void Awake () {
		if(PlayerPrefs.GetInt("MusicOn", 1) != 0){
			if(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying){
				var maxVolume = JukeboxScript.instance.MaxBackgroundMusicVolume;
				if(!(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume >= maxVolume)){StartCoroutine(JukeboxScript.instance.FadeMenuBackgroundMusicIn());}
			}
		}
		
		if(PlayerPrefs.GetInt("MusicOn", 1) != 0){ StyleButtonMusic.normal.background = (Texture2D)TextureOnImage; } else { StyleButtonMusic.normal.background = (Texture2D)TextureOffImage;}
		if(PlayerPrefs.GetInt("SFX", 1) != 0){ StyleButtonSound.normal.background = (Texture2D)TextureOnImage; } else { StyleButtonSound.normal.background = (Texture2D)TextureOffImage;}
		
		// A "Steering" value other than 0 or 1 leaves both buttons with whatever backgrounds their
		// styles already had.
		if(PlayerPrefs.GetInt("Steering", 0) == 0){
			StyleButtonTilt.normal.background = (Texture2D)TextureTiltOn; 
			StyleButtonArrows.normal.background = (Texture2D)TextureArrowsOff;
		} else if(PlayerPrefs.GetInt("Steering", 0) == 1){
			StyleButtonTilt.normal.background = (Texture2D)TextureTiltOff; 
			StyleButtonArrows.normal.background = (Texture2D)TextureArrowsOn;
		}
	}
	
	public void Main () {
	
	}

}
