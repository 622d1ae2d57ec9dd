/*
 * Base for falling animals, active only while the game is running. Each frame it advances a
 * speed-up timer and lets the subclass move the animal. It then removes the animal and costs a
 * life once it drops below the screen, checks for a touch on it, and shifts it sideways by the
 * accelerometer.
 */
using UnityEngine;

public abstract class AnimalsBehaviour : MonoBehaviour
{
    private GameObject _animal;
    private float _currentRate;

    /// <summary>
    /// Shared by all animals, so each speed-up step makes every animal fall faster; NewGame resets
    /// it to 0.
    /// </summary>
    private static float _dropRateHandler;

    public float DropRate;
    public float AcelerometerInfluence;
    public float SpeedUpRate;

    public static float DropRateHandler
    {
        get
        {
            return _dropRateHandler;
        }
        set
        {
            _dropRateHandler = value;
        }
    }

	void Start ()
    {
	}

	void Update ()
    {
        if(Game.GameState == Game.State.Running)
        {
            _currentRate += Time.deltaTime;
            if(_currentRate >= SpeedUpRate)
            {
                _currentRate = 0;
                // Every SpeedUpRate seconds this adds 0.1, capped at 10. Subclasses move by
                // DropRate minus this value, so with DropRate -1, five steps give -1.5 per second.
                DropRateHandler = Mathf.Clamp(DropRateHandler + .1f, 0, 10);
            }
	        DownBehaviour();
	        VerifyBounds();
            VerifyTouch();

            float translationX = Input.acceleration.x * Time.deltaTime * AcelerometerInfluence;
            transform.Translate(translationX, 0, 0, Space.World);
            // Keeps the tilt movement within x from -2.5 to 2.5.
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, -2.5f, 2.5f), transform.position.y, transform.position.z);
        }
	}


    private void VerifyBounds()
    {
        if (transform.position.y < -6)
        {
            gameObject.SetActive(false);
            // Going through MainGame.Life refreshes the hearts and ends the game at zero.
            MainGame.Life--;
        }
    }

    private void VerifyTouch()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                RaycastHit hit = new RaycastHit();
                // Only the first touch counts, on the frame it begins, within 10 units, and only
                // when it hits this object's own collider.
                if (Physics.Raycast(ray, out hit, 10) && hit.collider.gameObject == gameObject)
                {
                    OnTouch();
                }
            }
        }
    }

    public abstract void DownBehaviour();
    public abstract void OnTouch();
}
