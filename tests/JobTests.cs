/*
 * The tests drive the built scene through SceneTest helpers such as Tap, WaitFor and Launch. They
 * then check what the player would see: the game state, the active panels, texture and text names,
 * points and lives, PlayerPrefs and the lines recorded in GUI.Drawn. Some tests set static state
 * directly, such as MainGame.Points or AnimalsBehaviour.DropRateHandler, to reach a case without
 * playing up to it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One short test for each job in shared/JOBS.md, in its order.
public class JobTests : SceneTest
{
    [Fact]
    public void LaunchShowsTheMenu()
    {
        Assert.Equal(Game.State.Initial, Game.GameState);
        Assert.All(new[] { "Play", "Tutorial", "Sound", "Exit" }, button => Assert.True(Shown(button)));
        Assert.All(new[] { "Running", "GameOver", "QuitDialog", "Close" }, hidden => Assert.False(Shown(hidden)));
        Assert.True(Input.gyro.enabled);
        // 578 by 1024 is the stub's default screen, so the background fills it. After doubling the
        // size and launching again, it fills 1156 by 2048.
        Assert.Contains("DrawTexture (0, 0, 578, 1024) Background", GUI.Drawn);
        Assert.Contains("Label (10, 10, 100, 100) 578x1024\n1x1", GUI.Drawn);
        Assert.False(AudioListener.pause);
        Screen.width = 1156;
        Screen.height = 2048;
        Launch();
        Assert.Contains("DrawTexture (0, 0, 1156, 2048) Background", GUI.Drawn);
    }

    [Fact]
    public void PlayStartsANewGame()
    {
        // Set beforehand so that reading 0 afterwards shows that Play reset it.
        AnimalsBehaviour.DropRateHandler = 5;
        Tap("Play");
        Assert.Equal(Game.State.Running, Game.GameState);
        Assert.False(Shown("Menu"));
        Assert.Equal("ThreeHearts", Picture("Hearts"));
        Assert.Equal("0", Text("Score"));
        Assert.Equal(0, AnimalsBehaviour.DropRateHandler);
    }

    [Fact]
    public void SpawnersDropEachAnimalWithinTheirWidth()
    {
        Tap("Play");
        foreach (var kind in new[] { "Chicken", "Pig", "Cow", "Duck", "Chick" })
        {
            // The bracket matches clone names, so Chick( finds only chick copies and not
            // Chicken(Clone).
            var animal = WaitForAnimal(kind + "(");
            Assert.InRange(animal.transform.position.x, -2, 2);
            Assert.InRange(animal.transform.position.y, -6, 5.5f);
        }
    }

    [Fact]
    public void AnimalsFallFasterAsTimeGoes()
    {
        Tap("Play");
        var first = WaitForAnimal("");
        var y = first.transform.position.y;
        Engine.RunFrame(0.5f);
        // A 0.5 s frame lowers the animal by 0.75, a fall of 1.5 units per second, checked to two
        // decimals.
        Assert.Equal(y - 0.75f, first.transform.position.y, 2);
        WaitFor(() => AnimalsBehaviour.DropRateHandler > 0);
    }

    [Fact]
    public void TappingAnAnimalCatchesIt()
    {
        Tap("Play");
        var duck = WaitForAnimal("Duck");
        Tap(duck);
        Engine.RunFrame(0.02f);
        Assert.False(duck.gameObject.activeSelf);
        Assert.Equal(1, MainGame.Points);
        Assert.Equal("1", Text("Score"));
        Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void TappingAPigLeavesThreeBacons()
    {
        Tap("Play");
        var pig = WaitForAnimal("Pig");
        var x = pig.transform.position.x;
        Tap(pig);
        var bacons = Animals().OfType<BaconBehaviour>().ToArray();
        Assert.Equal(3, bacons.Length);
        Engine.RunFrame(0.5f);
        Assert.True(bacons[0].transform.position.x < x && bacons[1].transform.position.x > x);
        // Of the three bacons, the first has moved left of the pig's x, the second right, and the
        // third stays within three decimals of it.
        Assert.Equal(x, bacons[2].transform.position.x, 3);
        Tap(bacons[2]);
        // One point for the pig and one for the bacon.
        Assert.Equal(2, MainGame.Points);
    }

    [Fact]
    public void AMissedAnimalCostsALife()
    {
        Tap("Play");
        var chick = WaitForAnimal("Chick(");
        // Placed just above -6, the lowest y the spawn test allows, before one more frame runs.
        chick.transform.position = new Vector3(0, -5.99f, 0);
        Engine.RunFrame(0.02f);
        Assert.False(chick.gameObject.activeSelf);
        Assert.Equal(2, MainGame.Life);
        Assert.Equal("TwoHearts", Picture("Hearts"));
    }

    [Fact]
    public void GameOverShowsTheScoreAndTheBest()
    {
        // A stored best of 7 must survive a game that scores only 1.
        PlayerPrefs.SetInt("HighScore", 7);
        Tap("Play");
        Tap(WaitForAnimal("Cow"));
        WaitFor(() => Game.GameState == Game.State.GameOver, 60);
        Assert.Empty(Animals());
        Assert.False(Shown("Running"));
        Assert.Equal("1", Text("ScoreTextGameOver"));
        Assert.Equal("7", Text("HighScore"));
    }

    [Fact]
    public void PlayAgainStartsANewGame()
    {
        Tap("Play");
        // Setting these directly ends the game without playing it, and PlayAgain must bring them
        // back to 0 points and 3 lives.
        MainGame.Points = 4;
        MainGame.Life = 0;
        Tap("PlayAgain");
        Assert.Equal(Game.State.Running, Game.GameState);
        Assert.False(Shown("GameOver"));
        Assert.Equal((0, 3), (MainGame.Points, MainGame.Life));
    }

    [Fact]
    public void HomeGoesBackToTheMenu()
    {
        Tap("Play");
        MainGame.Life = 0;
        Tap("Home");
        Assert.Equal(Game.State.Initial, Game.GameState);
        Assert.True(Shown("Menu"));
        Assert.False(Shown("GameOver"));
    }

    [Fact]
    public void TutorialOpensAndCloses()
    {
        Tap("Tutorial");
        Assert.Equal(Game.State.Tutorial, Game.GameState);
        Assert.True(Shown("Close"));
        Assert.False(Shown("Menu"));
        Tap("Close");
        Assert.Equal(Game.State.Initial, Game.GameState);
        Assert.True(Shown("Menu"));
        Assert.False(Shown("Close"));
    }

    [Fact]
    public void EscapeDuringAGameAsksToQuit()
    {
        Tap("Play");
        Assert.False(Camera.main.GetComponent<GUILayer>().enabled);
        Escape();
        Engine.RunFrame(0.02f);
        Assert.Equal(Game.State.Paused, Game.GameState);
        Assert.True(Shown("QuitDialog"));
        // With timeScale 0, Engine.RunFrame gives deltaTime 0, so nothing that moves by deltaTime
        // moves while paused.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Camera.main.GetComponent<GUILayer>().enabled);
        Tap("Yes");
        Assert.True(Application.QuitCalled);
    }

    [Fact]
    public void ExitQuitsFromTheMenu()
    {
        Tap("Exit");
        Assert.True(Application.QuitCalled);
    }

    [Fact]
    public void SoundButtonTurnsSoundOff()
    {
        Tap("Sound");
        Engine.RunFrame(0.02f);
        // The setting is stored as 1 after one tap, and the button shows its touched texture,
        // SoundOff.
        Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
        Assert.Equal("SoundOff", Picture("Sound"));
        Assert.True(AudioListener.pause);
    }
}
