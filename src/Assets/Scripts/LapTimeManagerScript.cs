/*
 * Runs one race scene. Awake reads the player's choices and upgrades from PlayerPrefs. It places
 * the player car and, outside time trial, three AI cars on a shuffled grid, then writes per-track
 * handling and speed values into their car scripts. Update plays a four-step start countdown, then
 * each frame drives the race clock, the standings or timers of the active mode, AI speed balancing
 * and corner warning signs. OnTriggerEnter fires when cars cross this object's trigger; it
 * advances lap counters, records lap times and sets the finished flag. Once that flag is set,
 * Update slows time, copies the result into static fields that survive the scene change, and
 * coroutines load the Results scene.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine; 
using Random = UnityEngine.Random; 

[Serializable] 
public class LapTimeManagerScript : MonoBehaviour
{
    /// <summary>
    /// Awake writes boost bar tuning into this input script for the chosen track; of those values,
    /// only the boost drain rate depends on an upgrade level.
    /// </summary>
    public TouchInputScript TouchInput;
    /// <summary>
    /// Awake points this camera script's target at the chosen player car's transform, so the camera
    /// follows whichever car was picked.
    /// </summary>
    public CameraScript ScriptForCamera;
    /// <summary>
    /// Receives the coin visible duration and the boost amount added per coin in Awake, with values
    /// chosen per track.
    /// </summary>
    public CoinBoostScript CoinBoost;
    /// <summary>
    /// Static, so the final standing outlives the load of the Results scene. Awake resets it to 4,
    /// and Update copies PositionForCar into it once, when the race ends.
    /// </summary>
    [NonSerialized] public static System.Int32 ResultsPosition;
    /// <summary>
    /// Static race time handed on past the scene change, copied from RaceTimeForCar at the finish
    /// and reset to 0 in Awake.
    /// </summary>
    [NonSerialized] public static System.Single ResultsRaceTime;
    /// <summary>
    /// Track index from the ChosenTrack preference. Values 0 to 3 select grid slots, handling
    /// tables, AI speed factors, boost tuning and corner warning waypoints, each through its own if
    /// chain.
    /// </summary>
    public System.Int32 ChosenTrackNumber;
    /// <summary>
    /// Player cars indexed by ChosenCarNumber; Awake places and activates only the chosen one.
    /// </summary>
    public UnityEngine.GameObject[] ArrayOfPlayerCarGameObjects;
    /// <summary>
    /// The chosen entry of ArrayOfPlayerCarGameObjects, set in Awake before any mode branch uses
    /// its transform.
    /// </summary>
    private UnityEngine.GameObject ChosenCarObject;
    public System.Int32 ChosenCarNumber;
    /// <summary>
    /// CarScript of the chosen car, fetched in each mode branch; its DistanceToTheNextWaypoint
    /// feeds both position calculations and it receives the handling values and motor torque.
    /// </summary>
    public CarScript ScriptForCar;
    /// <summary>
    /// Pool of AI cars laid out in the same order as the player cars; Awake skips the entry at
    /// ChosenCarNumber, so the player never races an AI copy of its own car.
    /// </summary>
    public List<UnityEngine.GameObject> ArrayOfCarAIGameObjects = new List<UnityEngine.GameObject>();
    /// <summary>
    /// The AI cars actually racing, in pool order minus the skipped one. Index n here lines up with
    /// index n in ArrayOfScriptForChosenCarAIs, ArrayOfLapNumbersForCarAIs and
    /// ArrayOfCarIsAheadCarAIs, and with IndexValueGivenAtStart on each AI script.
    /// </summary>
    public List<UnityEngine.GameObject> ArrayOfChosenCarAIGameObjects = new List<UnityEngine.GameObject>();
    /// <summary>
    /// Always allocated with three slots, so the racing list must yield exactly three cars for the
    /// loops that fill and read it to line up.
    /// </summary>
    public CarAIScript[] ArrayOfScriptForChosenCarAIs;
    /// <summary>
    /// One-based lap the player is on. It is set to 1 in Normal and Elimination and advanced in
    /// OnTriggerEnter; once the final lap is recorded it is left at LastLap + 1.
    /// </summary>
    public System.Int32 LapNumberForCar;
    /// <summary>
    /// Lap counters of the three AI cars, indexed by IndexValueGivenAtStart; they follow the same
    /// rules as the player's counter but record no times.
    /// </summary>
    public System.Int32[] ArrayOfLapNumbersForCarAIs;
    /// <summary>
    /// Seconds since the start lights went out, recomputed each racing frame by
    /// UpdateRaceTimeDigits; lap durations are derived from it in OnTriggerEnter.
    /// </summary>
    public System.Single RaceTimeForCar;
    /// <summary>
    /// Static list of single lap durations, not cumulative split times. The first entry is the race
    /// time at the first lap crossing; each later entry is the race time minus the sum of the
    /// entries before it. Awake replaces it with a new list each race.
    /// </summary>
    [NonSerialized] public static List<System.Single> ListOfLapTimes = new List<System.Single>();
    /// <summary>
    /// One flag per AI slot, true when the player is ahead of that AI car, as computed by
    /// CalculatePositionForCar; the AI speed balancing in Update reads these flags.
    /// </summary>
    public System.Boolean[] ArrayOfCarIsAheadCarAIs;
    /// <summary>
    /// Standings (1 to 4) of the three AI slots from CalculatePositionForCar2;
    /// UpdateEliminationTimerDigits searches them to find the car in last place.
    /// </summary>
    public System.Int32 PositionForCarAIAtIndex0;
    public System.Int32 PositionForCarAIAtIndex1;
    public System.Int32 PositionForCarAIAtIndex2;
    /// <summary>
    /// Player standing from 1 (leading) to 4; one less than it indexes ArrayOfPositionTextures and,
    /// in Awake, the grid slot.
    /// </summary>
    public System.Int32 PositionForCar;
    public UnityEngine.GUITexture GUITextureHolderLapNumberLabel;
    public UnityEngine.GUITexture GUITextureHolderPositionLabel;
    public UnityEngine.GUITexture GUITextureHolderStartingLightNumbers;
    /// <summary>
    /// The four countdown images in order; Update shows one at a time during the whole seconds 1 to
    /// 4 after the level loads.
    /// </summary>
    public List<UnityEngine.GUITexture> ListOfStartingLightNumbers = new List<UnityEngine.GUITexture>();
    /// <summary>
    /// Lap label images named for lap and lap total; Awake copies the set that matches NumberOfLaps
    /// into ArrayOfLapNumberTextures.
    /// </summary>
    public UnityEngine.Texture Lap1Slash2;
    public UnityEngine.Texture Lap2Slash2;
    public UnityEngine.Texture Lap1Slash3;
    public UnityEngine.Texture Lap2Slash3;
    public UnityEngine.Texture Lap3Slash3;
    public UnityEngine.Texture Lap1Slash4;
    public UnityEngine.Texture Lap2Slash4;
    public UnityEngine.Texture Lap3Slash4;
    public UnityEngine.Texture Lap4Slash4;
    /// <summary>
    /// Lap label images indexed by LapNumberForCar - 1 and sized to NumberOfLaps, so a lap number
    /// above NumberOfLaps has no image.
    /// </summary>
    private UnityEngine.Texture[] ArrayOfLapNumberTextures;
    /// <summary>
    /// Position label images indexed by standing - 1, so four entries cover standings 1 to 4.
    /// </summary>
    public UnityEngine.Texture[] ArrayOfPositionTextures;
    /// <summary>
    /// Last standing written to the label. It starts at 0, which no real standing equals, so the
    /// first position calculation always sets the label.
    /// </summary>
    private System.Int32 PreviousPositionForCar;
    /// <summary>
    /// Static checkpoint flag for the player; a lap counts in OnTriggerEnter only when both
    /// intermediate flags are true, and both are cleared after each counted lap.
    /// </summary>
    [NonSerialized] public static System.Boolean Intermediate1IsPassedForPlayer;
    [NonSerialized] public static System.Boolean Intermediate2IsPassedForPlayer;
    /// <summary>
    /// Static finished flag. Once it is true, OnTriggerEnter ignores all crossings, the racing
    /// stage of Update stops, and the end-of-race stage of Update runs every frame.
    /// </summary>
    [NonSerialized] public static System.Boolean RaceFinishedForPlayer;
    /// <summary>
    /// Lap total: from the ChosenLapNumber preference (default 2) in Normal, 2 in TimeTrial and 4
    /// in Elimination.
    /// </summary>
    private System.Int32 NumberOfLaps;
    /// <summary>
    /// Copy of NumberOfLaps; a crossing on this lap with both checkpoints passed finishes the race.
    /// </summary>
    private System.Int32 LastLap;
    /// <summary>
    /// True from load until the countdown ends; while true, the race clock, standings, timers and
    /// balancing do not run.
    /// </summary>
    public System.Boolean StartingLightsAreOn;
    /// <summary>
    /// Level time at which the countdown ended; subtracting it from Time.timeSinceLevelLoad gives
    /// RaceTimeForCar, so the clock starts at zero when the lights go out.
    /// </summary>
    private System.Single StartTimeAfterLights;
    /// <summary>
    /// Race time HUD pieces: a label, two colons and one holder per digit column.
    /// SetRaceTimeDigitGUITexturesPosition lines them up at the label's height.
    /// </summary>
    public UnityEngine.GUITexture GUITextureHolderRaceTimeLabel;
    public UnityEngine.GUITexture GUITextureHolderMinutes;
    public UnityEngine.GUITexture GUITextureHolderDoublePointFirst;
    public UnityEngine.GUITexture GUITextureHolderDoublePointSecond;
    public UnityEngine.GUITexture GUITextureHolderOnesOfSeconds;
    public UnityEngine.GUITexture GUITextureHolderTensOfSeconds;
    public UnityEngine.GUITexture GUITextureHolderOneTenthOfSeconds;
    /// <summary>
    /// Same layout for the fastest lap readout, shown only in TimeTrial.
    /// </summary>
    public UnityEngine.GUITexture GUITextureFHolderFastestLapTimeLabel;
    public UnityEngine.GUITexture GUITextureFHolderMinutes;
    public UnityEngine.GUITexture GUITextureFHolderDoublePointFirst;
    public UnityEngine.GUITexture GUITextureFHolderDoublePointSecond;
    public UnityEngine.GUITexture GUITextureFHolderOnesOfSeconds;
    public UnityEngine.GUITexture GUITextureFHolderTensOfSeconds;
    public UnityEngine.GUITexture GUITextureFHolderOneTenthOfSeconds;
    /// <summary>
    /// Same layout for the elimination countdown, shown only in Elimination mode.
    /// </summary>
    public UnityEngine.GUITexture GUITextureEHolderEliminationTimerLabel;
    public UnityEngine.GUITexture GUITextureEHolderMinutes;
    public UnityEngine.GUITexture GUITextureEHolderDoublePointFirst;
    public UnityEngine.GUITexture GUITextureEHolderDoublePointSecond;
    public UnityEngine.GUITexture GUITextureEHolderOnesOfSeconds;
    public UnityEngine.GUITexture GUITextureEHolderTensOfSeconds;
    public UnityEngine.GUITexture GUITextureEHolderOneTenthOfSeconds;
    /// <summary>
    /// Per-column digit images, where entry n shows digit n. UpdateRaceTimeDigits keeps one entry
    /// per column lit by switching the old one off before turning the new one on.
    /// </summary>
    public List<UnityEngine.GUITexture> ListOfMinutes = new List<UnityEngine.GUITexture>();
    public List<UnityEngine.GUITexture> ListOfOnesOfSeconds = new List<UnityEngine.GUITexture>();
    public List<UnityEngine.GUITexture> ListOfTensOfSeconds = new List<UnityEngine.GUITexture>();
    public List<UnityEngine.GUITexture> ListOfOneTenthOfSeconds = new List<UnityEngine.GUITexture>();
    /// <summary>
    /// Race time split up: whole minutes, the seconds within the minute split into tens and ones,
    /// and tenths of a second.
    /// </summary>
    private System.Int32 Minutes;
    private System.Int32 Seconds;
    private System.Int32 TensOfSeconds;
    private System.Int32 OnesOfSeconds;
    private System.Int32 OneTenthOfSeconds;
    /// <summary>
    /// Digit values last shown, compared each frame so objects are toggled only when a column
    /// changes; they start at 0.
    /// </summary>
    private System.Int32 PreviousMinutes;
    private System.Int32 PreviousSeconds;
    private System.Int32 PreviousTensOfSeconds;
    private System.Int32 PreviousOnesOfSeconds;
    private System.Int32 PreviousOneTenthOfSeconds;
    /// <summary>
    /// Objects currently lit in each race time column. Awake points them at the digit 0 entries so
    /// the first change has something to switch off.
    /// </summary>
    private UnityEngine.GameObject PreviousActiveMinutesGameObject;
    private UnityEngine.GameObject PreviousActiveTensOfSecondsGameObject;
    private UnityEngine.GameObject PreviousActiveOnesOfSecondsGameObject;
    private UnityEngine.GameObject PreviousActiveOneTenthOfSecondsGameObject;
    /// <summary>
    /// Fastest lap digit images and their state, mirroring the race time group; only
    /// UpdateFastestLapTimeDigits changes them after Awake.
    /// </summary>
    public List<UnityEngine.GUITexture> ListOfFMinutes = new List<UnityEngine.GUITexture>();
    public List<UnityEngine.GUITexture> ListOfFOnesOfSeconds = new List<UnityEngine.GUITexture>();
    public List<UnityEngine.GUITexture> ListOfFTensOfSeconds = new List<UnityEngine.GUITexture>();
    public List<UnityEngine.GUITexture> ListOfFOneTenthOfSeconds = new List<UnityEngine.GUITexture>();
    private System.Int32 FMinutes;
    private System.Int32 FSeconds;
    private System.Int32 FTensOfSeconds;
    private System.Int32 FOnesOfSeconds;
    private System.Int32 FOneTenthOfSeconds;
    private System.Int32 FPreviousMinutes;
    private System.Int32 FPreviousSeconds;
    private System.Int32 FPreviousTensOfSeconds;
    private System.Int32 FPreviousOnesOfSeconds;
    private System.Int32 FPreviousOneTenthOfSeconds;
    private UnityEngine.GameObject FPreviousActiveMinutesGameObject;
    private UnityEngine.GameObject FPreviousActiveTensOfSecondsGameObject;
    private UnityEngine.GameObject FPreviousActiveOnesOfSecondsGameObject;
    private UnityEngine.GameObject FPreviousActiveOneTenthOfSecondsGameObject;
    /// <summary>
    /// Elimination countdown digit images and state, mirroring the race time group; Awake lights
    /// 0:45.0 before the first update.
    /// </summary>
    public List<UnityEngine.GUITexture> ListOfEMinutes = new List<UnityEngine.GUITexture>();
    public List<UnityEngine.GUITexture> ListOfEOnesOfSeconds = new List<UnityEngine.GUITexture>();
    public List<UnityEngine.GUITexture> ListOfETensOfSeconds = new List<UnityEngine.GUITexture>();
    public List<UnityEngine.GUITexture> ListOfEOneTenthOfSeconds = new List<UnityEngine.GUITexture>();
    private System.Int32 EMinutes;
    private System.Int32 ESeconds;
    private System.Int32 ETensOfSeconds;
    private System.Int32 EOnesOfSeconds;
    private System.Int32 EOneTenthOfSeconds;
    private System.Int32 EPreviousMinutes;
    private System.Int32 EPreviousSeconds;
    private System.Int32 EPreviousTensOfSeconds;
    private System.Int32 EPreviousOnesOfSeconds;
    private System.Int32 EPreviousOneTenthOfSeconds;
    private UnityEngine.GameObject EPreviousActiveMinutesGameObject;
    private UnityEngine.GameObject EPreviousActiveTensOfSecondsGameObject;
    private UnityEngine.GameObject EPreviousActiveOnesOfSecondsGameObject;
    private UnityEngine.GameObject EPreviousActiveOneTenthOfSecondsGameObject;
    /// <summary>
    /// Grid slots for the chosen track. Each entry packs world x, y and z into the first three
    /// components and the yaw angle in degrees into w; the slot index equals the starting position
    /// minus one.
    /// </summary>
    private UnityEngine.Vector4[] ArrayOfPosAndRotAtStart;
    private UnityEngine.Vector4[] ArrayOfPosAndRotAtStartInTrack0;
    private UnityEngine.Vector4[] ArrayOfPosAndRotAtStartInTrack1;
    private UnityEngine.Vector4[] ArrayOfPosAndRotAtStartInTrack2;
    private UnityEngine.Vector4[] ArrayOfPosAndRotAtStartInTrack3;
    private UnityEngine.Vector4[] ArrayOfPosAndRotAtStartInTrack4;
    /// <summary>
    /// Handling tables with four entries: [0] turning amount, [1] front wheel sideways friction
    /// stiffness, [2] rear wheel sideways friction stiffness, [3] default velocity limit. The Car
    /// tables include the player's upgrades; the CarAI tables are fixed and later scaled per AI
    /// car.
    /// </summary>
    private System.Single[] ArrayOfCarSettingsForTrack0;
    private System.Single[] ArrayOfCarAISettingsForTrack0;
    private System.Single[] ArrayOfCarSettingsForTrack1;
    private System.Single[] ArrayOfCarAISettingsForTrack1;
    private System.Single[] ArrayOfCarSettingsForTrack2;
    private System.Single[] ArrayOfCarAISettingsForTrack2;
    private System.Single[] ArrayOfCarSettingsForTrack3;
    private System.Single[] ArrayOfCarAISettingsForTrack3;
    /// <summary>
    /// Warning sign for hard corners; its texture is set to CornerHardLeft or CornerHardRight when
    /// shown.
    /// </summary>
    public UnityEngine.GUITexture GUITextureCornerWarningSign;
    public UnityEngine.Texture CornerHardLeft;
    public UnityEngine.Texture CornerHardRight;
    /// <summary>
    /// Level time of the latest frame on which the player's next waypoint matched a corner index;
    /// the sign hides once DurationForCornerWarningSign seconds pass after it.
    /// </summary>
    public System.Single WarningSignShowingStartTime;
    public System.Int32 DurationForCornerWarningSign;
    /// <summary>
    /// Background music, started once the countdown ends and faded in by FadeBackgroundMusicIn.
    /// </summary>
    public UnityEngine.AudioSource AudiosSourceRaceBackgroundMusic;
    /// <summary>
    /// Played for each of the first three countdown images when the SFX preference is not 0; the go
    /// sound plays for the fourth.
    /// </summary>
    public UnityEngine.AudioSource AudioSourceStartNumberSound;
    public UnityEngine.AudioSource AudioSourceStartNumberGoSound;
    /// <summary>
    /// Guards the end-of-race block in Update, so coroutines start and results are copied once even
    /// though RaceFinishedForPlayer stays true on every later frame.
    /// </summary>
    private System.Boolean LoadResultsSceneCalled;
    /// <summary>
    /// Level time in seconds at which the last countdown image hides and the race begins; Awake
    /// sets 4.5.
    /// </summary>
    public System.Single StartingLightsAreOnDuration;
    /// <summary>
    /// Delay in seconds before the Results scene loads after the finish; Awake sets 4.
    /// </summary>
    private System.Int32 WaitThisAmountOfSecondsToLoadResultsAfterRaceFinished;
    /// <summary>
    /// Mode string from the RaceMode preference: Normal, TimeTrial or Elimination.
    /// </summary>
    private System.String RaceMode;
    /// <summary>
    /// Numeric mode used by Update: 0 Normal, 1 TimeTrial, 2 Elimination. A RaceMode string
    /// matching none of these leaves it unchanged.
    /// </summary>
    public System.Int32 RaceModeInt;
    /// <summary>
    /// Upgrade levels of the chosen car, read in Awake with default 0. Acceleration sets motor
    /// torque, BoostDuration slows boost drain, Handling raises tyre friction and HighSpeed raises
    /// the velocity limit.
    /// </summary>
    public System.Int32 AccelerationCurrentUpgradeInt;
    public System.Int32 BoostDurationCurrentUpgradeInt;
    public System.Int32 HandlingCurrentUpgradeInt;
    public System.Int32 HighSpeedCurrentUpgradeInt;
    public System.Int32 ChosenCareerLevelIndex;
    /// <summary>
    /// Race over banner, enabled two seconds after the finish by LoadRaceOverTexture.
    /// </summary>
    public UnityEngine.GUITexture GUITextureRaceOver;
    /// <summary>
    /// Smallest entry of ListOfLapTimes, or 0 while no lap is recorded.
    /// </summary>
    public System.Single FastestLapTime;
    public UnityEngine.GameObject GUITextureHolderFastestLapTimeDigits;
    /// <summary>
    /// Fastest lap last drawn; UpdateFastestLapTimeDigits returns early while it equals
    /// FastestLapTime.
    /// </summary>
    public System.Single PreviousFastestLapTime;
    /// <summary>
    /// Seconds left in the current elimination round; counts down from EliminationMaxTime and
    /// restarts at it on each expiry.
    /// </summary>
    public System.Single EliminationCurrentTime;
    public System.Single EliminationMaxTime;
    public UnityEngine.GameObject GUITextureHolderEliminationTimerDigitsGameObject;
    /// <summary>
    /// Number of AI cars removed so far; the car in standing 4 - NumberOfCarsEliminated is the
    /// target of the next expiry.
    /// </summary>
    public System.Int32 NumberOfCarsEliminated;
    
    /// <summary>
    /// Keeps the device screen from sleeping while this component is enabled; OnDisable restores
    /// the system setting.
    /// </summary>
    public virtual void OnEnable()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep ;
    }
    
    /// <summary>
    /// Hands screen sleep back to the system timeout when this component is disabled or destroyed.
    /// </summary>
    public virtual void OnDisable()
    {
        Screen.sleepTimeout = SleepTimeout.SystemSetting ;
    }
    
    /// <summary>
    /// Sets up the race before the first frame. It resets static result state, scales the HUD,
    /// reads mode, track, car and upgrades from PlayerPrefs, then runs one branch per mode to place
    /// cars and apply tuning. Afterwards it builds the lap labels, primes the race time digits,
    /// sets per-track boost values and sets the player's motor torque, which needs the ScriptForCar
    /// that a mode branch assigns.
    /// </summary>
    public virtual void Awake()
    {
        // Hides the banner ad during the race and requests an interstitial that LoadResultsScene
        // shows before leaving the scene.
        AdMobAndroid.hideBanner(true) ;
        AdMobAndroid.requestInterstital( MainScript.IdInterstitial ) ;
        // Opens the countdown gate and clears static state, which would otherwise carry over from
        // a previous race because static fields outlive scene loads.
        StartingLightsAreOn = true;
        Intermediate1IsPassedForPlayer = false;
        Intermediate2IsPassedForPlayer = false;
        ResultsPosition = 4;
        ResultsRaceTime = 0f;
        ListOfLapTimes = new List<System.Single>();
        // Time.timeScale is global and survives scene loads; the finish sequence lowers it toward
        // 0.8, so it is set back to normal speed here.
        Time.timeScale = 1f;
        WaitThisAmountOfSecondsToLoadResultsAfterRaceFinished = 4;
        DurationForCornerWarningSign = 3 ;
        // The countdown images run at whole seconds 1, 2, 3 and 4 after load; the race begins once
        // the level time passes 4.5.
        StartingLightsAreOnDuration = 4.5f;
        RaceFinishedForPlayer = false;
        // Scaling must happen before the Set...Position calls in the mode branches, because they
        // measure digit width from the already scaled pixel insets.
        ScaleGUITextures() ;
        ChosenCareerLevelIndex = PlayerPrefs.GetInt("ChosenCareerLevelIndex", 0) ;
        // Mode string with default Normal. The big branch below compares the same string again, so
        // RaceModeInt and the chosen branch agree for the three known strings.
        RaceMode = PlayerPrefs.GetString("RaceMode", "Normal" );
        if ( RaceMode == "Normal" )
        {
            RaceModeInt = 0 ;
        }
        else
        {
            if ( RaceMode == "TimeTrial" )
            {
                RaceModeInt = 1 ;
            }
            else
            {
                if ( RaceMode == "Elimination" )
                {
                    RaceModeInt = 2 ;
                }
            }
        }
        // Track and car indexes default to 0 when the preferences are absent.
        ChosenTrackNumber = PlayerPrefs.GetInt("ChosenTrack", 0);
        ChosenCarNumber = PlayerPrefs.GetInt("ChosenCar", 0 );
        // Keys are built from the car number; for car 2 this reads Car2AccelerationUpgrade, so
        // each car keeps its own upgrade levels.
        AccelerationCurrentUpgradeInt = PlayerPrefs.GetInt("Car" + ChosenCarNumber.ToString() + "AccelerationUpgrade", 0);
        BoostDurationCurrentUpgradeInt = PlayerPrefs.GetInt("Car" + ChosenCarNumber.ToString() + "BoostDurationUpgrade", 0);
        HandlingCurrentUpgradeInt = PlayerPrefs.GetInt("Car" + ChosenCarNumber.ToString() + "HandlingUpgrade", 0);
        HighSpeedCurrentUpgradeInt = PlayerPrefs.GetInt("Car" + ChosenCarNumber.ToString() + "HighSpeedUpgrade", 0);
        // Four grid slots per track, as laid out at ArrayOfPosAndRotAtStart. On each track the
        // slots alternate between two lanes and step 8 units along x, all at height 1.8.
        ArrayOfPosAndRotAtStartInTrack0 = new UnityEngine.Vector4[4];
        ArrayOfPosAndRotAtStartInTrack0[0] = new UnityEngine.Vector4(364, 1.8f, 187, 96);
        ArrayOfPosAndRotAtStartInTrack0[1] = new UnityEngine.Vector4(356, 1.8f, 175.5f, 96);
        ArrayOfPosAndRotAtStartInTrack0[2] = new UnityEngine.Vector4(348, 1.8f, 188, 96);
        ArrayOfPosAndRotAtStartInTrack0[3] = new UnityEngine.Vector4(340, 1.8f, 176.5f, 96);
        ArrayOfPosAndRotAtStartInTrack1 = new UnityEngine.Vector4[4];
        ArrayOfPosAndRotAtStartInTrack1[0] = new UnityEngine.Vector4(437.5f, 1.8f, 179, 83);
        ArrayOfPosAndRotAtStartInTrack1[1] = new UnityEngine.Vector4(429.5f, 1.8f, 170.5f, 83);
        ArrayOfPosAndRotAtStartInTrack1[2] = new UnityEngine.Vector4(421.5f, 1.8f, 178, 83);
        ArrayOfPosAndRotAtStartInTrack1[3] = new UnityEngine.Vector4(413.5f, 1.8f, 169, 83);
        ArrayOfPosAndRotAtStartInTrack2 = new UnityEngine.Vector4[4];
        ArrayOfPosAndRotAtStartInTrack2[0] = new UnityEngine.Vector4(494, 1.8f, 184, 90);
        ArrayOfPosAndRotAtStartInTrack2[1] = new UnityEngine.Vector4(486, 1.8f, 177, 90);
        ArrayOfPosAndRotAtStartInTrack2[2] = new UnityEngine.Vector4(478, 1.8f, 184, 90);
        ArrayOfPosAndRotAtStartInTrack2[3] = new UnityEngine.Vector4(470, 1.8f, 177, 90);
        ArrayOfPosAndRotAtStartInTrack3 = new UnityEngine.Vector4[4];
        ArrayOfPosAndRotAtStartInTrack3[0] = new UnityEngine.Vector4(472, 1.8f, 114, -90);
        ArrayOfPosAndRotAtStartInTrack3[1] = new UnityEngine.Vector4(480, 1.8f, 121, -90);
        ArrayOfPosAndRotAtStartInTrack3[2] = new UnityEngine.Vector4(488, 1.8f, 114, -90);
        ArrayOfPosAndRotAtStartInTrack3[3] = new UnityEngine.Vector4(496, 1.8f, 121, -90);
        // Picks the grid for the chosen track; a number outside 0 to 4 leaves
        // ArrayOfPosAndRotAtStart unassigned.
        if ( ChosenTrackNumber == 0 )
        {
            ArrayOfPosAndRotAtStart = ArrayOfPosAndRotAtStartInTrack0;
        }
        else
        {
            if ( ChosenTrackNumber == 1 )
            {
                ArrayOfPosAndRotAtStart = ArrayOfPosAndRotAtStartInTrack1;
            }
            else
            {
                if ( ChosenTrackNumber == 2 )
                {
                    ArrayOfPosAndRotAtStart = ArrayOfPosAndRotAtStartInTrack2;
                }
                else
                {
                    if ( ChosenTrackNumber == 3 )
                    {
                        ArrayOfPosAndRotAtStart = ArrayOfPosAndRotAtStartInTrack3;
                    }
                    else
                    {
                        if ( ChosenTrackNumber == 4 )
                        {
                            ArrayOfPosAndRotAtStart = ArrayOfPosAndRotAtStartInTrack4;
                        }
                    }
                }
            }
        }
        // Indexes the player car array directly with the saved car number, so the preference must
        // lie within the array's bounds.
        ChosenCarObject = ArrayOfPlayerCarGameObjects[ChosenCarNumber];
        // Player handling for track 0. Example with Handling level 3 and HighSpeed level 2: front
        // friction 0.006 + 0.003 = 0.009, rear 0.012 + 0.003 = 0.015, velocity limit 15000 + 2 *
        // 625 = 16250. Turning is 40 on every track.
        ArrayOfCarSettingsForTrack0 = new System.Single[4];
        ArrayOfCarSettingsForTrack0[0] = 40;
        ArrayOfCarSettingsForTrack0[1] = 0.006f + (HandlingCurrentUpgradeInt * 0.001f);
        ArrayOfCarSettingsForTrack0[2] = 0.012f + (HandlingCurrentUpgradeInt * 0.001f);
        ArrayOfCarSettingsForTrack0[3] = 15000 + (HighSpeedCurrentUpgradeInt * 625);
        // AI baseline for track 0: more turning (45) and grip than an unupgraded player car but a
        // lower velocity limit, which the per-AI factors later multiply by 1.15 to 1.45.
        ArrayOfCarAISettingsForTrack0 = new System.Single[4];
        ArrayOfCarAISettingsForTrack0[0] = 45;
        ArrayOfCarAISettingsForTrack0[1] = 0.008f;
        ArrayOfCarAISettingsForTrack0[2] = 0.014f;
        ArrayOfCarAISettingsForTrack0[3] = 12500;
        // Tracks 1 to 3 use the same layout, with smaller velocity limits and 325 per HighSpeed
        // level instead of 625.
        ArrayOfCarSettingsForTrack1 = new System.Single[4];
        ArrayOfCarSettingsForTrack1[0] = 40;
        ArrayOfCarSettingsForTrack1[1] = 0.007f + (HandlingCurrentUpgradeInt * 0.001f);
        ArrayOfCarSettingsForTrack1[2] = 0.014f + (HandlingCurrentUpgradeInt * 0.001f);
        ArrayOfCarSettingsForTrack1[3] = 7000 + (HighSpeedCurrentUpgradeInt * 325);
        ArrayOfCarAISettingsForTrack1 = new System.Single[4];
        ArrayOfCarAISettingsForTrack1[0] = 45;
        ArrayOfCarAISettingsForTrack1[1] = 0.008f;
        ArrayOfCarAISettingsForTrack1[2] = 0.016f;
        ArrayOfCarAISettingsForTrack1[3] = 5900;
        ArrayOfCarSettingsForTrack2 = new System.Single[4];
        ArrayOfCarSettingsForTrack2[0] = 40;
        ArrayOfCarSettingsForTrack2[1] = 0.008f + (HandlingCurrentUpgradeInt * 0.001f);
        ArrayOfCarSettingsForTrack2[2] = 0.016f + (HandlingCurrentUpgradeInt * 0.001f);
        ArrayOfCarSettingsForTrack2[3] = 6000 + (HighSpeedCurrentUpgradeInt * 325);
        ArrayOfCarAISettingsForTrack2 = new System.Single[4];
        ArrayOfCarAISettingsForTrack2[0] = 45;
        ArrayOfCarAISettingsForTrack2[1] = 0.01f;
        ArrayOfCarAISettingsForTrack2[2] = 0.02f;
        ArrayOfCarAISettingsForTrack2[3] = 5200;
        ArrayOfCarSettingsForTrack3 = new System.Single[4];
        ArrayOfCarSettingsForTrack3[0] = 40;
        ArrayOfCarSettingsForTrack3[1] = 0.008f + (HandlingCurrentUpgradeInt * 0.001f);
        ArrayOfCarSettingsForTrack3[2] = 0.016f + (HandlingCurrentUpgradeInt * 0.001f);
        ArrayOfCarSettingsForTrack3[3] = 8000 + (HighSpeedCurrentUpgradeInt * 325);
        ArrayOfCarAISettingsForTrack3 = new System.Single[4];
        ArrayOfCarAISettingsForTrack3[0] = 45;
        ArrayOfCarAISettingsForTrack3[1] = 0.008f;
        ArrayOfCarAISettingsForTrack3[2] = 0.016f;
        ArrayOfCarAISettingsForTrack3[3] = 7000;
        // Normal mode: the player starts last of four against three AI cars, with standings, lap
        // counters and AI balancing active.
        if ( RaceMode == "Normal" )
        {
            PositionForCar = 4;
            NumberOfLaps = PlayerPrefs.GetInt("ChosenLapNumber", 2);
            // The fastest lap readout belongs to TimeTrial, so its digits and label are hidden
            // here.
            GUITextureHolderFastestLapTimeDigits.gameObject.SetActive(false);
            GUITextureHolderPositionLabel.guiTexture.enabled = true;
            // Shows the starting standing 4 through texture index 3.
            GUITextureHolderPositionLabel.guiTexture.texture = ArrayOfPositionTextures[(int)( PositionForCar - 1 )];
            GUITextureFHolderFastestLapTimeLabel.guiTexture.enabled = false;
            SetRaceTimeDigitGUITexturesPosition() ;
            // Player grid slot: starting position 4 gives slot 3, the last one.
            System.Int32 index = PositionForCar - 1;
            System.Single posX = default(System.Single);
            System.Single posY = default(System.Single);
            System.Single posZ = default(System.Single);
            System.Single rotY = default(System.Single);
            posX = ArrayOfPosAndRotAtStart[(int)index].x;
            posY = ArrayOfPosAndRotAtStart[(int)index].y;
            posZ = ArrayOfPosAndRotAtStart[(int)index].z;
            rotY = ArrayOfPosAndRotAtStart[(int)index].w;
            // The w component holds yaw, applied as a rotation about the vertical axis only.
            ChosenCarObject.transform.position = new UnityEngine.Vector3(posX, posY, posZ);
            ChosenCarObject.transform.rotation = UnityEngine.Quaternion.Euler(0, rotY, 0);
            ChosenCarObject.SetActive(true);
            ScriptForCamera.target = ChosenCarObject.transform;
            // GetComponent by type name returns a Component, so it is cast to CarScript.
            ScriptForCar = (CarScript)( ChosenCarObject.GetComponent( "CarScript" ) );
            System.Int32 j = 0;
            System.Int32 i = default(System.Int32);
            // Walks the whole AI pool; j counts only added cars, so
            // ArrayOfChosenCarAIGameObjects[j] is the car just added. With a pool of four and car
            // 1 chosen, pool entries 0, 2 and 3 become racing slots 0, 1 and 2.
            for ( i = 0; i < ArrayOfCarAIGameObjects.Count; i++ )
            {
                if ( i != ChosenCarNumber )
                {
                    ArrayOfChosenCarAIGameObjects.Add( ArrayOfCarAIGameObjects[(int)i] );
                    ArrayOfChosenCarAIGameObjects[(int)j].SetActive(true);
                    j++;
                }
            }
            // Three slots for three racing AI cars; the foreach fills them in list order.
            ArrayOfScriptForChosenCarAIs = new CarAIScript[(int)3];
            System.Int32 k = 0;
            foreach ( UnityEngine.GameObject chosenCarAIGameObject in ArrayOfChosenCarAIGameObjects )
            {
                ArrayOfScriptForChosenCarAIs[(int)k] = (CarAIScript)( chosenCarAIGameObject.GetComponent( "CarAIScript" ) );
                // Each AI script learns its own slot, so OnTriggerEnter can find the right lap
                // counter from the collider alone.
                ArrayOfScriptForChosenCarAIs[(int)k].IndexValueGivenAtStart = k;
                k++;
            }
            // Collects the three grid slots the player does not use. With the player in slot 3
            // this is {0, 1, 2}, which the shuffle then reorders, for example to {2, 0, 1}.
            System.Int32[] intArray = new System.Int32[(int)3];
            System.Int32 t = 0;
            for ( int u = 0; u < 4; u++ )
            {
                if ( u != index )
                {
                    intArray[(int)t] = u;
                    t++;
                }
            }
            // The shuffle makes each race start the AI cars in a different order behind or around
            // the player.
            RandomizeBuiltinIntArray( intArray) ;
            // AI n takes grid slot intArray[n], and the slot number is also stored on its script
            // as PositionForCarAIInGrid.
            for ( System.Int32 n = 0; n < ArrayOfChosenCarAIGameObjects.Count; n++ )
            {
                posX = ArrayOfPosAndRotAtStart[(int)intArray[(int)n]].x;
                posY = ArrayOfPosAndRotAtStart[(int)intArray[(int)n]].y;
                posZ = ArrayOfPosAndRotAtStart[(int)intArray[(int)n]].z;
                rotY = ArrayOfPosAndRotAtStart[(int)intArray[(int)n]].w;
                ArrayOfChosenCarAIGameObjects[(int)n].transform.position = new UnityEngine.Vector3(posX, posY, posZ);
                ArrayOfChosenCarAIGameObjects[(int)n].transform.rotation = UnityEngine.Quaternion.Euler(0, rotY, 0);
                ArrayOfScriptForChosenCarAIs[(int)n].PositionForCarAIInGrid = intArray[(int)n];
            }
            // Per-AI multipliers on the AI velocity limit, three values per track that are
            // shuffled so a random AI gets the largest. On track 0: 12500 * 1.15 = 14375, 12500 *
            // 1.3 = 16250, 12500 * 1.45 = 18125.
            System.Single[] floatArrayForward = new System.Single[(int)3];
            if ( ChosenTrackNumber == 0 )
            {
                floatArrayForward[(int)0] = 1.15f;
                floatArrayForward[(int)1] = 1.3f;
                floatArrayForward[(int)2] = 1.45f;
            }
            else
            {
                if ( ChosenTrackNumber == 1 )
                {
                    floatArrayForward[(int)0] = 1.2f;
                    floatArrayForward[(int)1] = 1.3f;
                    floatArrayForward[(int)2] = 1.45f;
                }
                else
                {
                    if ( ChosenTrackNumber == 2 )
                    {
                        floatArrayForward[(int)0] = 1.2f;
                        floatArrayForward[(int)1] = 1.3f;
                        floatArrayForward[(int)2] = 1.45f;
                    }
                    else
                    {
                        if ( ChosenTrackNumber == 3 )
                        {
                            floatArrayForward[(int)0] = 1.15f;
                            floatArrayForward[(int)1] = 1.25f;
                            floatArrayForward[(int)2] = 1.4f;
                        }
                    }
                }
            }
            // After this shuffle, AI slot q gets factor floatArrayForward[q] in the tuning loops
            // below.
            RandomizeBuiltinFloatArray( floatArrayForward) ;
            // Copies the track tables into the player car script, front wheels from [1] and rear
            // wheels from [2], and into every AI script, where only the velocity limit is scaled
            // by that AI's shuffled factor.
            if ( ChosenTrackNumber == 0 )
            {
                ScriptForCar.TurningAmount = ArrayOfCarSettingsForTrack0[(int)0];
                ScriptForCar.WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack0[(int)1];
                ScriptForCar.WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack0[(int)1];
                ScriptForCar.WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack0[(int)2];
                ScriptForCar.WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack0[(int)2];
                ScriptForCar.RigidbodyVelocityLimiterDefault = ArrayOfCarSettingsForTrack0[(int)3];
                for ( int q = 0; q < ArrayOfScriptForChosenCarAIs.Length; q++ )
                {
                    ArrayOfScriptForChosenCarAIs[(int)q].TurningAmount = ArrayOfCarAISettingsForTrack0[(int)0];
                    ArrayOfScriptForChosenCarAIs[(int)q].WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack0[(int)1];
                    ArrayOfScriptForChosenCarAIs[(int)q].WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack0[(int)1];
                    ArrayOfScriptForChosenCarAIs[(int)q].WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack0[(int)2];
                    ArrayOfScriptForChosenCarAIs[(int)q].WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack0[(int)2];
                    ArrayOfScriptForChosenCarAIs[(int)q].RigidbodyVelocityLimiterDefault = ArrayOfCarAISettingsForTrack0[(int)3] * floatArrayForward[(int)q];
                }
            }
            else
            {
                if ( ChosenTrackNumber == 1 )
                {
                    ScriptForCar.TurningAmount = ArrayOfCarSettingsForTrack1[(int)0];
                    ScriptForCar.WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack1[(int)1];
                    ScriptForCar.WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack1[(int)1];
                    ScriptForCar.WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack1[(int)2];
                    ScriptForCar.WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack1[(int)2];
                    ScriptForCar.RigidbodyVelocityLimiterDefault = ArrayOfCarSettingsForTrack1[(int)3];
                    for ( int o = 0; o < ArrayOfScriptForChosenCarAIs.Length; o++ )
                    {
                        ArrayOfScriptForChosenCarAIs[(int)o].TurningAmount = ArrayOfCarAISettingsForTrack1[(int)0];
                        ArrayOfScriptForChosenCarAIs[(int)o].WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack1[(int)1];
                        ArrayOfScriptForChosenCarAIs[(int)o].WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack1[(int)1];
                        ArrayOfScriptForChosenCarAIs[(int)o].WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack1[(int)2];
                        ArrayOfScriptForChosenCarAIs[(int)o].WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack1[(int)2];
                        ArrayOfScriptForChosenCarAIs[(int)o].RigidbodyVelocityLimiterDefault = ArrayOfCarAISettingsForTrack1[(int)3] * floatArrayForward[(int)o];
                    }
                }
                else
                {
                    if ( ChosenTrackNumber == 2 )
                    {
                        ScriptForCar.TurningAmount = ArrayOfCarSettingsForTrack2[(int)0];
                        ScriptForCar.WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack2[(int)1];
                        ScriptForCar.WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack2[(int)1];
                        ScriptForCar.WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack2[(int)2];
                        ScriptForCar.WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack2[(int)2];
                        ScriptForCar.RigidbodyVelocityLimiterDefault = ArrayOfCarSettingsForTrack2[(int)3];
                        for ( int f = 0; f < ArrayOfScriptForChosenCarAIs.Length; f++ )
                        {
                            ArrayOfScriptForChosenCarAIs[(int)f].TurningAmount = ArrayOfCarAISettingsForTrack2[(int)0];
                            ArrayOfScriptForChosenCarAIs[(int)f].WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack2[(int)1];
                            ArrayOfScriptForChosenCarAIs[(int)f].WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack2[(int)1];
                            ArrayOfScriptForChosenCarAIs[(int)f].WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack2[(int)2];
                            ArrayOfScriptForChosenCarAIs[(int)f].WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack2[(int)2];
                            ArrayOfScriptForChosenCarAIs[(int)f].RigidbodyVelocityLimiterDefault = ArrayOfCarAISettingsForTrack2[(int)3] * floatArrayForward[(int)f];
                        }
                    }
                    else
                    {
                        if ( ChosenTrackNumber == 3 )
                        {
                            ScriptForCar.TurningAmount = ArrayOfCarSettingsForTrack3[(int)0];
                            ScriptForCar.WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack3[(int)1];
                            ScriptForCar.WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack3[(int)1];
                            ScriptForCar.WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack3[(int)2];
                            ScriptForCar.WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack3[(int)2];
                            ScriptForCar.RigidbodyVelocityLimiterDefault = ArrayOfCarSettingsForTrack3[(int)3];
                            for ( int r = 0; r < ArrayOfScriptForChosenCarAIs.Length; r++ )
                            {
                                ArrayOfScriptForChosenCarAIs[(int)r].TurningAmount = ArrayOfCarAISettingsForTrack3[(int)0];
                                ArrayOfScriptForChosenCarAIs[(int)r].WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack3[(int)1];
                                ArrayOfScriptForChosenCarAIs[(int)r].WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack3[(int)1];
                                ArrayOfScriptForChosenCarAIs[(int)r].WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack3[(int)2];
                                ArrayOfScriptForChosenCarAIs[(int)r].WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack3[(int)2];
                                ArrayOfScriptForChosenCarAIs[(int)r].RigidbodyVelocityLimiterDefault = ArrayOfCarAISettingsForTrack3[(int)3] * floatArrayForward[(int)r];
                            }
                        }
                    }
                }
            }
            // Everyone starts on lap 1, so the first crossing with both checkpoints passed
            // completes lap 1.
            LapNumberForCar = 1;
            ArrayOfLapNumbersForCarAIs = new System.Int32[(int)3];
            ArrayOfLapNumbersForCarAIs[(int)0] = 1;
            ArrayOfLapNumbersForCarAIs[(int)1] = 1;
            ArrayOfLapNumbersForCarAIs[(int)2] = 1;
            // A new bool array starts all false: the player counts as ahead of no AI car until
            // CalculatePositionForCar runs.
            ArrayOfCarIsAheadCarAIs = new System.Boolean[(int)3];
        }
        else
        {
            // TimeTrial: the player runs two laps alone from the first grid slot, with no AI cars,
            // no standings or position label, and the fastest lap readout shown.
            if ( RaceMode == "TimeTrial" )
            {
                NumberOfLaps = 2;
                PositionForCar = 1;
                GUITextureHolderPositionLabel.guiTexture.enabled = false;
                SetRaceTimeDigitGUITexturesPosition() ;
                GUITextureFHolderFastestLapTimeLabel.guiTexture.enabled = true;
                GUITextureHolderFastestLapTimeDigits.gameObject.SetActive(true);
                // Must follow ScaleGUITextures, because it measures digit width from scaled pixel
                // insets.
                SetFastestLapTimeDigitGUITexturesPosition() ;
                // Primes the fastest lap columns with their digit 0 objects so the first change
                // has an object to switch off.
                FPreviousActiveMinutesGameObject = ( ListOfFMinutes[(int)0] ).gameObject;
                FPreviousActiveTensOfSecondsGameObject = ( ListOfFTensOfSeconds[(int)0] ).gameObject;
                FPreviousActiveOnesOfSecondsGameObject = ( ListOfFOnesOfSeconds[(int)0] ).gameObject;
                FPreviousActiveOneTenthOfSecondsGameObject = ( ListOfFOneTenthOfSeconds[(int)0] ).gameObject;
                // Starting position 1 gives slot 0, the first grid slot.
                System.Int32 index = PositionForCar - 1;
                System.Single posX = default(System.Single);
                System.Single posY = default(System.Single);
                System.Single posZ = default(System.Single);
                System.Single rotY = default(System.Single);
                posX = ArrayOfPosAndRotAtStart[(int)index].x;
                posY = ArrayOfPosAndRotAtStart[(int)index].y;
                posZ = ArrayOfPosAndRotAtStart[(int)index].z;
                rotY = ArrayOfPosAndRotAtStart[(int)index].w;
                ChosenCarObject.transform.position = new UnityEngine.Vector3(posX, posY, posZ);
                ChosenCarObject.transform.rotation = UnityEngine.Quaternion.Euler(0, rotY, 0);
                ChosenCarObject.SetActive(true);
                ScriptForCamera.target = ChosenCarObject.transform;
                ScriptForCar = (CarScript)( ChosenCarObject.GetComponent( "CarScript" ) );
                // Same player tuning tables as Normal; with no AI cars there is nothing else to
                // tune.
                if ( ChosenTrackNumber == 0 )
                {
                    ScriptForCar.TurningAmount = ArrayOfCarSettingsForTrack0[(int)0];
                    ScriptForCar.WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack0[(int)1];
                    ScriptForCar.WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack0[(int)1];
                    ScriptForCar.WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack0[(int)2];
                    ScriptForCar.WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack0[(int)2];
                    ScriptForCar.RigidbodyVelocityLimiterDefault = ArrayOfCarSettingsForTrack0[(int)3];
                }
                else
                {
                    if ( ChosenTrackNumber == 1 )
                    {
                        ScriptForCar.TurningAmount = ArrayOfCarSettingsForTrack1[(int)0];
                        ScriptForCar.WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack1[(int)1];
                        ScriptForCar.WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack1[(int)1];
                        ScriptForCar.WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack1[(int)2];
                        ScriptForCar.WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack1[(int)2];
                        ScriptForCar.RigidbodyVelocityLimiterDefault = ArrayOfCarSettingsForTrack1[(int)3];
                    }
                    else
                    {
                        if ( ChosenTrackNumber == 2 )
                        {
                            ScriptForCar.TurningAmount = ArrayOfCarSettingsForTrack2[(int)0];
                            ScriptForCar.WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack2[(int)1];
                            ScriptForCar.WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack2[(int)1];
                            ScriptForCar.WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack2[(int)2];
                            ScriptForCar.WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack2[(int)2];
                            ScriptForCar.RigidbodyVelocityLimiterDefault = ArrayOfCarSettingsForTrack2[(int)3];
                        }
                        else
                        {
                            if ( ChosenTrackNumber == 3 )
                            {
                                ScriptForCar.TurningAmount = ArrayOfCarSettingsForTrack3[(int)0];
                                ScriptForCar.WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack3[(int)1];
                                ScriptForCar.WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack3[(int)1];
                                ScriptForCar.WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack3[(int)2];
                                ScriptForCar.WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack3[(int)2];
                                ScriptForCar.RigidbodyVelocityLimiterDefault = ArrayOfCarSettingsForTrack3[(int)3];
                            }
                        }
                    }
                }
            }
            else
            {
                // Elimination: like Normal but with four laps, plus a 45 second countdown after
                // which the car in last place drops out.
                if ( RaceMode == "Elimination" )
                {
                    NumberOfLaps = 4;
                    EliminationMaxTime = 45f;
                    EliminationCurrentTime = EliminationMaxTime;
                    PositionForCar = 4;
                    GUITextureHolderPositionLabel.guiTexture.enabled = true;
                    GUITextureHolderPositionLabel.guiTexture.texture = ArrayOfPositionTextures[(int)( PositionForCar - 1 )];
                    GUITextureFHolderFastestLapTimeLabel.guiTexture.enabled = false;
                    GUITextureEHolderEliminationTimerLabel.guiTexture.enabled = true;
                    GUITextureHolderEliminationTimerDigitsGameObject.gameObject.SetActive(true);
                    SetRaceTimeDigitGUITexturesPosition() ;
                    SetEliminationTimerDigitGUITexturesPosition() ;
                    ( ListOfEMinutes[(int)0] ).gameObject.SetActive(true);
                    ( ListOfETensOfSeconds[(int)4] ).gameObject.SetActive(true);
                    ( ListOfEOnesOfSeconds[(int)5] ).gameObject.SetActive(true);
                    ( ListOfEOneTenthOfSeconds[(int)0] ).gameObject.SetActive(true);
                    // These are the objects lit just above for 0:45.0 (minutes 0, tens 4, ones 5,
                    // tenths 0), recorded so the first digit change switches them off.
                    EPreviousActiveMinutesGameObject = ( ListOfEMinutes[(int)0] ).gameObject;
                    EPreviousActiveTensOfSecondsGameObject = ( ListOfETensOfSeconds[(int)4] ).gameObject;
                    EPreviousActiveOnesOfSecondsGameObject = ( ListOfEOnesOfSeconds[(int)5] ).gameObject;
                    EPreviousActiveOneTenthOfSecondsGameObject = ( ListOfEOneTenthOfSeconds[(int)0] ).gameObject;
                    System.Int32 index = PositionForCar - 1;
                    System.Single posX = default(System.Single);
                    System.Single posY = default(System.Single);
                    System.Single posZ = default(System.Single);
                    System.Single rotY = default(System.Single);
                    posX = ArrayOfPosAndRotAtStart[(int)index].x;
                    posY = ArrayOfPosAndRotAtStart[(int)index].y;
                    posZ = ArrayOfPosAndRotAtStart[(int)index].z;
                    rotY = ArrayOfPosAndRotAtStart[(int)index].w;
                    ChosenCarObject.transform.position = new UnityEngine.Vector3(posX, posY, posZ);
                    ChosenCarObject.transform.rotation = UnityEngine.Quaternion.Euler(0, rotY, 0);
                    ChosenCarObject.SetActive(true);
                    ScriptForCamera.target = ChosenCarObject.transform;
                    ScriptForCar = (CarScript)( ChosenCarObject.GetComponent( "CarScript" ) );
                    // AI selection, grid shuffle and tuning repeat the Normal branch step for
                    // step.
                    System.Int32 j = 0;
                    System.Int32 i = default(System.Int32);
                    for ( i = 0; i < ArrayOfCarAIGameObjects.Count; i++ )
                    {
                        if ( i != ChosenCarNumber )
                        {
                            ArrayOfChosenCarAIGameObjects.Add( ArrayOfCarAIGameObjects[(int)i] );
                            ArrayOfChosenCarAIGameObjects[(int)j].SetActive(true);
                            j++;
                        }
                    }
                    ArrayOfScriptForChosenCarAIs = new CarAIScript[(int)3];
                    System.Int32 k = 0;
                    foreach ( UnityEngine.GameObject chosenCarAIGameObject in ArrayOfChosenCarAIGameObjects )
                    {
                        ArrayOfScriptForChosenCarAIs[(int)k] = (CarAIScript)( chosenCarAIGameObject.GetComponent( "CarAIScript" ) );
                        ArrayOfScriptForChosenCarAIs[(int)k].IndexValueGivenAtStart = k;
                        k++;
                    }
                    System.Int32[] intArray = new System.Int32[(int)3];
                    System.Int32 t = 0;
                    for ( int u = 0; u < 4; u++ )
                    {
                        if ( u != index )
                        {
                            intArray[(int)t] = u;
                            t++;
                        }
                    }
                    // Same random grid order for the AI cars as in Normal.
                    RandomizeBuiltinIntArray( intArray) ;
                    for ( System.Int32 n = 0; n < ArrayOfChosenCarAIGameObjects.Count; n++ )
                    {
                        posX = ArrayOfPosAndRotAtStart[(int)intArray[(int)n]].x;
                        posY = ArrayOfPosAndRotAtStart[(int)intArray[(int)n]].y;
                        posZ = ArrayOfPosAndRotAtStart[(int)intArray[(int)n]].z;
                        rotY = ArrayOfPosAndRotAtStart[(int)intArray[(int)n]].w;
                        ArrayOfChosenCarAIGameObjects[(int)n].transform.position = new UnityEngine.Vector3(posX, posY, posZ);
                        ArrayOfChosenCarAIGameObjects[(int)n].transform.rotation = UnityEngine.Quaternion.Euler(0, rotY, 0);
                        ArrayOfScriptForChosenCarAIs[(int)n].PositionForCarAIInGrid = intArray[(int)n];
                    }
                    System.Single[] floatArrayForward = new System.Single[(int)3];
                    if ( ChosenTrackNumber == 0 )
                    {
                        floatArrayForward[(int)0] = 1.15f;
                        floatArrayForward[(int)1] = 1.3f;
                        floatArrayForward[(int)2] = 1.45f;
                    }
                    else
                    {
                        if ( ChosenTrackNumber == 1 )
                        {
                            floatArrayForward[(int)0] = 1.2f;
                            floatArrayForward[(int)1] = 1.3f;
                            floatArrayForward[(int)2] = 1.45f;
                        }
                        else
                        {
                            if ( ChosenTrackNumber == 2 )
                            {
                                floatArrayForward[(int)0] = 1.2f;
                                floatArrayForward[(int)1] = 1.3f;
                                floatArrayForward[(int)2] = 1.45f;
                            }
                            else
                            {
                                if ( ChosenTrackNumber == 3 )
                                {
                                    floatArrayForward[(int)0] = 1.15f;
                                    floatArrayForward[(int)1] = 1.25f;
                                    floatArrayForward[(int)2] = 1.4f;
                                }
                            }
                        }
                    }
                    // Same random speed factor order for the AI cars as in Normal.
                    RandomizeBuiltinFloatArray( floatArrayForward) ;
                    if ( ChosenTrackNumber == 0 )
                    {
                        ScriptForCar.TurningAmount = ArrayOfCarSettingsForTrack0[(int)0];
                        ScriptForCar.WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack0[(int)1];
                        ScriptForCar.WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack0[(int)1];
                        ScriptForCar.WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack0[(int)2];
                        ScriptForCar.WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack0[(int)2];
                        ScriptForCar.RigidbodyVelocityLimiterDefault = ArrayOfCarSettingsForTrack0[(int)3];
                        for ( int q = 0; q < ArrayOfScriptForChosenCarAIs.Length; q++ )
                        {
                            ArrayOfScriptForChosenCarAIs[(int)q].TurningAmount = ArrayOfCarAISettingsForTrack0[(int)0];
                            ArrayOfScriptForChosenCarAIs[(int)q].WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack0[(int)1];
                            ArrayOfScriptForChosenCarAIs[(int)q].WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack0[(int)1];
                            ArrayOfScriptForChosenCarAIs[(int)q].WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack0[(int)2];
                            ArrayOfScriptForChosenCarAIs[(int)q].WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack0[(int)2];
                            ArrayOfScriptForChosenCarAIs[(int)q].RigidbodyVelocityLimiterDefault = ArrayOfCarAISettingsForTrack0[(int)3] * floatArrayForward[(int)q];
                        }
                    }
                    else
                    {
                        if ( ChosenTrackNumber == 1 )
                        {
                            ScriptForCar.TurningAmount = ArrayOfCarSettingsForTrack1[(int)0];
                            ScriptForCar.WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack1[(int)1];
                            ScriptForCar.WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack1[(int)1];
                            ScriptForCar.WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack1[(int)2];
                            ScriptForCar.WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack1[(int)2];
                            ScriptForCar.RigidbodyVelocityLimiterDefault = ArrayOfCarSettingsForTrack1[(int)3];
                            for ( int o = 0; o < ArrayOfScriptForChosenCarAIs.Length; o++ )
                            {
                                ArrayOfScriptForChosenCarAIs[(int)o].TurningAmount = ArrayOfCarAISettingsForTrack1[(int)0];
                                ArrayOfScriptForChosenCarAIs[(int)o].WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack1[(int)1];
                                ArrayOfScriptForChosenCarAIs[(int)o].WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack1[(int)1];
                                ArrayOfScriptForChosenCarAIs[(int)o].WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack1[(int)2];
                                ArrayOfScriptForChosenCarAIs[(int)o].WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack1[(int)2];
                                ArrayOfScriptForChosenCarAIs[(int)o].RigidbodyVelocityLimiterDefault = ArrayOfCarAISettingsForTrack1[(int)3] * floatArrayForward[(int)o];
                            }
                        }
                        else
                        {
                            if ( ChosenTrackNumber == 2 )
                            {
                                ScriptForCar.TurningAmount = ArrayOfCarSettingsForTrack2[(int)0];
                                ScriptForCar.WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack2[(int)1];
                                ScriptForCar.WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack2[(int)1];
                                ScriptForCar.WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack2[(int)2];
                                ScriptForCar.WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack2[(int)2];
                                ScriptForCar.RigidbodyVelocityLimiterDefault = ArrayOfCarSettingsForTrack2[(int)3];
                                for ( int f = 0; f < ArrayOfScriptForChosenCarAIs.Length; f++ )
                                {
                                    ArrayOfScriptForChosenCarAIs[(int)f].TurningAmount = ArrayOfCarAISettingsForTrack2[(int)0];
                                    ArrayOfScriptForChosenCarAIs[(int)f].WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack2[(int)1];
                                    ArrayOfScriptForChosenCarAIs[(int)f].WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack2[(int)1];
                                    ArrayOfScriptForChosenCarAIs[(int)f].WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack2[(int)2];
                                    ArrayOfScriptForChosenCarAIs[(int)f].WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack2[(int)2];
                                    ArrayOfScriptForChosenCarAIs[(int)f].RigidbodyVelocityLimiterDefault = ArrayOfCarAISettingsForTrack2[(int)3] * floatArrayForward[(int)f];
                                }
                            }
                            else
                            {
                                if ( ChosenTrackNumber == 3 )
                                {
                                    ScriptForCar.TurningAmount = ArrayOfCarSettingsForTrack3[(int)0];
                                    ScriptForCar.WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack3[(int)1];
                                    ScriptForCar.WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack3[(int)1];
                                    ScriptForCar.WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack3[(int)2];
                                    ScriptForCar.WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarSettingsForTrack3[(int)2];
                                    ScriptForCar.RigidbodyVelocityLimiterDefault = ArrayOfCarSettingsForTrack3[(int)3];
                                    for ( int r = 0; r < ArrayOfScriptForChosenCarAIs.Length; r++ )
                                    {
                                        ArrayOfScriptForChosenCarAIs[(int)r].TurningAmount = ArrayOfCarAISettingsForTrack3[(int)0];
                                        ArrayOfScriptForChosenCarAIs[(int)r].WheelColliderFLSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack3[(int)1];
                                        ArrayOfScriptForChosenCarAIs[(int)r].WheelColliderFRSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack3[(int)1];
                                        ArrayOfScriptForChosenCarAIs[(int)r].WheelColliderRLSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack3[(int)2];
                                        ArrayOfScriptForChosenCarAIs[(int)r].WheelColliderRRSidewaysFrictionStiffness = ArrayOfCarAISettingsForTrack3[(int)2];
                                        ArrayOfScriptForChosenCarAIs[(int)r].RigidbodyVelocityLimiterDefault = ArrayOfCarAISettingsForTrack3[(int)3] * floatArrayForward[(int)r];
                                    }
                                }
                            }
                        }
                    }
                    // Lap counters start at 1 as in Normal.
                    LapNumberForCar = 1;
                    ArrayOfLapNumbersForCarAIs = new System.Int32[(int)3];
                    ArrayOfLapNumbersForCarAIs[(int)0] = 1;
                    ArrayOfLapNumbersForCarAIs[(int)1] = 1;
                    ArrayOfLapNumbersForCarAIs[(int)2] = 1;
                    ArrayOfCarIsAheadCarAIs = new System.Boolean[(int)3];
                }
            }
        }
        // LastLap is the lap on which a valid crossing finishes the race.
        LastLap = NumberOfLaps;
        // One label per lap; only totals of 2, 3 and 4 have image sets to copy.
        ArrayOfLapNumberTextures = new UnityEngine.Texture[(int)NumberOfLaps];
        if ( NumberOfLaps == 2 )
        {
            ArrayOfLapNumberTextures[(int)0] = Lap1Slash2;
            ArrayOfLapNumberTextures[(int)1] = Lap2Slash2;
        }
        else
        {
            if ( NumberOfLaps == 3 )
            {
                ArrayOfLapNumberTextures[(int)0] = Lap1Slash3;
                ArrayOfLapNumberTextures[(int)1] = Lap2Slash3;
                ArrayOfLapNumberTextures[(int)2] = Lap3Slash3;
            }
            else
            {
                if ( NumberOfLaps == 4 )
                {
                    ArrayOfLapNumberTextures[(int)0] = Lap1Slash4;
                    ArrayOfLapNumberTextures[(int)1] = Lap2Slash4;
                    ArrayOfLapNumberTextures[(int)2] = Lap3Slash4;
                    ArrayOfLapNumberTextures[(int)3] = Lap4Slash4;
                }
            }
        }
        // Shows lap 1 of the total.
        GUITextureHolderLapNumberLabel.guiTexture.texture = ArrayOfLapNumberTextures[(int)0];
        // Race time columns start pointing at their digit 0 entries, which the first change in
        // UpdateRaceTimeDigits switches off.
        PreviousActiveMinutesGameObject = ( ListOfMinutes[(int)0] ).gameObject;
        PreviousActiveTensOfSecondsGameObject = ( ListOfTensOfSeconds[(int)0] ).gameObject;
        PreviousActiveOnesOfSecondsGameObject = ( ListOfOnesOfSeconds[(int)0] ).gameObject;
        PreviousActiveOneTenthOfSecondsGameObject = ( ListOfOneTenthOfSeconds[(int)0] ).gameObject;
        // Per-track boost tuning. The drain rate is 0.002 minus 0.00012 per BoostDuration level,
        // so level 5 gives 0.002 - 0.0006 = 0.0014. The starting bar and the coin value are both
        // 0.166666672, one sixth; only the coin visible duration differs, 45 on track 0 and 50 on
        // the others.
        if ( ChosenTrackNumber == 0 )
        {
            TouchInput.BoostBarAmount = 0.166666672f;
            TouchInput.HowFastBoostBarDecreaseWhenBoosted = 0.002f + (BoostDurationCurrentUpgradeInt * -0.00012f);
            TouchInput.TimeLimitToGiveExtraBoost = 40;
            CoinBoost.VisibleDurationTime = 45;
            CoinBoost.AddValueWhenCoinPicked = 0.166666672f;
        }
        else
        {
            if ( ChosenTrackNumber == 1 )
            {
                TouchInput.BoostBarAmount = 0.166666672f;
                TouchInput.HowFastBoostBarDecreaseWhenBoosted = 0.002f + (BoostDurationCurrentUpgradeInt * -0.00012f);
                TouchInput.TimeLimitToGiveExtraBoost = 40;
                CoinBoost.VisibleDurationTime = 50;
                CoinBoost.AddValueWhenCoinPicked = 0.166666672f;
            }
            else
            {
                if ( ChosenTrackNumber == 2 )
                {
                    TouchInput.BoostBarAmount = 0.166666672f;
                    TouchInput.HowFastBoostBarDecreaseWhenBoosted = 0.002f + (BoostDurationCurrentUpgradeInt * -0.00012f);
                    TouchInput.TimeLimitToGiveExtraBoost = 40;
                    CoinBoost.VisibleDurationTime = 50;
                    CoinBoost.AddValueWhenCoinPicked = 0.166666672f;
                }
                else
                {
                    if ( ChosenTrackNumber == 3 )
                    {
                        TouchInput.BoostBarAmount = 0.166666672f;
                        TouchInput.HowFastBoostBarDecreaseWhenBoosted = 0.002f + (BoostDurationCurrentUpgradeInt * -0.00012f);
                        TouchInput.TimeLimitToGiveExtraBoost = 40;
                        CoinBoost.VisibleDurationTime = 50;
                        CoinBoost.AddValueWhenCoinPicked = 0.166666672f;
                    }
                }
            }
        }
        // Runs after every branch because it needs ScriptForCar. Example: Acceleration level 4
        // gives 120 + 1 = 121 default torque, which is also the current torque, and 60.5 in
        // reverse.
        ScriptForCar.MotorTorqueDefault = 120 + (AccelerationCurrentUpgradeInt * 0.25f);
        ScriptForCar.MotorTorque = ScriptForCar.MotorTorqueDefault;
        ScriptForCar.MotorTorqueReverse = ScriptForCar.MotorTorqueDefault / 2;
    }
    
    /// <summary>
    /// Runs three stages per frame: the countdown while StartingLightsAreOn, then the racing work
    /// while the race is on, then the end-of-race sequence once RaceFinishedForPlayer is set. Each
    /// stage checks its own flags, so the frame on which the countdown ends already runs the racing
    /// stage.
    /// </summary>
    public virtual void Update()
    {
        if ( StartingLightsAreOn )
        {
            // Truncated level time picks the countdown step: 1.7 s falls in step 1, 4.2 s in step
            // 4.
            System.Int32 wholeSecondsSinceLevelLoad = (int) Time.timeSinceLevelLoad ;
            if ( wholeSecondsSinceLevelLoad == 1 )
            {
                // The activeInHierarchy check makes each step act once: the image is shown and its
                // sound played on the first frame of that second, and later frames find it already
                // active.
                if ( ! ListOfStartingLightNumbers[(int)0].gameObject.activeInHierarchy )
                {
                    ( ListOfStartingLightNumbers[(int)0] ).gameObject.SetActive(true);
                    // Sound effects play unless the SFX preference is 0; it defaults to on.
                    if ( PlayerPrefs.GetInt("SFX", 1) != 0 )
                    {
                        AudioSourceStartNumberSound.Play();
                    }
                }
            }
            else
            {
                if ( wholeSecondsSinceLevelLoad == 2 )
                {
                    if ( ! ListOfStartingLightNumbers[(int)1].gameObject.activeInHierarchy )
                    {
                        ( ListOfStartingLightNumbers[(int)0] ).gameObject.SetActive(false);
                        ( ListOfStartingLightNumbers[(int)1] ).gameObject.SetActive(true);
                        if ( PlayerPrefs.GetInt("SFX", 1) != 0 )
                        {
                            AudioSourceStartNumberSound.Play();
                        }
                    }
                }
                else
                {
                    if ( wholeSecondsSinceLevelLoad == 3 )
                    {
                        if ( ! ListOfStartingLightNumbers[(int)2].gameObject.activeInHierarchy )
                        {
                            ( ListOfStartingLightNumbers[(int)1] ).gameObject.SetActive(false);
                            ( ListOfStartingLightNumbers[(int)2] ).gameObject.SetActive(true);
                            if ( PlayerPrefs.GetInt("SFX", 1) != 0 )
                            {
                                AudioSourceStartNumberSound.Play();
                            }
                        }
                    }
                    else
                    {
                        if ( wholeSecondsSinceLevelLoad == 4 )
                        {
                            // Step 4 is split by StartingLightsAreOnDuration: from 4.0 to 4.5 s
                            // the last image shows with the go sound, and a later frame in the
                            // same second hides it and starts the race.
                            if ( Time.timeSinceLevelLoad >= 4 && Time.timeSinceLevelLoad <= StartingLightsAreOnDuration )
                            {
                                if ( ! ListOfStartingLightNumbers[(int)3].gameObject.activeInHierarchy )
                                {
                                    ( ListOfStartingLightNumbers[(int)2] ).gameObject.SetActive(false);
                                    ( ListOfStartingLightNumbers[(int)3] ).gameObject.SetActive(true);
                                    if ( PlayerPrefs.GetInt("SFX", 1) != 0 )
                                    {
                                        AudioSourceStartNumberGoSound.Play();
                                    }
                                }
                            }
                            else
                            {
                                ( ListOfStartingLightNumbers[(int)3] ).gameObject.SetActive(false);
                                // Ending the countdown and stamping its time in the same frame
                                // makes the race clock read zero at that instant.
                                StartingLightsAreOn = false;
                                StartTimeAfterLights = Time.timeSinceLevelLoad;
                            }
                        }
                    }
                }
            }
        }
        // Racing stage: skipped during the countdown and stopped for good at the finish, which
        // freezes the clock digits and standings at their last values.
        if ( ! ( StartingLightsAreOn ) && ! ( RaceFinishedForPlayer ) )
        {
            // Starts the music only when it is not already playing, so this normally happens once;
            // each start also launches a new fade coroutine.
            if ( (PlayerPrefs.GetInt("MusicOn", 1)) != 0 && ! ( AudiosSourceRaceBackgroundMusic.isPlaying ) )
            {
                AudiosSourceRaceBackgroundMusic.Play();
                StartCoroutine( FadeBackgroundMusicIn() );
            }
            // Race time is updated in every mode; mode-specific work follows.
            UpdateRaceTimeDigits() ;
            if ( RaceModeInt == 0 )
            {
                // Normal mode calls both calculators: CalculatePositionForCar fills
                // ArrayOfCarIsAheadCarAIs for the balancing loops below, then
                // CalculatePositionForCar2 recomputes all four standings and leaves its value in
                // PositionForCar.
                CalculatePositionForCar() ;
                CalculatePositionForCar2() ;
                // Balancing for AI cars the player is not ahead of: if their next waypoint index
                // differs from the player's by more than 2, their velocity limit drops to half the
                // default, otherwise it returns to the default. Example: AI at waypoint 30 and
                // player at 26 differ by 4, so that AI is held at 0.5x. The gap uses waypoint
                // indexes only, not laps.
                System.Int32 minWaypointIndexDifferenceToLagBehind = 2;
                System.Single slowFactor = 0.5f;
                for ( int a = 0; a < ArrayOfCarIsAheadCarAIs.Length; a++ )
                {
                    if ( ! ( ArrayOfCarIsAheadCarAIs[(int)a] ) )
                    {
                        if ( Mathf.Abs(ArrayOfScriptForChosenCarAIs[(int)a].NextWaypointIndex - CarScript.NextWaypointIndex) > minWaypointIndexDifferenceToLagBehind )
                        {
                            ArrayOfScriptForChosenCarAIs[(int)a].RigidbodyVelocityLimiter = ArrayOfScriptForChosenCarAIs[(int)a].RigidbodyVelocityLimiterDefault * slowFactor;
                        }
                        else
                        {
                            ArrayOfScriptForChosenCarAIs[(int)a].RigidbodyVelocityLimiter = ArrayOfScriptForChosenCarAIs[(int)a].RigidbodyVelocityLimiterDefault;
                        }
                    }
                }
                // Mirror case for AI cars behind the player: a gap of more than 2 waypoints raises
                // their limit to 1.5x and sets IsChasingPlayerCarFarBehind; within 2 they return
                // to the default and the flag clears.
                System.Int32 maxWaypointIndexDifferenceToFastChase = 2;
                System.Single fastFactor = default(System.Single);
                fastFactor = 1.5f;
                for ( int b = 0; b < ArrayOfCarIsAheadCarAIs.Length; b++ )
                {
                    if ( ArrayOfCarIsAheadCarAIs[b] )
                    {
                        if ( Mathf.Abs(ArrayOfScriptForChosenCarAIs[(int)b].NextWaypointIndex - CarScript.NextWaypointIndex) > maxWaypointIndexDifferenceToFastChase )
                        {
                            ArrayOfScriptForChosenCarAIs[(int)b].IsChasingPlayerCarFarBehind = true;
                            ArrayOfScriptForChosenCarAIs[(int)b].RigidbodyVelocityLimiter = ArrayOfScriptForChosenCarAIs[(int)b].RigidbodyVelocityLimiterDefault * fastFactor;
                        }
                        else
                        {
                            ArrayOfScriptForChosenCarAIs[(int)b].IsChasingPlayerCarFarBehind = false;
                            ArrayOfScriptForChosenCarAIs[(int)b].RigidbodyVelocityLimiter = ArrayOfScriptForChosenCarAIs[(int)b].RigidbodyVelocityLimiterDefault;
                        }
                    }
                }
            }
            else
            {
                // TimeTrial has no standings; it only refreshes the fastest lap readout.
                if ( RaceModeInt == 1 )
                {
                    UpdateFastestLapTimeDigits() ;
                }
                else
                {
                    // Elimination runs the countdown first, then the four-car standings that the
                    // next expiry will read.
                    if ( RaceModeInt == 2 )
                    {
                        UpdateEliminationTimerDigits() ;
                        CalculatePositionForCar2() ;
                    }
                }
            }
            // Corner warnings: each track lists the player's next waypoint indexes that come
            // before hard corners, with a direction texture for each. CarScript.NextWaypointIndex
            // is read through the type, so it is static state shared by every CarScript. Each
            // matching frame enables the sign, sets its texture and restamps the time.
            if ( ChosenTrackNumber == 0 )
            {
                // Track 0 warns at next waypoints 13, 26 and 40.
                if ( CarScript.NextWaypointIndex == 13 )
                {
                    GUITextureCornerWarningSign.enabled = true;
                    GUITextureCornerWarningSign.texture = CornerHardLeft;
                    WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                }
                else
                {
                    if ( CarScript.NextWaypointIndex == 26 )
                    {
                        GUITextureCornerWarningSign.enabled = true;
                        GUITextureCornerWarningSign.texture = CornerHardRight;
                        WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                    }
                    else
                    {
                        if ( CarScript.NextWaypointIndex == 40 )
                        {
                            GUITextureCornerWarningSign.enabled = true;
                            GUITextureCornerWarningSign.texture = CornerHardLeft;
                            WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                        }
                    }
                }
            }
            else
            {
                // Track 1 has nine warning points, from waypoint 1 to waypoint 93.
                if ( ChosenTrackNumber == 1 )
                {
                    if ( CarScript.NextWaypointIndex == 1 )
                    {
                        GUITextureCornerWarningSign.enabled = true;
                        GUITextureCornerWarningSign.texture = CornerHardLeft;
                        WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                    }
                    else
                    {
                        if ( CarScript.NextWaypointIndex == 7 )
                        {
                            GUITextureCornerWarningSign.enabled = true;
                            GUITextureCornerWarningSign.texture = CornerHardRight;
                            WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                        }
                        else
                        {
                            if ( CarScript.NextWaypointIndex == 13 )
                            {
                                GUITextureCornerWarningSign.enabled = true;
                                GUITextureCornerWarningSign.texture = CornerHardLeft;
                                WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                            }
                            else
                            {
                                if ( CarScript.NextWaypointIndex == 31 )
                                {
                                    GUITextureCornerWarningSign.enabled = true;
                                    GUITextureCornerWarningSign.texture = CornerHardLeft;
                                    WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                }
                                else
                                {
                                    if ( CarScript.NextWaypointIndex == 42 )
                                    {
                                        GUITextureCornerWarningSign.enabled = true;
                                        GUITextureCornerWarningSign.texture = CornerHardRight;
                                        WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                    }
                                    else
                                    {
                                        if ( CarScript.NextWaypointIndex == 55 )
                                        {
                                            GUITextureCornerWarningSign.enabled = true;
                                            GUITextureCornerWarningSign.texture = CornerHardLeft;
                                            WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                        }
                                        else
                                        {
                                            if ( CarScript.NextWaypointIndex == 76 )
                                            {
                                                GUITextureCornerWarningSign.enabled = true;
                                                GUITextureCornerWarningSign.texture = CornerHardRight;
                                                WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                            }
                                            else
                                            {
                                                if ( CarScript.NextWaypointIndex == 86 )
                                                {
                                                    GUITextureCornerWarningSign.enabled = true;
                                                    GUITextureCornerWarningSign.texture = CornerHardLeft;
                                                    WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                                }
                                                else
                                                {
                                                    if ( CarScript.NextWaypointIndex == 93 )
                                                    {
                                                        GUITextureCornerWarningSign.enabled = true;
                                                        GUITextureCornerWarningSign.texture = CornerHardLeft;
                                                        WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Track 2 has thirteen warning points, starting at waypoint 0 just after a lap
                    // begins.
                    if ( ChosenTrackNumber == 2 )
                    {
                        if ( CarScript.NextWaypointIndex == 0 )
                        {
                            GUITextureCornerWarningSign.enabled = true;
                            GUITextureCornerWarningSign.texture = CornerHardLeft;
                            WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                        }
                        else
                        {
                            if ( CarScript.NextWaypointIndex == 2 )
                            {
                                GUITextureCornerWarningSign.enabled = true;
                                GUITextureCornerWarningSign.texture = CornerHardRight;
                                WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                            }
                            else
                            {
                                if ( CarScript.NextWaypointIndex == 8 )
                                {
                                    GUITextureCornerWarningSign.enabled = true;
                                    GUITextureCornerWarningSign.texture = CornerHardLeft;
                                    WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                }
                                else
                                {
                                    if ( CarScript.NextWaypointIndex == 22 )
                                    {
                                        GUITextureCornerWarningSign.enabled = true;
                                        GUITextureCornerWarningSign.texture = CornerHardRight;
                                        WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                    }
                                    else
                                    {
                                        if ( CarScript.NextWaypointIndex == 27 )
                                        {
                                            GUITextureCornerWarningSign.enabled = true;
                                            GUITextureCornerWarningSign.texture = CornerHardLeft;
                                            WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                        }
                                        else
                                        {
                                            if ( CarScript.NextWaypointIndex == 33 )
                                            {
                                                GUITextureCornerWarningSign.enabled = true;
                                                GUITextureCornerWarningSign.texture = CornerHardLeft;
                                                WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                            }
                                            else
                                            {
                                                if ( CarScript.NextWaypointIndex == 36 )
                                                {
                                                    GUITextureCornerWarningSign.enabled = true;
                                                    GUITextureCornerWarningSign.texture = CornerHardRight;
                                                    WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                                }
                                                else
                                                {
                                                    if ( CarScript.NextWaypointIndex == 42 )
                                                    {
                                                        GUITextureCornerWarningSign.enabled = true;
                                                        GUITextureCornerWarningSign.texture = CornerHardLeft;
                                                        WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                                    }
                                                    else
                                                    {
                                                        if ( CarScript.NextWaypointIndex == 57 )
                                                        {
                                                            GUITextureCornerWarningSign.enabled = true;
                                                            GUITextureCornerWarningSign.texture = CornerHardLeft;
                                                            WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                                        }
                                                        else
                                                        {
                                                            if ( CarScript.NextWaypointIndex == 69 )
                                                            {
                                                                GUITextureCornerWarningSign.enabled = true;
                                                                GUITextureCornerWarningSign.texture = CornerHardRight;
                                                                WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                                            }
                                                            else
                                                            {
                                                                if ( CarScript.NextWaypointIndex == 75 )
                                                                {
                                                                    GUITextureCornerWarningSign.enabled = true;
                                                                    GUITextureCornerWarningSign.texture = CornerHardLeft;
                                                                    WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                                                }
                                                                else
                                                                {
                                                                    if ( CarScript.NextWaypointIndex == 86 )
                                                                    {
                                                                        GUITextureCornerWarningSign.enabled = true;
                                                                        GUITextureCornerWarningSign.texture = CornerHardLeft;
                                                                        WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                                                    }
                                                                    else
                                                                    {
                                                                        if ( CarScript.NextWaypointIndex == 91 )
                                                                        {
                                                                            GUITextureCornerWarningSign.enabled = true;
                                                                            GUITextureCornerWarningSign.texture = CornerHardRight;
                                                                            WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Track 3 has eleven warning points, from waypoint 7 to waypoint 136.
                        if ( ChosenTrackNumber == 3 )
                        {
                            if ( CarScript.NextWaypointIndex == 7 )
                            {
                                GUITextureCornerWarningSign.enabled = true;
                                GUITextureCornerWarningSign.texture = CornerHardRight;
                                WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                            }
                            else
                            {
                                if ( CarScript.NextWaypointIndex == 20 )
                                {
                                    GUITextureCornerWarningSign.enabled = true;
                                    GUITextureCornerWarningSign.texture = CornerHardLeft;
                                    WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                }
                                else
                                {
                                    if ( CarScript.NextWaypointIndex == 40 )
                                    {
                                        GUITextureCornerWarningSign.enabled = true;
                                        GUITextureCornerWarningSign.texture = CornerHardRight;
                                        WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                    }
                                    else
                                    {
                                        if ( CarScript.NextWaypointIndex == 44 )
                                        {
                                            GUITextureCornerWarningSign.enabled = true;
                                            GUITextureCornerWarningSign.texture = CornerHardRight;
                                            WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                        }
                                        else
                                        {
                                            if ( CarScript.NextWaypointIndex == 58 )
                                            {
                                                GUITextureCornerWarningSign.enabled = true;
                                                GUITextureCornerWarningSign.texture = CornerHardLeft;
                                                WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                            }
                                            else
                                            {
                                                if ( CarScript.NextWaypointIndex == 73 )
                                                {
                                                    GUITextureCornerWarningSign.enabled = true;
                                                    GUITextureCornerWarningSign.texture = CornerHardRight;
                                                    WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                                }
                                                else
                                                {
                                                    if ( CarScript.NextWaypointIndex == 85 )
                                                    {
                                                        GUITextureCornerWarningSign.enabled = true;
                                                        GUITextureCornerWarningSign.texture = CornerHardRight;
                                                        WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                                    }
                                                    else
                                                    {
                                                        if ( CarScript.NextWaypointIndex == 91 )
                                                        {
                                                            GUITextureCornerWarningSign.enabled = true;
                                                            GUITextureCornerWarningSign.texture = CornerHardRight;
                                                            WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                                        }
                                                        else
                                                        {
                                                            if ( CarScript.NextWaypointIndex == 97 )
                                                            {
                                                                GUITextureCornerWarningSign.enabled = true;
                                                                GUITextureCornerWarningSign.texture = CornerHardLeft;
                                                                WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                                            }
                                                            else
                                                            {
                                                                if ( CarScript.NextWaypointIndex == 129 )
                                                                {
                                                                    GUITextureCornerWarningSign.enabled = true;
                                                                    GUITextureCornerWarningSign.texture = CornerHardRight;
                                                                    WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                                                }
                                                                else
                                                                {
                                                                    if ( CarScript.NextWaypointIndex == 136 )
                                                                    {
                                                                        GUITextureCornerWarningSign.enabled = true;
                                                                        GUITextureCornerWarningSign.texture = CornerHardLeft;
                                                                        WarningSignShowingStartTime = Time.timeSinceLevelLoad;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Hides the sign once more than DurationForCornerWarningSign (3) seconds have passed
            // since the last matching frame; every frame spent at a matching waypoint restarts
            // that wait.
            if ( ! ( Time.timeSinceLevelLoad - WarningSignShowingStartTime <= DurationForCornerWarningSign ) )
            {
                GUITextureCornerWarningSign.enabled = false;
            }
        }
        // End-of-race stage; runs on every frame after the finish.
        if ( RaceFinishedForPlayer )
        {
            // Eases the global time scale toward 0.8, closing a deltaTime-sized fraction of the
            // remaining gap each frame; at 60 frames per second that is about 1.7 percent per
            // frame.
            Time.timeScale = Mathf.Lerp(Time.timeScale, 0.8f, Time.deltaTime);
            // One-time work. The coroutines wait in scaled time, so with the slowed time scale
            // their 4 and 2 second waits take a little longer in real time.
            if ( ! ( LoadResultsSceneCalled ) )
            {
                LoadResultsSceneCalled = true;
                StartCoroutine( LoadResultsScene() );
                StartCoroutine( LoadRaceOverTexture() );
                // Copies the result into the static fields that outlive the scene change.
                ResultsPosition = PositionForCar;
                ResultsRaceTime = RaceTimeForCar;
                // In TimeTrial the final lap was added to ListOfLapTimes by the same crossing that
                // finished the race, and the racing stage no longer runs, so the fastest lap
                // readout is refreshed here to include that lap.
                if ( RaceModeInt == 1 )
                {
                    UpdateFastestLapTimeDigits() ;
                }
            }
        }
    }
    
    /// <summary>
    /// Player-versus-AI comparison for Normal mode. For each AI car it sets
    /// ArrayOfCarIsAheadCarAIs[j] by comparing lap first, then next waypoint index, then distance
    /// to that waypoint. The standing is 4 minus the number of AI cars the player is ahead of.
    /// </summary>
    public virtual void CalculatePositionForCar()
    {
        for ( System.Int32 j = 0; j < ArrayOfChosenCarAIGameObjects.Count; j++ )
        {
            // Same lap: compare progress within the lap.
            if ( LapNumberForCar == ArrayOfLapNumbersForCarAIs[(int)j] )
            {
                if ( CarScript.NextWaypointIndex == ArrayOfScriptForChosenCarAIs[(int)j].NextWaypointIndex )
                {
                    // Same next waypoint: the car closer to it is ahead; equal distances count as
                    // the player not ahead.
                    if ( ScriptForCar.DistanceToTheNextWaypoint < ArrayOfScriptForChosenCarAIs[(int)j].DistanceToTheNextWaypoint )
                    {
                        ArrayOfCarIsAheadCarAIs[(int)j] = true;
                    }
                    else
                    {
                        ArrayOfCarIsAheadCarAIs[(int)j] = false;
                    }
                }
                else
                {
                    // Different waypoints: a higher next waypoint index means further along the
                    // lap.
                    if ( CarScript.NextWaypointIndex > ArrayOfScriptForChosenCarAIs[(int)j].NextWaypointIndex )
                    {
                        ArrayOfCarIsAheadCarAIs[(int)j] = true;
                    }
                    else
                    {
                        if ( CarScript.NextWaypointIndex < ArrayOfScriptForChosenCarAIs[(int)j].NextWaypointIndex )
                        {
                            ArrayOfCarIsAheadCarAIs[(int)j] = false;
                        }
                    }
                }
            }
            else
            {
                // Different laps decide outright, whatever the waypoints.
                if ( LapNumberForCar > ArrayOfLapNumbersForCarAIs[(int)j] )
                {
                    ArrayOfCarIsAheadCarAIs[(int)j] = true;
                }
                else
                {
                    if ( LapNumberForCar < ArrayOfLapNumbersForCarAIs[(int)j] )
                    {
                        ArrayOfCarIsAheadCarAIs[(int)j] = false;
                    }
                }
            }
        }
        // Example: flags {true, false, true} give 4 - 2 = 2nd place.
        PositionForCar = 4;
        for ( System.Int32 k = 0; k < ArrayOfCarIsAheadCarAIs.Length; k++ )
        {
            if ( ArrayOfCarIsAheadCarAIs[k] )
            {
                PositionForCar--;
            }
        }
        // The label texture is reassigned only when the standing changes.
        if ( PositionForCar != PreviousPositionForCar )
        {
            GUITextureHolderPositionLabel.guiTexture.texture = ArrayOfPositionTextures[(int)( PositionForCar - 1 )];
            PreviousPositionForCar = PositionForCar;
        }
    }
    
    /// <summary>
    /// Computes all four standings at once. Cars 0 to 2 are the AI slots and car 3 is the player,
    /// and each car is compared with the other three using the same lap, waypoint and distance
    /// order as CalculatePositionForCar. A car's standing is 4 minus the number of cars it is ahead
    /// of.
    /// </summary>
    public virtual void CalculatePositionForCar2()
    {
        System.Int32[] intArrayLapNumberOfEachCar = new System.Int32[(int)4];
        intArrayLapNumberOfEachCar[(int)0] = ArrayOfLapNumbersForCarAIs[(int)0];
        intArrayLapNumberOfEachCar[(int)1] = ArrayOfLapNumbersForCarAIs[(int)1];
        intArrayLapNumberOfEachCar[(int)2] = ArrayOfLapNumbersForCarAIs[(int)2];
        intArrayLapNumberOfEachCar[(int)3] = LapNumberForCar;
        System.Int32[] intArrayNextWaypointIndexOfEachCar = new System.Int32[(int)4];
        intArrayNextWaypointIndexOfEachCar[(int)0] = ArrayOfScriptForChosenCarAIs[(int)0].NextWaypointIndex;
        intArrayNextWaypointIndexOfEachCar[(int)1] = ArrayOfScriptForChosenCarAIs[(int)1].NextWaypointIndex;
        intArrayNextWaypointIndexOfEachCar[(int)2] = ArrayOfScriptForChosenCarAIs[(int)2].NextWaypointIndex;
        intArrayNextWaypointIndexOfEachCar[(int)3] = CarScript.NextWaypointIndex;
        // Distances are truncated to whole units, so two cars at the same waypoint whose distances
        // truncate to the same integer each count as not ahead of the other and can get the same
        // standing number.
        System.Int32[] intArrayDistanceToNextWaypointOfEachCar = new System.Int32[(int)4];
        intArrayDistanceToNextWaypointOfEachCar[(int)0] = (int) ArrayOfScriptForChosenCarAIs[(int)0].DistanceToTheNextWaypoint ;
        intArrayDistanceToNextWaypointOfEachCar[(int)1] = (int) ArrayOfScriptForChosenCarAIs[(int)1].DistanceToTheNextWaypoint ;
        intArrayDistanceToNextWaypointOfEachCar[(int)2] = (int) ArrayOfScriptForChosenCarAIs[(int)2].DistanceToTheNextWaypoint ;
        intArrayDistanceToNextWaypointOfEachCar[(int)3] = (int) ScriptForCar.DistanceToTheNextWaypoint ;
        // Each Vector3 serves as three flags: component j is 1 when car i is ahead of the j-th
        // other car, counting the other cars in index order with car i skipped. New vectors start
        // at zero.
        UnityEngine.Vector3[] vectorArrayIsAheadOfEachCar = new UnityEngine.Vector3[(int)4];
        System.Int32[] intArrayTotalNumberOfAheadsOfEachCar = new System.Int32[(int)4];
        System.Int32 j = default(System.Int32);
        for ( System.Int32 i = 0; i < 4; i++ )
        {
            // j restarts for each car and advances only for cars actually compared, so it runs
            // from 0 to 2.
            j = 0;
            for ( System.Int32 l = 0; l < 4; l++ )
            {
                if ( l == i )
                {
                    continue;
                }
                if ( intArrayLapNumberOfEachCar[(int)i] == intArrayLapNumberOfEachCar[(int)l] )
                {
                    if ( intArrayNextWaypointIndexOfEachCar[(int)i] == intArrayNextWaypointIndexOfEachCar[(int)l] )
                    {
                        if ( intArrayDistanceToNextWaypointOfEachCar[(int)i] < intArrayDistanceToNextWaypointOfEachCar[(int)l] )
                        {
                            vectorArrayIsAheadOfEachCar[(int)i][(int)j] = 1f ;
                        }
                        else
                        {
                            vectorArrayIsAheadOfEachCar[(int)i][(int)j] = 0f ;
                        }
                    }
                    else
                    {
                        if ( intArrayNextWaypointIndexOfEachCar[(int)i] > intArrayNextWaypointIndexOfEachCar[(int)l] )
                        {
                            vectorArrayIsAheadOfEachCar[(int)i][(int)j] = 1f ;
                        }
                        else
                        {
                            if ( intArrayNextWaypointIndexOfEachCar[(int)i] < intArrayNextWaypointIndexOfEachCar[(int)l] )
                            {
                                vectorArrayIsAheadOfEachCar[(int)i][(int)j] = 0f ;
                            }
                        }
                    }
                }
                else
                {
                    if ( intArrayLapNumberOfEachCar[(int)i] > intArrayLapNumberOfEachCar[(int)l] )
                    {
                        vectorArrayIsAheadOfEachCar[(int)i][(int)j] = 1f ;
                    }
                    else
                    {
                        if ( intArrayLapNumberOfEachCar[(int)i] < intArrayLapNumberOfEachCar[(int)l] )
                        {
                            vectorArrayIsAheadOfEachCar[(int)i][(int)j] = 0f ;
                        }
                    }
                }
                j++;
            }
            // Example: player (car 3) on lap 2 at waypoint 10; AI 0 on lap 2 at waypoint 12; AI 1
            // on lap 1; AI 2 on lap 2 at waypoint 10 but 7.9 units from it against the player's
            // 5.2. The player is ahead of AI 1 and AI 2 only, so 4 - 2 = 2nd.
            intArrayTotalNumberOfAheadsOfEachCar[(int)i] = 4;
            for ( System.Int32 k = 0; k < 3; k++ )
            {
                if ( vectorArrayIsAheadOfEachCar[(int)i][(int)k] == 1 )
                {
                    intArrayTotalNumberOfAheadsOfEachCar[(int)i] = intArrayTotalNumberOfAheadsOfEachCar[(int)i] - 1;
                }
            }
        }
        // AI standings are kept for UpdateEliminationTimerDigits; the player's goes to
        // PositionForCar and the label.
        PositionForCarAIAtIndex0 = intArrayTotalNumberOfAheadsOfEachCar[(int)0];
        PositionForCarAIAtIndex1 = intArrayTotalNumberOfAheadsOfEachCar[(int)1];
        PositionForCarAIAtIndex2 = intArrayTotalNumberOfAheadsOfEachCar[(int)2];
        PositionForCar = intArrayTotalNumberOfAheadsOfEachCar[(int)3];
        if ( PositionForCar != PreviousPositionForCar )
        {
            GUITextureHolderPositionLabel.guiTexture.texture = ArrayOfPositionTextures[(int)( PositionForCar - 1 )];
            PreviousPositionForCar = PositionForCar;
        }
    }
    
    /// <summary>
    /// Recomputes the race time and shows it as minutes, seconds and tenths by swapping which digit
    /// object is lit in each column.
    /// </summary>
    public virtual void UpdateRaceTimeDigits()
    {
        RaceTimeForCar = Time.timeSinceLevelLoad - StartTimeAfterLights;
        // Example: 83.47 s gives Minutes 1, Seconds 23, TensOfSeconds 2 and OnesOfSeconds 3.
        Minutes = (int) ( RaceTimeForCar / 60 ) ;
        Seconds = (int) ( RaceTimeForCar % 60 ) ;
        TensOfSeconds = ( Seconds / 10 ) ;
        OnesOfSeconds = ( Seconds % 10 ) ;
        // Tenths come from the total time: (int)(834.7) = 834 and 834 % 10 = 4, so 83.47 s reads
        // 1:23:4.
        OneTenthOfSeconds = ( int )( RaceTimeForCar * 10 );
        OneTenthOfSeconds %= 10;
        // Each column is toggled only when its value changes: the old object goes off, the new
        // digit's object comes on and is remembered. Minutes is used directly as an index, so
        // ListOfMinutes needs an entry for every minute the race can reach.
        if ( Minutes != PreviousMinutes )
        {
            PreviousActiveMinutesGameObject.SetActive(false);
            ( ListOfMinutes[(int)Minutes] ).gameObject.SetActive(true);
            PreviousActiveMinutesGameObject = ( ListOfMinutes[(int)Minutes] ).gameObject;
            PreviousMinutes = Minutes;
        }
        if ( TensOfSeconds != PreviousTensOfSeconds )
        {
            PreviousActiveTensOfSecondsGameObject.SetActive(false);
            ( ListOfTensOfSeconds[(int)TensOfSeconds] ).gameObject.SetActive(true);
            PreviousActiveTensOfSecondsGameObject = ( ListOfTensOfSeconds[(int)TensOfSeconds] ).gameObject;
            PreviousTensOfSeconds = TensOfSeconds;
        }
        if ( OnesOfSeconds != PreviousOnesOfSeconds )
        {
            PreviousActiveOnesOfSecondsGameObject.SetActive(false);
            ( ListOfOnesOfSeconds[(int)OnesOfSeconds] ).gameObject.SetActive(true);
            PreviousActiveOnesOfSecondsGameObject = ( ListOfOnesOfSeconds[(int)OnesOfSeconds] ).gameObject;
            PreviousOnesOfSeconds = OnesOfSeconds;
        }
        if ( OneTenthOfSeconds != PreviousOneTenthOfSeconds )
        {
            PreviousActiveOneTenthOfSecondsGameObject.SetActive(false);
            ( ListOfOneTenthOfSeconds[(int)OneTenthOfSeconds] ).gameObject.SetActive(true);
            PreviousActiveOneTenthOfSecondsGameObject = ( ListOfOneTenthOfSeconds[(int)OneTenthOfSeconds] ).gameObject;
            PreviousOneTenthOfSeconds = OneTenthOfSeconds;
        }
    }
    
    /// <summary>
    /// Shows the shortest recorded lap with the same digit swapping as the race time, but only when
    /// that shortest lap changes.
    /// </summary>
    public virtual void UpdateFastestLapTimeDigits()
    {
        if ( LapTimeManagerScript.ListOfLapTimes.Count == 0 )
        {
            FastestLapTime = 0f;
        }
        else
        {
            // Min from System.Linq over the single lap durations.
            FastestLapTime = LapTimeManagerScript.ListOfLapTimes.Min() ;
        }
        // An unchanged fastest lap needs no redraw; with no laps recorded FastestLapTime is 0, so
        // nothing is drawn while PreviousFastestLapTime is also still 0.
        if ( PreviousFastestLapTime == FastestLapTime )
        {
            return  ;
        }
        PreviousFastestLapTime = FastestLapTime;
        // Example: a 58.7 s lap gives minutes 0, tens 5, ones 8 and tenths (int)587 % 10 = 7, read
        // as 0:58:7.
        FMinutes = (int) ( FastestLapTime / 60 ) ;
        FSeconds = (int) ( FastestLapTime % 60 ) ;
        FTensOfSeconds = ( FSeconds / 10 ) ;
        FOnesOfSeconds = ( FSeconds % 10 ) ;
        FOneTenthOfSeconds = ( int )( FastestLapTime * 10 );
        FOneTenthOfSeconds %= 10;
        if ( FMinutes != FPreviousMinutes )
        {
            FPreviousActiveMinutesGameObject.SetActive(false);
            ( ListOfFMinutes[(int)FMinutes] ).gameObject.SetActive(true);
            FPreviousActiveMinutesGameObject = ( ListOfFMinutes[(int)FMinutes] ).gameObject;
            FPreviousMinutes = FMinutes;
        }
        if ( FTensOfSeconds != FPreviousTensOfSeconds )
        {
            FPreviousActiveTensOfSecondsGameObject.SetActive(false);
            ( ListOfFTensOfSeconds[(int)FTensOfSeconds] ).gameObject.SetActive(true);
            FPreviousActiveTensOfSecondsGameObject = ( ListOfFTensOfSeconds[(int)FTensOfSeconds] ).gameObject;
            FPreviousTensOfSeconds = FTensOfSeconds;
        }
        if ( FOnesOfSeconds != FPreviousOnesOfSeconds )
        {
            FPreviousActiveOnesOfSecondsGameObject.SetActive(false);
            ( ListOfFOnesOfSeconds[(int)FOnesOfSeconds] ).gameObject.SetActive(true);
            FPreviousActiveOnesOfSecondsGameObject = ( ListOfFOnesOfSeconds[(int)FOnesOfSeconds] ).gameObject;
            FPreviousOnesOfSeconds = FOnesOfSeconds;
        }
        if ( FOneTenthOfSeconds != FPreviousOneTenthOfSeconds )
        {
            FPreviousActiveOneTenthOfSecondsGameObject.SetActive(false);
            ( ListOfFOneTenthOfSeconds[(int)FOneTenthOfSeconds] ).gameObject.SetActive(true);
            FPreviousActiveOneTenthOfSecondsGameObject = ( ListOfFOneTenthOfSeconds[(int)FOneTenthOfSeconds] ).gameObject;
            FPreviousOneTenthOfSeconds = FOneTenthOfSeconds;
        }
    }
    
    /// <summary>
    /// Runs the elimination countdown each racing frame in Elimination mode. Each time it runs out,
    /// the last-place AI car is removed, or the race ends if the player is last; the remaining time
    /// is then drawn.
    /// </summary>
    public virtual void UpdateEliminationTimerDigits()
    {
        // Counts down by each frame's Time.deltaTime, which is scaled by Time.timeScale.
        EliminationCurrentTime -= Time.deltaTime;
        if ( EliminationCurrentTime < 0 )
        {
            // The countdown restarts at 45 before anything else, so the next round is already
            // running when a car is removed.
            EliminationCurrentTime = EliminationMaxTime;
            List<System.Int32> List = new List<System.Int32>();
            List.Add( PositionForCarAIAtIndex0 );
            List.Add( PositionForCarAIAtIndex1 );
            List.Add( PositionForCarAIAtIndex2 );
            List.Add( PositionForCar );
            // The last place among cars still running is 4 - NumberOfCarsEliminated: 4 on the
            // first expiry, 3 on the second, 2 on the third. List index 3 is the player and 0 to 2
            // are the AI slots, in the order CalculatePositionForCar2 produced them.
            System.Int32 IndexOfLastCar = List.IndexOf( 4 - NumberOfCarsEliminated );
            // Player in that last place: the race ends, and the early return skips both the
            // elimination count and this frame's digit update.
            if ( IndexOfLastCar == 3 )
            {
                RaceFinishedForPlayer = true;
                return ;
            }
            else
            {
                if ( IndexOfLastCar != 3 )
                {
                    // The AI is marked Eliminated, stopped by zeroing both its linear and angular
                    // velocity, and moved to the fixed point (10, 2, 10).
                    ArrayOfScriptForChosenCarAIs[IndexOfLastCar].Eliminated = true;
                    ( ArrayOfChosenCarAIGameObjects[IndexOfLastCar].transform ).rigidbody.velocity = UnityEngine.Vector3.zero;
                    ( ArrayOfChosenCarAIGameObjects[IndexOfLastCar].transform ).rigidbody.angularVelocity = UnityEngine.Vector3.zero;
                    ArrayOfChosenCarAIGameObjects[IndexOfLastCar].transform.position = new UnityEngine.Vector3(10, 2, 10);
                }
            }
            // Counted only for AI eliminations, moving the target standing one place up for the
            // next round.
            NumberOfCarsEliminated++;
        }
        // Same digit breakdown as the race time; for example 12.34 s left reads 0:12:3.
        EMinutes = (int) ( EliminationCurrentTime / 60 ) ;
        ESeconds = (int) ( EliminationCurrentTime % 60 ) ;
        ETensOfSeconds = ( ESeconds / 10 ) ;
        EOnesOfSeconds = ( ESeconds % 10 ) ;
        EOneTenthOfSeconds = ( int )( EliminationCurrentTime * 10 );
        EOneTenthOfSeconds %= 10;
        if ( EMinutes != EPreviousMinutes )
        {
            EPreviousActiveMinutesGameObject.SetActive(false);
            ( ListOfEMinutes[(int)EMinutes] ).gameObject.SetActive(true);
            EPreviousActiveMinutesGameObject = ( ListOfEMinutes[(int)EMinutes] ).gameObject;
            EPreviousMinutes = EMinutes;
        }
        if ( ETensOfSeconds != EPreviousTensOfSeconds )
        {
            EPreviousActiveTensOfSecondsGameObject.SetActive(false);
            ( ListOfETensOfSeconds[(int)ETensOfSeconds] ).gameObject.SetActive(true);
            EPreviousActiveTensOfSecondsGameObject = ( ListOfETensOfSeconds[(int)ETensOfSeconds] ).gameObject;
            EPreviousTensOfSeconds = ETensOfSeconds;
        }
        if ( EOnesOfSeconds != EPreviousOnesOfSeconds )
        {
            EPreviousActiveOnesOfSecondsGameObject.SetActive(false);
            ( ListOfEOnesOfSeconds[(int)EOnesOfSeconds] ).gameObject.SetActive(true);
            EPreviousActiveOnesOfSecondsGameObject = ( ListOfEOnesOfSeconds[(int)EOnesOfSeconds] ).gameObject;
            EPreviousOnesOfSeconds = EOnesOfSeconds;
        }
        if ( EOneTenthOfSeconds != EPreviousOneTenthOfSeconds )
        {
            EPreviousActiveOneTenthOfSecondsGameObject.SetActive(false);
            ( ListOfEOneTenthOfSeconds[(int)EOneTenthOfSeconds] ).gameObject.SetActive(true);
            EPreviousActiveOneTenthOfSecondsGameObject = ( ListOfEOneTenthOfSeconds[(int)EOneTenthOfSeconds] ).gameObject;
            EPreviousOneTenthOfSeconds = EOneTenthOfSeconds;
        }
    }
    
    /// <summary>
    /// Raises the music volume from 0 by 0.001 per frame until it reaches 0.15, which takes about
    /// 150 frames.
    /// </summary>
    public virtual IEnumerator FadeBackgroundMusicIn()
    {
        System.Single maxVolume = default(System.Single);
        maxVolume = 0.15f;
        System.Single fadeSpeed = default(System.Single);
        fadeSpeed = 0.001f;
        System.Single i = default(System.Single);
        i = 0;
        while ( AudiosSourceRaceBackgroundMusic.volume < maxVolume )
        {
            AudiosSourceRaceBackgroundMusic.volume = i;
            // Yielding null waits one frame, so the volume steps once per frame; the volume is set
            // before the increment, so each frame shows the previous frame's value of i.
            yield return null; 
            i += fadeSpeed;
        }
    }
    
    /// <summary>
    /// Waits WaitThisAmountOfSecondsToLoadResultsAfterRaceFinished (4) seconds of scaled time,
    /// shows the interstitial requested in Awake, then loads the Results scene by name.
    /// </summary>
    public virtual IEnumerator LoadResultsScene()
    {
        yield return new WaitForSeconds( WaitThisAmountOfSecondsToLoadResultsAfterRaceFinished ); 
        AdMobAndroid.displayInterstital() ;
        Application.LoadLevel("Results");
    }
    
    /// <summary>
    /// Shows the race over banner two seconds of scaled time after the finish, before the Results
    /// scene loads at four.
    /// </summary>
    public virtual IEnumerator LoadRaceOverTexture()
    {
        yield return new WaitForSeconds( 2 ); 
        GUITextureRaceOver.guiTexture.enabled = true;
    }
    
    /// <summary>
    /// Unity calls this when a collider enters this object's trigger, which serves as the lap line.
    /// Colliders tagged Player advance the player's lap and record lap times; colliders tagged
    /// CarAI advance that AI car's lap counter. A lap counts only when both of that car's
    /// intermediate flags are set, so crossing the line without passing both checkpoints scores
    /// nothing.
    /// </summary>
    public virtual void OnTriggerEnter( UnityEngine.Collider other )
    {
        // After the player finishes, no crossing is counted, including AI crossings.
        if ( ! ( RaceFinishedForPlayer ) )
        {
            if ( other.tag == "Player" )
            {
                // A counter at 0 means no lap has begun yet: the first crossing only starts lap 1
                // and records no time. Awake sets the counter to 1 in Normal and Elimination, so
                // this case applies when it was not set there.
                if ( LapNumberForCar == 0 )
                {
                    LapNumberForCar = 1;
                    GUITextureHolderLapNumberLabel.guiTexture.texture = ArrayOfLapNumberTextures[(int)( LapNumberForCar - 1 )];
                }
                else
                {
                    System.Single sumOfLapTimes = default(System.Single);
                    // A completed lap that is not the last: record its duration, advance the lap
                    // and clear the checkpoints.
                    if ( Intermediate1IsPassedForPlayer && Intermediate2IsPassedForPlayer && LapNumberForCar != 0 && LapNumberForCar != LastLap )
                    {
                        // The first lap's duration is the race time itself. Later laps subtract
                        // the recorded laps: with entries {62.3} and a crossing at 121.0, the new
                        // entry is 58.7.
                        if ( LapNumberForCar == 1 )
                        {
                            LapTimeManagerScript.ListOfLapTimes.Add( RaceTimeForCar );
                        }
                        else
                        {
                            sumOfLapTimes = RaceTimeForCar;
                            foreach ( System.Single lapTime in LapTimeManagerScript.ListOfLapTimes )
                            {
                                sumOfLapTimes -= lapTime;
                            }
                            LapTimeManagerScript.ListOfLapTimes.Add( sumOfLapTimes );
                        }
                        // The lap label is updated after the increment; LapNumberForCar is at most
                        // LastLap here, so the index stays inside ArrayOfLapNumberTextures.
                        LapNumberForCar++;
                        Intermediate1IsPassedForPlayer = false;
                        Intermediate2IsPassedForPlayer = false;
                        GUITextureHolderLapNumberLabel.guiTexture.texture = ArrayOfLapNumberTextures[(int)( LapNumberForCar - 1 )];
                    }
                    else
                    {
                        // Final lap: record it the same way and mark the race finished. The lap
                        // label is left alone, since LastLap + 1 has no image, and the checkpoint
                        // flags are not cleared because the RaceFinishedForPlayer guard stops all
                        // later crossings.
                        if ( Intermediate1IsPassedForPlayer && Intermediate2IsPassedForPlayer && LapNumberForCar != 0 && LapNumberForCar == LastLap )
                        {
                            sumOfLapTimes = RaceTimeForCar;
                            foreach ( System.Single lapTime in LapTimeManagerScript.ListOfLapTimes )
                            {
                                sumOfLapTimes -= lapTime;
                            }
                            LapTimeManagerScript.ListOfLapTimes.Add( sumOfLapTimes );
                            LapNumberForCar++;
                            RaceFinishedForPlayer = true;
                        }
                    }
                }
            }
            else
            {
                // AI crossing: the collider's CarAIScript supplies the slot index assigned in
                // Awake.
                if ( other.tag == "CarAI" )
                {
                    CarAIScript tempScriptCarAIScript = (CarAIScript)( other.GetComponent( typeof(CarAIScript) ) );
                    System.Int32 index = tempScriptCarAIScript.IndexValueGivenAtStart;
                    if ( ArrayOfLapNumbersForCarAIs[(int)index] == 0 )
                    {
                        ArrayOfLapNumbersForCarAIs[(int)index] = 1;
                    }
                    else
                    {
                        // Same rules as the player's counter, without times; the AI car's own
                        // checkpoint flags are cleared after each lap that is not its last.
                        if ( tempScriptCarAIScript.Intermediate1IsPassedForCarAI && tempScriptCarAIScript.Intermediate2IsPassedForCarAI && ArrayOfLapNumbersForCarAIs[(int)index] != 0 && ArrayOfLapNumbersForCarAIs[(int)index] != LastLap )
                        {
                            ArrayOfLapNumbersForCarAIs[(int)index] = ArrayOfLapNumbersForCarAIs[(int)index] + 1;
                            tempScriptCarAIScript.Intermediate1IsPassedForCarAI = false;
                            tempScriptCarAIScript.Intermediate2IsPassedForCarAI = false;
                        }
                        else
                        {
                            // The final lap moves the AI counter to LastLap + 1, ranking that car
                            // ahead of any car still on LastLap in both position calculations.
                            if ( tempScriptCarAIScript.Intermediate1IsPassedForCarAI && tempScriptCarAIScript.Intermediate2IsPassedForCarAI && ArrayOfLapNumbersForCarAIs[(int)index] != 0 && ArrayOfLapNumbersForCarAIs[(int)index] == LastLap )
                            {
                                ArrayOfLapNumbersForCarAIs[(int)index] = ArrayOfLapNumbersForCarAIs[(int)index] + 1;
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Shuffles the array in place with the Fisher-Yates method: walking from the last index down
    /// to 1, each slot swaps with a random slot at or below it.
    /// </summary>
    public virtual void RandomizeBuiltinIntArray( System.Int32[] arr )
    {
        for ( System.Int32 i = arr.Length - 1; i > 0; i-- )
        {
            System.Int32 n = default(System.Int32);
            // Random.Range with int arguments excludes the maximum, so i + 1 lets n equal i and an
            // element may stay put. Example for length 3: i = 2 picks from 0 to 2, then i = 1
            // picks from 0 to 1.
            n = Random.Range(0, i + 1);
            System.Int32 temp = default(System.Int32);
            temp = arr[(int)i];
            arr[(int)i] = arr[(int)n];
            arr[(int)n] = temp;
        }
    }
    
    /// <summary>
    /// Same in-place shuffle for float arrays; Awake uses it for the AI speed factors.
    /// </summary>
    public virtual void RandomizeBuiltinFloatArray( System.Single[] arr )
    {
        for ( System.Int32 i = arr.Length - 1; i > 0; i-- )
        {
            System.Int32 n = default(System.Int32);
            n = Random.Range(0, i + 1);
            System.Single temp = default(System.Single);
            temp = arr[(int)i];
            arr[(int)i] = arr[(int)n];
            arr[(int)n] = temp;
        }
    }
    
    /// <summary>
    /// Scales the width and height of every HUD GUITexture's pixel inset by screen width over 800,
    /// so art laid out for an 800 pixel wide screen keeps its share of the width. Inset x and y
    /// offsets are not changed. Each call multiplies again, so it runs once, from Awake.
    /// </summary>
    public virtual void ScaleGUITextures()
    {
        System.Single asAndroidTabletWidthBase = default(System.Single);
        asAndroidTabletWidthBase = 800.0f ;
        System.Single ratio = default(System.Single);
        // Float division because the divisor is a float: a 1280 pixel wide screen gives 1.6,
        // turning a 64 by 32 inset into 102.4 by 51.2.
        ratio = Screen.width / asAndroidTabletWidthBase;
        foreach ( UnityEngine.GUITexture GUITexture in ListOfStartingLightNumbers )
        {
            System.Single width = default(System.Single);
            // Rect is a struct, so each change is made on a copy and assigned back to pixelInset.
            width = ( GUITexture.pixelInset.width ) * (ratio);
            UnityEngine.Rect temp = default(UnityEngine.Rect);
            temp = (GUITexture.pixelInset);
            temp.width = width;
            GUITexture.pixelInset = temp;
            System.Single height = default(System.Single);
            height = ( GUITexture.pixelInset.height ) * (ratio);
            UnityEngine.Rect temp2 = default(UnityEngine.Rect);
            temp2 = (GUITexture.pixelInset);
            temp2.height = height;
            GUITexture.pixelInset = temp2;
        }
        // Single textures follow: the lap and position labels, the corner sign, the three mode
        // labels and the race over banner, each with the same copy, change and assign steps.
        System.Single Width = default(System.Single);
        Width = ( GUITextureHolderLapNumberLabel.pixelInset.width ) * (ratio);
        UnityEngine.Rect Temp = default(UnityEngine.Rect);
        Temp = (GUITextureHolderLapNumberLabel.pixelInset);
        Temp.width = Width;
        GUITextureHolderLapNumberLabel.pixelInset = Temp;
        System.Single Height = default(System.Single);
        Height = ( GUITextureHolderLapNumberLabel.pixelInset.height ) * (ratio);
        UnityEngine.Rect Temp2 = default(UnityEngine.Rect);
        Temp2 = (GUITextureHolderLapNumberLabel.pixelInset);
        Temp2.height = Height;
        GUITextureHolderLapNumberLabel.pixelInset = Temp2;
        System.Single Width2 = default(System.Single);
        Width2 = ( GUITextureHolderPositionLabel.pixelInset.width ) * (ratio);
        UnityEngine.Rect Temp3 = default(UnityEngine.Rect);
        Temp3 = (GUITextureHolderPositionLabel.pixelInset);
        Temp3.width = Width2;
        GUITextureHolderPositionLabel.pixelInset = Temp3;
        System.Single Height2 = default(System.Single);
        Height2 = ( GUITextureHolderPositionLabel.pixelInset.height ) * (ratio);
        UnityEngine.Rect Temp4 = default(UnityEngine.Rect);
        Temp4 = (GUITextureHolderPositionLabel.pixelInset);
        Temp4.height = Height2;
        GUITextureHolderPositionLabel.pixelInset = Temp4;
        System.Single Width3 = default(System.Single);
        Width3 = ( GUITextureCornerWarningSign.pixelInset.width ) * (ratio);
        UnityEngine.Rect Temp5 = default(UnityEngine.Rect);
        Temp5 = (GUITextureCornerWarningSign.pixelInset);
        Temp5.width = Width3;
        GUITextureCornerWarningSign.pixelInset = Temp5;
        System.Single Height3 = default(System.Single);
        Height3 = ( GUITextureCornerWarningSign.pixelInset.height ) * (ratio);
        UnityEngine.Rect Temp6 = default(UnityEngine.Rect);
        Temp6 = (GUITextureCornerWarningSign.pixelInset);
        Temp6.height = Height3;
        GUITextureCornerWarningSign.pixelInset = Temp6;
        System.Single Width4 = default(System.Single);
        Width4 = ( GUITextureHolderRaceTimeLabel.pixelInset.width ) * (ratio);
        UnityEngine.Rect Temp7 = default(UnityEngine.Rect);
        Temp7 = (GUITextureHolderRaceTimeLabel.pixelInset);
        Temp7.width = Width4;
        GUITextureHolderRaceTimeLabel.pixelInset = Temp7;
        System.Single Height4 = default(System.Single);
        Height4 = ( GUITextureHolderRaceTimeLabel.pixelInset.height ) * (ratio);
        UnityEngine.Rect Temp8 = default(UnityEngine.Rect);
        Temp8 = (GUITextureHolderRaceTimeLabel.pixelInset);
        Temp8.height = Height4;
        GUITextureHolderRaceTimeLabel.pixelInset = Temp8;
        System.Single Width5 = default(System.Single);
        Width5 = ( GUITextureFHolderFastestLapTimeLabel.pixelInset.width ) * (ratio);
        UnityEngine.Rect Temp9 = default(UnityEngine.Rect);
        Temp9 = (GUITextureFHolderFastestLapTimeLabel.pixelInset);
        Temp9.width = Width5;
        GUITextureFHolderFastestLapTimeLabel.pixelInset = Temp9;
        System.Single Height5 = default(System.Single);
        Height5 = ( GUITextureFHolderFastestLapTimeLabel.pixelInset.height ) * (ratio);
        UnityEngine.Rect Temp10 = default(UnityEngine.Rect);
        Temp10 = (GUITextureFHolderFastestLapTimeLabel.pixelInset);
        Temp10.height = Height5;
        GUITextureFHolderFastestLapTimeLabel.pixelInset = Temp10;
        System.Single Width6 = default(System.Single);
        Width6 = ( GUITextureEHolderEliminationTimerLabel.pixelInset.width ) * (ratio);
        UnityEngine.Rect Temp11 = default(UnityEngine.Rect);
        Temp11 = (GUITextureEHolderEliminationTimerLabel.pixelInset);
        Temp11.width = Width6;
        GUITextureEHolderEliminationTimerLabel.pixelInset = Temp11;
        System.Single Height6 = default(System.Single);
        Height6 = ( GUITextureEHolderEliminationTimerLabel.pixelInset.height ) * (ratio);
        UnityEngine.Rect Temp12 = default(UnityEngine.Rect);
        Temp12 = (GUITextureEHolderEliminationTimerLabel.pixelInset);
        Temp12.height = Height6;
        GUITextureEHolderEliminationTimerLabel.pixelInset = Temp12;
        System.Single WidthRaceOver = default(System.Single);
        WidthRaceOver = ( GUITextureRaceOver.pixelInset.width ) * (ratio);
        UnityEngine.Rect TempRaceOver = default(UnityEngine.Rect);
        TempRaceOver = (GUITextureRaceOver.pixelInset);
        TempRaceOver.width = WidthRaceOver;
        GUITextureRaceOver.pixelInset = TempRaceOver;
        System.Single HeightRaceOver = default(System.Single);
        HeightRaceOver = ( GUITextureRaceOver.pixelInset.height ) * (ratio);
        UnityEngine.Rect TempRaceOver2 = default(UnityEngine.Rect);
        TempRaceOver2 = (GUITextureRaceOver.pixelInset);
        TempRaceOver2.height = HeightRaceOver;
        GUITextureRaceOver.pixelInset = TempRaceOver2;
        // Digit and colon textures of the race time group; every digit entry is scaled, lit or
        // not, so a digit swapped in later already has the right size.
        foreach ( UnityEngine.GUITexture GUITexture in ListOfMinutes )
        {
            System.Single Width7 = default(System.Single);
            Width7 = ( GUITexture.pixelInset.width ) * (ratio);
            UnityEngine.Rect Temp13 = default(UnityEngine.Rect);
            Temp13 = (GUITexture.pixelInset);
            Temp13.width = Width7;
            GUITexture.pixelInset = Temp13;
            System.Single Height7 = default(System.Single);
            Height7 = ( GUITexture.pixelInset.height ) * (ratio);
            UnityEngine.Rect Temp14 = default(UnityEngine.Rect);
            Temp14 = (GUITexture.pixelInset);
            Temp14.height = Height7;
            GUITexture.pixelInset = Temp14;
        }
        System.Single Width8 = default(System.Single);
        Width8 = ( GUITextureHolderDoublePointFirst.pixelInset.width ) * (ratio);
        UnityEngine.Rect Temp15 = default(UnityEngine.Rect);
        Temp15 = (GUITextureHolderDoublePointFirst.pixelInset);
        Temp15.width = Width8;
        GUITextureHolderDoublePointFirst.pixelInset = Temp15;
        System.Single Height8 = default(System.Single);
        Height8 = ( GUITextureHolderDoublePointFirst.pixelInset.height ) * (ratio);
        UnityEngine.Rect Temp16 = default(UnityEngine.Rect);
        Temp16 = (GUITextureHolderDoublePointFirst.pixelInset);
        Temp16.height = Height8;
        GUITextureHolderDoublePointFirst.pixelInset = Temp16;
        foreach ( UnityEngine.GUITexture GUITexture in ListOfTensOfSeconds )
        {
            System.Single Width9 = default(System.Single);
            Width9 = ( GUITexture.pixelInset.width ) * (ratio);
            UnityEngine.Rect Temp17 = default(UnityEngine.Rect);
            Temp17 = (GUITexture.pixelInset);
            Temp17.width = Width9;
            GUITexture.pixelInset = Temp17;
            System.Single Height9 = default(System.Single);
            Height9 = ( GUITexture.pixelInset.height ) * (ratio);
            UnityEngine.Rect Temp18 = default(UnityEngine.Rect);
            Temp18 = (GUITexture.pixelInset);
            Temp18.height = Height9;
            GUITexture.pixelInset = Temp18;
        }
        foreach ( UnityEngine.GUITexture GUITexture in ListOfOnesOfSeconds )
        {
            System.Single Width10 = default(System.Single);
            Width10 = ( GUITexture.pixelInset.width ) * (ratio);
            UnityEngine.Rect Temp19 = default(UnityEngine.Rect);
            Temp19 = (GUITexture.pixelInset);
            Temp19.width = Width10;
            GUITexture.pixelInset = Temp19;
            System.Single Height10 = default(System.Single);
            Height10 = ( GUITexture.pixelInset.height ) * (ratio);
            UnityEngine.Rect Temp20 = default(UnityEngine.Rect);
            Temp20 = (GUITexture.pixelInset);
            Temp20.height = Height10;
            GUITexture.pixelInset = Temp20;
        }
        foreach ( UnityEngine.GUITexture GUITexture in ListOfOneTenthOfSeconds )
        {
            System.Single Width11 = default(System.Single);
            Width11 = ( GUITexture.pixelInset.width ) * (ratio);
            UnityEngine.Rect Temp21 = default(UnityEngine.Rect);
            Temp21 = (GUITexture.pixelInset);
            Temp21.width = Width11;
            GUITexture.pixelInset = Temp21;
            System.Single Height11 = default(System.Single);
            Height11 = ( GUITexture.pixelInset.height ) * (ratio);
            UnityEngine.Rect Temp22 = default(UnityEngine.Rect);
            Temp22 = (GUITexture.pixelInset);
            Temp22.height = Height11;
            GUITexture.pixelInset = Temp22;
        }
        System.Single Width12 = default(System.Single);
        Width12 = ( GUITextureHolderDoublePointSecond.pixelInset.width ) * (ratio);
        UnityEngine.Rect Temp23 = default(UnityEngine.Rect);
        Temp23 = (GUITextureHolderDoublePointSecond.pixelInset);
        Temp23.width = Width12;
        GUITextureHolderDoublePointSecond.pixelInset = Temp23;
        System.Single Height12 = default(System.Single);
        Height12 = ( GUITextureHolderDoublePointSecond.pixelInset.height ) * (ratio);
        UnityEngine.Rect Temp24 = default(UnityEngine.Rect);
        Temp24 = (GUITextureHolderDoublePointSecond.pixelInset);
        Temp24.height = Height12;
        GUITextureHolderDoublePointSecond.pixelInset = Temp24;
        // Fastest lap group, scaled even in modes that do not show it.
        foreach ( UnityEngine.GUITexture GUITexture in ListOfFMinutes )
        {
            System.Single Width13 = default(System.Single);
            Width13 = ( GUITexture.pixelInset.width ) * (ratio);
            UnityEngine.Rect Temp25 = default(UnityEngine.Rect);
            Temp25 = (GUITexture.pixelInset);
            Temp25.width = Width13;
            GUITexture.pixelInset = Temp25;
            System.Single Height13 = default(System.Single);
            Height13 = ( GUITexture.pixelInset.height ) * (ratio);
            UnityEngine.Rect Temp26 = default(UnityEngine.Rect);
            Temp26 = (GUITexture.pixelInset);
            Temp26.height = Height13;
            GUITexture.pixelInset = Temp26;
        }
        System.Single Width14 = default(System.Single);
        Width14 = ( GUITextureFHolderDoublePointFirst.pixelInset.width ) * (ratio);
        UnityEngine.Rect Temp27 = default(UnityEngine.Rect);
        Temp27 = (GUITextureFHolderDoublePointFirst.pixelInset);
        Temp27.width = Width14;
        GUITextureFHolderDoublePointFirst.pixelInset = Temp27;
        System.Single Height14 = default(System.Single);
        Height14 = ( GUITextureFHolderDoublePointFirst.pixelInset.height ) * (ratio);
        UnityEngine.Rect Temp28 = default(UnityEngine.Rect);
        Temp28 = (GUITextureFHolderDoublePointFirst.pixelInset);
        Temp28.height = Height14;
        GUITextureFHolderDoublePointFirst.pixelInset = Temp28;
        foreach ( UnityEngine.GUITexture GUITexture in ListOfFTensOfSeconds )
        {
            System.Single Width15 = default(System.Single);
            Width15 = ( GUITexture.pixelInset.width ) * (ratio);
            UnityEngine.Rect Temp29 = default(UnityEngine.Rect);
            Temp29 = (GUITexture.pixelInset);
            Temp29.width = Width15;
            GUITexture.pixelInset = Temp29;
            System.Single Height15 = default(System.Single);
            Height15 = ( GUITexture.pixelInset.height ) * (ratio);
            UnityEngine.Rect Temp30 = default(UnityEngine.Rect);
            Temp30 = (GUITexture.pixelInset);
            Temp30.height = Height15;
            GUITexture.pixelInset = Temp30;
        }
        foreach ( UnityEngine.GUITexture GUITexture in ListOfFOnesOfSeconds )
        {
            System.Single Width16 = default(System.Single);
            Width16 = ( GUITexture.pixelInset.width ) * (ratio);
            UnityEngine.Rect Temp31 = default(UnityEngine.Rect);
            Temp31 = (GUITexture.pixelInset);
            Temp31.width = Width16;
            GUITexture.pixelInset = Temp31;
            System.Single Height16 = default(System.Single);
            Height16 = ( GUITexture.pixelInset.height ) * (ratio);
            UnityEngine.Rect Temp32 = default(UnityEngine.Rect);
            Temp32 = (GUITexture.pixelInset);
            Temp32.height = Height16;
            GUITexture.pixelInset = Temp32;
        }
        foreach ( UnityEngine.GUITexture GUITexture in ListOfFOneTenthOfSeconds )
        {
            System.Single Width17 = default(System.Single);
            Width17 = ( GUITexture.pixelInset.width ) * (ratio);
            UnityEngine.Rect Temp33 = default(UnityEngine.Rect);
            Temp33 = (GUITexture.pixelInset);
            Temp33.width = Width17;
            GUITexture.pixelInset = Temp33;
            System.Single Height17 = default(System.Single);
            Height17 = ( GUITexture.pixelInset.height ) * (ratio);
            UnityEngine.Rect Temp34 = default(UnityEngine.Rect);
            Temp34 = (GUITexture.pixelInset);
            Temp34.height = Height17;
            GUITexture.pixelInset = Temp34;
        }
        System.Single Width18 = default(System.Single);
        Width18 = ( GUITextureFHolderDoublePointSecond.pixelInset.width ) * (ratio);
        UnityEngine.Rect Temp35 = default(UnityEngine.Rect);
        Temp35 = (GUITextureFHolderDoublePointSecond.pixelInset);
        Temp35.width = Width18;
        GUITextureFHolderDoublePointSecond.pixelInset = Temp35;
        System.Single Height18 = default(System.Single);
        Height18 = ( GUITextureFHolderDoublePointSecond.pixelInset.height ) * (ratio);
        UnityEngine.Rect Temp36 = default(UnityEngine.Rect);
        Temp36 = (GUITextureFHolderDoublePointSecond.pixelInset);
        Temp36.height = Height18;
        GUITextureFHolderDoublePointSecond.pixelInset = Temp36;
        // Elimination countdown group, scaled the same way.
        foreach ( UnityEngine.GUITexture GUITexture in ListOfEMinutes )
        {
            System.Single Width19 = default(System.Single);
            Width19 = ( GUITexture.pixelInset.width ) * (ratio);
            UnityEngine.Rect Temp37 = default(UnityEngine.Rect);
            Temp37 = (GUITexture.pixelInset);
            Temp37.width = Width19;
            GUITexture.pixelInset = Temp37;
            System.Single Height19 = default(System.Single);
            Height19 = ( GUITexture.pixelInset.height ) * (ratio);
            UnityEngine.Rect Temp38 = default(UnityEngine.Rect);
            Temp38 = (GUITexture.pixelInset);
            Temp38.height = Height19;
            GUITexture.pixelInset = Temp38;
        }
        System.Single Width20 = default(System.Single);
        Width20 = ( GUITextureEHolderDoublePointFirst.pixelInset.width ) * (ratio);
        UnityEngine.Rect Temp39 = default(UnityEngine.Rect);
        Temp39 = (GUITextureEHolderDoublePointFirst.pixelInset);
        Temp39.width = Width20;
        GUITextureEHolderDoublePointFirst.pixelInset = Temp39;
        System.Single Height20 = default(System.Single);
        Height20 = ( GUITextureEHolderDoublePointFirst.pixelInset.height ) * (ratio);
        UnityEngine.Rect Temp40 = default(UnityEngine.Rect);
        Temp40 = (GUITextureEHolderDoublePointFirst.pixelInset);
        Temp40.height = Height20;
        GUITextureEHolderDoublePointFirst.pixelInset = Temp40;
        foreach ( UnityEngine.GUITexture GUITexture in ListOfETensOfSeconds )
        {
            System.Single Width21 = default(System.Single);
            Width21 = ( GUITexture.pixelInset.width ) * (ratio);
            UnityEngine.Rect Temp41 = default(UnityEngine.Rect);
            Temp41 = (GUITexture.pixelInset);
            Temp41.width = Width21;
            GUITexture.pixelInset = Temp41;
            System.Single Height21 = default(System.Single);
            Height21 = ( GUITexture.pixelInset.height ) * (ratio);
            UnityEngine.Rect Temp42 = default(UnityEngine.Rect);
            Temp42 = (GUITexture.pixelInset);
            Temp42.height = Height21;
            GUITexture.pixelInset = Temp42;
        }
        foreach ( UnityEngine.GUITexture GUITexture in ListOfEOnesOfSeconds )
        {
            System.Single Width22 = default(System.Single);
            Width22 = ( GUITexture.pixelInset.width ) * (ratio);
            UnityEngine.Rect Temp43 = default(UnityEngine.Rect);
            Temp43 = (GUITexture.pixelInset);
            Temp43.width = Width22;
            GUITexture.pixelInset = Temp43;
            System.Single Height22 = default(System.Single);
            Height22 = ( GUITexture.pixelInset.height ) * (ratio);
            UnityEngine.Rect Temp44 = default(UnityEngine.Rect);
            Temp44 = (GUITexture.pixelInset);
            Temp44.height = Height22;
            GUITexture.pixelInset = Temp44;
        }
        foreach ( UnityEngine.GUITexture GUITexture in ListOfEOneTenthOfSeconds )
        {
            System.Single Width23 = default(System.Single);
            Width23 = ( GUITexture.pixelInset.width ) * (ratio);
            UnityEngine.Rect Temp45 = default(UnityEngine.Rect);
            Temp45 = (GUITexture.pixelInset);
            Temp45.width = Width23;
            GUITexture.pixelInset = Temp45;
            System.Single Height23 = default(System.Single);
            Height23 = ( GUITexture.pixelInset.height ) * (ratio);
            UnityEngine.Rect Temp46 = default(UnityEngine.Rect);
            Temp46 = (GUITexture.pixelInset);
            Temp46.height = Height23;
            GUITexture.pixelInset = Temp46;
        }
        System.Single Width24 = default(System.Single);
        Width24 = ( GUITextureEHolderDoublePointSecond.pixelInset.width ) * (ratio);
        UnityEngine.Rect Temp47 = default(UnityEngine.Rect);
        Temp47 = (GUITextureEHolderDoublePointSecond.pixelInset);
        Temp47.width = Width24;
        GUITextureEHolderDoublePointSecond.pixelInset = Temp47;
        System.Single Height24 = default(System.Single);
        Height24 = ( GUITextureEHolderDoublePointSecond.pixelInset.height ) * (ratio);
        UnityEngine.Rect Temp48 = default(UnityEngine.Rect);
        Temp48 = (GUITextureEHolderDoublePointSecond.pixelInset);
        Temp48.height = Height24;
        GUITextureEHolderDoublePointSecond.pixelInset = Temp48;
    }
    
    /// <summary>
    /// Lays out the race time pieces left to right in normalized screen coordinates, where a
    /// GUITexture's transform x and y run from 0 to 1 across the screen. Every piece takes the
    /// label's y, and each x follows from the one before it, so moving the first column shifts the
    /// rest.
    /// </summary>
    public virtual void SetRaceTimeDigitGUITexturesPosition()
    {
        System.Single marginX = 0;
        // Digit width as a fraction of screen width, taken from the scaled inset: since
        // ScaleGUITextures multiplied by Screen.width / 800, a 40 pixel design width gives 0.05 at
        // any resolution.
        System.Single digitGUITextureWidth = ( ( ListOfMinutes[(int)0] ).pixelInset.width ) / (Screen.width);
        System.Single digitGUITextureHeight = ( ( ListOfMinutes[(int)0] ).pixelInset.height ) / (Screen.height);
        // The minutes column sits at x = 0.14.
        System.Single centiseconsColonSpaceX = marginX + (0.14f);
        UnityEngine.Vector3 TempForMinutes = ( ( GUITextureHolderMinutes ).transform.position );
        TempForMinutes.x = centiseconsColonSpaceX;
        ( GUITextureHolderMinutes ).transform.position = TempForMinutes;
        System.Single temp2ForMinutes = ( ( GUITextureHolderRaceTimeLabel ).transform.position.y );
        UnityEngine.Vector3 temp3ForMinutes = ( ( GUITextureHolderMinutes ).transform.position );
        temp3ForMinutes.y = temp2ForMinutes;
        ( GUITextureHolderMinutes ).transform.position = temp3ForMinutes;
        // With digit width 0.05: first colon 0.156, tens 0.156 + 0.05 - 0.02 = 0.186, ones 0.186 +
        // 0.05 - 0.016 = 0.22, second colon 0.236, tenths 0.236 + 0.05 - 0.018 = 0.268.
        System.Single temp4ForMinutes = ( ( GUITextureHolderMinutes ).transform.position.x + (0.016f) );
        UnityEngine.Vector3 temp5ForMinutes = ( ( GUITextureHolderDoublePointFirst ).transform.position );
        temp5ForMinutes.x = temp4ForMinutes;
        ( GUITextureHolderDoublePointFirst ).transform.position = temp5ForMinutes;
        System.Single temp6ForMinutes = ( ( GUITextureHolderRaceTimeLabel ).transform.position.y );
        UnityEngine.Vector3 temp7ForMinutes = ( ( GUITextureHolderDoublePointFirst ).transform.position );
        temp7ForMinutes.y = temp6ForMinutes;
        ( GUITextureHolderDoublePointFirst ).transform.position = temp7ForMinutes;
        System.Single temp8ForMinutes = ( ( GUITextureHolderDoublePointFirst ).transform.position.x + digitGUITextureWidth - (0.02f) );
        UnityEngine.Vector3 temp9ForMinutes = ( ( GUITextureHolderTensOfSeconds ).transform.position );
        temp9ForMinutes.x = temp8ForMinutes;
        ( GUITextureHolderTensOfSeconds ).transform.position = temp9ForMinutes;
        System.Single temp1 = ( ( GUITextureHolderRaceTimeLabel ).transform.position.y );
        UnityEngine.Vector3 temp2 = ( ( GUITextureHolderTensOfSeconds ).transform.position );
        temp2.y = temp1;
        ( GUITextureHolderTensOfSeconds ).transform.position = temp2;
        System.Single temp3 = ( ( GUITextureHolderTensOfSeconds ).transform.position.x + digitGUITextureWidth - (0.016f) );
        UnityEngine.Vector3 temp4 = ( ( GUITextureHolderOnesOfSeconds ).transform.position );
        temp4.x = temp3;
        ( GUITextureHolderOnesOfSeconds ).transform.position = temp4;
        System.Single temp5 = ( ( GUITextureHolderRaceTimeLabel ).transform.position.y );
        UnityEngine.Vector3 temp6 = ( ( GUITextureHolderOnesOfSeconds ).transform.position );
        temp6.y = temp5;
        ( GUITextureHolderOnesOfSeconds ).transform.position = temp6;
        System.Single temp7 = ( ( GUITextureHolderOnesOfSeconds ).transform.position.x + (0.016f) );
        UnityEngine.Vector3 temp8 = ( ( GUITextureHolderDoublePointSecond ).transform.position );
        temp8.x = temp7;
        ( GUITextureHolderDoublePointSecond ).transform.position = temp8;
        System.Single temp9 = ( ( GUITextureHolderRaceTimeLabel ).transform.position.y );
        UnityEngine.Vector3 temp10 = ( ( GUITextureHolderDoublePointSecond ).transform.position );
        temp10.y = temp9;
        ( GUITextureHolderDoublePointSecond ).transform.position = temp10;
        System.Single temp11 = ( ( GUITextureHolderDoublePointSecond ).transform.position.x + digitGUITextureWidth - (0.018f) );
        UnityEngine.Vector3 temp12 = ( ( GUITextureHolderOneTenthOfSeconds ).transform.position );
        temp12.x = temp11;
        ( GUITextureHolderOneTenthOfSeconds ).transform.position = temp12;
        System.Single temp13 = ( ( GUITextureHolderRaceTimeLabel ).transform.position.y );
        UnityEngine.Vector3 temp14 = ( ( GUITextureHolderOneTenthOfSeconds ).transform.position );
        temp14.y = temp13;
        ( GUITextureHolderOneTenthOfSeconds ).transform.position = temp14;
    }
    
    /// <summary>
    /// Same layout for the fastest lap readout, aligned with its own label; the digit width is
    /// measured from the race time's ListOfMinutes, so both groups use one width.
    /// </summary>
    public virtual void SetFastestLapTimeDigitGUITexturesPosition()
    {
        System.Single marginX = 0;
        System.Single digitGUITextureWidth = ( ( ListOfMinutes[(int)0] ).pixelInset.width ) / (Screen.width);
        System.Single digitGUITextureHeight = ( ( ListOfMinutes[(int)0] ).pixelInset.height ) / (Screen.height);
        System.Single centiseconsColonSpaceX = marginX + (0.14f);
        UnityEngine.Vector3 TempForMinutes = ( ( GUITextureFHolderMinutes ).transform.position );
        TempForMinutes.x = centiseconsColonSpaceX;
        ( GUITextureFHolderMinutes ).transform.position = TempForMinutes;
        System.Single temp2ForMinutes = ( ( GUITextureFHolderFastestLapTimeLabel ).transform.position.y );
        UnityEngine.Vector3 temp3ForMinutes = ( ( GUITextureFHolderMinutes ).transform.position );
        temp3ForMinutes.y = temp2ForMinutes;
        ( GUITextureFHolderMinutes ).transform.position = temp3ForMinutes;
        System.Single temp4ForMinutes = ( ( GUITextureFHolderMinutes ).transform.position.x + (0.016f) );
        UnityEngine.Vector3 temp5ForMinutes = ( ( GUITextureFHolderDoublePointFirst ).transform.position );
        temp5ForMinutes.x = temp4ForMinutes;
        ( GUITextureFHolderDoublePointFirst ).transform.position = temp5ForMinutes;
        System.Single temp6ForMinutes = ( ( GUITextureFHolderFastestLapTimeLabel ).transform.position.y );
        UnityEngine.Vector3 temp7ForMinutes = ( ( GUITextureFHolderDoublePointFirst ).transform.position );
        temp7ForMinutes.y = temp6ForMinutes;
        ( GUITextureFHolderDoublePointFirst ).transform.position = temp7ForMinutes;
        System.Single temp8ForMinutes = ( ( GUITextureFHolderDoublePointFirst ).transform.position.x + digitGUITextureWidth - (0.02f) );
        UnityEngine.Vector3 temp9ForMinutes = ( ( GUITextureFHolderTensOfSeconds ).transform.position );
        temp9ForMinutes.x = temp8ForMinutes;
        ( GUITextureFHolderTensOfSeconds ).transform.position = temp9ForMinutes;
        System.Single temp1 = ( ( GUITextureFHolderFastestLapTimeLabel ).transform.position.y );
        UnityEngine.Vector3 temp2 = ( ( GUITextureFHolderTensOfSeconds ).transform.position );
        temp2.y = temp1;
        ( GUITextureFHolderTensOfSeconds ).transform.position = temp2;
        System.Single temp3 = ( ( GUITextureFHolderTensOfSeconds ).transform.position.x + digitGUITextureWidth - (0.016f) );
        UnityEngine.Vector3 temp4 = ( ( GUITextureFHolderOnesOfSeconds ).transform.position );
        temp4.x = temp3;
        ( GUITextureFHolderOnesOfSeconds ).transform.position = temp4;
        System.Single temp5 = ( ( GUITextureFHolderFastestLapTimeLabel ).transform.position.y );
        UnityEngine.Vector3 temp6 = ( ( GUITextureFHolderOnesOfSeconds ).transform.position );
        temp6.y = temp5;
        ( GUITextureFHolderOnesOfSeconds ).transform.position = temp6;
        System.Single temp7 = ( ( GUITextureFHolderOnesOfSeconds ).transform.position.x + (0.016f) );
        UnityEngine.Vector3 temp8 = ( ( GUITextureFHolderDoublePointSecond ).transform.position );
        temp8.x = temp7;
        ( GUITextureFHolderDoublePointSecond ).transform.position = temp8;
        System.Single temp9 = ( ( GUITextureFHolderFastestLapTimeLabel ).transform.position.y );
        UnityEngine.Vector3 temp10 = ( ( GUITextureFHolderDoublePointSecond ).transform.position );
        temp10.y = temp9;
        ( GUITextureFHolderDoublePointSecond ).transform.position = temp10;
        System.Single temp11 = ( ( GUITextureFHolderDoublePointSecond ).transform.position.x + digitGUITextureWidth - (0.018f) );
        UnityEngine.Vector3 temp12 = ( ( GUITextureFHolderOneTenthOfSeconds ).transform.position );
        temp12.x = temp11;
        ( GUITextureFHolderOneTenthOfSeconds ).transform.position = temp12;
        System.Single temp13 = ( ( GUITextureFHolderFastestLapTimeLabel ).transform.position.y );
        UnityEngine.Vector3 temp14 = ( ( GUITextureFHolderOneTenthOfSeconds ).transform.position );
        temp14.y = temp13;
        ( GUITextureFHolderOneTenthOfSeconds ).transform.position = temp14;
    }
    
    /// <summary>
    /// Same layout for the elimination countdown, shifted right by marginX 0.31, so its minutes
    /// column sits at 0.45 instead of 0.14.
    /// </summary>
    public virtual void SetEliminationTimerDigitGUITexturesPosition()
    {
        System.Single marginX = 0.31f ;
        System.Single digitGUITextureWidth = ( ( ListOfMinutes[(int)0] ).pixelInset.width ) / (Screen.width);
        System.Single digitGUITextureHeight = ( ( ListOfMinutes[(int)0] ).pixelInset.height ) / (Screen.height);
        System.Single centiseconsColonSpaceX = marginX + (0.14f);
        UnityEngine.Vector3 TempForMinutes = ( ( GUITextureEHolderMinutes ).transform.position );
        TempForMinutes.x = centiseconsColonSpaceX;
        ( GUITextureEHolderMinutes ).transform.position = TempForMinutes;
        System.Single temp2ForMinutes = ( ( GUITextureEHolderEliminationTimerLabel ).transform.position.y );
        UnityEngine.Vector3 temp3ForMinutes = ( ( GUITextureEHolderMinutes ).transform.position );
        temp3ForMinutes.y = temp2ForMinutes;
        ( GUITextureEHolderMinutes ).transform.position = temp3ForMinutes;
        System.Single temp4ForMinutes = ( ( GUITextureEHolderMinutes ).transform.position.x + (0.016f) );
        UnityEngine.Vector3 temp5ForMinutes = ( ( GUITextureEHolderDoublePointFirst ).transform.position );
        temp5ForMinutes.x = temp4ForMinutes;
        ( GUITextureEHolderDoublePointFirst ).transform.position = temp5ForMinutes;
        System.Single temp6ForMinutes = ( ( GUITextureEHolderEliminationTimerLabel ).transform.position.y );
        UnityEngine.Vector3 temp7ForMinutes = ( ( GUITextureEHolderDoublePointFirst ).transform.position );
        temp7ForMinutes.y = temp6ForMinutes;
        ( GUITextureEHolderDoublePointFirst ).transform.position = temp7ForMinutes;
        System.Single temp8ForMinutes = ( ( GUITextureEHolderDoublePointFirst ).transform.position.x + digitGUITextureWidth - (0.02f) );
        UnityEngine.Vector3 temp9ForMinutes = ( ( GUITextureEHolderTensOfSeconds ).transform.position );
        temp9ForMinutes.x = temp8ForMinutes;
        ( GUITextureEHolderTensOfSeconds ).transform.position = temp9ForMinutes;
        System.Single temp1 = ( ( GUITextureEHolderEliminationTimerLabel ).transform.position.y );
        UnityEngine.Vector3 temp2 = ( ( GUITextureEHolderTensOfSeconds ).transform.position );
        temp2.y = temp1;
        ( GUITextureEHolderTensOfSeconds ).transform.position = temp2;
        System.Single temp3 = ( ( GUITextureEHolderTensOfSeconds ).transform.position.x + digitGUITextureWidth - (0.016f) );
        UnityEngine.Vector3 temp4 = ( ( GUITextureEHolderOnesOfSeconds ).transform.position );
        temp4.x = temp3;
        ( GUITextureEHolderOnesOfSeconds ).transform.position = temp4;
        System.Single temp5 = ( ( GUITextureEHolderEliminationTimerLabel ).transform.position.y );
        UnityEngine.Vector3 temp6 = ( ( GUITextureEHolderOnesOfSeconds ).transform.position );
        temp6.y = temp5;
        ( GUITextureEHolderOnesOfSeconds ).transform.position = temp6;
        System.Single temp7 = ( ( GUITextureEHolderOnesOfSeconds ).transform.position.x + (0.016f) );
        UnityEngine.Vector3 temp8 = ( ( GUITextureEHolderDoublePointSecond ).transform.position );
        temp8.x = temp7;
        ( GUITextureEHolderDoublePointSecond ).transform.position = temp8;
        System.Single temp9 = ( ( GUITextureEHolderEliminationTimerLabel ).transform.position.y );
        UnityEngine.Vector3 temp10 = ( ( GUITextureEHolderDoublePointSecond ).transform.position );
        temp10.y = temp9;
        ( GUITextureEHolderDoublePointSecond ).transform.position = temp10;
        System.Single temp11 = ( ( GUITextureEHolderDoublePointSecond ).transform.position.x + digitGUITextureWidth - (0.018f) );
        UnityEngine.Vector3 temp12 = ( ( GUITextureEHolderOneTenthOfSeconds ).transform.position );
        temp12.x = temp11;
        ( GUITextureEHolderOneTenthOfSeconds ).transform.position = temp12;
        System.Single temp13 = ( ( GUITextureEHolderEliminationTimerLabel ).transform.position.y );
        UnityEngine.Vector3 temp14 = ( ( GUITextureEHolderOneTenthOfSeconds ).transform.position );
        temp14.y = temp13;
        ( GUITextureEHolderOneTenthOfSeconds ).transform.position = temp14;
    }
    
    public virtual void Main()
    {
    }
    /// <summary>
    /// Parameterless constructor that does no work; Unity creates the component itself, and setup
    /// happens in Awake.
    /// </summary>
    public LapTimeManagerScript()
    {
    }
}
