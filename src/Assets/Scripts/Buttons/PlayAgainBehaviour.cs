/*
 * Button that starts a new round when touched.
 */
using UnityEngine;

public class PlayAgainBehaviour : ButtonsBehaviour {

    public override void OnTouch()
    {
        FlowController.NewGame();
    }
}
