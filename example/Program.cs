// The start program: plays the engine's part for the game's scripts on the stand-in engine in stubs/.
// It loads a scene of the build list, then reads one step a line from standard input and prints the
// screen as text after each: keys held for a frame (`UpArrow N`), for N frames (`Z D *10`), or a UI
// click (`click SetMusicLevel -20`).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

string first = args.Length > 0 ? args[0] : "menu";
if (!Scenes.Start(first))
{
    Console.WriteLine($"No scene {first}: the scenes are " + string.Join(", ", Scenes.BuildList.Select(s => s.name)));
    return 1;
}
Host.Print();
string line;
while (!Engine.hasQuit && (line = Console.ReadLine()) != null)
{
    try
    {
        Host.Step(line);
    }
    catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine(e.Message);
    }
    Host.Print();
}
Console.WriteLine(Engine.hasQuit ? "The game quit." : "End of input.");
return 0;

public static class Host
{
    // One input line: `click METHOD [number]` is a click and one frame; otherwise the keys held, for
    // one frame or for the frames that a last word `*N` gives
    public static void Step(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length > 0 && words[0] == "click")
        {
            Click(words[1], words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 0);
            Engine.Frame();
            return;
        }
        int frames = 1;
        if (words.Length > 0 && words[^1].StartsWith('*'))
        {
            frames = int.Parse(words[^1][1..]);
            words = words[..^1];
        }
        var keys = words.Select(Enum.Parse<KeyCode>).ToArray();
        for (int i = 0; i < frames && !Engine.hasQuit; i++) Engine.Frame(keys);
    }

    // What a UI button or slider does: calls the public method of that name on the first active
    // component that has one, with the number where it takes one
    public static void Click(string method, float number)
    {
        foreach (var component in Engine.ActiveComponents())
        {
            var found = component.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
            if (found == null) continue;
            var values = found.GetParameters().Select(p => Convert.ChangeType(number, p.ParameterType)).ToArray();
            found.Invoke(component, BindingFlags.DoNotWrapExceptions, null, values, null);
            return;
        }
        Console.WriteLine($"No component here has {method}.");
    }

    public static void Print()
    {
        var sky = RenderSettings.skybox == null ? "" : Invariant($", sky exposure {RenderSettings.skybox.GetFloat("_Exposure"):0.000}");
        Console.WriteLine(Invariant($"== {SceneManager.GetActiveScene().name}, {Time.time:0.00} s played, timeScale {Time.timeScale}{sky}"));
        foreach (var o in Engine.ActiveObjects())
        {
            var forward = o.transform.rotation * new Vector3(0, 0, 1);
            double facing = (Math.Atan2(forward.x, forward.z) * 180 / Math.PI + 360) % 360;
            var shows = o.GetComponents<Component>().Select(Show).Where(s => s != "");
            Console.WriteLine(Invariant($"{o.name} [{o.tag}] {o.transform.position} facing {facing:0}: ") + string.Join("; ", shows));
        }
    }

    static string Show(Component c) => c switch
    {
        Text t => $"text \"{t.text}\" {t.color} font {Name(t.font)}",
        Image i => $"image {i.color}",
        Button b => $"button {b.colors}",
        Slider s => $"slider {s.colors}",
        CanvasGroup g => Invariant($"alpha {g.alpha:0.00}"),
        Camera camera => $"camera {camera.rect}",
        Renderer r => $"texture {Name(r.material.mainTexture)}",
        Animator a => $"trigger {a.lastTrigger ?? "none"}",
        AudioSource a => Invariant($"sound {Name(a.clip)} volume {a.volume:0.00} ") + (a.isPlaying ? "playing" : "stopped"),
        EventSystem e => $"selected {Name(e.currentSelectedGameObject)}",
        SetAudioLevels l => $"musicVol {Level(l, "musicVol")} sfxVol {Level(l, "sfxVol")}",
        _ => string.Join(" ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
            .Where(f => f.FieldType == typeof(float) || f.FieldType == typeof(int))
            .Select(f => Invariant($"{f.Name} {f.GetValue(c)}"))),
    };

    static string Invariant(FormattableString text) => FormattableString.Invariant(text);

    static string Name(UnityEngine.Object o) => o == null ? "none" : o.name;

    static string Level(SetAudioLevels levels, string name) => levels.mainMixer.GetFloat(name, out float value) ? value.ToString(CultureInfo.InvariantCulture) : "-";
}
