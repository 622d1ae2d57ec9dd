using UnityEngine;

public class HighScore : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
        // GetInt returns 0 when no high score has been saved yet.
        guiText.text = PlayerPrefs.GetInt("HighScore").ToString();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
