// The example host: plays the engine's part for the game, on typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Fixed step of 1/30 s; every command advances time only in steps of this size.
    /// </summary>
    const float frame = 1f / 30;

    public static void Main(string[] args)
    {
        Application.persistentDataPath = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
        MainProgram game = GameScene.Build();
        // One frame first, so MainProgram's Awake and Start have run before the screen is printed.
        Engine.Frame(frame);
        Console.WriteLine(Screen(game));
        string line;
        // Ends at the end of input, or once Application.Quit has been called during a frame.
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            // Splitting into at most two parts keeps the rest as one name, e.g. "click manual_3"
            // gives click and manual_3.
            string[] words = line.Trim().Split(' ', 2);
            if (words[0] == "click" && words.Length == 2)
            {
                // Buttons under a hidden panel are not found, so they are reported as missing.
                GameObject button = GameObject.Find(words[1]);
                if (button == null)
                {
                    Console.WriteLine("no button " + words[1] + " on the screen");
                    continue;
                }
                button.SendMessage("OnClick");
                Engine.Frame(frame);
            }
            else if (words[0] == "back")
            {
                // GetKeyDown sees the press only during this next frame; Frame clears pressed keys
                // at its end.
                Engine.Press(KeyCode.Escape);
                Engine.Frame(frame);
            }
            else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out float seconds))
            {
                // Runs seconds / frame frames, rounded up: wait 0.05 gives 1.5, so two frames.
                for (int i = 0; i < seconds / frame; i++)
                    Engine.Frame(frame);
            }
            else
            {
                Console.WriteLine("commands: click NAME, back, wait SECONDS");
                continue;
            }
            Console.WriteLine(Screen(game));
        }
        if (Application.hasQuit)
            Console.WriteLine("quit");
    }

    /// <summary>One line of what the screen shows.</summary>
    public static string Screen(MainProgram game)
    {
        List<string> parts = new List<string> { "diamonds " + game.ManualT.text, "score " + game.scoreT.text };
        if (game.jia.text != "")
            parts.Add("note " + game.jia.text);
        if (game.Success.text != "")
            parts.Add("message " + game.Success.text);
        if (game.startT.activeSelf)
            parts.Add("start");
        if (game.StoreT.activeSelf)
            parts.Add("store");
        if (game.Prompt.activeSelf)
            parts.Add("prompt " + game.PromptT.text);
        if (game.ExitT.activeSelf)
            parts.Add("exit dialog");
        if (game.Over.activeSelf)
            parts.Add("game over: score " + game.scor.text + " best " + game.high.text);
        // A button counts as greyed when its sprite colour equals Color.grey exactly, (0.5, 0.5,
        // 0.5, 1).
        foreach (GameObject b in game.buttons.Where(b => b.GetComponent<UISprite>().color.Equals(Color.grey)))
            parts.Add("greyed " + b.name);
        if (PubStaVar.isPause)
            parts.Add("paused");
        GameObject player = GameObject.Find("player");
        parts.Add("player " + (player == null ? "none" : Lane(player)));
        // Each obstacle prints as its lane and height, e.g. right4.5 for a fresh one.
        parts.Add("obstacles [" + string.Join(" ", GameScene.Obstacles().Select(o => Lane(o) + o.transform.position.y.ToString("0.0"))) + "]");
        if (game.audS.played.Count > 0)
            parts.Add("sounds " + string.Join(" ", game.audS.played.Select(c => c.name)));
        // Clearing after printing makes each line list only the sounds played since the previous
        // line.
        game.audS.played.Clear();
        return string.Join(" | ", parts);
    }

    static string Lane(GameObject o) { return o.transform.position.x < 0 ? "left" : "right"; }
}
