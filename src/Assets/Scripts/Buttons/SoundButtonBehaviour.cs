/*
 * Button that flips the stored sound setting when touched.
 */
using UnityEngine;

public class SoundButtonBehaviour : ButtonsBehaviour {

    public override void OnTouch()
    {
        MainGame.Sound = !MainGame.Sound;
    }
}
