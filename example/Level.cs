// The start. The level's Unity scene can't be read here, so this builds the "character moving" scene as
// objects, then runs a 1/30 s frame for each input line: the gyro's z user acceleration, then R if the R key
// is pressed in that frame ("0.1" or "0.1 R").
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Level {
    public static void Main() {
        Open();
        string line;
        while ((line = Console.ReadLine()) != null) {
            Frame(line);
        }
        Console.WriteLine("scene " + Engine.scene + ", winState " + PlayerPrefs.GetInt("winState"));
        foreach (GameObject obj in Engine.objects) {
            Console.WriteLine(obj.name + " " + obj.transform.position + " " + obj.transform.localScale);
        }
    }

    // Registers the level's builder for reloads and loads it.
    public static void Open() {
        Engine.scenes["character moving"] = Build;
        Engine.Load("character moving");
    }

    public static void Frame(string line) {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Input.gyro.userAcceleration = new Vector3(0, 0, float.Parse(words[0], CultureInfo.InvariantCulture));
        if (words.Length > 1 && words[1] == "R") {
            Input.keys.Add(KeyCode.R);
        }
        Engine.Frame(1 / 30f);
    }

    static void Build() {
        GameObject goal = Place("goal", "Untagged", 0, 0, 100, 1);
        goal.AddComponent<winFunction>();
        Place("stair", "stair", 0, 0, 30, 1);
        Place("bridge", "bridge", 0, 1, 50, 1);
        Place("stairDown", "stairDown", 0, 6, 70, 1);

        GameObject runner = Place("runner", "Player", 0, 0, 0, 0.5f);
        runner.transform.localScale = new Vector3(3, 1, 1);
        runner.AddComponent<Rigidbody>();
        runner.AddComponent<Animator>();
        runner.AddComponent<AudioSource>();
        playerMovement movement = runner.AddComponent<playerMovement>();
        movement.cdtimerText = Label("timer");
        movement.stepText = Label("steps");
        movement.countDown = Label("countdown");
        movement.gameOverText = Label("game over");
        movement.startRun = new AudioClip { name = "startRun" };
        movement.target = goal.transform;

        // The cars' own x runs along world -z.
        Place("car_down", "car_down", 10, 0, 0, 0).transform.rotation = Quaternion.Euler(0, 90, 0);
        Place("car_up", "car_up", -10, 0, 0, 0).transform.rotation = Quaternion.Euler(0, 90, 0);
        new GameObject("traffic").AddComponent<carmove>();

        GameObject camera = new GameObject("camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<thirdPersonCamera>().lookAt = runner.transform;
        new GameObject("banner").AddComponent<AdBannerController>();
        new GameObject("video ads").AddComponent<unityAds>();
    }

    static GameObject Place(string name, string tag, float x, float y, float z, float radius) {
        GameObject obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(x, y, z);
        if (radius > 0) {
            obj.AddComponent<Collider>().radius = radius;
        }
        return obj;
    }

    static Text Label(string name) => new GameObject(name).AddComponent<Text>();
}
