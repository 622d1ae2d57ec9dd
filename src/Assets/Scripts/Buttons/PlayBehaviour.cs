/*
 * Button that starts a new game when touched.
 */
using UnityEngine;

public class PlayBehaviour : ButtonsBehaviour {

    public override void OnTouch()
    {
        FlowController.NewGame();
    }
}
