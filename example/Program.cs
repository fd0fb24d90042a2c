// The example host: it plays the level scene from standard input, one command a line (see README.md),
// and after each command prints what changed in the scene. The stand-ins' own log lines come as they are written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

const string commands = "commands: level N, speed V, enter TAG, exit TAG, hit TAG, wait S, press NAME, truck";
LevelScene scene = null;
int level = 0;
var seen = Look();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0 || words[0].StartsWith("#"))
        continue;
    Console.WriteLine("> " + line.Trim());
    var arg = words.Length > 1 ? words[1].Trim() : "";
    var isNumber = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var number);
    var button = typeof(GamePoint).GetMethod(arg, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
    if (scene == null && words[0] != "level")
        Console.WriteLine("no level loaded: start with level N; " + commands);
    else
        switch (words[0])
        {
            case "level" when int.TryParse(arg, out var n): scene = new LevelScene(level = n); break;
            case "speed" when isNumber: scene.controller.speed = number; break;
            case "enter" when arg != "": scene.Enter(arg); break;
            case "exit" when scene.Exit(arg): break;
            case "hit" when arg != "": scene.Hit(arg); break;
            case "wait" when isNumber: scene.Wait(number); break;
            case "press" when button != null: button.Invoke(scene.game, null); break;
            case "truck": scene.car.SetActive(true); break;
            case "level" or "speed" or "wait": Console.WriteLine($"{words[0]} needs a number; {commands}"); break;
            case "enter" or "hit": Console.WriteLine($"{words[0]} needs a tag; {commands}"); break;
            case "exit": Console.WriteLine($"the car is in no zone tagged '{arg}'; {commands}"); break;
            case "press": Console.WriteLine($"no button '{arg}' (levell1, cranebtn123, reward12, EndCan, WinCan, EndCanWin); {commands}"); break;
            default: Console.WriteLine($"unknown command '{words[0]}'; {commands}"); break;
        }
    var now = Look();
    // An object new to the output is compared with how the scene laid it out.
    foreach (var (key, state) in now)
        if ((seen.TryGetValue(key, out var before) ? before : Array.Exists(scene.hidden, o => o.name == key) ? "off" : "on") != state)
            Console.WriteLine($"  {key}: {state}");
    seen = now;
}

// The scene as the player sees it: each object on or off, with its text, image, canvas, sound or
// slider; LevelNumber and the star key of the level played.
Dictionary<string, string> Look()
{
    var states = new Dictionary<string, string>
    {
        ["LevelNumber"] = PlayerPrefs.GetInt("LevelNumber").ToString(),
        [$"L{level}Star"] = PlayerPrefs.GetInt($"L{level}Star").ToString(),
    };
    foreach (var o in Engine.objects)
    {
        var state = o.activeSelf ? "on" : "off";
        if (o.GetComponent<Text>() is Text text)
            state += $", \"{text.text}\"";
        if (o.GetComponent<Image>() is Image image)
            state += image.enabled ? ", shown" : ", hidden";
        if (o.GetComponent<Canvas>() is Canvas canvas)
            state += canvas.enabled ? ", up" : ", down";
        if (o.GetComponent<AudioSource>() is AudioSource sound)
            state += sound.isPlaying ? ", playing" : ", stopped";
        if (o.GetComponent<Slider>() is Slider slider)
            state += ", value " + slider.value.ToString(CultureInfo.InvariantCulture);
        states[o.name] = state;
    }
    return states;
}
