/*
 * Shows or hides a game panel and copies the shared point total into a text mesh every frame. It
 * also copies three inspector heart textures into static fields, so that the static DecrementHeart
 * can swap the image of the GUITexture tagged Hearts to match the remaining life.
 */
using UnityEngine;
using System.Linq;

public class GameControler : MonoBehaviour 
{
    public GameObject Content;
    public TextMesh Score;

    public Texture2D T1;
    public Texture2D T2;
    public Texture2D T3;

    private static Texture2D TextureHeart1;
    private static Texture2D TextureHeart2;
    private static Texture2D TextureHeart3;

    void Start()
    {
        HideGame();

        // The copies are static so that DecrementHeart, which runs without an instance, can reach
        // them. They stay null until Start has run.
        TextureHeart1 = T1;
        TextureHeart2 = T2;
        TextureHeart3 = T3;
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
        }
        Score.text = MainGame.Points.ToString();
    }

    public void SetGame()
    {
        Content.SetActive(true);
    }

    public void HideGame()
    {
        Content.SetActive(false);
    }

    public static void DecrementHeart()
    {
        var heartTextures = FindObjectsOfType(typeof(GUITexture)) as GUITexture[];
        GUITexture guiHeart = heartTextures.FirstOrDefault(x => x.tag == "Hearts");

        if (guiHeart != null && MainGame.Life == 3)
            guiHeart.texture = TextureHeart3;

        if (guiHeart != null && MainGame.Life == 2)
            guiHeart.texture = TextureHeart2;

        if (guiHeart != null && MainGame.Life == 1)
            guiHeart.texture = TextureHeart1;
        
    }
}
