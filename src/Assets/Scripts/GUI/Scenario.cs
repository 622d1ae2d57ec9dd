/*
 * Turns on the gyroscope at start. It has private helpers to toggle the time scale and to
 * deactivate every active animal and spawner.
 */
using UnityEngine;

public class Scenario : MonoBehaviour
{
    public GUIStyle FontStyle;

    // Use this for initialization
    void Start ()
    {
        Input.gyro.enabled = true;
    }
	
	// Update is called once per frame
	void Update () 
    {
    }

    void OnGUI()
    {
    }

    private void Pause()
    {
        if (Time.timeScale == 1)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    private void GameOver()
    {
        var gameObjects = FindObjectsOfType(typeof (GameObject)) as GameObject[];
        foreach (var gameObject in gameObjects)
        {
            // Deactivating spawners as well stops their Update, so no new animals appear after the
            // clear.
            if (gameObject.GetComponent<AnimalsBehaviour>() != null ||
                gameObject.GetComponent<SpawnController>() != null)
                gameObject.SetActive(false);
        }
        
    }
}
