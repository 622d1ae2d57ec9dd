using UnityEngine;

/// <summary>
/// Button that exits the application when touched.
/// </summary>
public class YesDialogBehaviour : ButtonsBehaviour {

    public override void OnTouch()
    {
        Application.Quit();
    }
}
