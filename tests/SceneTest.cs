using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the host does: an empty save, English, a fixed random seed, the
/// scene loaded with Awake and the first frame run.
/// </summary>
public abstract class SceneTest
{
    protected GameObject main;

    protected SceneTest()
    {
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        Restart();
    }

    protected Case_all Cases { get { return main.GetComponent<Case_all>(); } }
    protected Game Game { get { return main.GetComponent<Game>(); } }
    protected LeftBoard Board { get { return main.GetComponent<LeftBoard>(); } }
    protected Setting Setting { get { return main.GetComponent<Setting>(); } }

    /// <summary>
    /// The next start of the program, on the same save.
    /// </summary>
    protected void Restart()
    {
        main = Scene.Load();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Frame();
        }
    }

    /// <summary>
    /// What the action printed.
    /// </summary>
    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// Puts the mouse on the object and clicks it.
    /// </summary>
    protected static void Click(GameObject obj, Action onMouseDown)
    {
        Input.mousePosition = obj.transform.position;
        onMouseDown();
    }

    /// <summary>
    /// Selects the case, opens it instantly the given number of times and keeps each drop.
    /// </summary>
    protected void OpenInstantly(int number, int times)
    {
        Cases.Case_Select(number);
        for (int i = 0; i < times; i++)
        {
            Cases.Open_Immediately();
            Cases.Add_Invent();
        }
    }

    /// <summary>
    /// Selects the case and opens it on the roulette until the drop panel shows.
    /// </summary>
    protected void OpenCase(int number)
    {
        Cases.Case_Select(number);
        Cases.Case_Opened();
        Frames(600);
    }
}
