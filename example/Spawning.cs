/*
 * Spawns character 2 as the player on a fresh scene, then a bot and the monsters listed in the
 * room's obf property. Each character is printed through Describe, along with the spawn slots they
 * took. The run also prints one raw table entry next to its ds reading, and calls getcskv0 and
 * getcskv1 with sample levels and value lists.
 */
using System;
using Photon.Pun;
using UnityEngine;

// Spawning the player, a bot and the monsters of the room's "obf" property.
public static class Spawning
{
    public static string Describe(UICharacter c)
    {
        // The csklv entries and HP are stored as strings and read through ds and df. A character
        // without a spawn point prints - for its slot, and empty special entries print blank.
        string lv = string.Join(",", Array.ConvertAll(c.slider.csklv, v => ed.instance.ds(v)));
        return string.Format("{0} {1} {2} at {3} slot {4} level {5} skills [{6}] HP {7} specials [{8}]", ed.instance.ds(c.cn), c.cType,
            c.slider.cpuid, c.tf.position, c.genPos == null ? "-" : c.genPos.name, tb.instance.getclv(c.cx), lv,
            ed.instance.df(c.cv[0]), string.Join(",", Array.ConvertAll(c.spList, v => v.Length > 0 ? ed.instance.ds(v) : "")));
    }

    public static void Run()
    {
        Scene.Build();
        Engine.Frame();
        Console.WriteLine("table encoded: cskList[1].info[1].cv[1] = \"" + UICPManager.Instance.cskList[1].info[1].cv[1] + "\" -> " + ed.instance.ds(UICPManager.Instance.cskList[1].info[1].cv[1]));
        UICharacter pl = Scene.Player(2);
        Console.WriteLine("player: " + Describe(pl) + (UICPManager.Instance.Mychar == pl ? " (Mychar)" : ""));
        Console.WriteLine("cskMNTemp: " + string.Join(", ", UIGDisplay.instance.cskMNTemp));
        UICPManager.Instance.dummyCreate();
        // The obf property is set directly on the current room before obfCreate reads it, and one
        // frame lets the spawns finish.
        PhotonNetwork.CurrentRoom.CustomProperties["obf"] = "1,2|3,4|";
        UICPManager.Instance.obfCreate();
        Engine.Frame();
        foreach (UICharacter c in UIGame.instance.plList)
            Console.WriteLine("  " + Describe(c) + (c.dummyState ? " (bot)" : ""));
        Console.WriteLine("spawn slots used: " + string.Join(", ", UIGame.instance.genPosUseList) + " by " + string.Join(", ", UIGame.instance.genPosStrList));
        // Each helper is called twice with the same lists at two levels, to show how the level
        // picks the value.
        Console.WriteLine("getcskv0(level 2, \"10,20,30\") = " + UICPManager.Instance.getcskv0(ed.instance.e("2"), ed.instance.e("10,20,30"))
            + ", level 5 = " + UICPManager.Instance.getcskv0(ed.instance.e("5"), ed.instance.e("10,20,30")));
        Console.WriteLine("getcskv1(level 7, \"1,6,11\", \"20・15・10\") = " + UICPManager.Instance.getcskv1(7, ed.instance.e("1,6,11"), ed.instance.e("20・15・10"))
            + ", level 12 = " + UICPManager.Instance.getcskv1(12, ed.instance.e("1,6,11"), ed.instance.e("20・15・10")));
    }
}
