using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The booted game as the tests reach it: the example's host, and the game's state behind it.
/// </summary>
class Game
{
    public Host host = Host.boot();

    // as the example starts: booted, then 20 frames
    public Game(int frames = 20)
    {
        host.frames(frames);
    }

    internal CIBBraveGameManagerStrategyManager sm
    {
        get
        {
            CIBBraveGameManager gm = host.manager.GetComponent<CIBBraveGameManager>();
            return (CIBBraveGameManagerStrategyManager)typeof(CIBBraveGameManager).GetField("sm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gm);
        }
    }

    public CIBBrave ibbrave { get { return sm.ibbrave; } }

    public Game play(params string[] tokens)
    {
        foreach (string t in tokens) host.play(t);
        return this;
    }

    public string text(string path)
    {
        return Host.find(path).GetComponent<Text>().text;
    }

    public bool shown(string path)
    {
        return Host.find(path).activeInHierarchy;
    }
}
