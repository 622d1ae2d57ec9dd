/*
 * Holds the tutorial panel, hidden at start, with calls to show or hide it.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
        HideTutorial();
	}
	public GameObject Content;

    public void SetTutorial()
    {
        Content.SetActive(true);
    }

    public void HideTutorial()
    {
        Content.SetActive(false);
    }
}
