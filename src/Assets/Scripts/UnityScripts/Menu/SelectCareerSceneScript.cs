/*
 * Runs the career-level picker screen, drawn with immediate-mode GUI. Awake reads saved progress
 * from PlayerPrefs, clamps it to the number of level textures, and starts the selection on that
 * level. Each OnGUI pass stretches the background to the screen, draws the chosen level's info,
 * lock and image textures, and handles the back, arrow and play buttons. The arrows cycle
 * ChosenCareerLevelIndex with wrap-around. Play starts a level only when the chosen index is at or
 * below the unlocked CareerLevelIndex; it then writes the track, race mode and goal to PlayerPrefs
 * and loads the scene named by the track number.
 */
using UnityEngine;
[System.Serializable]
public class SelectCareerSceneScript : MonoBehaviour
{
    /// <summary>
    /// Screen width and height in pixels, refreshed on every GUI pass; each rect below is a
    /// fraction of these, so the layout scales with resolution.
    /// </summary>
    float sw;
    float sh;
    public GUITexture GUITextureBackgroundImage;
    public Texture TextureHeaderSelectCareerImage;
    public GUIStyle StyleButtonLeftArrow;
    public GUIStyle StyleButtonRightArrow;
    public GUIStyle StyleButtonSelectCareerLevel;
    public GUIStyle StyleButtonBack;
    public GUIStyle StyleButtonPlay;
    public AudioSource ClickSoundAudioSource;
    /// <summary>
    /// Set when a scene load starts so the loading texture is drawn over the menu, and cleared once
    /// Application.isLoadingLevel reports false.
    /// </summary>
    bool LoadingScreenOn;
    public Texture LoadingScreen;
    public string RaceMode;
    public int RaceModeInt = 0;
    public int[] ArrayOfInfoAboutLevelLocked;
    public Texture[] ArrayOfLockTextures;
    public Texture[] ArrayOfCareerLevelInfoTextures;
    public Texture[] ArrayOfLevelImageTextures;
    public Texture[] ArrayOfInfoTextures;
    /// <summary>
    /// Index into ArrayOfInfoTextures: 0 after any arrow press, 1 after play is pressed on a locked
    /// level.
    /// </summary>
    public int InfoTextureIndex = 0;
    /// <summary>
    /// Highest unlocked level, read from PlayerPrefs in Awake and clamped to CareerLevelIndexMax.
    /// </summary>
    public int CareerLevelIndex = 0;
    /// <summary>
    /// Level currently shown; it picks the info and image textures and decides which settings play
    /// writes.
    /// </summary>
    public int ChosenCareerLevelIndex = 0;
    public int CareerLevelIndexMax;
    
