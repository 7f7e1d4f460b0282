/*
 * Walks the career level picker, the single-race track picker, the car upgrade shop and the
 * results screen by pressing buttons named by their GUI style, starting from the Play base class.
 * Each constructor presses through the menus to reach its screen. Tests then set PlayerPrefs,
 * press more buttons and check the loaded level, the prefs written and the textures drawn in the
 * last frame. The text Press returns is searched for level loads such as "level 3".
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CareerLevelTests : Play
{
    public CareerLevelTests()
    {
        Press("StyleButtonPlay");
        Press("StyleButtonCareer");
    }

    [Fact]
    public void LevelsPastTheProgressAreLocked()
    {
        // With progress at level 2, Continue opens the picker on level 2 and sets the highest
        // index to 7, so levels run from 0 to 7.
        PlayerPrefs.SetInt("CareerLevelIndex", 2);
        Press("StyleButtonContinue");
        Assert.Equal(7, PlayerPrefs.GetInt("CareerLevelIndexMax"));
        Assert.True(Drew("ArrayOfCareerLevelInfoTextures2"));
        // Level 3 lies past the progress, so its lock is drawn. Play then shows an info texture
        // instead of loading and leaves the picker open.
        Press("StyleButtonRightArrow");
        Assert.True(Drew("ArrayOfLockTextures1"));
        Press("StyleButtonPlay");
        Assert.True(Drew("ArrayOfInfoTextures1"));
        Assert.Equal("SelectCareerLevel", Level);
        // Three presses left go from 3 to 0, and a fourth wraps round to 7.
        Press("StyleButtonLeftArrow");
        Press("StyleButtonLeftArrow");
        Press("StyleButtonLeftArrow");
        Assert.True(Drew("ArrayOfLevelImageTextures0"));
        Press("StyleButtonLeftArrow");
        Assert.True(Drew("ArrayOfLevelImageTextures7"));
        Press("StyleButtonBack");
        Assert.Equal("Career", Level);
    }

    /// <summary>
    /// Each row ties a career level to its track, race mode and goal. A time goal is stored as a
    /// float and a position goal as an int, hence the two reads below.
    /// </summary>
    [Theory]
    [InlineData(0, 0, "TimeTrial", "CareerGoalTime", 45)]
    [InlineData(1, 1, "Normal", "CareerGoalPosition", 3)]
    [InlineData(2, 0, "Elimination", "CareerGoalPosition", 2)]
    [InlineData(3, 1, "TimeTrial", "CareerGoalTime", 67)]
    [InlineData(4, 0, "Normal", "CareerGoalPosition", 2)]
    [InlineData(5, 2, "TimeTrial", "CareerGoalTime", 73)]
    [InlineData(6, 1, "Elimination", "CareerGoalPosition", 1)]
    [InlineData(7, 2, "Normal", "CareerGoalPosition", 1)]
    public void PlaySetsTheLevelsTrackModeAndGoal(int level, int track, string mode, string goal, int value)
    {
        PlayerPrefs.SetInt("CareerLevelIndex", level);
        Press("StyleButtonContinue");
        string output = Press("StyleButtonPlay");
        Assert.Contains("level " + track, output);
        Assert.Equal(level, PlayerPrefs.GetInt("ChosenCareerLevelIndex"));
        Assert.Equal(mode, PlayerPrefs.GetString("RaceMode"));
        Assert.Equal(value, goal == "CareerGoalTime" ? PlayerPrefs.GetFloat(goal) : PlayerPrefs.GetInt(goal));
        // Starting a career level also stops the menu music.
        Assert.False(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying);
    }
}

public class TrackMenuTests : Play
{
    public TrackMenuTests()
    {
        Press("StyleButtonPlay");
        Press("StyleButtonSingleRace");
        Press("StyleButtonSelectTrack");
    }

    [Fact]
    public void TracksTwoAndThreeOpenOnlyWhenUnlocked()
    {
        // One step left from the start lands on track 3 and five steps right land on track 1. Both
        // fit a ring of four tracks, 0 to 3, starting at 0.
        Press("StyleButtonLeftArrow");
        Assert.Equal(3, PlayerPrefs.GetInt("ChosenTrack"));
        Assert.True(Drew("ArrayOfTrackTextures3"));
        // Track 3 is locked unless its pref says otherwise, so Play shows info texture 1 instead
        // of loading.
        Press("StyleButtonPlay");
        Assert.True(Drew("ArrayOfInfoTextures1"));
        Press("StyleButtonBack");
        // After clearing Track3Locked, the reopened picker is back on track 3, draws lock texture
        // 0, and Play now loads level 3.
        PlayerPrefs.SetInt("Track3Locked", 0);
        Press("StyleButtonSelectTrack");
        Assert.True(Drew("ArrayOfLockTextures0"));
        Assert.Contains("level 3", Press("StyleButtonPlay"));
    }

    [Fact]
    public void RightArrowWrapsAndPlayLoadsTheTrack()
    {
        Assert.True(Drew("ArrayOfInfoBoardTextures0"));
        for (int i = 0; i < 5; i++) Press("StyleButtonRightArrow");
        Assert.Equal(1, PlayerPrefs.GetInt("ChosenTrack"));
        Assert.Contains("level 1", Press("StyleButtonPlay"));
    }
}

public class UpgradesTests : Play
{
    public UpgradesTests()
    {
        // With 7000 money and car 2 chosen and unlocked, the shop can buy two levels of one
        // upgrade.
        PlayerPrefs.SetInt("Money", 7000);
        PlayerPrefs.SetInt("ChosenCar", 2);
        PlayerPrefs.SetInt("Car2Locked", 0);
        Press("StyleButtonPlay");
        Press("StyleButtonCareer");
        Press("StyleButtonUpgradeCar");
    }

    /// <summary>
    /// Taps the centre of the row-th Buy button in the last frame's drawing order. Rows 0 to 3
    /// stand for high speed, acceleration, handling and boost duration, as the tests use them.
    /// </summary>
    static string Buy(int row)
    {
        Vector2 c = Host.Drawn.Where(d => d.Name == "StyleButtonBuy").ElementAt(row).Centre;
        return Run($"tap {c.x} {c.y}");
    }

    [Fact]
    public void EachUpgradeCostsMoreByLevelUntilMoneyRunsOut()
    {
        Assert.True(Drew("TexturesHighSpeed0"));
        // Level 1 costs 2000 (7000 to 5000) and level 2 costs 4000 (5000 to 1000). The third buy
        // finds too little money, shows info texture 2 and leaves the level at 2.
        Buy(0);
        Assert.Equal(1, PlayerPrefs.GetInt("Car2HighSpeedUpgrade"));
        Assert.Equal(5000, PlayerPrefs.GetInt("Money"));
        Buy(0);
        Assert.Equal(1000, PlayerPrefs.GetInt("Money"));
        Assert.True(Drew("TexturesHighSpeed2"));
        Buy(0);
        Assert.True(Drew("ArrayOfInfoTextures2"));
        Assert.Equal(2, PlayerPrefs.GetInt("Car2HighSpeedUpgrade"));
    }

    [Theory]
    [InlineData(1, "Acceleration")]
    [InlineData(2, "Handling")]
    [InlineData(3, "BoostDuration")]
    public void TopLevelIsFour(int row, string upgrade)
    {
        Buy(row);
        Assert.Equal(1, PlayerPrefs.GetInt("Car2" + upgrade + "Upgrade"));
        // The pref is forced to 4 and the shop reopened through Career so it reads the new value.
        // At level 4, Buy only shows info texture 1, and the 5000 left after the first 2000 buy
        // stays.
        PlayerPrefs.SetInt("Car2" + upgrade + "Upgrade", 4);
        Press("StyleButtonBack");
        Assert.Equal("Career", Level);
        Press("StyleButtonUpgradeCar");
        Assert.True(Drew("Textures" + upgrade + "4"));
        Buy(row);
        Assert.True(Drew("ArrayOfInfoTextures1"));
        Assert.Equal(5000, PlayerPrefs.GetInt("Money"));
    }
}

public class ResultsTests : Play
{
    /// <summary>
    /// Stores what the results screen reads (race type, mode, 1000 money, and the static position,
    /// race time and lap times), then loads Results and runs one frame.
    /// </summary>
    static void Results(string type, string mode, int position, float raceTime, params float[] laps)
    {
        PlayerPrefs.SetString("RaceType", type);
        PlayerPrefs.SetString("RaceMode", mode);
        PlayerPrefs.SetInt("Money", 1000);
        LapTimeManagerScript.ResultsPosition = position;
        LapTimeManagerScript.ResultsRaceTime = raceTime;
        LapTimeManagerScript.ListOfLapTimes = new List<float>(laps);
        Host.LoadLevel("Results");
        Host.Step();
    }

    [Theory]
    [InlineData("Normal", 2, 6600 - 2000 - 800 - 400)]
    [InlineData("TimeTrial", 2, 4400 - 800 - 400)]
    [InlineData("Elimination", 2, 5500 - 2000 + 800)]
    [InlineData("Normal", 4, 500)]
    public void MoneyEarnedByModeIsAddedToMoney(string mode, int position, int earned)
    {
        // Position 4 uses race time 400 and the others 80.5. The earned sum is added on top of the
        // 1000 set by Results.
        Results("SingleRace", mode, position, position == 4 ? 400 : 80.5f, 40.2f, 40.3f);
        Assert.Equal(earned, Host.Find<ResultsScript>().MoneyEarned);
        Assert.Equal(1000 + earned, PlayerPrefs.GetInt("Money"));
        Assert.Contains("level SingleRace", Press("StyleButtonBack"));
    }

    [Theory]
    [InlineData(3, "TimeTrial", 4, 60, true, "Track2Locked")]
    [InlineData(3, "TimeTrial", 4, 70, false, "Track2Locked")]
    [InlineData(7, "Normal", 1, 60, true, "Track3Locked")]
    [InlineData(6, "Elimination", 2, 60, false, "Track3Locked")]
    public void CareerLevelPassesByItsGoal(int level, string mode, int position, float fastest, bool passed, string unlock)
    {
        // The career menus are walked first so the chosen level is set before the results. From
        // the table above, level 3's goal is a time of 67, and levels 6 and 7 need first place.
        PlayerPrefs.SetInt("CareerLevelIndex", level);
        PlayerPrefs.SetInt("Car0Locked", 0);
        Press("StyleButtonPlay");
        Press("StyleButtonCareer");
        Press("StyleButtonContinue");
        Press("StyleButtonPlay");
        // Race time 130 is over the 67 goal, yet level 3 passes with laps of 60 and 65 and fails
        // with 70 and 75. So the time goal is judged on the fastest lap.
        Results("Career", mode, position, 130, fastest, fastest + 5);
        Assert.Equal(passed, Host.Find<ResultsScript>().CareerLevelPassed);
        Assert.True(Drew(passed ? "TextureCareerLevelPassed" : "TextureCareerLevelNotPassed"));
        // Passing raises the progress by one, capped at 7. The unlock key is read with default 1,
        // so a key never written counts as locked, and only a passed level other than 6 clears it.
        Assert.Equal(passed ? System.Math.Min(level + 1, 7) : level, PlayerPrefs.GetInt("CareerLevelIndex"));
        Assert.Equal(passed && level != 6 ? 0 : 1, PlayerPrefs.GetInt(unlock, 1));
        Assert.Contains("level Career", Press("StyleButtonBack"));
    }

    [Fact]
    public void AgainReloadsTheChosenTrack()
    {
        // Again reloads the track in ChosenTrack rather than the Results level, and no script
        // throws along the way.
        PlayerPrefs.SetInt("ChosenTrack", 2);
        Results("SingleRace", "Normal", 1, 60, 30, 30);
        Assert.Contains("level 2", Press("StyleButtonAgain"));
        Assert.Equal(0, Host.ExceptionCount);
    }
}
