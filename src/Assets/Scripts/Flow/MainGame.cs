/*
 * Static store for score, lives and sound. Setting points raises the saved high score when it is
 * beaten. Setting life refreshes the hearts and ends the game at zero. The sound setting is kept
 * in player preferences.
 */
using UnityEngine;

public abstract class MainGame : MonoBehaviour
{

    private static int points;
    private static int life = 3;

    public static int Points
    {
        get
        {
            return points;
        }

        set
        {
            points = value;
            if(PlayerPrefs.GetInt("HighScore") < points)
            {
                PlayerPrefs.SetInt("HighScore", points);
            }
        }
    }

    public static int Life
    {
        get
        {
            return life;
        }
        set
        {
            life = value;
            FlowController.DecrementHeart();
            if(life == 0)
            {
                FlowController.GameOver();
            }
        }
    }

    private static bool sound;

    public static bool Sound
    {
        get
        {
            // Stored as 0 for on and 1 for off, so a missing key reads as sound on.
            return PlayerPrefs.GetInt("Audio") == 0;
        }

        set
        {
            sound = value;
            PlayerPrefs.SetInt("Audio", sound == true ? 0 : 1);
        }
    }

    public static GameObject Spawn;
}
