/*
 * Shows the skill panel for each of the four characters with English strings, then once more for
 * character 0 with Korean strings, since k = 4 maps to 4 % 4 = 0. Each pass builds a fresh scene,
 * fills MSK from the player, waits 0.1 s and prints both labels of every entry.
 */
using System;
using UnityEngine;

// The skill panel (MSK) for the player's character of each of the four kinds.
public static class SkillPanel
{
    public static void Run()
    {
        for (int k = 0; k < 5; k++)
        {
            Scene.Build();
            Engine.Frame();
            InstallData.InstallString(k < 4 ? stringType.ENG : stringType.KOR);
            UICharacter pl = Scene.Player(k % 4);
            MSK.instance.setSKList(pl);
            Engine.Run(0.1f);
            Console.WriteLine((k < 4 ? "" : "KOR ") + pl.slider.cpuid + ", level " + Gamedata.instance.getclv(pl.cx) + ", skill levels 1,2,1,3,1:");
            foreach (MSKList entry in MSK.instance.skList)
                Console.WriteLine("  " + entry.lable[0].text + " | " + entry.lable[1].text);
        }
    }
}
