// The start of the game: a console host that does the engine's part. It loads the level, runs
// frames of 1/60 s and takes a player's commands from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the game from a console. Main registers HuntLevel.Build as level 0, loads it, then reads
/// one command per line and turns each into EngineHost input. One frame follows every line,
/// recognised or not, so its effects are processed before the next line is read. The loop ends on
/// quit, end of input or quitRequested, after which EngineHost.Quit destroys the objects and saves
/// the prefs.
/// </summary>
public static class Program {
    public static void Main() {
        // An unset PLAYERPREFS_PATH sends the prefs to playerprefs.txt in the working directory.
        PlayerPrefs.path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt";
        EngineHost.RegisterLevel(0, HuntLevel.Build);
        EngineHost.LoadLevel(0);
        // LoadLevel does not send Start, so one frame runs before the first command.
        EngineHost.Frame();
        Console.WriteLine("Commands: click NAME, key K, hold K, release K, axis NAME VALUE, drag NAME DX, move NAME X Y Z, wait SECONDS, show, quit");
        string line;
        while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            bool done;
            try {
                done = Command(words);
            } catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
                done = false;
            }
            if (!done) Console.WriteLine("Unknown command or name: " + line);
            EngineHost.Frame();
        }
        EngineHost.Quit();
    }

    static bool Command(string[] w) {
        // The second word names the target. A click or drag whose target Find cannot resolve falls
        // through to "unknown".
        GameObject target = w.Length > 1 ? GameObject.Find(w[1]) : null;
        float Number(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w[0]) {
            case "click" when target != null:
                EngineHost.Tap(target);
                return true;
            case "key":
            case "hold":
            case "release":
                // Parsing ignores case, so "key m" gives KeyCode.M. hold and release only change
                // the held state.
                if (!Enum.TryParse(w[1], true, out KeyCode key)) return false;
                EngineHost.Key(key, w[0] != "release");
                // A key is held for exactly one frame, then released before the loop's own frame.
                if (w[0] == "key") {
                    EngineHost.Frame();
                    EngineHost.Key(key, false);
                }
                return true;
            case "axis":
                EngineHost.SetAxis(w[1], Number(2));
                return true;
            case "drag" when target != null:
                var from = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
                EngineHost.PointerDown(target, from);
                for (int i = 1; i <= 5; i++) {
                    EngineHost.Frame();
                    // The pointer moves in five even steps; DX 100 gives x offsets 20, 40, 60, 80
                    // and 100 from screen centre.
                    EngineHost.PointerMove(from + new Vector3(Number(2) * i / 5, 0, 0));
                }
                EngineHost.Frame();
                EngineHost.PointerUp(target);
                return true;
            case "move":
                // When Find returns null, all Transforms, including inactive ones, are searched by
                // name.
                Transform moved = target?.transform ?? UnityEngine.Object.FindObjectsOfType<Transform>(true).FirstOrDefault(t => t.name == w[1]);
                if (moved == null) return false;
                moved.position = new Vector3(Number(2), Number(3), Number(4));
                return true;
            case "wait":
                // Run steps 1/60 s frames while under the time less 1e-4, so "wait 1" runs 60
                // frames even with float rounding.
                EngineHost.Run(Number(1));
                return true;
            case "show":
                foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled)) Console.WriteLine(text.name + ": " + text.text);
                return true;
        }
        return false;
    }
}
