/*
 * Checks the game's scripts by running them on the stub engine. xUnit builds a new instance for
 * each test, and its constructor loads Level01 and plays one frame, so every test starts from a
 * fresh level whose scripts have run Start. Tests then set input, call Scenes.Enter for trigger
 * contacts and step frames before checking positions, velocities, sounds, scene names and timer
 * text. Scene, input and engine state are all static, which is why parallel runs are turned off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly GameObject player;

    /// <summary>
    /// Static, so Build is added to sceneLoaded once for all instances; a second handler would
    /// build every scene twice.
    /// </summary>
    static GameTests() => SceneManager.sceneLoaded += Scenes.Build;

    public GameTests() => player = Load("Level01", "Player");

    static GameObject Load(string scene, string name)
    {
        SceneManager.LoadScene(scene);
        // One frame so every script's Start has run before the object is looked up.
        Frames(1);
        return GameObject.Find(name);
    }

    static void Frames(int count, float deltaTime = 0.01f)
    {
        for (var frame = 0; frame < count; frame++)
            Engine.Step(deltaTime);
    }

    static string Scene => SceneManager.GetActiveScene().name;

    static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    static string Click(string scene, string button)
    {
        Load(scene, button).GetComponent<Button>().onClick.Invoke();
        // The active scene after the click shows whether the button loaded another one.
        return Scene;
    }

    [Fact]
    public void PlayLoadsLevel01() => Assert.Equal("Level01", Click("MainMenu", "Play"));

    [Fact]
    public void ExitQuits()
    {
        Click("MainMenu", "Exit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void MenuButtonLoadsMainMenu() => Assert.Equal("MainMenu", Click("End", "Menu"));

    [Fact]
    public void MovementSetsHorizontalVelocity()
    {
        // The Rigidbody2D sits on a separate Box, so the result can only come from movement.rb.
        var movement = player.AddComponent<Movement>();
        (movement.rb, movement.playerSpeed) = (new GameObject("Box").AddComponent<Rigidbody2D>(), 4);
        // The vertical 3 has to survive the frame, so only x may change: -1 × 4 = -4.
        movement.rb.velocity = new Vector2(0, 3);
        Input.SetAxis("Horizontal", -1);
        Frames(1);
        // Input is static, so the axis is set back before another test sees it.
        Input.SetAxis("Horizontal", 0);
        Assert.Equal(new Vector2(-4, 3), movement.rb.velocity);
    }

    [Fact]
    public void NewMovementJumpsWhileJumpsLastAndGetsThemBackAtSpawn()
    {
        var rb = player.GetComponent<Rigidbody2D>();
        float Jump()
        {
            // Zeroing first makes each result that frame's jump alone: 7 while jumps last, 0 once
            // they are used up.
            rb.velocity = new Vector2(0, 0);
            Input.PressKey(KeyCode.Space);
            Frames(1);
            return rb.velocity.y;
        }
        Input.SetAxis("Horizontal", 1);
        Assert.Equal(7, Jump());
        Input.SetAxis("Horizontal", 0);
        // No frame has run since the axis went back to 0, so x still holds 1 × 5 from the first
        // jump.
        Assert.Equal(5, rb.velocity.x);
        Assert.Equal(7, Jump());
        Assert.Equal(0, Jump());
        // Touching the Checkpoint gives no jumps back; touching Spawn does, and two more jumps
        // follow.
        Scenes.Enter(player, "Checkpoint");
        Assert.Equal(0, Jump());
        Scenes.Enter(player, "Spawn");
        Assert.Equal(7, Jump());
        Assert.Equal(7, Jump());
    }

    [Fact]
    public void ResetSendsPlayerToSpawnOnHazardAndOnX()
    {
        var reset = GameObject.Find("Spikes").GetComponent<Reset>();
        // The first round resets through the Spikes and expects the death sound; the second
        // presses X and expects the reset sound.
        foreach (var sound in new[] { reset.deathsound, reset.resetsound })
        {
            // Camera, position and rotation are all moved away first, so the reset has to restore
            // all three.
            Scenes.Enter(player, "Room2");
            Scenes.Enter(player, "Portal");
            player.transform.rotation = new Quaternion(0, 0, 1, 1);
            Frames(1);
            Assert.Equal(Position("PortalExit"), player.transform.position);
            if (sound == reset.deathsound)
                Scenes.Enter(player, "Spikes");
            else
                Input.PressKey(KeyCode.X);
            // Step clears the X key after this frame.
            Frames(1);
            Assert.Equal((Position("Spawn"), Quaternion.identity, new Vector3(0, 0, -10)), (player.transform.position, player.transform.rotation, Position("Camera")));
            Assert.True(sound.isPlaying);
        }
    }

    [Fact]
    public void CheckpointMovesSpawnOnlyWhenBothAreSet()
    {
        var checkpoint = GameObject.Find("Checkpoint").GetComponent<Checkpoint>();
        // Kept aside because the test nulls each field in turn; with either one null, Enter must
        // not throw and Spawn must stay at x = 0.
        var spawn = checkpoint.spawn;
        checkpoint.checkpoint = null;
        Scenes.Enter(player, "Checkpoint");
        (checkpoint.spawn, checkpoint.checkpoint) = (null, checkpoint.gameObject);
        Scenes.Enter(player, "Checkpoint");
        Assert.Equal(new Vector3(0, 0, 0), spawn.transform.position);
        checkpoint.spawn = spawn;
        Scenes.Enter(player, "Checkpoint");
        // With both fields set, Spawn moves to the checkpoint at x = 20.
        Assert.Equal(Position("Checkpoint"), spawn.transform.position);
    }

    [Fact]
    public void CameraMoveMovesCameraToNewPos()
    {
        Scenes.Enter(player, "Room2");
        Assert.Equal(new Vector3(40, 0, -10), Position("Camera"));
    }

    [Fact]
    public void TeleportMovesPlayerToPortal()
    {
        Scenes.Enter(player, "Portal");
        Assert.Equal(Position("PortalExit"), player.transform.position);
    }

    [Fact]
    public void NextLevelPlaysWinSoundAndLoadsScene()
    {
        var winSound = GameObject.Find("Goal").GetComponent<NextLevel>().WinSound;
        Scenes.Enter(player, "Goal");
        // 59 frames of 0.01 s add 0.59 s, and the scene must still be Level01; two more frames
        // must reach End.
        Frames(59);
        Assert.Equal(("Level01", true), (Scene, winSound.isPlaying));
        Frames(2);
        Assert.Equal("End", Scene);
    }

    [Fact]
    public void TriggersLeaveAnotherTagAlone()
    {
        // Spawn keeps the default "Untagged" tag, not the Player's tag, so every trigger must
        // leave it alone.
        var untagged = GameObject.Find("Spawn");
        foreach (var trigger in new[] { "Spikes", "Checkpoint", "Room2", "Portal", "Goal" })
            Scenes.Enter(untagged, trigger);
        Assert.Equal((new Vector3(0, 0, 0), new Vector3(0, 0, -10)), (untagged.transform.position, Position("Camera")));
        Assert.False(GameObject.Find("Spikes").GetComponent<Reset>().deathsound.isPlaying);
        Assert.Equal("Level01", Scene);
    }

    [Fact]
    public void TimerCountsCarriesOverShowsCodeAndResetsOnMenu()
    {
        // Going through MainMenu first is what the end of the test relies on to restart the timer.
        Load("MainMenu", "Timer");
        var time = Load("Level01", "Timer").GetComponent<Timer>().timer;
        // 33 frames of 0.3 s plus Load's 0.01 s frame come to 9.91 s.
        Frames(33, 0.3f);
        Assert.Equal("00:10:0", time.text);
        var end = Load("End", "Timer").GetComponent<Timer>();
        Assert.Matches("^00:10:[1-8][0-9]$", end.timer.text);
        Frames(248);
        Assert.Matches("^[0-9]{7}$", end.text.text);
        Frames(1);
        // Substring(6) skips the six characters "00:10:" and keeps the rest of the timer text.
        Assert.Equal("10-0-" + end.timer.text.Substring(6), end.text.text);
        Load("MainMenu", "Timer");
        time = Load("Level01", "Timer").GetComponent<Timer>().timer;
        Frames(1);
        // Back through MainMenu, Level01 starts over: only Load's frame and this one, 0.02 s, have
        // passed.
        Assert.Equal("00:00:1", time.text);
    }
}
