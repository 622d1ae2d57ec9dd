/*
 * Draws a texture over the screen through a GUI matrix scaled from a 578 by 1024 reference layout.
 * It also prints the screen size and scale factors at the top left.
 */
using UnityEngine;

public class AutoTransform : MonoBehaviour 
{
    public Texture2D Texture;

    private Vector3 _textureScale;
    private float rx;
    private float ry;

	// Use this for initialization
	void Start () 
    {

        _textureScale = new Vector3(Screen.currentResolution.width, Screen.currentResolution.height);

	    float width = 578;
	    float height = 1024;
    	
	    /*
	     * Cáculo de dimensões relativas ao tamanho da tela	 
	     */
    	
	    rx = Screen.width / width;
	    ry = Screen.height / height;
    	
	    // Dividing by the scale cancels the GUI matrix in OnGUI. On a 1156-wide screen rx is 2, so
	    // a 1156 resolution width becomes 578 and is drawn back at 1156.
	    _textureScale = new Vector3(_textureScale.x / rx, _textureScale.y / ry);
    	
    }
	
	// Update is called once per frame
	void Update () 
    {
		
	}

    void OnGUI()
    {
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1f));
        GUI.Label(new Rect(10, 10, 100, 100), Screen.width + "x" + Screen.height + "\n" + rx + "x" + ry);
        GUI.DrawTexture(new Rect(0, 0, _textureScale.x, _textureScale.y), Texture);
    }

}
