/*
 * Checks the game's rules through the SceneTest helpers. Each test starts from a freshly launched
 * scene and drives it with taps, Escape presses and 0.02 s frames. It then asserts the game state,
 * the objects shown, button pictures, stored prefs and animal positions. Tests write static fields
 * such as MainGame.Life, MainGame.Points and AnimalsBehaviour.DropRateHandler directly to reach a
 * case quickly. Steps within a test run in order, each building on the state the last one left.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests : SceneTest
{
    [Fact]
    public void EscapeActsOnEachState()
    {
        // Escape from the tutorial is expected to return to the Initial menu, with its Close
        // button gone.
        Tap("Tutorial");
        Escape();
        Assert.Equal(Game.State.Initial, Game.GameState);
        Assert.True(Shown("Menu"));
        Assert.False(Shown("Close"));
        Tap("Play");
        Escape();
        Assert.Equal(Game.State.Paused, Game.GameState);
        Escape();
        Assert.Equal(Game.State.Running, Game.GameState);
        Assert.False(Shown("QuitDialog"));
        // A life count of zero is set while running, and Escape is then expected to leave a
        // running game with three lives and no GameOver screen.
        MainGame.Life = 0;
        Escape();
        Assert.Equal(Game.State.Running, Game.GameState);
        Assert.Equal(3, MainGame.Life);
        Assert.False(Shown("GameOver"));
        // This ends a second game and goes Home, where only the Escape that follows should call
        // quit.
        MainGame.Life = 0;
        Tap("Home");
        Assert.False(Application.QuitCalled);
        Escape();
        Assert.True(Application.QuitCalled);
    }

    [Fact]
    public void QuitDialogStopsAndRestartsTime()
    {
        Tap("Play");
        var animal = WaitForAnimal("");
        // Escape while running opens the quit dialog, and a frame after that must leave the
        // animal's height unchanged.
        Escape();
        var y = animal.transform.position.y;
        Engine.RunFrame(1);
        Assert.Equal(y, animal.transform.position.y);
        Tap("No");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("QuitDialog"));
        // A second Escape closes the dialog just as No does, so timeScale goes 0 and then back to
        // 1.
        Escape();
        Assert.Equal(0, Time.timeScale);
        Escape();
        Assert.Equal(1, Time.timeScale);
        Engine.RunFrame(0.02f);
        Assert.True(animal.transform.position.y < y);
    }

    [Fact]
    public void HeartsShowTheLivesLeftUntilGameOver()
    {
        Tap("Play");
        // Each pass drops one life, so 3 becomes 2 for TwoHearts and 2 becomes 1 for OneHeart; the
        // drop below reaches 0 and ends the game.
        foreach (var hearts in new[] { "TwoHearts", "OneHeart" })
        {
            MainGame.Life--;
            Assert.Equal(hearts, Picture("Hearts"));
        }
        Assert.Equal(Game.State.Running, Game.GameState);
        MainGame.Life--;
        Assert.Equal(Game.State.GameOver, Game.GameState);
        Assert.True(Shown("GameOver"));
        Tap("PlayAgain");
        Assert.Equal("ThreeHearts", Picture("Hearts"));
    }

    [Fact]
    public void HighScoreChangesOnlyWhenBeatenAndOutlivesTheGame()
    {
        // With a stored best of 2, a score of 1 leaves it alone, while a score of 3 is written at
        // once, before the game ends.
        PlayerPrefs.SetInt("HighScore", 2);
        Tap("Play");
        MainGame.Points = 1;
        Assert.Equal(2, PlayerPrefs.GetInt("HighScore"));
        MainGame.Points = 3;
        Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
        MainGame.Life = 0;
        Assert.Equal("3", Text("HighScore"));
        Tap("PlayAgain");
        // PlayAgain resets the points, but the stored best is kept.
        Assert.Equal(0, MainGame.Points);
        Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void TapOnAnEmptySpotScoresNothing()
    {
        Tap("Play");
        WaitForAnimal("");
        var animals = Animals();
        Tap(new Vector2(5, 5));
        Assert.Equal(0, MainGame.Points);
        Assert.All(animals, animal => Assert.True(animal.gameObject.activeSelf));
    }

    [Fact]
    public void SpeedUpStopsAtTen()
    {
        Tap("Play");
        WaitForAnimal("").SpeedUpRate = 0;
        // Starting 0.05 below the cap, two frames must end at exactly 10 rather than going past
        // it.
        AnimalsBehaviour.DropRateHandler = 9.95f;
        Engine.RunFrame(0.02f);
        Engine.RunFrame(0.02f);
        Assert.Equal(10, AnimalsBehaviour.DropRateHandler);
    }

    [Fact]
    public void ChickenTurnsAtTwoAndMinusTwo()
    {
        Tap("Play");
        var chicken = (ChickenBehaviour)WaitForAnimal("Chicken");
        // No falling and four times the sideways speed, starting at x 0, so that 150 frames of
        // 0.02 s reach several turns.
        chicken.DropRate = 0;
        chicken.TranslateRate *= 4;
        chicken.transform.position = new Vector3(0, 5, 0);
        // It moves on every frame, turns at -2, 2 and -2, and faces left (0) or right (180) as it goes.
        for (var frame = 0; frame < 150; frame++)
        {
            var x = chicken.transform.position.x;
            Engine.RunFrame(0.02f);
            Assert.NotEqual(x, chicken.transform.position.x);
            Assert.Equal(chicken.TranslateRate > 0 ? 180 : 0, chicken.transform.eulerAngles.y);
        }
        Assert.Equal(4, chicken.TranslateRate);
        // Turned round, it still shifts the way the phone tilts.
        Input.acceleration = new Vector3(-10, 0, 0);
        var turned = chicken.transform.position.x;
        Engine.RunFrame(0.02f);
        Assert.True(chicken.transform.position.x < turned);
    }

    [Fact]
    public void TiltShiftsAnimalsWithinTheField()
    {
        Tap("Play");
        var cow = WaitForAnimal("Cow");
        Input.acceleration = new Vector3(10, 0, 0);
        // A full right tilt must bring the cow to the edge at 2.5 within one second, and a further
        // 0.2 s frame must not move it past that edge.
        WaitFor(() => cow.transform.position.x == 2.5f, 1);
        Engine.RunFrame(0.2f);
        Assert.Equal(2.5f, cow.transform.position.x);
        Input.acceleration = new Vector3(-10, 0, 0);
        WaitFor(() => cow.transform.position.x == -2.5f, 1);
    }

    [Fact]
    public void SoundButtonPictureAndPrefFollowTheSetting()
    {
        // The pref is set before a relaunch, so the launch reads it: the button shows SoundOff and
        // the listener is paused.
        PlayerPrefs.SetInt("Audio", 1);
        Launch();
        Assert.Equal("SoundOff", Picture("Sound"));
        Assert.True(AudioListener.pause);
        Tap("Sound");
        Engine.RunFrame(0.02f);
        Assert.Equal(0, PlayerPrefs.GetInt("Audio"));
        Assert.Equal("SoundOn", Picture("Sound"));
        Assert.False(AudioListener.pause);
    }
}
