/*
 * Drives the menu screens the way a player would, on top of the Play base class. Each test presses
 * buttons by style name, which taps the centre of the one button drawn with that style in the last
 * frame. It then checks stored PlayerPrefs values, the loaded level name, and which textures were
 * drawn or assigned. OptionsTests starts every test on the options screen. ShowroomTests enters
 * either showroom with a chosen amount of money. Every test also depends on the base class
 * restarting the game and on its Dispose failing the test if any exception was logged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OptionsTests : Play
{
    /// <summary>
    /// Runs before each test. Play leads to the race-type menu (SelectRaceType, as the back-button
    /// test confirms), and its Options button opens this screen.
    /// </summary>
    public OptionsTests()
    {
        Press("StyleButtonPlay");
        Press("StyleButtonOptions");
    }

    /// <summary>
    /// Reads the public GUIStyle field named after the button from the live OptionsScript by
    /// reflection. It then takes that style's normal background, so the test checks the texture the
    /// script will draw next, not what was drawn before. A name with no matching public field makes
    /// GetField return null and the cast throw.
    /// </summary>
    Texture Picture(string style) => ((GUIStyle)typeof(OptionsScript).GetField(style).GetValue(Host.Find<OptionsScript>())).normal.background;

    [Fact]
    public void MusicOffPausesTheJukeboxAndOnPlaysIt()
    {
        // Music starts on, so the first press turns it off. It stores 0 and pauses the menu music
        // source.
        Press("StyleButtonMusic");
        Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
        Assert.False(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying);
        // The look command lists drawn buttons. The regex accepts any coordinates and checks only
        // the texture shown.
        Assert.Matches("button StyleButtonMusic at [0-9]+ [0-9]+ showing TextureOffImage\n", Run("look"));
        // A second press restores both the stored 1 and playback.
        Press("StyleButtonMusic");
        Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
        Assert.True(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying);
    }

    [Fact]
    public void SoundAndSteeringAreStoredAndShownWhenTheLevelOpens()
    {
        Press("StyleButtonSound");
        Assert.Equal(0, PlayerPrefs.GetInt("SFX"));
        // Arrows and Tilt are one setting, Steering: 1 for arrows and 0 for tilt. Choosing one
        // switches the other's picture to Off.
        Press("StyleButtonArrows");
        Assert.Equal(1, PlayerPrefs.GetInt("Steering"));
        Assert.Equal("TextureArrowsOn", Picture("StyleButtonArrows").name);
        Assert.Equal("TextureTiltOff", Picture("StyleButtonTilt").name);
        // Leaving and reopening the screen shows that the pictures are set from the stored values,
        // not from what was pressed before.
        Press("StyleButtonBack");
        Assert.Equal("SelectRaceType", Level);
        Press("StyleButtonOptions");
        Assert.Equal("TextureOffImage", Picture("StyleButtonSound").name);
        Assert.Equal("TextureArrowsOn", Picture("StyleButtonArrows").name);
        Press("StyleButtonTilt");
        Assert.Equal(0, PlayerPrefs.GetInt("Steering"));
        Assert.Equal("TextureTiltOn", Picture("StyleButtonTilt").name);
        Assert.Equal("TextureArrowsOff", Picture("StyleButtonArrows").name);
    }
}

// SingleRace and Career share the showroom: browse, buy, upgrade.
public class ShowroomTests : Play
{
    /// <summary>
    /// Joins the digit textures drawn between y 50 and 60. Substring(15) drops the 15-letter prefix
    /// "TexturesNumbers" and keeps the digit. For example, TexturesNumbers7 followed by four
    /// TexturesNumbers0 gives "70000". The digits come out in draw order.
    /// </summary>
    static string MoneyShown => string.Concat(Host.Drawn.Where(d => d.Rect.y > 50 && d.Rect.y < 60 && d.Name.StartsWith("TexturesNumbers")).Select(d => d.Name.Substring(15)));

    /// <summary>
    /// Money is stored before entering so that the showroom shows it. Any raceType other than
    /// "SingleRace" opens Career.
    /// </summary>
    void Open(string raceType, int money)
    {
        PlayerPrefs.SetInt("Money", money);
        Press("StyleButtonPlay");
        Press(raceType == "SingleRace" ? "StyleButtonSingleRace" : "StyleButtonCareer");
    }

    [Theory]
    [InlineData("SingleRace")]
    [InlineData("Career")]
    public void ArrowsBrowseTheFourCarsAround(string raceType)
    {
        Open(raceType, 0);
        // Left from the first car wraps round to car 3. Two rights then go 3, 0, 1, so browsing
        // wraps both ways.
        Press("StyleButtonLeftArrow");
        Assert.Equal(3, PlayerPrefs.GetInt("ChosenCar"));
        Assert.True(GameObject.Find("Car3").activeSelf);
        // GameObject.Find returns only active objects, so exactly one of Car0 to Car3 may be on
        // show at a time.
        Assert.Single(Enumerable.Range(0, 4), i => GameObject.Find("Car" + i) != null);
        Press("StyleButtonRightArrow");
        Press("StyleButtonRightArrow");
        Assert.Equal(1, PlayerPrefs.GetInt("ChosenCar"));
        Assert.True(Drew("ArrayOfCarPriceTextures1"));
        // The shown car turns 60 degrees per second about y. Mathf.Repeat folds the wraparound:
        // for example, 10 before and 310 after gives Repeat(-300, 360) = 60.
        float before = GameObject.Find("Car1").transform.eulerAngles.y;
        Host.Wait(1);
        Assert.Equal(60, Mathf.Repeat(before - GameObject.Find("Car1").transform.eulerAngles.y, 360), 2);
    }

    [Theory]
    [InlineData("SingleRace")]
    [InlineData("Career")]
    public void BuyingACarTakesItsPriceOnlyWhenThereIsEnoughMoney(string raceType)
    {
        Open(raceType, 70000);
        Assert.Equal("70000", MoneyShown);
        // Buying the first car, which is already owned, is refused with info texture 3.
        Press("StyleButtonBuy");
        Assert.True(Drew("ArrayOfInfoTextures3"));
        Press("StyleButtonRightArrow");
        Assert.True(Drew("ArrayOfLockTextures1"));
        // Car 1 costs 65000, so 70000 leaves 5000. A successful buy shows info 4 and switches its
        // lock texture to 0.
        Press("StyleButtonBuy");
        Assert.Equal(0, PlayerPrefs.GetInt("Car1Locked"));
        Assert.Equal(5000, PlayerPrefs.GetInt("Money"));
        Assert.Equal("5000", MoneyShown);
        Assert.True(Drew("ArrayOfInfoTextures4"));
        Assert.True(Drew("ArrayOfLockTextures0"));
        Press("StyleButtonRightArrow");
        // 5000 is too little for car 2, so info 1 is shown. Reading with default 1 means the car
        // also counts as locked when no key was ever stored.
        Press("StyleButtonBuy");
        Assert.True(Drew("ArrayOfInfoTextures1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car2Locked", 1));
    }

    [Theory]
    [InlineData("SingleRace", "StyleButtonUpgradeCar", "Upgrades")]
    [InlineData("SingleRace", "StyleButtonSelectTrack", "SelectTrack")]
    [InlineData("Career", "StyleButtonUpgradeCar", "Upgrades")]
    [InlineData("Career", "StyleButtonContinue", "SelectCareerLevel")]
    public void ALockedCarIsRefusedAndAnOwnedOneGoesOn(string raceType, string button, string level)
    {
        Open(raceType, 0);
        // With no money, car 1 is still locked. The button shows info 2 and the level stays the
        // showroom.
        Press("StyleButtonRightArrow");
        Press(button);
        Assert.True(Drew("ArrayOfInfoTextures2"));
        Assert.Equal(raceType, Level);
        // Going left returns to the owned first car, and the same button then moves on to the
        // expected level.
        Press("StyleButtonLeftArrow");
        Press(button);
        Assert.Equal(level, Level);
        Assert.Equal(0, Host.ExceptionCount);
    }

    [Theory]
    [InlineData("SingleRace")]
    [InlineData("Career")]
    public void BackOpensTheRaceTypeMenu(string raceType)
    {
        Open(raceType, 0);
        Press("StyleButtonBack");
        Assert.Equal("SelectRaceType", Level);
    }

    [Fact]
    public void RaceModeButtonsStoreTheModeAndSwitchPictures()
    {
        Open("SingleRace", 0);
        var script = Host.Find<SingleRaceScript>();
        Assert.Equal("TextureNormalOn", script.StyleButtonNormal.normal.background.name);
        // The mode is stored as a string. Only the chosen mode's picture is On, as look shows for
        // Normal.
        Press("StyleButtonElimination");
        Assert.Equal("Elimination", PlayerPrefs.GetString("RaceMode"));
        Assert.Equal("TextureEliminationOn", script.StyleButtonElimination.normal.background.name);
        Assert.Matches("button StyleButtonNormal at [0-9]+ [0-9]+ showing TextureNormalOff\n", Run("look"));
        Press("StyleButtonTimeTrial");
        Assert.Equal("TimeTrial", PlayerPrefs.GetString("RaceMode"));
        Assert.Equal("TextureEliminationOff", script.StyleButtonElimination.normal.background.name);
        Press("StyleButtonBack");
        // Reopening builds a new SingleRaceScript, so it is looked up again. Its TimeTrial picture
        // comes from the stored mode.
        Press("StyleButtonSingleRace");
        Assert.Equal("TextureTimeTrialOn", Host.Find<SingleRaceScript>().StyleButtonTimeTrial.normal.background.name);
    }

    [Fact]
    public void RateWindowShowsOnEveryFifteenthVisit()
    {
        // Each entry adds one to the counter. 13 becomes 14 with no window, and the next entry
        // makes 15, which shows it.
        PlayerPrefs.SetInt("SingleRaceMenuShownCounter", 13);
        Open("SingleRace", 0);
        Assert.False(Drew("SkinRateWindow.window"));
        Press("StyleButtonBack");
        Press("StyleButtonSingleRace");
        Assert.Equal(15, PlayerPrefs.GetInt("SingleRaceMenuShownCounter"));
        Assert.True(Drew("SkinRateWindow.window"));
        Press("StyleButtonNotNowInPopUpMenu");
        Assert.False(Drew("SkinRateWindow.window"));
        // The next entry makes 30, the next multiple of 15, so the window shows again.
        PlayerPrefs.SetInt("SingleRaceMenuShownCounter", 29);
        Press("StyleButtonBack");
        Press("StyleButtonSingleRace");
        // Rate returns the shell output of the URL it opens. It stores that it was pressed and
        // closes the window.
        Assert.Contains("url market://details?id=com.telnevo.rallycross", Press("StyleButtonRateInPopUpMenu"));
        Assert.Equal(1, PlayerPrefs.GetInt("RateButtonIsPressed"));
        Assert.False(Drew("SkinRateWindow.window"));
    }
}
