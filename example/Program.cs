// Does the engine's part: plays one frame of 0.01 s per input line and prints what the screen shows.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Turns each input line into game input: left or right sets the axis, space and x press keys,
// "click Name" and "enter Name" press a button or touch a trigger, and a number plays that many
// frames. The handler is added before LoadScene, which raises sceneLoaded at once, so the menu's
// objects exist before the first frame runs their Start.
SceneManager.sceneLoaded += Scenes.Build;
SceneManager.LoadScene("MainMenu");
Engine.Step(0.01f);
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', 2);
    // Any other line, a number or a click included, sets the axis back to 0.
    Input.SetAxis("Horizontal", line == "left" ? -1 : line == "right" ? 1 : 0);
    if (line == "space" || line == "x")
        Input.PressKey(line == "x" ? KeyCode.X : KeyCode.Space);
    if (words[0] == "click")
        GameObject.Find(words[1]).GetComponent<Button>().onClick.Invoke();
    if (words[0] == "enter")
        Scenes.Enter(GameObject.Find("Player"), words[1]);
    // A key press lasts only the first of these frames, since Step clears the keys; "0" or a
    // negative number plays no frame.
    for (var frame = int.TryParse(line, out var frames) ? frames : 1; frame > 0; frame--)
        Engine.Step(0.01f);
    var timer = GameObject.Find("Timer").GetComponent<Timer>();
    var screen = $"{SceneManager.GetActiveScene().name} time {timer.timer.text}";
    if (timer.text != null)
        screen += $" code {timer.text.text}";
    var player = GameObject.Find("Player");
    if (player != null)
        screen += $" player {player.transform.position} velocity {player.GetComponent<Rigidbody2D>().velocity} camera {GameObject.Find("Camera").transform.position}";
    // Clearing isPlaying after printing makes each Play call show up in one line only.
    foreach (var sound in Scenes.sounds.FindAll(sound => sound.isPlaying))
        (screen, sound.isPlaying) = (screen + " sound " + sound.name, false);
    Console.WriteLine(screen);
}
