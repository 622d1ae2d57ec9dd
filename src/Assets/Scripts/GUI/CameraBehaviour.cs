using UnityEngine;

public class CameraBehaviour : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	    AudioListener.pause = !MainGame.Sound;
	}
	
	// Update is called once per frame
	void Update () 
    {
	    // The GUI layer shows only while Paused. The audio pause follows the saved setting every
	    // frame.
	    GetComponent<GUILayer>().enabled = Game.GameState == Game.State.Paused;
        AudioListener.pause = !MainGame.Sound;
	}
}
