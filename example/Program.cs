/*
 * Main loads the scene, runs one 0.02 s frame and prints the state. It then turns each input line
 * into a touch, an Escape press, a new tilt or a wait, runs the frames that command needs, and
 * prints again. Input stops at the end of the stream or once Application.Quit has been called.
 * PrintScreen reads only shared static state: scores, PlayerPrefs, the active textures, texts and
 * animals, and what OnGUI drew in the last frame.
 */
using System;
using System.Globalization;
using UnityEngine;

// Plays the host's part: loads the scene, runs frames of 0.02 s and gives the touches, Escape key and tilt typed on standard input.
public static class Program
{
    private const float FrameSeconds = 0.02f;

    public static void Main()
    {
        MainScene.Load();
        Engine.RunFrame(FrameSeconds);
        PrintScreen();
        string line;
        while (!Application.QuitCalled && (line = Console.ReadLine()) != null)
        {
            if (Run(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)))
                PrintScreen();
            else
                Console.WriteLine("Cannot read '" + line + "': try tap X Y, escape, tilt X or wait S");
        }
        if (Application.QuitCalled)
            Console.WriteLine("The game quit.");
    }

    private static bool Run(string[] words)
    {
        // Set here because the out calls may not run, yet x is read again when the frame count is
        // chosen.
        float x = 0;
        float y = 0;
        var command = words.Length > 0 ? words[0] : "";
        if (command == "tap" && words.Length == 3 && Parse(words[1], out x) && Parse(words[2], out y))
            Engine.Touch(x, y);
        else if (command == "escape" && words.Length == 1)
            Engine.Press(KeyCode.Escape);
        else if (command == "tilt" && words.Length == 2 && Parse(words[1], out x))
            Input.acceleration = new Vector3(x, 0, 0);
        else if (!(command == "wait" && words.Length == 2 && Parse(words[1], out x) && x >= 0))
            return false;
        // Tap and escape run one frame, so the touch or key set just before is there for that
        // frame and is then cleared. Tilt runs none, and wait 1 runs 1 / 0.02 = 50 frames.
        var frames = command == "wait" ? (int)Math.Round(x / FrameSeconds) : command == "tilt" ? 0 : 1;
        for (var frame = 0; frame < frames && !Application.QuitCalled; frame++)
            Engine.RunFrame(FrameSeconds);
        return true;
    }

    private static bool Parse(string word, out float value)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    private static void PrintScreen()
    {
        Console.WriteLine("State {0} | Points {1} | Life {2} | HighScore {3} | Audio {4} | timeScale {5} | AudioListener.pause {6} | GUILayer {7}",
            Game.GameState, MainGame.Points, MainGame.Life, PlayerPrefs.GetInt("HighScore"), PlayerPrefs.GetInt("Audio"),
            Time.timeScale, AudioListener.pause, Camera.main.GetComponent<GUILayer>().enabled);
        // Only objects active in the hierarchy are found, so buttons of hidden panels are not
        // listed. A button inset of (189, 600, 200, 80) prints at 289 640.
        foreach (GUITexture texture in UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)))
            Console.WriteLine("  {0}: {1} at {2:0} {3:0}", texture.gameObject.name, texture.texture.name, texture.pixelInset.center.x, texture.pixelInset.center.y);
        foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType(typeof(TextMesh)))
            Console.WriteLine("  {0}: \"{1}\"", text.gameObject.name, text.text);
        foreach (AnimalsBehaviour animal in UnityEngine.Object.FindObjectsOfType(typeof(AnimalsBehaviour)))
        {
            var position = animal.transform.position;
            var screen = Camera.main.WorldToScreenPoint(position);
            Console.WriteLine("  {0}: x {1:0.00} y {2:0.00} at {3:0} {4:0}", animal.gameObject.name, position.x, position.y, screen.x, screen.y);
        }
        foreach (var drawn in GUI.Drawn)
            Console.WriteLine("  GUI " + drawn.Replace("\n", "\\n"));
    }
}
