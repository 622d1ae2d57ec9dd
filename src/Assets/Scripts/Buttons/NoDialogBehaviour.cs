/*
 * Button that hides the quit dialog and resumes the game.
 */
using UnityEngine;

public class NoDialogBehaviour : ButtonsBehaviour {
    

    public override void OnTouch()
    {
        FlowController.QuitDialogHide();
    }
}
