using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does Unity's part: builds the scene, plays its frames and taps the buttons the player names.
/// </summary>
public static class Program
{
    static void Main()
    {
        Application.quitting += () => Environment.Exit(0);
        Scene scene = Load();
        Console.WriteLine("Type buttons to tap, back, or seconds to play.");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Play(scene, line));
        }
    }

    /// <summary>
    /// Builds the scene and plays its first frame, as the game starts.
    /// </summary>
    public static Scene Load()
    {
        Scene scene = new Scene();
        Engine.Frame(mFrameSeconds);
        return scene;
    }

    /// <summary>
    /// Plays a typed line and tells the state after it. A number plays that many seconds; back shows
    /// the quit panel as the phone's back key does; other words tap the shown button of that name,
    /// each followed by a frame of no time, so that what the tap showed starts.
    /// </summary>
    public static string Play(Scene scene, string line)
    {
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            float seconds;
            if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                for (int i = 0; i < seconds / mFrameSeconds; i++)
                {
                    Engine.Frame(mFrameSeconds);
                }
                continue;
            }

            GameObject button = GameObject.Find(word);
            if (word == "back")
            {
                scene.quitPanel.SetActive(true);
            }
            else if (button != null)
            {
                button.SendMessage("OnClick");
            }
            else
            {
                Console.WriteLine("nothing to tap: " + word);
            }
            Engine.Frame(0);
        }

        string shown = "";
        foreach (GameObject panel in new GameObject[] { scene.lobby, scene.play, scene.guide, scene.endPanel, scene.quitPanel })
        {
            shown += panel.activeInHierarchy ? panel.name + ", " : "";
        }
        return "shown: " + shown + "end text " + (scene.endText.gameObject.activeSelf ? "shown" : "hidden")
            + ", quit label: " + scene.quitLabel.text + ", score: " + scene.scoreLabel.text + ", time scale: " + Time.timeScale;
    }

    private const float mFrameSeconds = 0.125f;
}
