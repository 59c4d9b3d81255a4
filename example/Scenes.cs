// The game's scenes as the Unity editor would hold them: the real scripts on named objects, their fields wired.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Every AudioSource made by Sound, kept here so the host can print the ones that start
    /// playing.
    /// </summary>
    public static readonly List<AudioSource> sounds = new();

    /// <summary>
    /// Runs on every sceneLoaded, after LoadScene has removed the old objects; each scene gets a
    /// Timer with a Text for the time, and only End also hands it the Code text.
    /// </summary>
    public static void Build(Scene scene)
    {
        // A sound still playing stays listed across the load so the host can still print it;
        // silent ones go with the old scene.
        sounds.RemoveAll(sound => !sound.isPlaying);
        var timer = new GameObject("Timer").AddComponent<Timer>();
        timer.timer = timer.gameObject.AddComponent<Text>();
        if (scene.name == "MainMenu")
        {
            var play = new GameObject("Play");
            play.AddComponent<PlayGame>().button = play.AddComponent<Button>();
            var exit = new GameObject("Exit");
            exit.AddComponent<Exit>().button = exit.AddComponent<Button>();
        }
        if (scene.name == "End")
        {
            timer.text = new GameObject("Code").AddComponent<Text>();
            var menu = new GameObject("Menu");
            menu.AddComponent<MainMenu>().button = menu.AddComponent<Button>();
        }
        // Only Level01 goes on to build the camera, player and triggers.
        if (scene.name != "Level01")
            return;
        var camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        var player = Make("Player", 0);
        player.tag = "Player";
        // Speed 5, two jumps and power 7 are the numbers the tests expect back as velocities.
        var movement = player.AddComponent<NewMovement>();
        (movement.rb, movement.playerSpeed, movement.Jumps, movement.JumpPower) = (player.AddComponent<Rigidbody2D>(), 5, 2, 7);
        // The same Spawn object is handed to both Reset and Checkpoint.
        var spawn = Make("Spawn", 0);
        var reset = Make("Spikes", 10).AddComponent<Reset>();
        (reset.player, reset.Spawn, reset.Camera) = (player, spawn, camera);
        (reset.deathsound, reset.resetsound) = (Sound("DeathSound"), Sound("ResetSound"));
        // The Checkpoint script gets its own object as its checkpoint field.
        var checkpoint = Make("Checkpoint", 20).AddComponent<Checkpoint>();
        (checkpoint.spawn, checkpoint.checkpoint) = (spawn, checkpoint.gameObject);
        var cameraMove = Make("Room2", 30).AddComponent<CameraMove>();
        (cameraMove.Camera, cameraMove.NewPos) = (camera, new Vector3(40, 0, -10));
        // PortalExit, at x = 50, exists only as the portal's destination.
        Make("Portal", 35).AddComponent<Teleport>().Portal = Make("PortalExit", 50);
        var nextLevel = Make("Goal", 60).AddComponent<NextLevel>();
        (nextLevel.SceneName, nextLevel.WinSound) = ("End", Sound("WinSound"));
    }

    // A contact with a trigger: OnTriggerEnter2D goes to both objects.
    public static void Enter(GameObject other, string trigger)
    {
        var target = GameObject.Find(trigger);
        // Each side receives the other's Collider2D; trigger must name an existing object, or
        // target is null and the call throws.
        other.SendMessage("OnTriggerEnter2D", target.GetComponent<Collider2D>());
        target.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
    }

    /// <summary>
    /// Every level object carries a Collider2D so Enter has one to pass; it stands on the x axis
    /// with y and z at 0.
    /// </summary>
    static GameObject Make(string name, float x)
    {
        var gameObject = new GameObject(name);
        gameObject.AddComponent<Collider2D>();
        gameObject.transform.position = new Vector3(x, 0, 0);
        return gameObject;
    }

    /// <summary>
    /// Each sound is its own object, added to sounds as it is made.
    /// </summary>
    static AudioSource Sound(string name)
    {
        var sound = new GameObject(name).AddComponent<AudioSource>();
        sounds.Add(sound);
        return sound;
    }
}
