/*
 * Runs xUnit tests over the game's menu, HUD, cans, goal and score screens, driving them by hand
 * instead of through a running engine loop. Each test builds the objects it needs with tagged game
 * objects, calls lifecycle methods such as Awake, Start, Update and OnTriggerEnter directly, then
 * checks the loaded scene name, PlayerPrefs and GUI texts. Static state such as the scorekeeper
 * timer and can total, PlayerPrefs and Input is shared by all tests, so the constructor resets it
 * before each one.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public partial class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one: the "test"
    /// scene, empty PlayerPrefs, no touches and a 0.02 second frame.
    /// </summary>
    public GameTests()
    {
        Application.LoadLevel("test");
        PlayerPrefs.DeleteAll();
        Input.touches = new Touch[0];
        Time.deltaTime = 0.02f;
    }

    /// <summary>
    /// Name and tag are set to the same string so the code under test and the asserts can find the
    /// object with FindGameObjectWithTag.
    /// </summary>
    static GameObject Make(string tag)
    {
        GameObject gameObject = new GameObject(tag);
        gameObject.tag = tag;
        return gameObject;
    }

    /// <summary>
    /// The object tagged "preloader" exists for StartGame, which the first test expects to move it
    /// to (0, -10, -30).
    /// </summary>
    static MainMenu MenuScene()
    {
        Make("preloader");
        return Make("menu").AddComponent<MainMenu>();
    }

    [Fact]
    public void MenuLeadsFromStartToTheChosenLevelAndBack()
    {
        MainMenu menu = MenuScene();
        GameObject preloader = GameObject.FindGameObjectWithTag("preloader");
        menu.StartGame();
        Assert.Equal("ChooseTractor", Application.loadedLevelName);
        Assert.Equal(new Vector3(0, -10, -30), preloader.transform.position);
        // A new menu is built after each scene load, because loading a scene destroys the objects
        // of the previous one, as AudioOutlivesTheSceneLoad checks.
        MenuScene().ChooseTractor4();
        Assert.Equal(4, PlayerPrefs.GetInt("Tracktor"));
        Assert.Equal("ChooseTrack", Application.loadedLevelName);
        MenuScene().ChooseTrack10();
        Assert.Equal("level10", Application.loadedLevelName);
        // BackToMenu is expected to lead to ChooseTractor, not to a separate menu scene.
        Make("menu").AddComponent<MainMenu>().BackToMenu();
        Assert.Equal("ChooseTractor", Application.loadedLevelName);
    }

    static scorekeeper Hud()
    {
        Make("driveGUI");
        Make("brakeGUI");
        GameObject hud = Make("GameController");
        scorekeeper keeper = hud.AddComponent<scorekeeper>();
        keeper.timerGUI = hud.AddComponent<SpriteText>();
        keeper.starGUI = hud.AddComponent<SpriteText>();
        // Awake and Start are called by hand in the order the engine would use.
        keeper.Awake();
        keeper.Start();
        return keeper;
    }

    [Fact]
    public void HudTimerRunsFromDriveThroughBrakeAndShowsCans()
    {
        // Stale values are planted so the test can show that starting the HUD clears FinalTime and
        // the can total.
        PlayerPrefs.SetFloat("FinalTime", 9);
        scorekeeper.myTimer = 5;
        scorekeeper.totalStarScore = 3;
        scorekeeper keeper = Hud();
        Assert.Equal(0, PlayerPrefs.GetFloat("FinalTime"));
        Assert.Equal(0, scorekeeper.totalStarScore);
        Assert.Equal(0, GameObject.FindGameObjectWithTag("driveGUI").transform.position.y);
        // The timer was set to 5 before the HUD started, so "0.0" here shows Start reset it.
        keeper.Update();
        Assert.Equal("0.0", keeper.timerGUI.Text);
        keeper.Drive();
        keeper.Update();
        keeper.Brake();
        scorekeeper.totalStarScore = 2;
        Time.deltaTime = 0.5f;
        keeper.Update();
        Assert.False(scorekeeper.driving);
        // After 0.02 s of driving and one 0.5 s frame after Brake, the timer is at 0.52, shown to
        // one decimal as "0.5", so the timer keeps running once braking starts.
        Assert.Equal("0.5", keeper.timerGUI.Text);
        Assert.Equal("2", keeper.starGUI.Text);
    }

    [Fact]
    public void PlayerCollectsCansAndOthersDoNot()
    {
        scorekeeper.totalStarScore = 0;
        starScript can = Make("can").AddComponent<starScript>();
        can.starValue = 2;
        can.OnTriggerEnter(Make("other").AddComponent<BoxCollider>());
        Assert.Equal(0, scorekeeper.totalStarScore);
        // Assert.True on a UnityEngine.Object tests that the can has not been destroyed.
        Assert.True(can.gameObject);
        can.OnTriggerEnter(Make("playerCollider").AddComponent<BoxCollider>());
        Assert.Equal(2, scorekeeper.totalStarScore);
        Assert.Null(GameObject.FindGameObjectWithTag("can"));
    }

    [Fact]
    public void GoalStoresTheResultAndLoadsTheScoreSceneOfItsLevel()
    {
        Collider player = Make("playerCollider").AddComponent<BoxCollider>();
        GoalScript goal = Make("goal").AddComponent<GoalScript>();
        goal.currentLevel = 4;
        scorekeeper.myTimer = 12.5f;
        scorekeeper.totalStarScore = 3;
        // Update runs once before any trigger.
        goal.Update();
        goal.OnTriggerEnter(Make("other").AddComponent<BoxCollider>());
        // A collider not tagged "playerCollider" must neither leave the scene nor reset the timer.
        Assert.Equal("test", Application.loadedLevelName);
        Assert.Equal(12.5f, scorekeeper.myTimer);
        goal.OnTriggerEnter(player);
        Assert.Equal(12.5f, PlayerPrefs.GetFloat("FinalTime"));
        Assert.Equal(3, PlayerPrefs.GetFloat("FinalStars"));
        Assert.Equal(0, scorekeeper.myTimer);
        Assert.Equal(0, scorekeeper.totalStarScore);
        // The score scene name is "score" followed by currentLevel, so level 4 leads to "score4".
        Assert.Equal("score4", Application.loadedLevelName);

        Application.LoadLevel("level11");
        goal = Make("goal").AddComponent<GoalScript>();
        goal.currentLevel = 11;
        scorekeeper.myTimer = 7;
        goal.Update();
        goal.OnTriggerEnter(player);
        Assert.Equal(7, PlayerPrefs.GetFloat("FinalTime"));
        // For level 11 the result is still stored, but the test expects no scene change.
        Assert.Equal("level11", Application.loadedLevelName);
    }

    static string[] Score(Type type, float time, float cans)
    {
        PlayerPrefs.SetFloat("FinalTime", time);
        PlayerPrefs.SetFloat("FinalStars", cans);
        GameObject screen = Make("score");
        // dynamic lets one helper set the same fields on finalScore3 and finalScore7 without a
        // shared declared type.
        dynamic score = screen.AddComponent(type);
        score.finalScoreGUI = screen.AddComponent<SpriteText>();
        score.highScoreGUI = screen.AddComponent<SpriteText>();
        score.Start();
        return new string[] { score.finalScoreGUI.Text, score.highScoreGUI.Text };
    }

    [Fact]
    public void ScoreScreenKeepsTheBestPerTrack()
    {
        // Total = 100 goal bonus + cans - time, so 100 + 0 - 150 = -50, which becomes the first
        // high score on an empty PlayerPrefs.
        Assert.Equal("YOUR HIGHSCORE IS -50.0 POINTS", Score(typeof(finalScore3), 150, 0)[1]);
        string[] texts = Score(typeof(finalScore3), 30, 5);
        Assert.Equal("100 goalbonus  + 5 cans - time used 30.0 Totalscore = 75.0 points", texts[0]);
        Assert.Equal("YOUR HIGHSCORE IS 75.0 POINTS", texts[1]);
        // 100 + 5 - 40 = 65 is below the stored 75, so the high score stays at 75.
        Assert.Equal("YOUR HIGHSCORE IS 75.0 POINTS", Score(typeof(finalScore3), 40, 5)[1]);
        // The track's best must not be written under "Highscore2".
        Assert.Equal(0, PlayerPrefs.GetFloat("Highscore2"));
    }

    [Fact]
    public void BooScoreScreenJoinsItsTexts()
    {
        string[] texts = Score(typeof(finalScore7), 20.25f, 4);
        // 100 + 4 - 20.25 = 83.75, shown as 83.8, and the time is shown rounded to one decimal as
        // 20.3.
        Assert.Equal("100 goalbonus  + 4 cans - time used 20.3 Totalscore = 83.8 points", texts[0]);
        Assert.Equal("YOUR HIGHSCORE IS 83.8 POINTS", texts[1]);
    }

    [Fact]
    public void MenuShareButtonPostsTheStoredResult()
    {
        PlayerPrefs.SetFloat("FinalTime", 42.5f);
        PlayerPrefs.SetFloat("FinalStars", 7);
        Make("result").AddComponent<ResultViewController>().gameObject.SendMessage("Start");
        StringWriter log = new StringWriter();
        // Console output is captured to read what the share call writes, then stdout is restored
        // with AutoFlush so later output is not held in a buffer.
        Console.SetOut(log);
        MenuScene().ShareToFacebook();
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Contains("description=My time was 42.5 and I got 7 stars in Farmorama!", log.ToString());
        Assert.Contains("Result: ", log.ToString());
    }
}
