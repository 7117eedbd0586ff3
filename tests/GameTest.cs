using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a fresh launch of the game with its own data folder, through the example's
/// scene and player actions, and sees what the game printed.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string folder = Directory.CreateTempSubdirectory().FullName;
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Console.SetOut(output);
        Application.platform = RuntimePlatform.Android;
        Application.persistentDataPath = folder;
        HapticFeedback.vibrator = null;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(folder, true);
    }

    protected string Printed
    {
        get { return output.ToString(); }
    }

    protected void Launch()
    {
        Program.Launch(folder);
    }

    protected static void Do(params string[] actions)
    {
        foreach (string action in actions)
        {
            Program.Do(action);
        }
    }

    protected static void Play()
    {
        Do("click UIManager.TapToPlay", "wait 1.5");
    }

    protected static void ClearSubLevel()
    {
        Do("hold 3", "pass", "wait 4");
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static int InFlight
    {
        get { return GameObject.Find("TempCollectedSnakeBallz").transform.childCount; }
    }

    protected static PatternManager CurrentPattern
    {
        get { return LevelCreationManager.instance.level_list[0].transform.GetChild(0).GetComponent<PatternManager>(); }
    }

    protected static void StepUntil(Func<bool> condition)
    {
        for (int i = 0; i < 600 && !condition(); i++)
        {
            Program.Frames(1);
        }
        Assert.True(condition());
    }
}
