/*
 * Holds a quit dialog panel that starts hidden and can be shown or hidden on request.
 */
using UnityEngine;

public class Quit : MonoBehaviour
{
  public GameObject Content;

	// Use this for initialization
	void Start () 
    {
        HideQuit();
    }

    public void SetQuit()
    {
        Content.SetActive(true);
    }

    public void HideQuit()
    {
        Content.SetActive(false);
    }
}
