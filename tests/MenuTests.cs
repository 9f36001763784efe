/*
 * Drives the menu scene, which the base class loads through Program.Start before each test. The
 * tests check the first-launch defaults, the intro animation, the name panel and the loading of
 * the game, and the side panels for share, more, rate, quit and support. They also cover the
 * choice of ad made on each action. Taps, clicks, typing and waits go through Program.Do, and ads,
 * links, sounds and scene loads are checked as printed lines.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void FirstLaunchWritesDefaultsOnceAndEveryLoadSetsModeAndVolume()
    {
        // On the first launch InitOK is written with the defaults.
        Assert.Equal(new[] { 1, 1, 1, 0, 0, 1 }, new[] { "InitOK", "soundEnabled", "gfxEnabled", "bgIndex", "manualMove", "singleMode" }.Select(PlayerPrefs.GetInt));
        Assert.Equal("EN", PlayerPrefs.GetString("GAME_LANGUAGE"));
        Assert.Equal(1f, AudioListener.volume);

        PlayerPrefs.SetInt("soundEnabled", 0);
        PlayerPrefs.SetInt("bgIndex", 3);
        PlayerPrefs.SetInt("singleMode", 0);
        // On a second Start the defaults are not written again, so bgIndex keeps 3. singleMode is
        // still reset to 1, and the volume follows soundEnabled, so 0 mutes.
        Program.Start();
        Assert.Equal(3, PlayerPrefs.GetInt("bgIndex"));
        Assert.Equal(1, PlayerPrefs.GetInt("singleMode"));
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void IntroSlidesEachButtonFromMinus8AndTheTitlesIntoPlace()
    {
        // The titles slide along z to 4.1 and -5. The buttons slide in turn from x = -8 to 0 and
        // fade in, so at 1.3 s Button_1 is in place while Button_5 has not started.
        Engine.Run(0.4f);
        Assert.InRange(Object("title_1").transform.position.z, 7.5f, 8f);
        Engine.Run(0.4f);
        Assert.InRange(Object("title_2").transform.position.z, -7f, -6.5f);
        Engine.Run(0.5f);
        float last = Object("Button_5").transform.position.x;
        Assert.InRange(last, -8f, -7.5f);
        Assert.Equal(0f, Object("Button_1").transform.position.x, 3);
        Engine.Run(0.5f);
        Assert.InRange(Object("Button_5").transform.position.x, last + 0.5f, -0.5f);
        // By 3.3 s every button is at 0 and fully opaque.
        Engine.Run(2f);
        foreach (string button in new[] { "Button_2", "Button_3", "Button_4", "Button_5" })
        {
            Assert.Equal(0f, Object(button).transform.position.x, 3);
            Assert.True(Object(button).GetComponent<Renderer>().material.color.a >= 1f);
        }
        Assert.Equal(4.1f, Object("title_1").transform.position.z, 3);
        Assert.Equal(-5f, Object("title_2").transform.position.z, 3);
    }

    [Fact]
    public void StartShowsTheBannerNormalTexturesAndFetchesAds()
    {
        Assert.Contains("[ad] Google banner shown", Seen);
        Assert.Equal(new[] { "startTex_normal", "start2Tex_normal", "helpTex_normal", "aboutTex_normal", "optionsTex_normal" },
            new[] { "Button_1", "Button_2", "Button_3", "Button_4", "Button_5" }.Select(Texture));
        // The incentivized ad is already available here, which the quit panel relies on.
        Assert.True(Heyzap.HZIncentivizedAd.IsAvailable());
    }

    [Fact]
    public void OnePlayerOpensTheNamePanelWithOneField()
    {
        PlayerPrefs.SetInt("singleMode", 0);
        // The mode button only saves singleMode = 1; Button_1 opens the name panel.
        Do("tap Button_BG_1P");
        Assert.Equal(1, PlayerPrefs.GetInt("singleMode"));
        Assert.Null(Object("namepanel"));

        // Text typed before the panel opens does not survive: the field is reset to Player1. The
        // second field is given Player2 and then removed.
        Do("type fd Zed", "tap Button_1");
        Assert.NotNull(Object("namepanel"));
        Assert.Null(Object("menu"));
        Assert.Null(Object("fd1"));
        Assert.Equal("Player1", Object("fd").GetComponent<InputField>().text);
        Assert.Contains("[text] fd1: Player2", Seen);
        Assert.Contains("[sound] menuClickSfx", Seen);
    }

    [Fact]
    public void TwoPlayersOpensTheNamePanelWithBothFields()
    {
        Do("tap Button_BG_2P");
        Assert.Equal(0, PlayerPrefs.GetInt("singleMode"));
        Assert.Equal("start2Tex_hover", Texture("Button_2"));
        Assert.Null(Object("namepanel"));

        PlayerPrefs.SetInt("singleMode", 1);
        // Button_2 saves two-player mode even when the saved value was 1, and keeps both name
        // fields.
        Do("wait 0.3", "tap Button_2");
        Assert.Equal(0, PlayerPrefs.GetInt("singleMode"));
        Assert.NotNull(Object("namepanel"));
        Assert.Equal("Player2", Object("fd1").GetComponent<InputField>().text);
    }

    [Fact]
    public void SetinputsSavesNamesShowsOneAdAndLoadsTheGameAfterThreeSeconds()
    {
        Do("tap Button_2", "type fd Ann", "type fd1 Bob", "click setinputs");
        Assert.Equal(new[] { "Ann", "Bob" }, new[] { "player1name", "player2name" }.Select(PlayerPrefs.GetString));
        Assert.NotNull(Object("loading"));
        // The interstitial is shown before the banner is hidden.
        Assert.Contains("[ad] Google interstitial\n[ad] Google banner hidden", Seen.Replace("\r", ""));
        // The game scene loads between 2.9 and 3.1 seconds after the names are saved.
        Do("wait 2.9");
        Assert.DoesNotContain("[scene] game-c#", Seen);
        Do("wait 0.2");
        Assert.Contains("[scene] game-c#", Seen);
        Assert.NotNull(Object("GameManager"));
    }

    [Fact]
    public void CloseitGoesBackToTheMenu()
    {
        Do("tap Button_1", "click closeit");
        Assert.Null(Object("namepanel"));
        Assert.NotNull(Object("menu"));
    }

    [Theory]
    [InlineData("Button_3", "helpTex_hover", "help-c#")]
    [InlineData("Button_4", "aboutTex_hover", "credit-c#")]
    [InlineData("Button_5", "optionsTex_hover", "options-c#")]
    public void HelpAboutOptionsHideTheBannerAndLoadTheirScene(string button, string hover, string scene)
    {
        // These buttons show their hover texture and click sound at once; after 0.3 s the banner
        // is hidden and their scene has replaced the menu.
        Do("tap " + button);
        Assert.Equal(hover, Texture(button));
        Assert.Contains("[sound] menuClickSfx", Seen);
        Do("wait 0.3");
        Assert.Contains("[ad] Google banner hidden", Seen);
        Assert.Contains("[scene] " + scene, Seen);
        Assert.Null(Object("Menu"));
    }

    [Fact]
    public void ShareOpensTheAndroidShareSheetAndCloses()
    {
        const string sheet = "[share] Share Via (android.intent.action.SEND, text/plain): Ludo Snake and Ladders Star https://play.google.com/store/apps/details?id=com.example.boardgame";
        Do("tap share");
        Assert.NotNull(Object("share panel"));
        // Both shareit and shareyes open the share sheet, and each closes the panel and returns to
        // the menu.
        Do("click shareit", "click closeshare");
        Assert.Contains(sheet, Seen);
        Assert.NotNull(Object("menu"));
        Assert.Null(Object("share panel"));
        Do("click openshare", "click closeshare", "tap shareyes");
        Assert.Equal(2, Count(sheet));
        Do("tap shareno");
        Assert.NotNull(Object("menu"));
    }

    [Fact]
    public void MoreOpensTheStoreLinkAndCloses()
    {
        const string link = "[url] https://play.google.com/store/apps/developer?id=Example+Studio";
        Do("tap more");
        Assert.NotNull(Object("more panel"));
        // openmorelink and moreyes each open the store link once; moreno only closes.
        Do("click openmorelink", "click closemore", "tap moreyes");
        Assert.Equal(2, Count(link));
        Do("click openmore", "click closemore", "tap moreno");
        Assert.Null(Object("more panel"));
        Assert.NotNull(Object("menu"));
    }

    [Fact]
    public void RateOpensTheRatingLinkAndCloses()
    {
        Do("tap rate");
        Assert.NotNull(Object("rate panel"));
        Assert.Null(Object("menu"));
        // rateyes opens the rating link, and rateno closes the panel back to the menu.
        Do("click close", "tap rateyes", "tap rateno");
        Assert.Contains("[url] \n", Seen.Replace("\r", ""));
        Assert.Null(Object("rate panel"));
        Assert.NotNull(Object("menu"));
    }

    [Fact]
    public void QuitShowsHeyzapWhileOneIsLoadedElseUnityAdsAndQuits()
    {
        // The first quit shows the incentivized ad, and the next quit, with that ad used, falls
        // back to a Unity ad. Only quitme actually quits.
        Do("tap quit");
        Assert.NotNull(Object("quit panel"));
        Assert.EndsWith("[ad] Heyzap incentivized", Seen.Trim());
        Do("click closequit", "tap quitno", "tap quit");
        Assert.EndsWith("[ad] Unity ad", Seen.Trim());
        Assert.False(Engine.hasQuit);
        Do("click quitme");
        Assert.True(Engine.hasQuit);
    }

    [Fact]
    public void SupportOpensItsLinkAndResetDeletesEverySetting()
    {
        Do("tap support");
        Assert.Contains("[url] ", Seen);
        // RESET deletes every saved key, InitOK included, so the next Start writes the defaults
        // again.
        Do("tap RESET");
        Assert.False(PlayerPrefs.HasKey("InitOK"));
        Assert.False(PlayerPrefs.HasKey("singleMode"));
    }

    [Fact]
    public void LoadingAdAlternatesThroughAliloose1()
    {
        // Each call alternates interstitial and Unity ad through the aliloose1 counter.
        Do("click showloadingad", "click showloadingad", "click showloadingad");
        Assert.Equal(new[] { "[ad] Google interstitial", "[ad] Unity ad", "[ad] Google interstitial" },
            Seen.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("[ad]") && !l.Contains("banner")));
        // With the counter set to 5 no ad is shown and the counter is left unchanged, so the total
        // stays 3.
        PlayerPrefs.SetInt("aliloose1", 5);
        Do("click showloadingad");
        Assert.Equal(5, PlayerPrefs.GetInt("aliloose1"));
        Assert.Equal(3, Count("interstitial") + Count("Unity ad"));
    }
}
