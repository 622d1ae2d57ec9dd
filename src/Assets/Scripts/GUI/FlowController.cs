/*
 * Central screen and state switcher. Start copies inspector panels, heart textures and text meshes
 * into static fields. Static methods, called from buttons, MainGame and the Escape key, then
 * toggle panels and set Game.GameState. They also reset score, lives and fall speed and fill in
 * the game-over texts. Update routes Escape by the current state and shows the live score while
 * running. The static methods need Start to have run first, or the fields they use are null.
 */
using UnityEngine;
using System.Linq;

public class FlowController : MonoBehaviour
{
    public GameObject MenuHandler;
    public GameObject QuitDialogHandler;
    public GameObject GameOverHandler;
    public GameObject RunningHandler;
    public GameObject TutorialHandler;
    public TextMesh ScoreText;

    public Texture2D OneHeartTexture;
    public Texture2D TwoHeartTexture;
    public Texture2D ThreeHeartTexture;

    public TextMesh ScoreTextGameOver;
    public TextMesh HighScore;

    /// <summary>
    /// Static copies of the inspector fields, so static callers without an instance can reach them.
    /// </summary>
    private static GameObject Menu;
    private static GameObject QuitDialog;
    private static GameObject GameOverDialog;
    private static GameObject Running;
    private static GameObject Tutorial;

    private static Texture2D _oneHeartTexture;
    private static Texture2D _twoHeartTexture;
    private static Texture2D _threeHeartTexture;

    private static TextMesh _score;
    private static TextMesh _highScore;

    public static void NewGame()
    {
        Game.GameState = Game.State.Running;
        if(GameOverDialog.activeSelf)
            GameOverDialog.SetActive(false);
        if(Menu.activeSelf)
            Menu.SetActive(false);

        Running.SetActive(true);

        // Setting Life runs DecrementHeart, which shows the three-heart image again. Setting
        // Points to 0 never lowers the saved high score.
        MainGame.Life = 3;
        MainGame.Points = 0;

        // Resets the shared speed-up, so the new round falls at each animal's base DropRate.
        AnimalsBehaviour.DropRateHandler = 0;
    }

    public static void QuitDialogShow()
    {
        Game.GameState = Game.State.Paused;
        // Pause toggles timeScale, so show and hide must alternate: show sets it to 0 and the
        // following hide sets it back to 1.
        Pause();
        QuitDialog.SetActive(true);
    }
    public static void QuitDialogHide()
    {
        Game.GameState = Game.State.Running;
        Pause();
        QuitDialog.SetActive(false);
    }

    public static void GameOver()
    {
        Game.GameState = Game.State.GameOver;
        // Animals are cleared before the running panel is hidden. The score texts then read the
        // final points and the saved high score.
        OnGameOver();
        Running.SetActive(false);
        GameOverDialog.SetActive(true);

        _score.text = MainGame.Points.ToString();
        _highScore.text = PlayerPrefs.GetInt("HighScore").ToString();
    }

    public static void MainMenu()
    {
        Game.GameState = Game.State.Initial;
        if(GameOverDialog.activeSelf)
            GameOverDialog.SetActive(false);
        if (Tutorial.activeSelf)
            Tutorial.SetActive(false);
        Menu.SetActive(true);
    }

    public static void ShowTutorial()
    {
        Game.GameState = Game.State.Tutorial;
        if(Menu.activeSelf)
            Menu.SetActive(false);
        Tutorial.SetActive(true);
    }

    public static void HideTutorial()
    {
        Game.GameState = Game.State.Initial;
        if (!Menu.activeSelf)
            Menu.SetActive(true);
        Tutorial.SetActive(false);
    }

    
    public static void DecrementHeart()
    {
        var heartTextures = FindObjectsOfType(typeof(GUITexture)) as GUITexture[];
        // Takes the first GUITexture tagged Hearts, and nothing changes if none is found. A life
        // of 0 or above 3 leaves the image as it was.
        GUITexture guiHeart = heartTextures.FirstOrDefault(x => x.tag == "Hearts");
        
        if (guiHeart != null && MainGame.Life == 3)
            guiHeart.texture = _threeHeartTexture;

        if (guiHeart != null && MainGame.Life == 2)
            guiHeart.texture = _twoHeartTexture;
        
        if (guiHeart != null && MainGame.Life == 1)
            guiHeart.texture = _oneHeartTexture;
        
    }

    private static void Pause()
    {
        // Any timeScale other than exactly 1 is treated as paused and set back to 1.
        if (Time.timeScale == 1)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    private static void OnGameOver()
    {
        // Only active objects are found, so animals already hidden in spawner pools are left
        // alone.
        var gameObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];
        foreach (var gameObject in gameObjects)
        {
            if (gameObject.GetComponent<AnimalsBehaviour>() != null)
                gameObject.SetActive(false);
        }
    }

    private static void OnEscapeButton()
    {
        // Escape by state: running opens the quit dialog, the menu exits the app, game over starts
        // again, paused closes the dialog, and the tutorial returns to the menu.
        switch (Game.GameState)
        {
            case Game.State.Running:
                QuitDialogShow();
                break;
            case Game.State.Initial:
                Application.Quit();
                break;
            case Game.State.GameOver:
                NewGame();
                break;
            case Game.State.Paused:
                QuitDialogHide();
                break;
            case Game.State.Tutorial:
                HideTutorial();
                break;
        }
    }

    private void Start()
    {
        _oneHeartTexture = OneHeartTexture;
        _twoHeartTexture = TwoHeartTexture;
        _threeHeartTexture = ThreeHeartTexture;

        Menu = MenuHandler;
        QuitDialog = QuitDialogHandler;
        GameOverDialog = GameOverHandler;
        Running = RunningHandler;
        Tutorial = TutorialHandler;
        _score = ScoreTextGameOver;
        _highScore = HighScore;
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            OnEscapeButton();
        }

        if(Game.GameState == Game.State.Running)
        {
            ScoreText.text = MainGame.Points.ToString();
        }
    }
}
