/*
 * Plays the Game scene through the Play driver: Level saves the chosen level and loads the scene,
 * Shoot aims ForArrows and fires through the touch controller, and GS reads the central game
 * script. Tests cover each level's setup, arrow flight and wind, winning by bottles, losing by
 * hitting a person, the keys, pause and the end-of-level buttons.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
    /// <summary>
    /// Looked up by name on every access rather than cached, so it follows each reload of the
    /// scene.
    /// </summary>
    static GeneralScript GS { get { return Get<GeneralScript>("FPSController"); } }

    static void Level(int level)
    {
        PlayerPrefs.SetInt("levelCurrent", level);
        Load("Game");
    }

    /// <summary>Aims ForArrows at a point at z 10 and fires; returns once the arrow got there.</summary>
    static void Shoot(float x)
    {
        // Sets the yaw to the atan2 angle in degrees less 90, so the arrow heads for (x, 10). For
        // example, x 0.5 gives about 2.86 - 90 = -87.14 degrees, and x 6 gives about 30.96 - 90 =
        // -59.04.
        Obj("ForArrows").transform.eulerAngles = new Vector3(0, (float)(Math.Atan2(x, 10) * 180 / Math.PI) - 90, 0);
        Click("TouchContoller", "ButtonShoot");
        Seconds(0.7f);
    }

    [Fact]
    public void LevelSetupShowsPeopleWindMissionBowMoneyAndBottles()
    {
        PlayerPrefs.SetInt("idBow", 2);
        PlayerPrefs.SetInt("YourMoney", 70);
        Level(4);
        Assert.True(Active("Man1") && !Active("Man2"));
        // The wind text is the absolute speed times 100 with one decimal, so a speed of -0.034
        // shows "3.4". The arrow's tilt carries the sign instead.
        Assert.Equal((Math.Abs(GS.WindSpeed) * 100).ToString("0.0"), Get<Text>("WindSpeedText").text);
        Assert.True(Get<Text>("WindSpeedText").enabled && Active("WindArrow"));
        Assert.Equal(GS.WindSpeed < 0, Obj("WindArrow").transform.right.y < 0);
        Assert.Equal("Knock off 3 bottles", Get<Text>("MissionText").text);
        Assert.False(GS.isRotate);
        Assert.True(Active("Bow2") && !Active("Bow0"));
        Assert.Equal(" 70 ", Get<Text>("ShootPoint").text);
        Assert.Equal(30, Engine.Objects.Count(g => g.name == "Bottle0(Clone)"));
        float sky = RenderSettings.skybox.GetFloat("_Rotation");
        Frames(60);
        Assert.Equal(GS.WindSpeed * 100, RenderSettings.skybox.GetFloat("_Rotation") - sky, 0.01);
    }

    [Theory]
    [InlineData(1, 1, false)] [InlineData(2, 1, false)] [InlineData(3, 2, true)] [InlineData(4, 2, true)]
    [InlineData(5, 2, true)] [InlineData(6, 2, false)] [InlineData(7, 2, true)] [InlineData(8, 2, true)]
    [InlineData(9, 8, false)] [InlineData(10, 8, false)] [InlineData(11, 8, false)] [InlineData(12, 15, false)]
    [InlineData(13, 1, false)] [InlineData(14, 2, false)] [InlineData(15, 2, false)] [InlineData(16, 3, false)]
    [InlineData(17, 10, false)] [InlineData(18, 15, false)] [InlineData(19, 15, false)] [InlineData(20, 15, false)]
    [InlineData(21, 15, false)]
    public void EachLevelHasItsPeopleWindAndIsWonAtItsMissionCount(int level, int people, bool wind)
    {
        Level(level);
        // Counts the active men among Man0 to Man14. Level 12 and levels 18 to 21 use all 15.
        Assert.Equal(people, Enumerable.Range(0, 15).Count(i => Active("Man" + i)));
        Assert.Equal(wind, GS.WindHave);
        Assert.Equal(level >= 13, GS.isRotate);
        // The mission text reads like "Knock off 3 bottles", so the third word is the bottle
        // count.
        int count = int.Parse(Get<Text>("MissionText").text.Split(' ')[2]);
        // One bottle short of the count, with a hit flagged, must not win within half a second.
        // Reaching the count afterwards must win.
        GS.currentBottle = count - 1;
        GS.HitThisSheet = true;
        Seconds(0.5f);
        Assert.False(Active("PopupWin"));
        GS.currentBottle = count;
        GS.HitThisSheet = true;
        Seconds(0.5f);
        Assert.True(Active("PopupWin"));
    }

    [Fact]
    public void AnArrowFliesSpinsDriftsWithTheWindAndAMissStays()
    {
        Level(1);
        GS.WindHave = true;
        GS.WindSpeed = 0.03f;
        Obj("ForArrows").transform.eulerAngles = new Vector3(0, -120, 0);
        // A second press while the first arrow flies still leaves a single arrow clone.
        Click("TouchContoller", "ButtonShoot");
        Click("TouchContoller", "ButtonShoot");
        Assert.Single(Engine.Objects, g => g.name == "arrow(Clone)");
        Assert.True(Active("CameraArrow") && !Active("CameraMain"));
        var arrow = Obj("arrow(Clone)").transform;
        Frames(12);
        // Off the straight line from ForArrows (0, 1.5, 0) along (-0.5, 0, 0.866), and turned.
        Assert.True(Math.Abs(arrow.position.x + arrow.position.z * 0.57735f) + Math.Abs(arrow.position.y - 1.5f) > 0.05f);
        Assert.True(Math.Abs(arrow.right.z - 0.866f) < 0.01f && Math.Abs(arrow.forward.x + 1) > 0.01f);
        var look = Obj("CameraArrow").transform;
        Assert.True(Math.Abs(look.forward.z - (arrow.position - look.position).normalized.z) < 0.01f);
        // After 1.2 s more the arrow has struck something. Half a second later the view is back on
        // CameraMain with a PointC clone left and no bottle counted.
        Seconds(1.2f);
        Assert.True(Obj("UsingArrow") != null);
        Assert.True(Get<AudioSource>("Hit").isPlaying);
        Seconds(0.5f);
        Assert.True(Active("CameraMain") && !Active("CameraArrow") && Active("PointC(Clone)"));
        Assert.Equal(0, GS.currentBottle);
    }

    [Fact]
    public void AnArrowWithTheWindFliesAlikeAtThirtyAndSixtyFramesASecond()
    {
        // Runs level 1 twice, at 30 and then 60 frames a second, each for 0.3 s. fps * 3 / 10
        // gives 9 frames of 1/30 s and 18 frames of 1/60 s.
        var at = new Vector3[2];
        for (int fps = 30, i = 0; i < 2; fps += 30, i++)
        {
            Level(1);
            GS.WindHave = true;
            GS.WindSpeed = 0.03f;
            Click("TouchContoller", "ButtonShoot");
            for (int frame = 0; frame < fps * 3 / 10; frame++) Engine.Frame(1f / fps);
            at[i] = Obj("arrow(Clone)").transform.position;
        }
        var apart = at[0] - at[1];
        // The summed absolute difference must stay under 0.05, so the flight and the wind drift
        // have to follow elapsed time, not frame count.
        Assert.True(Math.Abs(apart.x) + Math.Abs(apart.y) + Math.Abs(apart.z) < 0.05f, at[0] + " " + at[1]);
    }

    [Fact]
    public void HittingTheLastBottleWinsTheLevel()
    {
        Level(1);
        string output = Output(() => Shoot(0.5f));
        // x 0.5 hits a bottle: one is counted, 30 coins are earned and 29 of the 30 bottle clones
        // remain. The win popup comes only after the following half second.
        Assert.Equal(1, GS.currentBottle);
        Assert.Equal(30, GS.Money);
        Assert.Equal(29, Engine.Objects.Count(g => g.name == "Bottle0(Clone)"));
        Assert.True(Get<AudioSource>("Bottle").isPlaying && Active("ParticleBottle(Clone)"));
        Assert.False(Active("PopupWin"));
        output += Output(() => Seconds(0.5f));
        Assert.Equal("1", Get<Text>("Points").text);
        Assert.True(Active("PopupWin") && !Active("PopupGame") && Active("CameraMain"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(3, PlayerPrefs.GetInt("levelStars1"));
        Assert.Equal(2, PlayerPrefs.GetInt("levelMax"));
        Assert.Equal(30, PlayerPrefs.GetInt("YourMoney"));
        Assert.Contains("User Win", output);
    }

    [Fact]
    public void HittingAPersonLosesTheLevelAfterOneSecond()
    {
        Level(1);
        // x 6 aims at Man0. Death and the scream start at once, but the lose popup only after one
        // more second, which Seconds(1) runs as 61 frames.
        Shoot(6);
        Assert.True(Get<Animator>("Man0").GetBool("Death"));
        Assert.True(Get<AudioSource>("Screem").isPlaying);
        Assert.False(Active("PopupLose"));
        string output = Output(() => Seconds(1));
        Assert.True(Active("PopupLose") && !Active("PopupGame"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("User Lose", output);
    }

    [Theory]
    [InlineData(KeyCode.W, "PopupWin")]
    [InlineData(KeyCode.L, "PopupLose")]
    public void KeysWinOrLoseAtOnce(KeyCode key, string popup)
    {
        Level(2);
        // Key runs just one frame, so W or L must open its popup and stop time within it.
        Key(key);
        Assert.True(Active(popup));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseStopsTimeAndResumeRestartsIt()
    {
        Level(1);
        Click("CanvasGame", "ButtonPause", "true");
        Assert.True(Active("PopupPause"));
        Assert.Equal(0, Time.timeScale);
        Click("TouchContoller", "ButtonShoot");
        Assert.False(Active("arrow(Clone)"));
        Click("CanvasGame", "ButtonPause", "false");
        Assert.False(Active("PopupPause"));
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(1, 3, 2)]
    [InlineData(3, 3, 3)]
    public void NextLevelMovesOnButNeverPastLevelMax(int level, int levelMax, int next)
    {
        PlayerPrefs.SetInt("levelMax", levelMax);
        // Losing with L shows the level-end buttons. From level 1 with levelMax 3, next goes to 2;
        // from level 3 it stays at 3.
        Level(level);
        Key(KeyCode.L);
        Click("CanvasGame", "ButtonNextLevel");
        Frames(1);
        Assert.Equal(next, PlayerPrefs.GetInt("levelCurrent"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Active("PopupGame") && !Active("PopupLose"));
    }

    [Fact]
    public void AfterTheLevelRestartMainMenuAndRewardAndContinue()
    {
        Level(1);
        Key(KeyCode.L);
        Click("CanvasGame", "RewardAndContinue");
        Assert.True(Active("PopupGame") && !Active("PopupLose"));
        Assert.Equal(1, Time.timeScale);
        Key(KeyCode.W);
        Click("CanvasGame", "ButtonRestart");
        Frames(1);
        Assert.True(Engine.Scene == "Game" && !Active("PopupWin"));
        Assert.Equal(1, Time.timeScale);
        Click("CanvasGame", "ButtonMainMenu");
        Frames(1);
        Assert.Equal("Menu", Engine.Scene);
    }
}
