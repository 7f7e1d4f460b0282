/*
 * Runs races on the tracks, either through the menus or by loading a track level directly. The
 * Race base stores mode and track in PlayerPrefs before loading the level named by the track
 * number. It then holds full throttle and a steady steering key so that the player car drives
 * round unattended. RaceTests play whole races and check lap timing, modes, elimination and boost.
 * RaceRuleTests start every test already racing on track 0 in Normal mode. They overwrite waypoint
 * indices, lap numbers, positions or timestamps, then step frames and check how the scripts react.
 * Much of what they check is static state on LapTimeManagerScript, CarScript and MainScript.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public abstract class Race : Play
{
    // The steady Horizontal key that follows the track's circle.
    protected const string Steer = "0.093";

    protected Race(RuntimePlatform platform = RuntimePlatform.LinuxPlayer) : base(platform) { }

    /// <summary>
    /// Looked up on every access, so it refers to the current level's manager after a reload.
    /// </summary>
    protected static LapTimeManagerScript Lap => Host.Find<LapTimeManagerScript>();
    protected static CarScript Car => Lap.ScriptForCar;

    /// <summary>
    /// The prefs are set first so that they are in place when the loaded level's scripts start.
    /// </summary>
    protected static void Load(int track, string mode)
    {
        PlayerPrefs.SetString("RaceMode", mode);
        PlayerPrefs.SetInt("ChosenTrack", track);
        Host.LoadLevel(track.ToString());
    }

    protected static void Drive()
    {
        // Key values stay set until another key command changes them.
        Run("key Vertical 1");
        Run("key Horizontal " + Steer);
    }

    /// <summary>
    /// Fails the test unless the starting lights go off within 5 seconds.
    /// </summary>
    protected static void AfterLights() => Assert.True(WaitUntil(() => !Lap.StartingLightsAreOn, 5));
}

public class RaceTests : Race
{
    [Fact]
    public void NormalRaceDrivenByKeysEndsOnResults()
    {
        Press("StyleButtonPlay");
        Press("StyleButtonSingleRace");
        Press("StyleButtonSelectTrack");
        // The track menu's Play button loads level 0 and reports it in the tap output.
        Assert.Contains("level 0", Press("StyleButtonPlay"));
        // No starting light shows at first. The first one is on after 1.1 seconds.
        Assert.True(Lap.ListOfStartingLightNumbers.All(l => !l.gameObject.activeSelf));
        Host.Wait(1.1f);
        Assert.True(Lap.ListOfStartingLightNumbers[0].gameObject.activeSelf);
        Drive();
        Assert.True(WaitUntil(() => Level == "Results", 80));
        // One more frame lets the results screen draw before its textures are checked.
        Host.Step();
        // A Normal race is two laps. The race time equals the sum of the lap times to two
        // decimals.
        Assert.Equal(2, LapTimeManagerScript.ListOfLapTimes.Count);
        Assert.Equal(LapTimeManagerScript.ResultsRaceTime, LapTimeManagerScript.ListOfLapTimes.Sum(), 2);
        Assert.InRange(LapTimeManagerScript.ResultsPosition, 1, 4);
        Assert.True(Drew("TexturesNumbers" + LapTimeManagerScript.ResultsPosition));
        // Play's constructor set the popping frequency to 1 and the counter to 0, and two
        // interstitials have been shown by the time results appear.
        Assert.Equal(2, AdMobAndroid.InterstitialsShown);
    }

    [Theory]
    [InlineData(0, "TimeTrial")]
    [InlineData(0, "Elimination")]
    [InlineData(1, "Normal")]
    [InlineData(1, "TimeTrial")]
    [InlineData(1, "Elimination")]
    [InlineData(2, "Normal")]
    [InlineData(2, "TimeTrial")]
    [InlineData(2, "Elimination")]
    [InlineData(3, "Normal")]
    [InlineData(3, "TimeTrial")]
    [InlineData(3, "Elimination")]
    public void EachTrackAndModeRunsToResults(int track, string mode)
    {
        // Track 0 in Normal mode is played by the previous test through the menus.
        Load(track, mode);
        Drive();
        Assert.True(WaitUntil(() => Level == "Results", 150));
        // Elimination records four lap times; the other modes record two.
        Assert.Equal(mode == "Elimination" ? 4 : 2, LapTimeManagerScript.ListOfLapTimes.Count);
    }

    [Fact]
    public void ALapCountsOnlyAfterBothIntermediateLines()
    {
        Load(0, "Normal");
        Drive();
        // Waypoint 39 is the last before the finish line, and by then both intermediate flags are
        // set.
        Assert.True(WaitUntil(() => CarScript.NextWaypointIndex == 39, 30));
        Assert.True(LapTimeManagerScript.Intermediate1IsPassedForPlayer && LapTimeManagerScript.Intermediate2IsPassedForPlayer);
        // Clearing one flag makes the next crossing of the line not count: the lap stays 1 and no
        // time is recorded.
        LapTimeManagerScript.Intermediate2IsPassedForPlayer = false;
        Assert.True(WaitUntil(() => CarScript.NextWaypointIndex == 1, 5));
        Assert.Equal(1, Lap.LapNumberForCar);
        Assert.Empty(LapTimeManagerScript.ListOfLapTimes);
        // The following full lap counts, giving lap 2 and a single recorded time.
        Assert.True(WaitUntil(() => Lap.LapNumberForCar == 2, 20));
        Assert.True(Drew("Lap2Slash2") || Lap.GUITextureHolderLapNumberLabel.texture.name == "Lap2Slash2");
        Assert.Single(LapTimeManagerScript.ListOfLapTimes);
    }

    [Fact]
    public void TimeTrialRecordsTheFastestLapAlone()
    {
        Load(1, "TimeTrial");
        // Time trial disables every AI car and enables the fastest-lap label.
        Assert.All(Lap.ArrayOfCarAIGameObjects, ai => Assert.False(ai.activeSelf));
        Assert.True(Lap.GUITextureFHolderFastestLapTimeLabel.enabled);
        Drive();
        Assert.True(WaitUntil(() => LapTimeManagerScript.ListOfLapTimes.Count == 1, 40));
        Host.Step();
        float lap = LapTimeManagerScript.ListOfLapTimes[0];
        Assert.Equal(lap, Lap.FastestLapTime);
        // The ones digit of the lap picks the active digit object. For example, a 47.3 second lap
        // gives 47.3 % 10 = 7.3, which is cast to 7, so FOnesOfSeconds7.
        Assert.True(GameObject.Find("FOnesOfSeconds" + (int)(lap % 10)).activeInHierarchy);
    }

    [Fact]
    public void EliminationPutsTheLastCarOutEvery45Seconds()
    {
        Load(2, "Elimination");
        Drive();
        // The 45 second timer starts when the lights go off. At 44.9 seconds no car is out yet.
        AfterLights();
        Assert.True(Lap.GUITextureEHolderEliminationTimerLabel.enabled);
        Host.Wait(44.9f);
        Assert.Equal(0, Lap.NumberOfCarsEliminated);
        // Finds which car is in fourth place just before elimination. Indices 0 to 2 are the AI
        // cars and 3 is the player.
        int last = new[] { Lap.PositionForCarAIAtIndex0, Lap.PositionForCarAIAtIndex1, Lap.PositionForCarAIAtIndex2, Lap.PositionForCar }.ToList().IndexOf(4);
        Host.Wait(0.2f);
        Assert.Equal(1, Lap.NumberOfCarsEliminated);
        // A last-placed player finishes the race, while a last-placed AI car is flagged as
        // eliminated.
        if (last == 3) Assert.True(LapTimeManagerScript.RaceFinishedForPlayer);
        else Assert.True(Lap.ArrayOfScriptForChosenCarAIs[last].Eliminated);
    }

    [Fact]
    public void ThePlayerLastAtEliminationEndsTheRace()
    {
        // Without Drive the player never leaves the start, so they are last at 45 seconds and end
        // fourth.
        Load(0, "Elimination");
        AfterLights();
        Host.Wait(45.2f);
        Assert.True(LapTimeManagerScript.RaceFinishedForPlayer);
        Assert.True(WaitUntil(() => Level == "Results", 8));
        Assert.Equal(4, LapTimeManagerScript.ResultsPosition);
    }

    [Fact]
    public void BoostBarRefillsAndTheCoinAddsToItAndMovesAhead()
    {
        Load(0, "TimeTrial");
        TouchInputScript touch = Lap.TouchInput;
        // The bar starts at one sixth and gains another sixth after 40 seconds.
        Assert.Equal(1 / 6f, touch.BoostBarAmount, 4);
        Assert.True(WaitUntil(() => touch.BoostBarAmount > 0.2f, 41));
        Assert.InRange(Time.timeSinceLevelLoad, 40, 40.1f);
        Assert.Equal(2 / 6f, touch.BoostBarAmount, 4);
        CoinBoostScript coin = Lap.CoinBoost;
        // The coin appears within six more seconds, at waypoint 5.
        Assert.True(WaitUntil(() => coin.renderer.enabled, 6));
        Assert.Equal(WaypointsScript.ListOfWaypoints[5].position, coin.transform.position);
        // The car is placed 10 units behind the coin, facing along its own forward, and
        // accelerates into it. Starting from 0.9, the bar ends at exactly 1, so the coin does not
        // push it above one.
        touch.BoostBarAmount = 0.9f;
        Car.transform.position = coin.transform.position - Car.transform.forward * 10;
        Run("key Vertical 1");
        Assert.True(WaitUntil(() => !coin.renderer.enabled, 3));
        Assert.Equal(1f, touch.BoostBarAmount);
    }
}

public class RaceRuleTests : Race
{
    public RaceRuleTests()
    {
        Load(0, "Normal");
        Drive();
        AfterLights();
    }

    [Fact]
    public void PositionGoesByLapThenWaypointThenDistance()
    {
        CarAIScript[] ai = Lap.ArrayOfScriptForChosenCarAIs;
        // Here AI 0 is a lap ahead, so it is first. AI 1 is at waypoint 5 against the player's 3,
        // so it is second. AI 2 shares waypoint 3 but sits 5 units behind the player, so the
        // player is third and AI 2 fourth.
        Lap.ArrayOfLapNumbersForCarAIs[0] = 2;
        ai[1].NextWaypointIndex = 5;
        CarScript.NextWaypointIndex = 3;
        ai[2].NextWaypointIndex = 3;
        ai[2].transform.position = Car.transform.position - Car.transform.forward * 5;
        Host.Step();
        Host.Step();
        Assert.Equal(3, Lap.PositionForCar);
        // Position textures count from 0, so third place uses index 2.
        Assert.Equal("ArrayOfPositionTextures2", Lap.GUITextureHolderPositionLabel.texture.name);
        Assert.Equal(1, Lap.PositionForCarAIAtIndex0);
        Assert.Equal(2, Lap.PositionForCarAIAtIndex1);
        Assert.Equal(4, Lap.PositionForCarAIAtIndex2);
    }

    [Fact]
    public void AiCarsFarAheadAreSlowedAndFarBehindAreSped()
    {
        CarAIScript[] ai = Lap.ArrayOfScriptForChosenCarAIs;
        // With the player at waypoint 10, AI 0 is 10 ahead and its limit is halved. AI 1 is 8
        // behind, so its limit is raised by half and it is chasing. AI 2 is 1 ahead and keeps its
        // default.
        CarScript.NextWaypointIndex = 10;
        ai[0].NextWaypointIndex = 20;
        ai[1].NextWaypointIndex = 2;
        ai[2].NextWaypointIndex = 11;
        Host.Step();
        Assert.Equal(ai[0].RigidbodyVelocityLimiterDefault * 0.5f, ai[0].RigidbodyVelocityLimiter);
        Assert.Equal(ai[1].RigidbodyVelocityLimiterDefault * 1.5f, ai[1].RigidbodyVelocityLimiter);
        Assert.True(ai[1].IsChasingPlayerCarFarBehind);
        Assert.Equal(ai[2].RigidbodyVelocityLimiterDefault, ai[2].RigidbodyVelocityLimiter);
        Assert.False(ai[2].IsChasingPlayerCarFarBehind);
    }

    [Fact]
    public void AiCarsFollowTheirNavAgentsRoundTheTrack()
    {
        Host.Wait(10);
        Assert.All(Lap.ArrayOfScriptForChosenCarAIs, ai =>
        {
            // After 10 seconds each AI car is between waypoints 8 and 30. Its nav agent is 1 to 25
            // units from the car.
            Assert.InRange(ai.NextWaypointIndex, 8, 30);
            Assert.InRange((ai.NavMeshAgentForCarAI.transform.position - ai.transform.position).magnitude, 1, 25);
        });
    }

    [Fact]
    public void AStuckAiCarIsPutBackOnItsNextWaypointAfterFourSeconds()
    {
        Host.Wait(3);
        CarAIScript ai = Lap.ArrayOfScriptForChosenCarAIs[0];
        NavMeshAgentForCarAI nav = ai.NavMeshAgentScript;
        // Disabling the agent component stops it moving until the stuck handling moves it.
        ai.NavMeshAgentForCarAI.enabled = false;
        float crossed = nav.PreviousWaypointCrossedTimestamp;
        Vector3 agentAt = ai.NavMeshAgentForCarAI.transform.position;
        Assert.True(WaitUntil(() => (ai.NavMeshAgentForCarAI.transform.position - agentAt).sqrMagnitude > 0, 6));
        // The reset comes 4 seconds after the last waypoint crossing, give or take two frames.
        Assert.InRange(Time.timeSinceLevelLoad - crossed, 4, 4 + 2 * Host.FrameTime);
        // The car is put at its next waypoint, offset by the nav script's two default values, and
        // its velocity is zeroed. The agent jumps to the waypoint after that.
        Vector3 expected = ai.TransformOfTheNextWaypoint.position + Vector3.forward * nav.DefaultPoikkeamaHorizontal - Vector3.right * nav.DefaultPoikkeamaVertical * 2;
        Assert.True((ai.transform.position - expected).magnitude < 0.01f);
        Assert.Equal(Vector3.zero, ai.rigidbody.velocity);
        Assert.Equal(WaypointsScript.ListOfWaypoints[ai.NextWaypointIndex + 1].position, ai.NavMeshAgentForCarAI.transform.position);

        // Stuck before the lap's last waypoint: the agent goes on to the first waypoints of the next lap.
        ai.NextWaypointIndex = WaypointsScript.ListOfWaypoints.Count - 1;
        // Backdating the crossing by 5 seconds triggers the reset on the very next frame. The
        // agent wraps to waypoint 0, because index Count would be past the list.
        nav.PreviousWaypointCrossedTimestamp = Time.timeSinceLevelLoad - 5;
        Host.Step();
        Assert.Equal(WaypointsScript.ListOfWaypoints[0].position, ai.NavMeshAgentForCarAI.transform.position);
        Assert.Equal(0, Host.ExceptionCount);
    }

    [Fact]
    public void CornerWarningShowsAtItsWaypointAndHidesAfterThreeSeconds()
    {
        Assert.False(Lap.GUITextureCornerWarningSign.enabled);
        // The sign appears once the car's next waypoint is 13, showing a hard left.
        Assert.True(WaitUntil(() => CarScript.NextWaypointIndex == 13, 20));
        Host.Step();
        Assert.True(Lap.GUITextureCornerWarningSign.enabled);
        Assert.Equal("CornerHardLeft", Lap.GUITextureCornerWarningSign.texture.name);
        Assert.True(WaitUntil(() => CarScript.NextWaypointIndex == 14, 3));
        // Counted here from reaching waypoint 14, the sign still shows at 2.8 seconds and is gone
        // by 3.1.
        Host.Wait(2.8f);
        Assert.True(Lap.GUITextureCornerWarningSign.enabled);
        Host.Wait(0.3f);
        Assert.False(Lap.GUITextureCornerWarningSign.enabled);
    }

    [Fact]
    public void PauseStopsTheRaceClockAndBackLeavesWithTheInterstitial()
    {
        // Pausing freezes the race clock and the car, pauses all audio and draws the paused text.
        // Unpausing lets the clock run again.
        MainScript.InterstitialShownInSelectRaceType = true;
        Host.Wait(3);
        Press("StyleButtonPause");
        float clock = Lap.RaceTimeForCar;
        // For example, a clock of 12.4 gives 12.4 % 10 = 2.4, which is cast to 2, so the
        // OnesOfSeconds2 object is active.
        Assert.True(GameObject.Find("OnesOfSeconds" + (int)(clock % 10)).activeInHierarchy);
        Vector3 at = Car.transform.position;
        Host.Wait(2);
        Assert.Equal(clock, (float)Lap.RaceTimeForCar);
        Assert.Equal(at, Car.transform.position);
        Assert.True(AudioListener.pause);
        Assert.True(Drew("TextureTextGamePaused"));
        Press("StyleButtonPause");
        Host.Wait(1);
        Assert.True(Lap.RaceTimeForCar > clock);
        // Back from pause resets the time scale and audio. It raises the counter from 1 to 2
        // without showing an interstitial. Back from a freshly loaded race then shows one.
        MainScript.InterstitialPoppingFrequency = 2;
        MainScript.InterstitialCounter = 1;
        Press("StyleButtonPause");
        Assert.Contains("level SelectRaceType", Press("StyleButtonBack"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.Equal(0, AdMobAndroid.InterstitialsShown);
        Assert.Equal(2, MainScript.InterstitialCounter);
        Load(0, "Normal");
        Host.Step();
        Press("StyleButtonBack");
        Assert.Equal(1, AdMobAndroid.InterstitialsShown);
    }

    [Fact]
    public void KeysDriveSteerAndBrakeAgainstTheMotion()
    {
        Host.Step();
        Assert.All(new[] { Car.WheelColliderFL, Car.WheelColliderFR, Car.WheelColliderRL, Car.WheelColliderRR }, w => Assert.Equal(Car.MotorTorque, w.motorTorque));
        // Steering 0.093 gives 40 × 0.4 × 0.093 = 1.488 degrees on the front wheel.
        Assert.Equal(40 * 0.4f * 0.093f, Car.WheelColliderFL.steerAngle, 4);
        Host.Wait(3);
        float speed = Car.CurrentSpeed;
        Material lights = Car.CarRenderer.materials.Single(m => m.name == "Backlights (Instance)");
        Run("key Vertical -1");
        // Reversing while moving forward cuts motor torque, applies 140 brake torque and turns the
        // backlights full red.
        Assert.All(new[] { Car.WheelColliderFL, Car.WheelColliderRR }, w => { Assert.Equal(0, w.motorTorque); Assert.Equal(140, w.brakeTorque); });
        Assert.Equal(Color.red, lights.GetColor("_Color"));
        Host.Wait(1);
        Assert.True(Car.CurrentSpeed < speed);
        // Releasing the key removes the brake and dims the backlights to 0.4 red.
        Run("key Vertical 0");
        Assert.Equal(0, Car.WheelColliderRL.brakeTorque);
        Assert.Equal(new Color(0.4f, 0, 0), lights.GetColor("_Color"));
    }

    [Fact]
    public void GearsShiftWithRpmAndTheEngineDustAndRoadSoundFollow()
    {
        Assert.True(WaitUntil(() => Car.CurrentGear == 1, 20));
        Assert.InRange(Car.EngineRPM, Car.MinEngineRPM, Car.MaxEngineRPM + 100);
        // Pitch is RPM over maximum plus 0.1, capped at 1.1. For example, half of maximum RPM
        // gives 0.6.
        Assert.Equal(System.Math.Min(1.1f, Car.EngineRPM / Car.MaxEngineRPM + 0.1f), Car.EngineAudioSource.pitch, 3);
        Assert.True(Car.AudioSourceRoadSound.isPlaying);
        Assert.True(Car.WheelDustRL.emit);
        Assert.Equal(20, Car.WheelDustRR.maxEmission);
        Run("key Vertical -1");
        // Braking brings the car back down to gear 0.
        Assert.True(WaitUntil(() => Car.CurrentGear == 0, 10));
    }

    [Fact]
    public void CameraFollowsAndWheelsSpin()
    {
        Host.Wait(5);
        Transform camera = Lap.ScriptForCamera.transform, car = Car.transform;
        // After 5 seconds the camera is 5 to 9 units away, behind the car and looking at it.
        Assert.InRange((camera.position - car.position).magnitude, 5, 9);
        Assert.True(Vector3.Dot(car.forward, (car.position - camera.position).normalized) > 0.8f);
        Assert.True(Vector3.Dot(camera.forward, (car.position - camera.position).normalized) > 0.95f);
        WheelAlignmentScript wheel = Host.Find<WheelAlignmentScript>();
        WheelAlignmentAIScript aiWheel = Host.Find<WheelAlignmentAIScript>();
        float before = wheel.RotationValue, aiBefore = aiWheel.RotationValue;
        float rpm = wheel.CorrespondingCollider.rpm, aiRpm = aiWheel.CorrespondingCollider.rpm;
        Assert.True(rpm > 100 && aiRpm > 100);
        Host.Step();
        // Each frame adds rpm × 6 × deltaTime, since rpm × 360 / 60 is degrees per second. For
        // example, 200 rpm over a 0.02 second frame adds 24 degrees.
        Assert.Equal(before + rpm * 6 * Time.deltaTime, wheel.RotationValue, 2);
        Assert.Equal(aiBefore + aiRpm * 6 * Time.deltaTime, aiWheel.RotationValue, 2);
    }
}
