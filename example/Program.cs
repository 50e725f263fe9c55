using System;
using System.Linq;
using UnityEngine;

// Plays the level from standard input. Each line is "KEYS FRAMES": the keys to hold, by Unity's
// names and comma-separated (- for none), and how many frames of 0.02 s to hold them. A key
// stays held into the next line if that line names it too. After each line, one status line.
var level = new Level();
string[] held = new string[0];
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length != 2 || !int.TryParse(words[1], out int frames) || frames < 0)
    {
        Console.WriteLine("expected a line KEYS FRAMES, such as: d,left 50");
        continue;
    }
    string[] keys = words[0] == "-" ? new string[0] : words[0].Split(',');
    foreach (string key in held.Except(keys))
    {
        Input.SetKey(key, false);
    }
    foreach (string key in keys)
    {
        Input.SetKey(key, true);
    }
    held = keys;
    Engine.Step(frames);
    Console.WriteLine(level.Status());
}
