/*
 * Base for touch buttons drawn as GUI textures. Each frame it hit-tests the first new touch
 * against its texture, swaps the button image, and then calls the subclass OnTouch.
 */
using UnityEngine;
using System.Collections;

public abstract class ButtonsBehaviour : MonoBehaviour
{
    public Texture2D TouchedTexture;
    public Texture2D NonTouchedTexture;
    private bool touched;
    void Start()
    {
        // For a button tagged Sound, the non-touched image means sound on and the touched image
        // means sound off.
        if(gameObject.tag == "Sound")
        {
            if(MainGame.Sound)
            {
                guiTexture.texture = NonTouchedTexture;
            }
            else
            {
                guiTexture.texture = TouchedTexture;
            }
        }
    }

    void Update()
    {
        VerifyTouch();
    }

    private void VerifyTouch()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began)
			{
				var pressed = guiTexture.HitTest(Input.GetTouch(0).position);
			    if(pressed)
			    {
                    if(gameObject.tag == "Sound")
                    {
                        // The image is chosen from the value before OnTouch runs, so it shows the
                        // state the sound toggle is about to switch to.
                        if (MainGame.Sound == true)
                            guiTexture.texture = TouchedTexture;
                        else
                            guiTexture.texture = NonTouchedTexture;
                    }
                    else
                    {
				        guiTexture.texture = TouchedTexture;
                        StartCoroutine("Wait");
				        guiTexture.texture = NonTouchedTexture;
                    }
                    
					OnTouch();
			    }
			}
        }
    }
    
    public IEnumerator Wait()
    {
        print("Waiting...");
        yield return new WaitForSeconds(3);
    }
    
    public abstract void OnTouch();
}
