/*
 * Exercises the special-skill swap and the character select on a fresh scene. MSlide.ork lists the
 * special rows, then bsp is called for a normal swap, for the already equipped special, while
 * signed out and while in a room. MSelect.ork lists the character rows, bsp picks the current and
 * then another character, and a request sent through urlManager's helper stands in for the reply.
 * After each step Press prints the selected character's equipped specials, the main screen
 * sprites, both popups and the first notice.
 */
using System;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;

// The special-skill swap (MSlide) and the character select (MSelect), through urlManager's
// helper and the web server.
public static class Screens
{
    static void Press(string what, Action press)
    {
        // Exceptions are logged, not rethrown, and one frame always runs before the print, so a
        // failing step still shows its effect.
        try { press(); }
        catch (Exception e) { Debug.LogException(e); }
        Engine.Frame();
        // scg() picks the ciList entry that is read, and its sp[0] and sp[1] are shown through ds.
        Console.WriteLine(what + ": equipped " + ed.instance.ds(UIZone.instance.ciList[UIZone.instance.scg()].sp[0]) + "," + ed.instance.ds(UIZone.instance.ciList[UIZone.instance.scg()].sp[1])
            + ", main screen " + string.Join(",", Array.ConvertAll(UIMain.Instance.sprite, s => s.spriteName))
            + ", popups " + MSlide.instance.spObj[0].activeSelf + "/" + MSelect.instance.csObj[0].activeSelf + ", notice \"" + msg.instance.msgList[0].label[0].text + "\"");
    }

    public static void Run()
    {
        Scene.Build();
        Engine.Frame();
        MSlide.instance.ork("0");
        foreach (MSlideList row in MSlide.instance.spList)
            Console.WriteLine("  special row: " + row.sprite[0].spriteName + " slot " + (row.info[0] == null ? "-" : ed.instance.ds(row.info[0])));
        Press("swap slot 0 to sp2", () => MSlide.instance.bsp(MSlide.instance.spList[1].info));
        MSlide.instance.ork("1");
        Press("choose the equipped sp1", () => MSlide.instance.bsp(MSlide.instance.spList[0].info));
        // Blanking info[0], the signed-in id that Scene set, stands for being signed out; it is
        // restored before the next step.
        UIZone.instance.info[0] = "";
        MSlide.instance.ork("1");
        Press("signed out, swap slot 1", () => MSlide.instance.bsp(MSlide.instance.spList[1].info));
        UIZone.instance.info[0] = "u1001";
        // exe_mrf(false) puts the client in a room, the same call Scene.Player uses; the room is
        // left after the swap attempt.
        UIMain.Instance.exe_mrf(false);
        Press("in a room, swap slot 1", () => MSlide.instance.bsp(MSlide.instance.spList[1].info));
        PhotonNetwork.LeaveRoom();

        MSelect.instance.ork();
        foreach (MSelectList row in MSelect.instance.csList)
            Console.WriteLine("  character row " + row.name + ": \"" + row.label[0].text + "\" " + row.sprite[4].spriteName + " " + row.sprite[3].spriteName
                + " " + row.sprite[2].color + (row.sprite[5].gameObject.activeSelf ? " (selected)" : ""));
        Press("select the selected 0", () => MSelect.instance.bsp("0"));
        MSelect.instance.ork();
        Press("select 1", () => MSelect.instance.bsp("1"));
        // uid and idx match Scene's zone info, and cp carries the chosen character through ed.e.
        Dictionary<string, string> request = new Dictionary<string, string> { { "uid", "u1001" }, { "idx", "7" }, { "cp", ed.instance.e("1") } };
        Press("server reply selects 1", () => urlManager.instance.helper.send(1, 2, request));
    }
}
