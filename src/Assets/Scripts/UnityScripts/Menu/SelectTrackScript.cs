/*
 * Runs the track picker. Awake reads the race mode and last track from PlayerPrefs, forces tracks
 * 0 and 1 unlocked, and builds a lock flag for each track texture, where missing keys mean locked.
 * OnGUI draws the mode's info board, the lock icon picked by the track's flag, and the track
 * image. The arrows cycle tracks with wrap-around and save ChosenTrack at once. Play loads the
 * scene named by the track index only when the track's flag is 0; otherwise it shows the second
 * info texture.
 */
using UnityEngine;
[System.Serializable]
public class SelectTrackScript : MonoBehaviour
{
    float sw;
    float sh;
    public GUITexture GUITextureBackgroundImage;
    public Texture TextureHeaderSelectTrackImage;
    public GUIStyle StyleButtonLeftArrow;
    public GUIStyle StyleButtonRightArrow;
    public GUIStyle StyleButtonSelectTrack;
    public GUIStyle StyleButtonBack;
    public GUIStyle StyleButtonPlay;
    public AudioSource ClickSoundAudioSource;
    bool LoadingScreenOn;
    public Texture LoadingScreen;
    public Texture[] ArrayOfTrackTextures;
    /// <summary>
    /// Index into both ArrayOfTrackTextures and ArrayOfInfoAboutTrackLocked, which have the same
    /// length because Awake sizes the lock array from the texture array.
    /// </summary>
    public int ChosenTrackIndex;
    public string RaceMode;
    /// <summary>
    /// 0 is Normal, 1 TimeTrial and 2 Elimination; any other stored mode leaves it at 0.
    /// </summary>
    public int RaceModeInt = 0;
    
    public Texture[] ArrayOfInfoBoardTextures;
    /// <summary>
    /// One flag per track: 0 is unlocked and any other value is locked. The value is also used
    /// directly as an index into ArrayOfLockTextures.
    /// </summary>
    public int[] ArrayOfInfoAboutTrackLocked;
    public Texture[] ArrayOfLockTextures;
    public Texture[] ArrayOfInfoTextures;
    public int InfoTextureIndex = 0;

    public void OnGUI()
    {
        sw = Screen.width;
        sh = Screen.height;
        Rect inset = GUITextureBackgroundImage.pixelInset;
        inset.width = sw;
        GUITextureBackgroundImage.pixelInset = inset;
        inset = GUITextureBackgroundImage.pixelInset;
        inset.height = sh;
        GUITextureBackgroundImage.pixelInset = inset;
        GUI.DrawTexture(new Rect(sw * 0.325f, sh * 0.0f, sw * 0.36f, sh * 0.17f), TextureHeaderSelectTrackImage);
        
        // The info board shows the race mode, not the track.
        GUI.DrawTexture(new Rect(sw * 0.06f, sh * 0.15f, sw * 0.3f, sh * 0.5f), ArrayOfInfoBoardTextures[RaceModeInt]);
        
        GUI.DrawTexture(new Rect(sw * 0.39f, sh * 0.6f, sw * 0.7f, sh * 0.07f), ArrayOfInfoTextures[InfoTextureIndex]);
        
        // The flag itself picks the icon, so flag 0 draws lock texture 0 and flag 1 draws texture
        // 1.
        GUI.DrawTexture(new Rect(sw * 0.615f, sh * 0.2f, sw * 0.05f, sh * 0.085f), ArrayOfLockTextures[ArrayOfInfoAboutTrackLocked[ChosenTrackIndex]]);
        
        GUI.DrawTexture(new Rect(sw * 0.55f, sh * 0.31f, sw * 0.18f, sh * 0.28f), ArrayOfTrackTextures[ChosenTrackIndex]);
        
        float width1 = 0.25f, height1 = 0.16f, width2 = 0.14f, height2 = 0.16f;
        if (GUI.Button(new Rect(sw * 0.05f, sh * 0.66f, sw * width1, sh * height1), string.Empty, StyleButtonBack)) 
        {
            if (PlayerPrefs.GetInt("SFX", 1) != 0) if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
            Application.LoadLevel("SingleRace");    
        }
        if (GUI.Button(new Rect(sw * 0.35f, sh * 0.36f, sw * width2, sh * height2), string.Empty, StyleButtonLeftArrow)) 
        {
            if (PlayerPrefs.GetInt("SFX", 1) != 0) if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
            InfoTextureIndex = 0;
            ShowNextTrackObjectOnTheLeft();
        }
        if (GUI.Button(new Rect(sw * 0.8f, sh * 0.36f, sw * width2, sh * height2), string.Empty, StyleButtonRightArrow)) 
        {
            if (PlayerPrefs.GetInt("SFX", 1) != 0) if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
            InfoTextureIndex = 0;
            ShowNextTrackObjectOnTheRight();
        }
        if (GUI.Button(new Rect(sw * 0.69f, sh * 0.66f, sw * width1, sh * height1), string.Empty, StyleButtonPlay)) 
        {
            if (PlayerPrefs.GetInt("SFX", 1) != 0) if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
            // Only a flag of exactly 0 lets the track start.
            if (ArrayOfInfoAboutTrackLocked[ChosenTrackIndex] == 0)
            {
                JukeboxScript.instance.Pause();
                LoadingScreenOn = true;
                // The scene name is the index as text, so track 1 loads scene "1".
                Application.LoadLevel(ChosenTrackIndex.ToString());    
            }
            else
                InfoTextureIndex = 1;
        }
        
        if (LoadingScreenOn)
        {
            GUI.depth = -10;
            GUI.Box(new Rect((Screen.width - LoadingScreen.width) / 2, (Screen.height - LoadingScreen.height) / 2, LoadingScreen.width, LoadingScreen.height), LoadingScreen);
        }
        if (!Application.isLoadingLevel) LoadingScreenOn = false;
    }
    