    public void OnGUI()
    {
        sw = Screen.width;
        sh = Screen.height;
        
        // Rect is a struct, so the inset is copied, changed and assigned back, once for width and
        // once for height, so the background covers the whole screen.
        Rect inset = GUITextureBackgroundImage.pixelInset;
        inset.width = sw;
        GUITextureBackgroundImage.pixelInset = inset;
        inset = GUITextureBackgroundImage.pixelInset;
        inset.height = sh;
        GUITextureBackgroundImage.pixelInset = inset;
        
        GUI.DrawTexture(new Rect(sw * 0.325f, sh * 0.0f, sw * 0.36f, sh * 0.17f), TextureHeaderSelectCareerImage);
        
        GUI.DrawTexture(new Rect(sw * 0.06f, sh * 0.15f, sw * 0.3f, sh * 0.5f), ArrayOfCareerLevelInfoTextures[ChosenCareerLevelIndex]);
        
        GUI.DrawTexture(new Rect(sw * 0.39f, sh * 0.6f, sw * 0.7f, sh * 0.07f), ArrayOfInfoTextures[InfoTextureIndex]);
        // Lock texture 0 is drawn for reachable levels and texture 1 for the rest; with
        // CareerLevelIndex 2, levels 0 to 2 show texture 0 and level 3 shows texture 1.
        if (ChosenCareerLevelIndex <= CareerLevelIndex)
            GUI.DrawTexture(new Rect(sw * 0.615f, sh * 0.2f, sw * 0.05f, sh * 0.085f), ArrayOfLockTextures[0]);
        else
            GUI.DrawTexture(new Rect(sw * 0.615f, sh * 0.2f, sw * 0.05f, sh * 0.085f), ArrayOfLockTextures[1]);
        GUI.DrawTexture(new Rect(sw * 0.55f, sh * 0.31f, sw * 0.18f, sh * 0.28f), ArrayOfLevelImageTextures[ChosenCareerLevelIndex]);
        
        // Fractions of screen size: width1 and height1 size the back and play buttons, width2 and
        // height2 the arrow buttons.
        float width1 = 0.25f, height1 = 0.16f, width2 = 0.14f, height2 = 0.16f;
        if (GUI.Button(new Rect(sw * 0.05f, sh * 0.66f, sw * width1, sh * height1), string.Empty, StyleButtonBack)) 
        {
            // The click plays unless the SFX preference is 0 (it defaults to 1), and a click that
            // is already playing is not restarted.
            if (PlayerPrefs.GetInt("SFX", 1) != 0) if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
            LoadingScreenOn = true;
            Application.LoadLevel("Career");    
        }
        if (GUI.Button(new Rect(sw * 0.35f, sh * 0.36f, sw * width2, sh * height2), string.Empty, StyleButtonLeftArrow)) 
        {
            if (PlayerPrefs.GetInt("SFX", 1) != 0) if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
            // Resetting to 0 clears the locked-level message whenever the selection moves.
            InfoTextureIndex = 0;
            ShowNextCareerLevelObjectOnTheLeft();
        }
        if (GUI.Button(new Rect(sw * 0.8f, sh * 0.36f, sw * width2, sh * height2), string.Empty, StyleButtonRightArrow)) 
        {
            if (PlayerPrefs.GetInt("SFX", 1) != 0) if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
            InfoTextureIndex = 0;
            ShowNextCareerLevelObjectOnTheRight();
        }
        if (GUI.Button(new Rect(sw * 0.69f, sh * 0.66f, sw * width1, sh * height1), string.Empty, StyleButtonPlay)) 
        {
            if (PlayerPrefs.GetInt("SFX", 1) != 0) if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
            // This is the same unlock rule as the lock icon, so only levels up to CareerLevelIndex
            // can start.
            if (ChosenCareerLevelIndex <= CareerLevelIndex)
            {
                JukeboxScript.instance.Pause();
                LoadingScreenOn = true;
                PlayerPrefs.SetInt("ChosenCareerLevelIndex", ChosenCareerLevelIndex);
                // Each level maps to a track, a race mode and one goal: TimeTrial levels set
                // CareerGoalTime in seconds, and Normal and Elimination levels set
                // CareerGoalPosition. Indices above 7 write nothing here, so ChosenTrack keeps
                // whatever value is already stored.
                if (ChosenCareerLevelIndex == 0)
                {
                    PlayerPrefs.SetInt("ChosenTrack", 0);
                    PlayerPrefs.SetString("RaceMode", "TimeTrial");
                    PlayerPrefs.SetFloat("CareerGoalTime", 45);
                }
                else if (ChosenCareerLevelIndex == 1)
                {
                    PlayerPrefs.SetInt("ChosenTrack", 1);
                    PlayerPrefs.SetString("RaceMode", "Normal");
                    PlayerPrefs.SetInt("CareerGoalPosition", 3);
                }
                else if (ChosenCareerLevelIndex == 2)
                {
                    PlayerPrefs.SetInt("ChosenTrack", 0);
                    PlayerPrefs.SetString("RaceMode", "Elimination");
                    PlayerPrefs.SetInt("CareerGoalPosition", 2);
                }
                else if (ChosenCareerLevelIndex == 3)
                {
                    PlayerPrefs.SetInt("ChosenTrack", 1);
                    PlayerPrefs.SetString("RaceMode", "TimeTrial");
                    PlayerPrefs.SetFloat("CareerGoalTime", 67);
                }
                else if (ChosenCareerLevelIndex == 4)
                {
                    PlayerPrefs.SetInt("ChosenTrack", 0);
                    PlayerPrefs.SetString("RaceMode", "Normal");
                    PlayerPrefs.SetInt("CareerGoalPosition", 2);
                }
                else if (ChosenCareerLevelIndex == 5)
                {
                    PlayerPrefs.SetInt("ChosenTrack", 2);
                    PlayerPrefs.SetString("RaceMode", "TimeTrial");
                    PlayerPrefs.SetFloat("CareerGoalTime", 73);
                }
                else if (ChosenCareerLevelIndex == 6)
                {
                    PlayerPrefs.SetInt("ChosenTrack", 1);
                    PlayerPrefs.SetString("RaceMode", "Elimination");
                    PlayerPrefs.SetInt("CareerGoalPosition", 1);
                }
                else if (ChosenCareerLevelIndex == 7)
                {
                    PlayerPrefs.SetInt("ChosenTrack", 2);
                    PlayerPrefs.SetString("RaceMode", "Normal");
                    PlayerPrefs.SetInt("CareerGoalPosition", 1);
                }
                // The scene name is the track number as text, so ChosenTrack 2 loads scene "2"; it
                // is read back from PlayerPrefs and falls back to 0 if the key was never set.
                Application.LoadLevel(PlayerPrefs.GetInt("ChosenTrack", 0).ToString());    
            }
            else
                InfoTextureIndex = 1;
        }
        
        if (LoadingScreenOn)
        {
            // The lower depth draws this GUI on top, so the loading box covers the menu.
            GUI.depth = -10;
            // Centres the loading texture at its native size using integer division: a 1280x720
            // screen with a 400x200 texture puts the box at (440, 260).
            GUI.Box(new Rect((Screen.width - LoadingScreen.width) / 2, (Screen.height - LoadingScreen.height) / 2, LoadingScreen.width, LoadingScreen.height), LoadingScreen);
        }
        
        // Checked on every pass, so the overlay drops as soon as no load is in progress.
        if (!Application.isLoadingLevel) LoadingScreenOn = false;

    }
    
