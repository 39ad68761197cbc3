// Plays the game as the engine would: loads scene 0, then steps the frames on input typed a line a step,
// "frames, held, held, ..." (see README.md), and prints what each step left to be seen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        // LoadScene runs the builder stored for the index and throws KeyNotFoundException when
        // none was added, so registration has to come first.
        Scene.Register();
        SceneManager.LoadScene(0);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            if (line.Trim() == "" || line.StartsWith("#")) continue;
            // Script output during the step is caught in log, so the "> line" echo prints ahead of
            // it and repeated lines can be merged.
            var stdout = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            bool read = Step(line);
            Console.SetOut(stdout);
            Console.WriteLine(read ? "> " + line : "can't read, skipped: " + line);
            if (!read) continue;
            foreach (var player in Scene.players) Console.WriteLine(Report(player));
            var title = Scene.title;
            Console.WriteLine($"  title {title.transform.position} p1Ready={title.p1Ready} p2Ready={title.p2Ready} GameOver={title.GameOver} played={title.GetComponent<AudioSource>().played?.name ?? "-"} loads={SceneManager.loads}");
            // Equal lines in a row merge into one with a count: a script printing the same line in
            // each of 50 frames shows once, ending "(x50)".
            foreach (var run in log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Collapse())
                Console.WriteLine($"  log: {run.line}" + (run.count > 1 ? $" (x{run.count})" : ""));
        }
    }

    // Reads the whole line first: a line it can't read runs nothing.
    public static bool Step(string line)
    {
        // A line such as "50, key A, Horizontal=1" gives the frame count first, then one held
        // input per comma-separated part.
        var parts = line.Split(',').Select(part => part.Trim()).ToArray();
        // The first part must be a whole number; a negative count runs no frames but still presses
        // and releases the inputs.
        if (!int.TryParse(parts[0], out int frames)) return false;
        var hold = new List<Action<bool>>();
        foreach (var part in parts.Skip(1))
        {
            var words = part.Split(' ');
            var axis = part.Split('=');
            // Objects named by the second and third words are looked up before the part's kind is
            // known; Find sees only active objects, so an inactive target makes a click, enter or
            // exit part unreadable.
            GameObject a = words.Length > 1 ? GameObject.Find(words[1]) : null, b = words.Length > 2 ? GameObject.Find(words[2]) : null;
            // The checks run in order, so an '=' followed by a number always makes an axis; it
            // holds that value during the step and is set to 0 afterwards, not to any earlier
            // value.
            if (axis.Length == 2 && float.TryParse(axis[1], out float value))
                hold.Add(on => Input.axes[axis[0]] = on ? value : 0);
            else if (part.StartsWith("joystick "))
                hold.Add(on => _ = on ? Input.buttons.Add(part) : Input.buttons.Remove(part));
            else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key))
                hold.Add(on => Input.SetKey(key, on));
            else if (words.Length == 2 && words[0] == "click" && a != null)
                hold.Add(on => { if (on) a.SendMessage("OnMouseDown"); });
            else if (words.Length == 3 && (words[0] == "enter" || words[0] == "exit") && a != null && b?.GetComponent<Collider2D>() != null)
                hold.Add(on => { if (on) a.SendMessage(words[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", b.GetComponent<Collider2D>()); });
            else return false;
        }
        // Every input is pressed before the first frame and released after the last. A release
        // raises GetKeyUp only in the first frame of the next step, because Input clears it at a
        // frame's end. Clicks and trigger messages fire once, at the press, even with 0 frames.
        hold.ForEach(action => action(true));
        for (int i = 0; i < frames; i++) Engine.Frame();
        hold.ForEach(action => action(false));
        return true;
    }

    /// <summary>
    /// Builds one line per player; the three flags after shown= are the object's activeSelf, then
    /// the two sprites' enabled, and a source that never played shows "-".
    /// </summary>
    static string Report(PlayerControl p)
    {
        var burt = p.burt.GetComponent<BurtScript>();
        var bars = p.GetComponent<UIProgressBar>().prBar01.Select(bar => bar.fillAmount.ToString("0.00"));
        var clips = new[] { p.aSource, p.aSource2, p.aSource3 }.Select(source => source.played?.name ?? "-");
        return $"  P{(p.player1 ? 1 : 2)} shown={p.gameObject.activeSelf}/{p.PlayerSprite.enabled}/{p.BurtSprite.enabled} at {p.transform.position} rot={p.GetComponent<Rigidbody2D>().rotation:0.0} grilled={p.grilled}" +
            $" grill={burt.grillProgress:0.00}/{burt.grillFinish} burn={burt.burtBurnedProgress:0.00} burned={burt.burtBurned} falling={burt.burtFalling}" +
            $" text=\"{p.grilledText.text}\" sprite={p.GetComponent<SpriteRenderer>().sprite} button={p.playerButton.state ?? "-"} played={string.Join("/", clips)}" +
            $" bars={string.Join("/", bars)} win={p.winButtons[p.player1 ? 0 : 1].activeSelf} end={p.endButton.activeSelf}";
    }

    static IEnumerable<(string line, int count)> Collapse(this IEnumerable<string> lines)
    {
        var runs = new List<(string line, int count)>();
        // Splitting on '\n' leaves a trailing '\r' where the console's newline is "\r\n", and that
        // would stop equal lines from matching.
        foreach (var line in lines.Select(l => l.TrimEnd('\r')))
            if (runs.Count > 0 && runs[^1].line == line) runs[^1] = (line, runs[^1].count + 1);
            else runs.Add((line, 1));
        return runs;
    }
}
