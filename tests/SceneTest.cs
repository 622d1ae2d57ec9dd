using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts each test on a fresh scene and state, with the same random numbers, and drives it as the console example does: frames of 0.02 s, touches, Escape.
public abstract class SceneTest
{
    protected SceneTest()
    {
        // High score and audio prefs would otherwise carry over from the last test.
        PlayerPrefs.DeleteAll();
        // A fixed screen size keeps the pixel points of buttons and taps the same in every test.
        Screen.width = 578;
        Screen.height = 1024;
        Launch();
    }

    protected static void Launch()
    {
        Engine.Reset();
        // A fixed seed makes animals spawn in the same order and places on every run.
        UnityEngine.Random.seed = 1;
        Game.GameState = Game.State.Initial;
        MainScene.Load();
        Engine.RunFrame(0.02f);
    }

    protected static GameObject Find(string name)
    {
        // Returns null when nothing has the name, so Shown is false, while Picture and Text throw.
        return ((GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject))).FirstOrDefault(o => o.name == name);
    }

    protected static bool Shown(string name)
    {
        return Find(name) != null;
    }

    protected static string Picture(string name)
    {
        return Find(name).GetComponent<GUITexture>().texture.name;
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<TextMesh>().text;
    }

    protected static AnimalsBehaviour[] Animals()
    {
        return (AnimalsBehaviour[])UnityEngine.Object.FindObjectsOfType(typeof(AnimalsBehaviour));
    }

    // Runs frames until the condition holds, for at most the given seconds of game time.
    protected static void WaitFor(Func<bool> condition, float seconds = 40)
    {
        // The default allows 2000 frames; the final assert fails the test if the condition never
        // held.
        for (var frame = 0; frame < seconds / 0.02f && !condition(); frame++)
            Engine.RunFrame(0.02f);
        Assert.True(condition());
    }

    protected static AnimalsBehaviour WaitForAnimal(string kind)
    {
        // The kind is matched as a prefix of the object name.
        WaitFor(() => Animals().Any(a => a.gameObject.name.StartsWith(kind)));
        return Animals().First(a => a.gameObject.name.StartsWith(kind));
    }

    protected static void Tap(Vector3 point)
    {
        Engine.Touch(point.x, point.y);
        Engine.RunFrame(0.02f);
    }

    // Taps the middle of a button, or the screen point of an animal.
    protected static void Tap(string name)
    {
        Tap(Find(name).GetComponent<GUITexture>().pixelInset.center);
    }

    protected static void Tap(AnimalsBehaviour animal)
    {
        Tap(Camera.main.WorldToScreenPoint(animal.transform.position));
    }

    protected static void Escape()
    {
        // One frame runs after the key so that the game handles it before the asserts.
        Engine.Press(KeyCode.Escape);
        Engine.RunFrame(0.02f);
    }
}
