using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the level as the start builds it, on a fresh engine, and reads what it prints.
public class LevelTests {
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test.
    /// </summary>
    public LevelTests() {
        Console.SetOut(output);
        // Reset must come before Open, because a load destroys only objects not kept by
        // DontDestroyOnLoad. Without it, the banner and video-ads objects, pending calls and the
        // started set from the previous test would carry over.
        Engine.Reset();
        Level.Open();
    }

    /// <summary>
    /// Input lines are used in turn, so Frames(4, "0", "0.1") runs 0, 0.1, 0, 0.1. Each frame is
    /// 1/30 s, so 30 frames make one second.
    /// </summary>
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
        // 150 frames are five seconds. Only the first five countdown or timer lines are compared.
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
        // Input alternates between 0 and 0.1. After the gameover load, only the two ad objects are
        // left in the engine.
        Frames(400, "0", "0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("winState"));
        Assert.Equal("gameover", Engine.scene);
        Assert.Equal(new[] { "banner", "video ads" }, Engine.objects.Select(o => o.name));
    }

    [Fact]
    public void WidthGrowsUntilGameOverAndRInThatFrameLoadsTheLevelAgain() {
        Frames(135, "0");
        // Build starts the width at 3, so 135 idle frames must bring it to 3.4.
        Assert.Equal(3.4f, Find("runner").transform.localScale.x, 3);
        Frames(600, "0");
        Assert.Contains("game over: GAME OVER!!!! TOOO FATTTTTTT TO RUN!!!!!", Lines());
        Assert.Equal("gameover", Engine.scene);
        Assert.Equal(0, PlayerPrefs.GetInt("winState"));
        Assert.Null(Find("runner"));

        // The second run presses R in every frame. The scene it ends on is the level again, with a
        // new runner.
        Engine.Reset();
        Level.Open();
        Frames(600, "0 R");
        Assert.Equal("character moving", Engine.scene);
        Assert.NotNull(Find("runner"));
    }

    [Fact]
    public void EveryTenthStepSlimsAndTheWidthNeverStaysBelowThree() {
        GameObject runner = Find("runner");
        playerMovement movement = runner.GetComponent<playerMovement>();
        Frames(124, "0");
        // With the counter at 8 and the width at 4, the step frame leaves 4 and the next frame
        // gives 3.5. With the counter at 9, 3.2 would drop to 2.7, but the test expects 3.
        movement.stepCounter = 8;
        runner.transform.localScale = new Vector3(4, 1, 1);
        Frames(1, "0.1");
        Assert.Equal(4, runner.transform.localScale.x, 3);
        Frames(1, "0");
        Assert.Equal(3.5f, runner.transform.localScale.x, 3);
        movement.stepCounter = 9;
        runner.transform.localScale = new Vector3(3.2f, 1, 1);
        Frames(1, "0.1");
        Assert.Equal(3, runner.transform.localScale.x, 3);
    }

    [Fact]
    public void TheClockShowsMinutesAndSeconds() {
        Frames(1, "0");
        Find("runner").GetComponent<playerMovement>().timeDisplay = 78;
        Frames(2, "0");
        Assert.Contains("timer: 01 : 15", Lines());
    }

    [Fact]
    public void StairAndBridgeLiftTheRunnerAndStairDownDropsIt() {
        Transform runner = Find("runner").transform;
        Frames(1, "0");
        runner.position = Find("stair").transform.position;
        Frames(1, "0");
        Assert.Equal(0 + 1.5f, runner.position.y, 3);
        runner.position = Find("bridge").transform.position;
        Frames(1, "0");
        Assert.Equal(1 + 10.21f, runner.position.y, 3);
        runner.position = Find("stairDown").transform.position + new Vector3(0, 1, 0);
        Frames(1, "0");
        Assert.Equal(6, runner.position.y, 3);
    }

    [Fact]
    public void CarsStepAlongTheirOwnXAndCarDownIsSentBackPastMinus580() {
        Transform down = Find("car_down").transform, up = Find("car_up").transform;
        Frames(10, "0");
        Assert.Equal(0, down.position.z);
        Frames(20, "0");
        float downZ = down.position.z, upZ = up.position.z;
        Frames(1, "0");
        Assert.Equal(downZ - 0.3f, down.position.z, 3);
        Assert.Equal(upZ - 0.3f, up.position.z, 3);
        // One more frame moves it 0.3 along world -z, to -580.2. The test expects that value plus
        // 1000, which is 419.8.
        down.position = new Vector3(10, 0, -579.9f);
        Frames(1, "0");
        Assert.Equal(-580.2f + 1000, down.position.z, 2);
    }

    [Fact]
    public void BannerLoadsSurvivesTheSceneLoadAndGoesAfter30Seconds() {
        Frames(600, "0");
        Assert.Contains("banner ad loaded", Lines());
        Assert.DoesNotContain(Lines(), l => l.StartsWith("HandleFailedToReceiveAd"));
        Assert.Equal("gameover", Engine.scene);
        Assert.NotNull(Find("banner"));
        // 600 plus 301 frames make 30.03 s, just past the 30 seconds in the test's name.
        Frames(301, "0");
        Assert.Contains("destroy", Lines());
        Assert.Null(Find("banner"));
    }

    [Fact]
    public void VideoShowsOnlyOnceUnityAdsIsInitialized() {
        unityAds ads = Find("video ads").GetComponent<unityAds>();
        // No frame has run yet, so Start has not been sent and Unity Ads is uninitialized. The
        // first Frame sends Start to new behaviours before Update.
        ads.adsshow();
        Assert.Empty(Advertisement.shown);
        Frames(1, "0");
        ads.adsshow();
        Assert.Equal(new[] { "video" }, Advertisement.shown);
    }

    [Fact]
    public void CameraFollowsTheRunner() {
        Frames(150, "0", "0.1");
        Vector3 runner = Find("runner").transform.position, camera = Find("camera").transform.position;
        Assert.True(runner.z > 0);
        Assert.Equal((runner.x, runner.y, runner.z), (camera.x, camera.y, camera.z));
    }
}
