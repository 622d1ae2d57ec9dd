using UnityEngine;

public class Menu : MonoBehaviour {

    public GameObject Content;

	// Use this for initialization
	void Start () {
        // Opening this scene resets the shared state to Initial, which lets the menu audio play.
        Game.GameState = Game.State.Initial;
        SetMenu();
	}
	
	// Update is called once per frame
	void Update () {
        // The audio source is enabled only while the state is Initial. Every other state turns it
        // off each frame.
        GetComponent<AudioSource>().enabled = Game.GameState == Game.State.Initial;
    }

    public void SetMenu()
    {
        Content.SetActive(true);
    }

    public void HideMenu()
    {
        Content.SetActive(false);
    }
}