    /// <summary>
    /// Awake runs before the first OnGUI, so ChosenCareerLevelIndex is set before any drawing
    /// indexes the arrays.
    /// </summary>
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
        
        // The number of info textures defines how many levels exist; 8 textures give a max of 7,
        // which is also stored in PlayerPrefs.
        CareerLevelIndexMax = ArrayOfCareerLevelInfoTextures.Length - 1;
        PlayerPrefs.SetInt("CareerLevelIndexMax", CareerLevelIndexMax);
        
        CareerLevelIndex = PlayerPrefs.GetInt("CareerLevelIndex", 0);
        
        // The clamp stops stored progress past the last level from indexing beyond the arrays; a
        // saved 9 with max 7 becomes 7.
        if (CareerLevelIndex > CareerLevelIndexMax) CareerLevelIndex = CareerLevelIndexMax;
        ChosenCareerLevelIndex = CareerLevelIndex;
    }
    
    /// <summary>
    /// Steps back one level, wrapping from 0 to the last index.
    /// </summary>
    public void ShowNextCareerLevelObjectOnTheLeft()
    {
        if (ChosenCareerLevelIndex == 0)
            ChosenCareerLevelIndex = ArrayOfCareerLevelInfoTextures.Length - 1;
        else
            ChosenCareerLevelIndex--;
    }
    
    /// <summary>
    /// Steps forward one level, wrapping from the last index to 0; with 8 levels, 7 goes to 0.
    /// </summary>
    public void ShowNextCareerLevelObjectOnTheRight()
    {
        if (ChosenCareerLevelIndex == ArrayOfCareerLevelInfoTextures.Length - 1)
            ChosenCareerLevelIndex = 0;
        else
            ChosenCareerLevelIndex++;
    }
}
