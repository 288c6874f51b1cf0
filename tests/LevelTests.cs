using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the level as the start builds it, on a fresh engine, and reads what it prints.
public class LevelTests {
    readonly StringWriter output = new StringWriter();

    public LevelTests() {
        Console.SetOut(output);
        Engine.Reset();
        Level.Open();
    }

    static void Frames(int count, params string[] lines) {
        for (int i = 0; i < count; i++) {
            Level.Frame(lines[i % lines.Length]);
        }
    }

    static GameObject Find(string name) {
        return Engine.objects.FirstOrDefault(o => o.name == name);
    }

    string[] Lines() {
        return output.ToString().Split(Environment.NewLine);
    }

    [Fact]
    public void LevelStartCountsDownPlaysTheClipOnceThenStartsTheClock() {
        Frames(150, "0");
        string[] shown = Lines().Where(l => l.StartsWith("countdown:") || l.StartsWith("timer:")).Take(5).ToArray();
        Assert.Equal(new[] { "countdown: 3", "countdown: 2", "countdown: 1", "countdown: GO !!!", "timer: 00 : 01" }, shown);
        Assert.Single(Lines(), l => l == "runner plays startRun");
    }

    [Fact]
    public void StepsRunTheRunnerTowardTheGoalAnd26FramesWithoutOneStopIt() {
        Transform runner = Find("runner").transform;
        Frames(125, "0");
        Frames(1, "0.1");
        Assert.Equal(0.7f, runner.position.z, 3);
        Assert.Contains("runner: IsRunningP True", Lines());
        Frames(25, "0.1");
        Assert.Equal(0.7f * 26, runner.position.z, 3);
        Assert.DoesNotContain("runner: IsRunningP False", Lines());
        Frames(2, "0.1");
        Assert.Equal(0.7f * 26, runner.position.z, 3);
        Assert.Contains("runner: IsRunningP False", Lines());
    }

    [Fact]
    public void ReachingTheGoalWinsAndLoadsGameoverKeepingTheAds() {
        Frames(400, "0", "0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("winState"));
        Assert.Equal("gameover", Engine.scene);
        Assert.Equal(new[] { "banner", "video ads" }, Engine.objects.Select(o => o.name));
    }
}