    public void Awake()
    {
        sw = Screen.width;
        sh = Screen.height;
        
        Rect inset = GUITextureBackgroundImage.pixelInset;
        inset.width = sw;
        GUITextureBackgroundImage.pixelInset = inset;
        inset = GUITextureBackgroundImage.pixelInset;
        inset.height = sh;
        GUITextureBackgroundImage.pixelInset = inset;
        
        RaceMode = PlayerPrefs.GetString("RaceMode", "Normal");
        
        if (RaceMode == "Normal")
            RaceModeInt = 0;
        else if (RaceMode == "TimeTrial")
            RaceModeInt = 1;
        else if (RaceMode == "Elimination")
            RaceModeInt = 2;
        
        // Starts on the last stored track, which these arrows or the career screen may have
        // written.
        ChosenTrackIndex = PlayerPrefs.GetInt("ChosenTrack", 0);
        
        // Tracks 0 and 1 are unlocked on every visit, before the loop reads the flags.
        PlayerPrefs.SetInt("Track0Locked", 0);
        PlayerPrefs.SetInt("Track1Locked", 0);
        
        ArrayOfInfoAboutTrackLocked = new int[(ArrayOfTrackTextures.Length)];
        // Missing keys default to 1, so with 3 textures and no Track2Locked key the array is [0,
        // 0, 1].
        for (int i = 0; i < ArrayOfTrackTextures.Length; i++)
            ArrayOfInfoAboutTrackLocked[i] = PlayerPrefs.GetInt("Track" + i + "Locked", 1);
    }
    
    /// <summary>
    /// Steps back with wrap-around from 0 to the last track, and saves at once so the choice
    /// persists even if the player backs out.
    /// </summary>
    public void ShowNextTrackObjectOnTheLeft()
    {
        if (ChosenTrackIndex == 0)
            ChosenTrackIndex = ArrayOfTrackTextures.Length - 1;
        else
            ChosenTrackIndex--;

        PlayerPrefs.SetInt("ChosenTrack", ChosenTrackIndex);
    }
    
    /// <summary>
    /// Steps forward with wrap-around; with 3 tracks, 2 goes to 0. The new index is saved at once.
    /// </summary>
    public void ShowNextTrackObjectOnTheRight()
    {
        if (ChosenTrackIndex == ArrayOfTrackTextures.Length - 1)
            ChosenTrackIndex = 0;
        else
            ChosenTrackIndex++;
        PlayerPrefs.SetInt("ChosenTrack", ChosenTrackIndex);
    }
}
