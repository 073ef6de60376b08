using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the game keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes on the engine stand-in, from the menu, as a player would.
static class Play
{
    public static void Menu()
    {
        Host.Reset();
        Luce.inTrigger = false;
        Scenes.Register();
        Application.LoadLevel("Menu");
        Host.Frame();
    }

    // Level1 after its first frame.
    public static void Level()
    {
        Menu();
        Get("Menu").SendMessage("LevelLoad", "Level1");
        Run(2);
    }

    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
            Host.Frame();
    }

    public static void Tap(string button)
    {
        Input.Press(button);
        Run(1);
        Input.Release(button);
        Run(1);
    }

    public static GameObject Get(string name)
    {
        return GameObject.Find(name);
    }

    public static Transform Put(string name, float x, float y)
    {
        Transform t = Get(name).transform;
        t.position = new Vector3(x, y, 0);
        return t;
    }

    public static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " expected, " + actual + " found");
    }

    public static string Text(string name)
    {
        return Get(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    public static bool Flag(string name, string flag)
    {
        return Get(name).GetComponent<Animator>().GetBool(flag);
    }

    public static int Count(string name)
    {
        return Host.objects.Count(g => g.name == name);
    }

    public static TheKeeper Keeper { get { return Get("Caronte").GetComponent<TheKeeper>(); } }
}
