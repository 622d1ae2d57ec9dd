using UnityEngine;

/// <summary>
/// Button that opens the tutorial screen when touched.
/// </summary>
public class ButtonTutorialBehaviour : ButtonsBehaviour 
{

    public override void OnTouch()
    {
        FlowController.ShowTutorial();
    }
}
