/*
 * Falling animal that also walks sideways between x -2 and 2, turns to face its heading, and
 * scores a point when touched.
 */
using UnityEngine;

public class ChickenBehaviour : AnimalsBehaviour
{
    public float TranslateRate;

    public override void DownBehaviour()
    {
        transform.position += new Vector3(0, (DropRate - DropRateHandler) * Time.deltaTime, 0);
        transform.Translate(TranslateRate * Time.deltaTime, 0, 0, Space.World);
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -2, 2), transform.position.y, transform.position.z);
        // The clamp puts x at exactly -2 or 2 at an edge, so this float equality holds there and
        // the walk reverses.
        if(transform.position.x == -2 || transform.position.x == 2)
        {
            TranslateRate *= -1;
            if(TranslateRate > 0)
            {
                // The yaw goes to 180 when heading right and back to 0 when heading left, each
                // time only from the opposite angle.
                if(transform.eulerAngles.y == 0)
                    transform.Rotate(new Vector3(0, 180, 0));
            }
            if (TranslateRate < 0)
            {
                if(transform.eulerAngles.y == 180)
                    transform.Rotate(new Vector3(0, -180, 0));
            }
        }
    }

    public override void OnTouch()
    {
        gameObject.SetActive(false);
        MainGame.Points++;
    }

}
