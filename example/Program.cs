// The start: plays the engine's part. It builds the scene, runs the frame loop and drives each job
// from its entry point, printing what the screen would show.
using System;
using UnityEngine;

public static class Program
{
    static void Title(string text)
    {
        Console.WriteLine();
        Console.WriteLine("== " + text);
    }

    public static int Main()
    {
        Scene.Build();
        Engine.Frame();

        Title("Localized text");
        foreach (stringType lang in new[] { stringType.ENG, stringType.KOR })
        {
            InstallData.InstallString(lang);
            foreach (string id in new[] { "s_1_0", "2151", "nope" })
                Console.WriteLine(lang + " " + id + ": \"" + StringData.GetGameText(id) + "\"");
        }
        return 0;
    }
}
