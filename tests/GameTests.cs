/*
 * Drives the game's scripts in process through the stub Engine and checks what the scenes and
 * PlayerPrefs hold afterwards. Engine, PlayerPrefs and Time are static and shared by every test,
 * so tests run one at a time. The constructor, which xUnit runs before each test, resets the
 * prefs, the played list, the quit flag and the time scale. Open and Click each follow their
 * action with a zero-length frame. That way a scene the action loads is built, and every script
 * gets its Start and Update before the test reads the result.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the game's scenes, clicks, runs frames and reads what the scenes show.
public class GameTests
{
    public GameTests()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Engine.Played.Clear();
        Engine.Ended = false;
        Time.timeScale = 1;
    }

    /// <summary>
    /// Finds only an active GameController, so it works only while SampleScene is loaded.
    /// </summary>
    static GameController Game { get { return GameObject.Find("GameController").GetComponent<GameController>(); } }

    static void Open(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame(0);
    }

    static void Click(string name)
    {
        // Fails the test when no active object has that name.
        Assert.True(Engine.Click(name));
        Engine.Frame(0);
    }

    static string Label(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    static void Sink(int score)
    {
        Game.AddScore(score);
        Game.GameOver();
        Engine.Frame(0);
    }

    [Fact]
    public void MenuSavesVolumeAndOpensEachScene()
    {
        Open("menuScene");
        // -1 as default tells a missing key from a saved one: the first open stores 1, and a later
        // open keeps the 0 set in between.
        Assert.Equal(1, PlayerPrefs.GetInt("Volume", -1));
        PlayerPrefs.SetInt("Volume", 0);
        Open("menuScene");
        Assert.Equal(0, PlayerPrefs.GetInt("Volume", -1));
        // No frame yet: Loading is checked while the menu is still loaded, and the next frame
        // switches scenes.
        Engine.Click("Start");
        Assert.NotNull(GameObject.Find("Loading"));
        Engine.Frame(0);
        Assert.Equal("SampleScene", Engine.Scene);
        foreach ((string button, string scene) in new[] { ("Store", "Store"), ("Config", "Config"), ("HighScore", "Highscores") })
        {
            Open("menuScene");
            Click(button);
            Assert.Equal(scene, Engine.Scene);
        }
        Open("menuScene");
        Click("Quit");
        Assert.True(Engine.Ended);
    }

    [Fact]
    public void BackRestartsTimeAndOpensTheMenu()
    {
        Open("Store");
        Time.timeScale = 0;
        Click("Back");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("menuScene", Engine.Scene);
    }

    [Fact]
    public void RoundSpawnsOnScaledTime()
    {
        Open("SampleScene");
        // Wait(1) runs 64 frames of 1/64 s, in which one enemy and one coin spawn and the
        // explosion and smoke play.
        Program.Wait(1);
        Vector3 enemy = GameObject.Find("Enemy(Clone)").transform.position;
        Vector3 coin = GameObject.Find("Coin(Clone)").transform.position;
        Assert.Equal(0.8f, enemy.y);
        Assert.InRange(enemy.x, -2.5f, 2.5f);
        Assert.Equal(enemy.x, GameObject.Find("Smoke").transform.position.x);
        Assert.Equal(new[] { "explosion", "FUM" }, Engine.Played);
        Assert.Equal(2.5f, coin.x);
        Assert.InRange(coin.y, 3f, 4.3f);
        Click("Pause");
        Program.Wait(2);
        // With time paused, two more seconds spawn nothing, so only the two clones from the first
        // second remain.
        Assert.Equal(2, Engine.Objects.Count(o => o.name.EndsWith("(Clone)")));
    }

    [Fact]
    public void AddScoreShowsOnBothLabels()
    {
        Open("SampleScene");
        Game.AddScore(5);
        Assert.Equal("Score: 5", Label("Score"));
        Assert.Equal("Score: 5", Label("PauseScore"));
    }

    [Fact]
    public void PauseButtonStopsAndRestartsTime()
    {
        Open("SampleScene");
        Game.extraLife.SetActive(true);
        Click("Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.Null(GameObject.Find("ExtraLife"));
        Click("Pause");
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(2, 3)]
    [InlineData(5, 5)]
    public void GameOverCreditsCoinsAndKeepsTheBestScore(int saved, int expected)
    {
        PlayerPrefs.SetInt("totalMoedas", 10);
        PlayerPrefs.SetInt("multipl", 2);
        PlayerPrefs.SetInt("highscoreE", saved);
        Open("SampleScene");
        // 10 saved coins plus score 3 times multiplier 2 give 16; the Easy highscore becomes the
        // larger of the saved value and 3, and the multiplier goes back to 1.
        Sink(3);
        Assert.Equal("You Sunk!", Label("Title"));
        Assert.Equal(16, PlayerPrefs.GetInt("totalMoedas"));
        Assert.Equal(expected, PlayerPrefs.GetInt("highscoreE"));
        Assert.Equal(1, PlayerPrefs.GetInt("multipl"));
        Assert.NotNull(GameObject.Find("ExtraLife"));
    }

    [Fact]
    public void ExtraLifeRevivesOnceAndCreditsCoinsOnce()
    {
        PlayerPrefs.SetInt("totalMoedas", 10);
        PlayerPrefs.SetInt("multipl", 2);
        Open("SampleScene");
        Sink(4);
        Click("ExtraLife");
        Assert.NotNull(GameObject.Find("Play"));
        Assert.Null(GameObject.Find("ExtraLife"));
        // Taking the extra life credits no coins yet; they come only when the round ends for good.
        Assert.Equal(10, PlayerPrefs.GetInt("totalMoedas"));
        Click("Play");
        Sink(0);
        Engine.Frame(0);
        Assert.True(Game.pause);
        Assert.NotNull(GameObject.Find("GameOver"));
        // The score 4 carries over into the revived round, so 10 + 4 * 2 = 18 are credited once.
        Assert.Equal(18, PlayerPrefs.GetInt("totalMoedas"));
        Assert.Equal(1, PlayerPrefs.GetInt("multipl"));
    }

    [Theory]
    [InlineData(60, 10, 2, "SampleScene")]
    [InlineData(40, 40, 1, "Store")]
    public void BuyDoublesTheNextRunsCoinsForFifty(int coins, int left, int multiplier, string scene)
    {
        PlayerPrefs.SetInt("totalMoedas", coins);
        Open("Store");
        Click("Buy");
        // The price is 50: 60 coins leave 10 and open SampleScene with double coins, while 40
        // coins buy nothing and stay in the Store.
        Assert.Equal(left, PlayerPrefs.GetInt("totalMoedas"));
        Assert.Equal(multiplier, PlayerPrefs.GetInt("multipl", 1));
        Assert.Equal(scene, Engine.Scene);
    }

    [Fact]
    public void StoreAndHighscoresShowSavedValues()
    {
        Open("Store");
        Assert.Equal("0", Label("Coins"));
        PlayerPrefs.SetInt("totalMoedas", 7);
        PlayerPrefs.SetInt("highscoreE", 1);
        PlayerPrefs.SetInt("highscoreH", 3);
        Open("Store");
        Assert.Equal("7", Label("Coins"));
        Open("Highscores");
        // The Medium score was never saved, so it shows 0.
        Assert.Equal(new[] { "1", "0", "3" }, new[] { Label("Easy"), Label("Medium"), Label("Hard") });
    }

    [Fact]
    public void ConfigShowsAndSavesTheChoices()
    {
        PlayerPrefs.SetInt("personagem", 2);
        Open("Config");
        Dropdown mode = GameObject.Find("Mode").GetComponent<Dropdown>();
        Assert.Equal(2, GameObject.Find("Character").GetComponent<Dropdown>().value);
        Assert.Equal(0, mode.value);
        mode.value = 1;
        // The stub's dropdown raises no event, so a frame runs before the saved choice is read.
        Engine.Frame(0);
        Assert.Equal(1, PlayerPrefs.GetInt("modo"));
    }

    [Fact]
    public void DifficultyChosenInConfigGetsTheHighscore()
    {
        PlayerPrefs.SetInt("highscoreE", 1);
        Open("Config");
        GameObject.Find("Mode").GetComponent<Dropdown>().value = 2;
        Engine.Frame(0);
        Open("SampleScene");
        Sink(3);
        // Mode 2 chosen in Config sends the score to highscoreH and leaves highscoreE alone.
        Assert.Equal(3, PlayerPrefs.GetInt("highscoreH"));
        Assert.Equal(1, PlayerPrefs.GetInt("highscoreE"));
    }

    [Fact]
    public void RestartBeginsANewRound()
    {
        Open("SampleScene");
        Sink(2);
        Click("Restart");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Score: 0", Label("Score"));
    }

    [Theory]
    [InlineData(1280, false)]
    [InlineData(960, true)]
    public void TouchOnThePopUpTargetClosesIt(float y, bool shown)
    {
        Open("menuScene");
        // On the 1080 by 1920 screen set by Register, a touch at (1000, 1280) closes the pop-up
        // and one at (1000, 960) leaves it.
        Input.touches.Add(new Touch { position = new Vector2(1000, y) });
        Engine.Frame(0);
        Assert.Equal(shown, GameObject.Find("PopUp") != null);
    }
}
