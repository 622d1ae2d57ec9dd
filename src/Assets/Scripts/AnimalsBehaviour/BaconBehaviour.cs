/*
 * A falling piece that moves down by the shared drop rate and scores a point when touched.
 */
using UnityEngine;

public class BaconBehaviour : AnimalsBehaviour {

    public override void DownBehaviour()
    {
        transform.position += new Vector3(0, (DropRate - DropRateHandler) * Time.deltaTime, 0);
    }

    public override void OnTouch()
    {
        gameObject.SetActive(false);
        MainGame.Points++;
    }
}
