/*
 * Plays the whole game through GameScene and the stub frame loop, with a fresh temp save folder
 * for each test. Launch writes the requested save files, builds the scene and steps one frame;
 * Click sends OnClick and steps a frame, and Wait steps frames, optionally dodging. Build resets
 * the engine and some PubStaVar fields but not AndroidTools.Instance, so Launch replaces it, and
 * the assembly attribute turns off parallel runs because all of this is static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    const float F = 1f / 30;
    readonly string dir = Directory.CreateTempSubdirectory().FullName;
    MainProgram game;

    void Launch(string manual = null, DateTime? time = null, string highest = null, string one1 = null)
    {
        // Only given values are written; time?.ToString() stays null without a time, and Saved
        // trims the trailing newline.
        foreach ((string file, string line) in new[] { ("Manual.txt", manual), ("Highest.txt", highest), ("One_1.txt", one1), ("Time.txt", time?.ToString()) })
            if (line != null)
                File.WriteAllText(Path.Combine(dir, file), line + "\n");
        Application.persistentDataPath = dir;
        AndroidTools.Instance = new AndroidTools();
        game = GameScene.Build();
        Engine.Frame(F);
    }

    void Click(string button)
    {
        GameObject.Find(button).SendMessage("OnClick");
        Engine.Frame(F);
    }

    // Plays for that long; with dodge, switches lanes when an obstacle is about to hit.
    void Wait(float seconds, bool dodge = false, float step = F)
    {
        for (float t = 0; t < seconds; t += step)
        {
            GameObject p = GameObject.Find("player");
            // An obstacle in the player's lane (same sign of x) between y 0.22 and 0.7 is about to
            // overlap the player at y -0.38, since boxes of size 0.6 touch once their centres are
            // less than 0.6 apart; Click then runs that frame instead.
            if (dodge && p != null && GameScene.Obstacles().Any(o => (o.transform.position.x < 0) == (p.transform.position.x < 0)
                && o.transform.position.y > 0.22f && o.transform.position.y < 0.7f))
                Click("BJ");
            else
                Engine.Frame(step);
        }
    }

    string Saved(string file) { return File.ReadAllText(Path.Combine(dir, file)).Trim(); }
    bool Grey(int button) { return game.buttons[button].GetComponent<UISprite>().color.Equals(Color.grey); }

    [Fact]
    public void LaunchRestoresSavedFilesAndDiamondsEarnedAway()
    {
        Launch("20", DateTime.Now.AddMinutes(-40), "120", "2");
        Assert.Equal("40", game.ManualT.text);
        Assert.True(Grey(6));
        Assert.False(Grey(7));
        Assert.Equal(new[] { "120", "40", "2", "1" }, new[] { "Highest.txt", "Manual.txt", "One_1.txt", "One_2.txt" }.Select(Saved));
    }

    [Fact]
    public void RunCountsDownDropsObstaclesSwitchesLanesAndScores()
    {
        Launch();
        Click("BJ");
        // With no Manual.txt the count starts at 50, as the shop test shows, so starting costs 10
        // and the countdown shows 3.
        Assert.Equal(("40", "-10", "3"), (game.ManualT.text, game.jia.text, game.scoreT.text));
        Click("BJ");
        // A click during the countdown already moves the player from the right lane to the left.
        Assert.Equal(-0.7f, game.player.transform.position.x);
        List<string> shown = new List<string>();
        // Wait sits in the loop's step, so this plays 220 frames, about 7.3 seconds, collecting
        // each new score text in order.
        for (int i = 0; i < 220; i++, Wait(F, true))
            if (!shown.Contains(game.scoreT.text))
                shown.Add(game.scoreT.text);
        Assert.Equal(new[] { "3", "2", "1", "Go!", "10", "20" }, shown);
        GameObject obstacle = GameScene.Obstacles().First();
        float y = obstacle.transform.position.y;
        Assert.Contains(obstacle.transform.position.x, new[] { -0.7f, 0.7f });
        Wait(0.2f, true);
        Assert.True(obstacle.transform.position.y < y);
    }

    [Fact]
    public void HitEndsTheRunAndBJRestarts()
    {
        Launch();
        Click("BJ");
        // Up to 3000 frames, 100 seconds, without dodging, until the player is gone.
        for (int i = 0; i < 3000 && GameObject.Find("player") != null; i++)
            Wait(F);
        Assert.Null(GameObject.Find("player"));
        Wait(0.5f);
        Assert.True(game.Over.activeSelf);
        string score = game.scor.text;
        Click("BJ");
        Assert.NotNull(GameObject.Find("player"));
        Assert.True(game.startT.activeSelf && !game.Over.activeSelf);
        // After the restart, PubStaVar.highest holds the finished run's score.
        Assert.Equal(score, PubStaVar.highest.ToString());
    }

    [Fact]
    public void PauseFreezesObstaclesAndScore()
    {
        Launch();
        Click("BJ");
        Wait(5, true);
        Click("Pause");
        Assert.Equal("Play", game.paus.spriteName);
        string score = game.scoreT.text;
        float[] ys = GameScene.Obstacles().Select(o => o.transform.position.y).ToArray();
        Wait(3);
        Assert.Equal(score, game.scoreT.text);
        // Heights are compared exactly: while paused, no obstacle moves at all.
        Assert.Equal(ys, GameScene.Obstacles().Select(o => o.transform.position.y));
        Click("Pause");
        Assert.Equal("Pause", game.paus.spriteName);
        Assert.NotEqual(ys, GameScene.Obstacles().Select(o => o.transform.position.y).ToArray());
    }

    [Fact]
    public void ShopFailsUnpaidAndAddsDiamondsWhenPaid()
    {
        Launch();
        Click("Shop");
        Assert.True(game.StoreT.activeSelf && PubStaVar.isPause);
        // The fresh AndroidTools answers unpaid, so the count stays at 50.
        Click("manual_2");
        Assert.Equal(("购买失败,请重试！", "50"), (game.Success.text, game.ManualT.text));
        Click("ExitStore");
        Assert.False(game.StoreT.activeSelf || PubStaVar.isPause);
        Click("Pause");
        Click("Shop");
        Assert.True(game.StoreT.activeSelf && PubStaVar.isPause);
        Click("ExitStore");
        // "0" makes Pay answer paid, so manual_2 then raises 50 to 170 and saves it.
        AndroidTools.Instance.payAnswer = "0";
        Click("Shop");
        Click("manual_2");
        Assert.Equal("170", game.ManualT.text);
        Assert.Equal("170", Saved("Manual.txt"));
    }

    [Fact]
    public void TooFewDiamondsOpensThePrompt()
    {
        Launch("5", DateTime.Now);
        Click("BJ");
        Assert.Equal("钻石不足", game.jia.text);
        Assert.True(game.Prompt.activeSelf);
        Assert.Matches("^1[45]分[0-9]+秒$", game.PromptT.text);
        Assert.True(game.startT.activeSelf);
        Click("ExitPrompt");
        Assert.False(game.Prompt.activeSelf);
    }

    [Fact]
    public void ExitDialogYesSavesAndQuits()
    {
        Launch("30", DateTime.Now, "70");
        Engine.Press(KeyCode.Escape);
        Engine.Frame(F);
        Click("No");
        Assert.False(game.ExitT.activeSelf);
        Engine.Press(KeyCode.Escape);
        Engine.Frame(F);
        // Deleting the file shows that Yes writes Manual.txt again.
        File.Delete(Path.Combine(dir, "Manual.txt"));
        Click("Yes");
        Assert.True(Application.hasQuit);
        Assert.Equal(("70", "30"), (Saved("Highest.txt"), Saved("Manual.txt")));
    }

    [Theory]
    [InlineData("20", 0, 901, "25")]
    [InlineData("50", 0, 901, "50")]
    [InlineData("20", 600, 0, "70")]
    public void DiamondsComeBackOverTime(string saved, int minutesAway, int secondsPlayed, string expected)
    {
        Launch(saved, DateTime.Now.AddMinutes(-minutesAway));
        Wait(secondsPlayed, step: 1);
        Assert.Equal(expected, game.ManualT.text);
    }

    [Fact]
    public void OneTimePackIsBoughtOnlyOnce()
    {
        Launch();
        // Query answering "3" marks pack 0 as bought before, so its button is greyed.
        AndroidTools.Instance.queryAnswer = "3";
        Click("Shop");
        Click("manual_0");
        Assert.True(Grey(6));
        Assert.Equal("仅限一次，不可重复！", game.Success.text);
        AndroidTools.Instance.queryAnswer = "1";
        AndroidTools.Instance.payAnswer = "0";
        Click("Shop");
        Click("manual_1");
        // The paid pack 1 adds 11 and greys its button, and a second click after 4 seconds adds
        // nothing.
        Assert.Equal("61", game.ManualT.text);
        Assert.True(Grey(7));
        Wait(4);
        Click("Shop");
        Click("manual_1");
        Assert.Equal("61", game.ManualT.text);
    }
}
