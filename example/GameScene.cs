// Builds the game's scene in code, as the Unity scene would hold it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GameScene
{
    /// <summary>
    /// Order matters: Build takes buttons[4] as the pause button, and the tests read indexes 6 and
    /// 7 as manual_0 and manual_1, so inserting a name shifts them.
    /// </summary>
    static readonly string[] buttonNames = { "BJ", "Exit", "Yes", "No", "Pause", "Shop",
        "manual_0", "manual_1", "manual_2", "manual_3", "manual_4", "manual_5", "manual_6",
        "manual_7", "manual_8", "manual_9", "manual_10", "manual_11", "ExitStore", "ExitPrompt" };

    /// <summary>Empties the scene and the game's statics, then builds the scene anew.</summary>
    public static MainProgram Build()
    {
        // Clearing first drops every object of an earlier Build from the scene list, and resetting
        // the flags and best score lets a new game start unpaused and not over.
        Engine.Clear();
        PubStaVar.isPause = PubStaVar.isOver = PubStaVar.isStart = false;
        PubStaVar.highest = 0;
        // MainProgram's Awake and Start do not run here; they run on the first Engine.Frame, so
        // callers step one frame after Build, as Program and the tests do.
        MainProgram game = new GameObject("MainProgram").AddComponent<MainProgram>();
        game.startT = Panel("startT", true);
        game.scoreTex = Panel("scoreTex", true);
        game.Par = Panel("Par", true);
        game.Over = Panel("Over", false);
        game.Blast = Panel("Blast", false);
        game.ExitT = Panel("ExitT", false);
        game.StoreT = Panel("StoreT", false);
        game.Prompt = Panel("Prompt", false);
        game.Background = Panel("Background", true);
        game.buttons = buttonNames.Select(n => new GameObject(n)).ToArray();
        foreach (GameObject b in game.buttons)
        {
            b.AddComponent<UISprite>();
            // Yes and No go under ExitT, ExitPrompt under Prompt, and the store buttons under
            // StoreT; since Find and the scene see only objects active in their hierarchy, these
            // buttons can be reached only while their panel is shown.
            GameObject panel = b.name == "Yes" || b.name == "No" ? game.ExitT
                : b.name == "ExitPrompt" ? game.Prompt
                : b.name.StartsWith("manual_") || b.name == "ExitStore" ? game.StoreT : null;
            if (panel != null)
                b.transform.parent = panel.transform;
        }
        game.paus = game.buttons[4].GetComponent<UISprite>();
        game.paus.spriteName = "Pause";
        game.scoreT = Label("scoreT", game.scoreTex);
        game.high = Label("high", game.Over);
        game.scor = Label("scor", game.Over);
        game.ManualT = Label("ManualT", null);
        game.jia = Label("jia", null);
        game.PromptT = Label("PromptT", game.Prompt);
        game.Success = Label("Success", null);
        // Both objects are named player, but playerMake stays inactive as the template, so
        // Find("player") reaches only the live one.
        game.player = Player("player", true);
        game.playerMake = Player("player", false);
        game.obstacle = new GameObject("obstacle");
        game.obstacle.AddComponent<ObstacleMove>();
        game.obstacle.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 1);
        // Turned 90 degrees about z, so Transform.Translate(d, 0, 0) on it or on a clone moves it
        // by d along world y.
        game.obstacle.transform.eulerAngles = new Vector3(0, 0, 90);
        game.obstacle.SetActive(false);
        game.audS = new GameObject("audio").AddComponent<AudioSource>();
        game.Enemy_audC = new AudioClip { name = "enemy" };
        game.Player_audC = new AudioClip { name = "blast" };
        return game;
    }

    /// <summary>The obstacles falling now.</summary>
    public static List<GameObject> Obstacles()
    {
        // The inactive template is left out; clones count only while they and their parent Par are
        // active.
        return Engine.scene.Where(o => o.GetComponent<ObstacleMove>() != null).ToList();
    }

    static GameObject Panel(string name, bool shown)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(shown);
        return panel;
    }

    static UILabel Label(string name, GameObject panel)
    {
        GameObject label = new GameObject(name);
        if (panel != null)
            label.transform.parent = panel.transform;
        return label.AddComponent<UILabel>();
    }

    static GameObject Player(string name, bool active)
    {
        GameObject player = new GameObject(name) { tag = "Player" };
        player.transform.position = new Vector3(0.7f, -0.38f, 0.35f);
        player.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 1);
        player.SetActive(active);
        return player;
    }
}
