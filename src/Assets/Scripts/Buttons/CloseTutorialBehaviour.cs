/*
 * Button that closes the tutorial and brings back the menu.
 */
using UnityEngine;

public class CloseTutorialBehaviour : ButtonsBehaviour {

    public override void OnTouch()
    {
        FlowController.HideTutorial();
    }
}
