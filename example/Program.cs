using System;
using System.Globalization;
using UnityEngine;

// Does the host's part: builds the scene, then delivers the player's taps, one a line:
// "<object>.<method> [argument]", or "wait <seconds>" to let game time pass.
var scene = Scene.Build();
string line;
while ((line = Console.ReadLine()) != null)
{
    line = line.Trim();
    try
    {
        if (line.StartsWith("wait "))
        {
            World.Wait(float.Parse(line.Substring(5), CultureInfo.InvariantCulture));
            continue;
        }
        int dot = line.IndexOf('.');
        if (dot < 0 || !scene.TryGetValue(line.Substring(0, dot), out var target))
        {
            if (line != "") Console.WriteLine("no object for: " + line);
            continue;
        }
        // The argument is the scene object of that name, else a whole number, else the text.
        var call = line.Substring(dot + 1).Split(' ', 2);
        object arg = null;
        if (call.Length > 1) arg = scene.TryGetValue(call[1], out var obj) ? obj : int.TryParse(call[1], out int n) ? n : call[1];
        target.SendMessage(call[0], arg);
    }
    catch (Exception e)
    {
        Console.WriteLine(e.GetType().Name + ": " + e.Message);
    }
}
