// The start: plays the engine's part. It builds the scene, runs the frame loop and drives each part
// of the game from its entry point, printing what the screen would show.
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

        Title("Room list");
        RoomList.Run();

        Title("Special swap and character select");
        Screens.Run();

        Title("Notices, kill feed, store popup, send queue");
        Notices.Run();

        Title("Spawning");
        Spawning.Run();

        Title("Skill panel");
        SkillPanel.Run();

        Title("Basic attacks");
        Attacks.Run();

        Title("Passives and skill buttons");
        Passives.Run();
        return 0;
    }
}
