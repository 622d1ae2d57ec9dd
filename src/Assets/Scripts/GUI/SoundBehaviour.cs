/*
 * Toggles mute on this object's audio source and swaps the GUITexture tagged Sound between the
 * enabled and disabled images. A flag tracks the state.
 */
using UnityEngine;
using System.Linq;

public class SoundBehaviour : MonoBehaviour
{
    public Texture2D S1;
    public Texture2D S2;

    private bool _soundOn;

    public static Texture2D SoundEna;
    public static Texture2D SoundDes;

    // Use this for initialization
    void Start()
    {
        // The flag starts true on every Start, so the first SetSound call mutes.
        _soundOn = true;
        S1 = SoundEna;
        S2 = SoundDes;
    }

    public void SetSound()
    {
        var sounds = FindObjectsOfType(typeof(GUITexture)) as GUITexture[];
        GUITexture guiSound = sounds.FirstOrDefault(x => x.tag == "Sound");
        if (_soundOn)
        {
            audio.mute = true;
            _soundOn = false;
            guiSound.texture = SoundDes;
        }
        else
        {
            audio.mute = false;
            _soundOn = true;
            guiSound.texture = SoundEna;  
        }
    }
}
