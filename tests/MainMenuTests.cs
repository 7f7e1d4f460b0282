/*
 * Checks the main menu and the race-type menu behind it: which level each button loads, the URLs
 * and quit request it sends to the host, and the prefs it stores. It also covers the credits and
 * cookie windows and the cookie notice's choice from the device's time zone, SIM and network
 * country and phone type. The menu music fade, the rotating own-game ad and the AdMob banner and
 * interstitial are tested too.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
    [Fact]
    public void PlayOpensTheRaceTypeMenu()
    {
        Assert.Contains("level SelectRaceType", Press("StyleButtonPlay"));
        Assert.True(Drew("StyleButtonSingleRace"));
        Assert.Equal(0, Host.ExceptionCount);
    }

    [Fact]
    public void RateOpensTheMarketAndIsRemembered()
    {
        // Rate opens the store page and stores in RateButtonIsPressed that it was used.
        Assert.Contains("url market://details?id=com.telnevo.rallycross", Press("StyleButtonRate"));
        Assert.Equal(1, PlayerPrefs.GetInt("RateButtonIsPressed"));
    }

    [Fact]
    public void CreditsWindowOpensAndItsButtonClosesIt()
    {
        Press("StyleButtonCredits");
        Assert.True(Drew("SkinCreditsWindow.window"));
        Assert.Contains(Host.Drawn, d => d.Kind == "label" && d.Name.Contains("Telnevo"));
        // The credits window's own button closes it, and the Main level stays loaded.
        Press("SkinCreditsWindow.button");
        Assert.False(Drew("SkinCreditsWindow.window"));
        Assert.Equal("Main", Level);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Press("StyleButtonQuit");
        Assert.True(Host.QuitRequested);
    }

    // Opens the Main menu again, as on a device with the values set, and tells if the notice shows.
    static bool CookieNoticeShows()
    {
        // Reloads Main and runs one frame, so the notice is decided again from the current device
        // values and prefs.
        Host.LoadLevel("Main");
        Host.Step();
        return Drew("SkinCookieWindow.window");
    }

    [Fact]
    public void CookieNoticeShowsInEuropeAndOkIsRemembered()
    {
        AndroidDevice.TimeZoneId = "Europe/Helsinki";
        Assert.True(CookieNoticeShows());
        Assert.Contains("url http://www.google.com/intl/en/policies/privacy/partners/", Press("SkinCookieWindowDetailsButton.button"));
        Assert.True(Drew("SkinCookieWindow.window"));
        // Details opens the privacy page but leaves the window up. Only OK closes it, and the
        // stored CookiesAccepted keeps it hidden on the next load.
        Press("SkinCookieWindowOkButton.button");
        Assert.False(Drew("SkinCookieWindow.window"));
        Assert.Equal(1, PlayerPrefs.GetInt("CookiesAccepted"));
        Assert.False(CookieNoticeShows());
    }

    [Fact]
    public void CookieNoticeFollowsSimNetworkAndTimeZone()
    {
        // Each step keeps the earlier settings. A New York time zone alone hides the notice, and a
        // Finnish SIM or a German network shows it. A CDMA phone hides it again even with the
        // German network set, and a UTC time zone brings it back.
        AndroidDevice.TimeZoneId = "America/New_York";
        Assert.False(CookieNoticeShows());
        AndroidDevice.SimCountryIso = "fi";
        Assert.True(CookieNoticeShows());
        AndroidDevice.SimCountryIso = "us";
        AndroidDevice.NetworkCountryIso = "de";
        Assert.True(CookieNoticeShows());
        AndroidDevice.PhoneType = AndroidDevice.PhoneTypeCdma;
        Assert.False(CookieNoticeShows());
        AndroidDevice.TimeZoneId = "UTC";
        Assert.True(CookieNoticeShows());
    }

    [Fact]
    public void MenuMusicPlaysAndFadesInToTheJukeboxMaximum()
    {
        AudioSource music = JukeboxScript.instance.AudioSourceMenuBackgroundMusic;
        Assert.True(music.isPlaying);
        // The volume rises slowly, to between 0.02 and 0.05 after one second, and reaches the
        // jukebox maximum by eight seconds.
        Host.Wait(1);
        Assert.InRange(music.volume, 0.02f, 0.05f);
        Host.Wait(7);
        Assert.Equal(JukeboxScript.instance.MaxBackgroundMusicVolume, music.volume, 3);
        Press("StyleButtonPlay");
        Press("StyleButtonBack");
        // Going to the race-type menu and back still leaves one jukebox.
        Assert.Single(Host.FindAll<JukeboxScript>());
    }

    [Fact]
    public void OwnGameAdChangesAfterItsIntervalAndJiggles()
    {
        var main = Host.Find<MainScript>();
        int first = main.MyGameAdIndex;
        Assert.True(Drew("ListOfMyGameAdImages" + first));
        // At 0.8 seconds the ad is drawn turned by 1.5 degrees. By 4.1 seconds it has moved to the
        // next of four ads, and the empty-styled button opens that ad's address.
        Host.Wait(0.8f);
        Assert.Contains(Host.Drawn, d => d.Kind == "rotate" && d.Name == "1.5");
        Host.Wait(3.3f);
        int next = (first + 1) % 4;
        Assert.Equal(next, main.MyGameAdIndex);
        Assert.Contains("url " + main.ListOfMyGameAddresses[next], Press("StyleButtonEmpty"));
    }

    [Fact]
    public void AdsAreRequestedOnce()
    {
        // The banner is created and shown on the first Main load. Loading Main again makes no
        // second interstitial request, and the first one is still ready.
        Assert.True(AdMobAndroid.BannerCreated);
        Assert.False(AdMobAndroid.BannerHidden);
        Host.LoadLevel("Main");
        Assert.Single(AdMobAndroid.InterstitialRequests);
        Assert.True(AdMobAndroid.isInterstitalReady());
    }
}

public class RaceTypeMenuTests : Play
{
    readonly string opened;

    /// <summary>
    /// The text from opening the menu is kept, so a test can check what happened on that first
    /// opening.
    /// </summary>
    public RaceTypeMenuTests() => opened = Press("StyleButtonPlay");

    [Theory]
    [InlineData("StyleButtonSingleRace", "SingleRace")]
    [InlineData("StyleButtonCareer", "Career")]
    public void RaceTypeIsRememberedAndItsMenuOpens(string button, string level)
    {
        Press(button);
        Assert.Equal(level, Level);
        Assert.Equal(level, PlayerPrefs.GetString("RaceType"));
        Assert.Equal(0, Host.ExceptionCount);
    }

    [Theory]
    [InlineData("StyleButtonOptions", "Options")]
    [InlineData("StyleButtonBack", "Main")]
    public void OptionsAndBackOpenTheirLevels(string button, string level)
    {
        Press(button);
        Assert.Equal(level, Level);
    }

    [Fact]
    public void InterstitialShowsOncePerRun()
    {
        // Opening the race-type menu shows the interstitial once. After going back and readying
        // another by hand, opening it again shows nothing, and the count stays at 1.
        Assert.Equal(1, AdMobAndroid.InterstitialsShown);
        Assert.Contains("interstitial shown", opened);
        Press("StyleButtonBack");
        AdMobAndroid.requestInterstital(MainScript.IdInterstitial);
        Assert.DoesNotContain("interstitial shown", Press("StyleButtonPlay"));
        Assert.Equal("SelectRaceType", Level);
        Assert.Equal(1, AdMobAndroid.InterstitialsShown);
    }
}
