/*
 * Button that returns to the main menu when touched.
 */
using UnityEngine;

public class ButtonHomeBehaviour : ButtonsBehaviour {

    public override void OnTouch()
    {
        FlowController.MainMenu();
    }
}
