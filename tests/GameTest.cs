using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's and the game's state is static, as in Unity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example afresh, as a new run of the program with no saved settings, and
/// types its commands.
/// </summary>
public abstract class GameTest
{
    protected static readonly string SettingsFile = Application.persistentDataPath + "/gamesettings.json";

    protected GameTest()
    {
        File.Delete(SettingsFile);
        pauseMenu.gameIsPaused = false;
        PlayerStats.TotalDishes = PlayerStats.TotalTrash = 0;
        PlayerStats.DishesWashed = PlayerStats.TrashDumped = PlayerStats.PicturesStraightened = 0;
        Program.Start();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    /// <summary>
    /// What the commands print.
    /// </summary>
    protected static string Output(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            Run(commands);
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    protected static GameObject Find(string name) => Program.Find(name);

    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    protected static T Get<T>(string name) => Find(name).GetComponent<T>();

    protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
}
