/*
 * Button that exits the application when touched.
 */
using UnityEngine;

public class QuitDialogBehaviour : ButtonsBehaviour {

    public override void OnTouch()
    {
        Application.Quit();
    }
}
