/*
 * Keeps one background-music player alive across scene loads and lets callers play it, pause it or
 * fade its volume up.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class JukeboxScript : MonoBehaviour {
  [System.NonSerialized] static public JukeboxScript instance = null;
  public float MaxBackgroundMusicVolume;
  public AudioSource AudioSourceMenuBackgroundMusic;
  
  
  static public JukeboxScript GetInstance(){
    return instance;
  }
  
  public void Awake(){
    // A later copy destroys its own game object, so only the first instance and its audio source
    // persist.
    if( instance != null && instance != this ){
      Destroy(this.gameObject);
    }else{
      instance = this;
      DontDestroyOnLoad( gameObject );
      // The volume cap is set only on the instance that is kept.
      MaxBackgroundMusicVolume = 0.2f;
    }
  }
  
  public void Play(){
    if( this.AudioSourceMenuBackgroundMusic.isPlaying == false )
      this.AudioSourceMenuBackgroundMusic.Play();
  }
  
  public void Pause(){
    this.AudioSourceMenuBackgroundMusic.Pause();
  }
  
  public IEnumerator FadeMenuBackgroundMusicIn(){
    var currentBackgroundMusicVolume = instance.AudioSourceMenuBackgroundMusic.volume;
    
    //Fade up to the maximum volume
    float MaxVolume = MaxBackgroundMusicVolume;
    float fadeSpeed = 0.001f;
    float i = currentBackgroundMusicVolume;
    
    // Each frame sets the volume one 0.001 step higher, starting from the current volume, so a
    // fade from 0 to the 0.2 cap takes about 200 frames.
    while( instance.AudioSourceMenuBackgroundMusic.volume < MaxVolume ) {
        instance.AudioSourceMenuBackgroundMusic.volume = i;
        yield return null;
        i += fadeSpeed;
    }
}
}
