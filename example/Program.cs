/*
 * Each input line is split on spaces and matched against four command forms: hold, press, mouse
 * and wait. Matched commands set keys held or released, or the mouse position, on the Input class,
 * and run a number of frames of 0.02 s each. Key lists are joined with a plus sign, and numbers
 * are parsed with the invariant culture. Input stops at end of stream or once the engine's quit
 * flag is set.
 */
using System;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Builds the scene, then plays it from commands on standard input, one a line (see README.md).
Scene.Build();
// This first frame runs Awake and Start on every active object before any command is read.
Engine.Frame();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }
    switch (words[0])
    {
        // Holds every key of the list for the whole span; for example, hold W+D 0.5 keeps both
        // held for 25 frames of 0.02 s, then releases them.
        case "hold" when words.Length == 3 && Keys(words[1]) is KeyCode[] keys && Seconds(words[2]) is float seconds:
            Array.ForEach(keys, Input.Hold);
            Engine.Run(seconds);
            Array.ForEach(keys, Input.Release);
            break;
        // Runs a single frame, so GetKeyDown sees the keys in that frame only, and they are
        // released before the next one.
        case "press" when words.Length == 2 && Keys(words[1]) is KeyCode[] keys:
            Array.ForEach(keys, Input.Hold);
            Engine.Frame();
            Array.ForEach(keys, Input.Release);
            break;
        case "mouse" when words.Length == 3 && Seconds(words[1]) is float x && Seconds(words[2]) is float y:
            Input.mousePosition = new Vector3(x, y, 0);
            break;
        case "wait" when words.Length == 2 && Seconds(words[1]) is float seconds:
            Engine.Run(seconds);
            break;
        case "show":
            Show();
            break;
        default:
            // Tells a bad key name from a malformed line: press Q gives unknown key, but press W
            // extra gives unknown command.
            bool badKey = words[0] is "hold" or "press" && words.Length > 1 && Keys(words[1]) == null;
            Console.WriteLine(badKey ? "unknown key: " + words[1] : "unknown command: " + line);
            break;
    }
}
if (Engine.quit)
{
    Console.WriteLine("quit");
}

static KeyCode[] Keys(string names)
{
    string[] parts = names.Split('+');
    KeyCode[] keys = new KeyCode[parts.Length];
    for (int i = 0; i < parts.Length; i++)
    {
        // TryParse also accepts numbers such as 99, so IsDefined rejects values outside the enum;
        // an empty part, as in W+, fails the parse.
        if (!Enum.TryParse(parts[i], out keys[i]) || !Enum.IsDefined(keys[i]))
        {
            return null;
        }
    }
    return keys;
}

// The invariant culture makes 0.5 parse the same under any locale, and null on failure makes the
// case patterns above fail.
static float? Seconds(string word) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : null;

static void Show()
{
    Console.WriteLine(FormattableString.Invariant($"-- at {Time.time:F2} s"));
    foreach (GameObject go in Engine.scene)
    {
        if (!go.activeInHierarchy)
        {
            continue;
        }
        foreach (Behaviour b in go.GetComponents<Behaviour>())
        {
            if (b.enabled && (b is TMP_Text || b is Text))
            {
                Console.WriteLine(go.name + ": " + (b is Text t ? t.text : ((TMP_Text)b).text));
            }
            else if (b.enabled && b is SpriteRenderer)
            {
                Vector3 p = go.transform.position;
                Console.WriteLine(FormattableString.Invariant($"{go.name} at ({p.x:F2}, {p.y:F2}) turned {go.transform.rotation.eulerAngles.z:F1}"));
            }
        }
    }
}
