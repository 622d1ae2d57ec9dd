/*
 * Load builds the whole scene in code and wires it to a FlowController: a camera carrying the
 * background texture, five panels of GUITexture buttons, and five inactive animal prefabs, each
 * with a spawner under the Running panel. The menu and tutorial panels start active, while the
 * quit dialog, game over and running panels are set inactive. FlowController is created last and
 * receives every panel, score text and heart texture.
 */
using UnityEngine;

// The game's scene, built in code: the camera, FlowController, the five panels with their buttons and the animal prefabs.
public static class MainScene
{
    public static void Load()
    {
        var camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -5);
        var view = camera.AddComponent<Camera>();
        view.orthographic = true;
        // Half the view height is 5 units, so with the camera at y 0 the view spans y -5 to 5, and
        // the spawners at 5.5 sit just above its top edge.
        view.orthographicSize = 5;
        camera.AddComponent<GUILayer>();
        camera.AddComponent<CameraBehaviour>();
        camera.AddComponent<AutoTransform>().Texture = Placeholder("Background");
        camera.AddComponent<Scenario>();

        var menu = new GameObject("Menu");
        Button<PlayBehaviour>(menu, "Play", 600);
        Button<ButtonTutorialBehaviour>(menu, "Tutorial", 480);
        var sound = Button<SoundButtonBehaviour>(menu, "Sound", 360);
        sound.gameObject.tag = "Sound";
        // Replaces the textures Button gave it, so its touched picture is SoundOff and its normal
        // one SoundOn.
        sound.TouchedTexture = Placeholder("SoundOff");
        sound.NonTouchedTexture = Placeholder("SoundOn");
        Button<QuitDialogBehaviour>(menu, "Exit", 240);

        var tutorial = new GameObject("Tutorial");
        tutorial.AddComponent<Tutorial>().Content = tutorial;
        Button<CloseTutorialBehaviour>(tutorial, "Close", 100);

        var quitDialog = new GameObject("QuitDialog");
        Button<YesDialogBehaviour>(quitDialog, "Yes", 560);
        Button<NoDialogBehaviour>(quitDialog, "No", 440);
        quitDialog.SetActive(false);

        var gameOver = new GameObject("GameOver");
        var scoreTextGameOver = Child(gameOver, "ScoreTextGameOver").AddComponent<TextMesh>();
        var highScore = Child(gameOver, "HighScore").AddComponent<TextMesh>();
        Button<PlayAgainBehaviour>(gameOver, "PlayAgain", 400);
        Button<ButtonHomeBehaviour>(gameOver, "Home", 280);
        gameOver.SetActive(false);

        var running = new GameObject("Running");
        var threeHearts = Placeholder("ThreeHearts");
        var hearts = Child(running, "Hearts");
        hearts.tag = "Hearts";
        var heartsTexture = hearts.AddComponent<GUITexture>();
        heartsTexture.texture = threeHearts;
        // On the default 578 by 1024 screen this spans x 10 to 160 and y 944 to 1014, at the top
        // left, since screen y grows upward.
        heartsTexture.pixelInset = new Rect(10, 944, 150, 70);
        var score = Child(running, "Score").AddComponent<TextMesh>();

        var chicken = Animal<ChickenBehaviour>("Chicken");
        chicken.TranslateRate = -1;
        var pig = Animal<PigBehaviour>("Pig");
        // Bacon is itself an inactive animal prefab, held by the pig rather than given a spawner.
        // Its Rigidbody lets the engine move it by velocity each frame.
        pig.Bacon = Animal<BaconBehaviour>("Bacon").gameObject;
        pig.Bacon.AddComponent<Rigidbody>();
        foreach (var animal in new AnimalsBehaviour[] { chicken, pig, Animal<CowBehaviour>("Cow"), Animal<DuckBehaviour>("Duck"), Animal<ChickBehaviour>("Chick") })
        {
            var spawner = Child(running, animal.gameObject.name + "Spawner").AddComponent<SpawnController>();
            spawner.transform.position = new Vector3(0, 5.5f, 0);
            spawner.AnimalPrefab = animal.gameObject;
            spawner.MaxSpawnAnimals = 3;
            spawner.MinWidth = -2;
            spawner.MaxWidth = 2;
            spawner.MinSpawnSeconds = 3;
            spawner.MaxSpawnSeconds = 9;
        }
        // Inactive so that the spawners, children of Running, do no work until the panel is
        // activated.
        running.SetActive(false);

        var flow = new GameObject("FlowController").AddComponent<FlowController>();
        flow.MenuHandler = menu;
        flow.QuitDialogHandler = quitDialog;
        flow.GameOverHandler = gameOver;
        flow.RunningHandler = running;
        flow.TutorialHandler = tutorial;
        flow.ScoreText = score;
        flow.OneHeartTexture = Placeholder("OneHeart");
        flow.TwoHeartTexture = Placeholder("TwoHearts");
        flow.ThreeHeartTexture = threeHearts;
        flow.ScoreTextGameOver = scoreTextGameOver;
        flow.HighScore = highScore;
    }

    private static Texture2D Placeholder(string name)
    {
        // Each texture is a 1x1 placeholder whose name is what the printed state shows.
        return new Texture2D(1, 1) { name = name };
    }

    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// Places a 200 by 80 button at x 189, centred on the 578-pixel default width, since 189 + 200
    /// + 189 = 578. Its GUITexture starts on the untouched texture named after the button, and the
    /// touched one adds Touched to that name.
    /// </summary>
    private static T Button<T>(GameObject panel, string name, float y) where T : ButtonsBehaviour, new()
    {
        var button = Child(panel, name);
        var behaviour = button.AddComponent<T>();
        behaviour.TouchedTexture = Placeholder(name + "Touched");
        behaviour.NonTouchedTexture = Placeholder(name);
        var texture = button.AddComponent<GUITexture>();
        texture.texture = behaviour.NonTouchedTexture;
        texture.pixelInset = new Rect(189, y, 200, 80);
        return behaviour;
    }

    /// <summary>
    /// Builds an inactive prefab with a unit box Collider, so that taps can hit it by raycast, and
    /// with the same three movement settings for every kind.
    /// </summary>
    private static T Animal<T>(string name) where T : AnimalsBehaviour, new()
    {
        var animal = new GameObject(name);
        animal.SetActive(false);
        animal.AddComponent<Collider>();
        var behaviour = animal.AddComponent<T>();
        behaviour.DropRate = -1.5f;
        behaviour.AcelerometerInfluence = 2;
        behaviour.SpeedUpRate = 5;
        return behaviour;
    }
}
