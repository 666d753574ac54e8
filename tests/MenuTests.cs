/*
 * Drives the Loading and Menu scenes: the progress bar and its hand-off to the menu, the ad
 * start-up, the level list built from the saved levelMax and stars, level selection, the sound
 * setting carried into Game, the link buttons, button layout for the screen width, and the back
 * and close buttons.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void LoadingFillsTheBarThenOpensTheMenu()
    {
        // 120 frames in, the bar is partly filled and the label shows the truncated percent, e.g.
        // a fill of 0.437 gives "LOADING...43%".
        Load("Loading", 120);
        float fill = Get<Image>("ProgressBar").fillAmount;
        Assert.InRange(fill, 0.001f, 1);
        Assert.Equal("LOADING..." + (int)(100 * fill) + "%", Get<Text>("Progress").text);
        // Capped at 3600 frames, so a loading screen that never finishes fails the test instead of
        // hanging.
        for (int i = 0; i < 3600 && Engine.Scene == "Loading"; i++) Engine.Frame();
        Assert.Equal("Menu", Engine.Scene);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AdStartFetchesAnAdAndOpensTheTestSuiteOnlyWhenAsked(bool testAds)
    {
        // Zero frames after the load lets testAds be set before the first frame runs the ad
        // start-up.
        Load("Loading", 0);
        Get<GBNHZinit>("GBNHZinit").testAds = testAds;
        string output = Output(() => Frames(1));
        Assert.True(HZInterstitialAd.IsAvailable());
        Assert.Equal(testAds, output.Contains("mediation test suite"));
    }

    [Fact]
    public void LevelListShowsStarsAndLocksLevelsPastLevelMax()
    {
        PlayerPrefs.SetInt("levelMax", 3);
        PlayerPrefs.SetInt("levelStars1", 3);
        PlayerPrefs.SetInt("levelStars2", 1);
        Load("Menu");
        // Stars are indexed from 0, so level 1's three stars include StarOpened2, while level 2's
        // one star shows only StarOpened0.
        Assert.True(Active("Level1StarOpened2"));
        Assert.True(Active("Level2StarOpened0") && !Active("Level2StarOpened1") && !Active("Level2StarLocked0"));
        Assert.Equal("3", Get<Text>("Level3Number").text);
        // Level 4 lies past levelMax 3, so it gets the locked sprite, a disabled button and an
        // empty number.
        Assert.Equal("ButtonLocked", Get<Image>("Level4").sprite.name);
        Assert.False(Get<Button>("Level4").enabled);
        Assert.Equal("", Get<Text>("Level4Number").text);
    }

    [Fact]
    public void ANewPlayerHasOnlyLevelOneOpen()
    {
        Load("Menu");
        Assert.True(Get<Button>("Level1").enabled);
        Assert.False(Get<Button>("Level2").enabled);
    }

    [Fact]
    public void LevelSelectStoresTheLevelAndLoadsGame()
    {
        PlayerPrefs.SetInt("levelMax", 5);
        Load("Menu");
        string output = Output(() => Click("Level5", "LoadLevel"));
        Frames(1);
        Assert.Equal(5, PlayerPrefs.GetInt("levelCurrent"));
        Assert.Equal("Game", Engine.Scene);
        Assert.Contains("Tap Level Button = 5", output);
    }

    [Fact]
    public void SoundSettingTurnsTheGameCamerasListener()
    {
        // The sound choice outlives the scene change: after one press Game's main camera listener
        // is on, and after a second press it is off.
        Load("Menu");
        Click("MenuManager", "ButtonSound");
        Load("Game");
        Assert.True(Get<AudioListener>("CameraMain").enabled);
        Load("Menu");
        Click("MenuManager", "ButtonSound");
        Load("Game");
        Assert.False(Get<AudioListener>("CameraMain").enabled);
    }

    [Fact]
    public void LinksOpenTheChannelAndTheGivenAddress()
    {
        Load("Menu");
        Assert.Contains("OpenURL https://video.example/channel/", Output(() => Click("ButtonYouTube", "OpenUrlYouTube")));
        Load("Game");
        Assert.Contains("OpenURL https://game.example/", Output(() => Click("CanvasGame", "OpenGameURL", "https://game.example/")));
    }

    [Fact]
    public void ResizerSpreadsButtonsForTheScreenAndKeyUDoesItAgain()
    {
        Load("Menu");
        // The button sits at -400 at the start and at -300 after U at width 1440, which is -400 ×
        // 1440 / 1920. The width goes back to 1920 before the read, so the layout keeps the width
        // U saw.
        Assert.Equal(-400, Obj("ButtonLeft").transform.position.x, 3);
        Screen.width = 1440;
        Key(KeyCode.U);
        Screen.width = 1920;
        Assert.Equal(-300, Obj("ButtonLeft").transform.position.x, 3);
    }

    [Fact]
    public void ShowHideShowsItsButtonsWhileAMenuIsOpen()
    {
        Load("Menu");
        Obj("LevelPanel").SetActive(false);
        Obj("Shop").SetActive(false);
        Frames(1);
        Assert.False(Active("ButtonBack") || Active("ButtonClose"));
        Obj("Shop").SetActive(true);
        Frames(1);
        Assert.True(Active("ButtonBack") && Active("ButtonClose"));
    }
}
