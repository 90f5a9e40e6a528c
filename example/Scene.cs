// Plays the engine's and the scene's part for the clock's scripts: one object with a sprite for
// each script of src/, Start once, Update every frame, and once a second a line for what each
// sprite would show. Runs for the seconds given as its argument, or until stopped.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Scene {
    static void Main(string[] args) {
        // With no argument the limit is infinite, so Run loops until the process is stopped;
        // double.Parse reads the argument in the current culture and throws on text it cannot
        // read.
        double seconds = args.Length > 0 ? double.Parse(args[0]) : double.PositiveInfinity;
        Run(Build(), seconds, Console.Out);
    }

    public static List<GameObject> Build() {
        List<GameObject> scene = new List<GameObject>();
        // The TimeController comes first and gets its four digit objects before Run sends Start;
        // scene order is also Start, Update and print order, and the example test reads the clock
        // from the first object line.
        TimeController clock = Make<TimeController>(scene, "TimeController").GetComponent<TimeController>();
        clock.ho10 = Digit(scene, "ho10");
        clock.ho1 = Digit(scene, "ho1");
        clock.mi10 = Digit(scene, "mi10");
        clock.mi1 = Digit(scene, "mi1");
        Make<TimeA>(scene, "TimeA");
        Make<SunsetFader>(scene, "SunsetFader");
        Make<TimeP>(scene, "TimeP");
        Make<HourFadePm>(scene, "HourFadePm");
        Make<secondG>(scene, "secondG");
        Make<secondOr>(scene, "secondOr");
        Make<TimedDrop>(scene, "TimedDrop");
        Make<waterfad>(scene, "waterfad");
        Make<waterfpd>(scene, "waterfpd");
        Make<waterta>(scene, "waterta");
        Make<watertp>(scene, "watertp");
        Make<bubbleA>(scene, "bubbleA");
        Make<bubbleB>(scene, "bubbleB");
        Make<bubbleC>(scene, "bubbleC");
        Make<bubbleD>(scene, "bubbleD");
        Make<bubbleE>(scene, "bubbleE");
        return scene;
    }

    /// <summary>
    /// The renderer is added before the script, so it is already there when the script's own code
    /// runs; the sprite is named after the object, and that name is what Print shows while the
    /// sprite is unchanged.
    /// </summary>
    static GameObject Make<T>(List<GameObject> scene, string name) where T : MonoBehaviour, new() {
        GameObject go = new GameObject(name);
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        go.AddComponent<T>();
        scene.Add(go);
        return go;
    }

    static GameObject Digit(List<GameObject> scene, string name) {
        GameObject digit = Make<DigitDisplay>(scene, name);
        Sprite[] sprites = new Sprite[10];
        for (int n = 0; n < 10; n++) {
            // The digit sprites are named 0 to 9 by index, so the name that Print and the tests
            // read is the digit itself.
            sprites[n] = new Sprite { name = n.ToString() };
        }
        digit.GetComponent<DigitDisplay>().sprites = sprites;
        return digit;
    }

    public static void Run(List<GameObject> scene, double seconds, TextWriter output) {
        foreach (GameObject go in scene) {
            go.SendMessage("Start");
        }
        Stopwatch watch = Stopwatch.StartNew();
        // Starting at -1 makes the first frame print at elapsed 0; the truncated seconds then
        // print once each, so 1.5 seconds give two prints, for 0 and 1.
        long printed = -1;
        while (watch.Elapsed.TotalSeconds < seconds) {
            foreach (GameObject go in scene) {
                go.SendMessage("Update");
            }
            if ((long)watch.Elapsed.TotalSeconds > printed) {
                printed = (long)watch.Elapsed.TotalSeconds;
                Print(scene, output);
            }
            Thread.Sleep(1000 / 60);
        }
    }

    static void Print(List<GameObject> scene, TextWriter output) {
        output.WriteLine(DateTime.Now.ToString("HH:mm:ss"));
        foreach (GameObject go in scene) {
            Vector3 p = go.transform.position;
            string shown = Shown(go);
            TimeController clock = go.GetComponent<TimeController>();
            if (clock != null) {
                // The clock's own sprite name is replaced by its four digits with a colon, as 0,
                // 9, 4 and 5 give 09:45.
                shown = Shown(clock.ho10) + Shown(clock.ho1) + ":" + Shown(clock.mi10) + Shown(clock.mi1);
            }
            // Invariant formatting keeps a point as the decimal sign, which the example test's
            // pattern expects.
            output.WriteLine(FormattableString.Invariant(
                $"  {go.name,-14} position ({p.x,7:F3}, {p.y,7:F3}, {p.z,7:F3})  alpha {go.GetComponent<SpriteRenderer>().color.a:F2}  sprite {shown}"));
        }
    }

    /// <summary>
    /// Make gives every object a renderer with a sprite; an object without one would make this
    /// throw.
    /// </summary>
    static string Shown(GameObject go) {
        return go.GetComponent<SpriteRenderer>().sprite.name;
    }
}
