/*
 * Drives the notice banner and kill feed in msg, the store popup in SliderInspector and the send
 * queue on a player's UIProgressSlider, printing state after each step. The first message slot is
 * sampled after Start, after two notices 1 s apart, and at 2.5 s and 3.1 s after the second. Each
 * sample shows the slot's text, its colour and the TweenAlpha fade. The kill feed, popup and queue
 * checks reuse the same scene, with the player from Scene.Player and a bot from dummyCreate.
 */
using System;
using Photon.Pun;
using UnityEngine;

// Notices and the kill feed (msg), the store popup (SliderInspector), the send queue.
public static class Notices
{
    static void Print(string when)
    {
        // Only msgList[0] is read; its TweenAlpha gives the fade range, the enabled flag and
        // whether the slot object is shown.
        msg.msgClass m = msg.instance.msgList[0];
        Console.WriteLine(string.Format("t={0:F1} {1}: \"{2}\" {3} fade {4}->{5} enabled {6} shown {7}", Time.time, when, m.label[0].text,
            m.label[0].color, m.TA.from, m.TA.to, m.TA.enabled, m.TA.gameObject.activeSelf));
    }

    public static void Run()
    {
        Scene.Build();
        Engine.Frame();
        Print("after Start");
        msg.instance.msg_base("Welcome!", Color.red);
        Print("notice");
        Engine.Run(1f);
        msg.instance.msg_base("Second notice", Color.white);
        Print("second notice");
        Engine.Run(2.5f);
        Print("2.5 s later");
        Engine.Run(0.6f);
        Print("3.1 s later");

        UICharacter pl = Scene.Player(0);
        UICPManager.Instance.dummyCreate();
        Engine.Frame();
        // msg_kill gets the player and plList[1] with 2 and 0. Any exception is logged so the run
        // goes on, and the print below reads whatever slot 1 then holds.
        try { msg.instance.msg_kill(new[] { pl, UIGame.instance.plList[1] }, 2, 0); }
        catch (Exception e) { Debug.LogException(e); }
        Console.WriteLine("kill feed: \"" + msg.instance.msgList[1].label[1].text + "\" vs \"" + msg.instance.msgList[1].label[2].text + "\"");

        // The last two arguments go through ed.instance.e before bo receives them; gp and ad are
        // called later against the same popup.
        SliderInspector.instance.bo("Store", "New skins!", ed.instance.e("https://store.example/gp"), ed.instance.e("https://store.example/ad"));
        Engine.Run(2f);
        Console.WriteLine("store popup in a room: shown " + SliderInspector.instance.body.activeSelf);
        // Leaving the room and waiting 1.1 s gives a second look at the popup outside a room.
        PhotonNetwork.LeaveRoom();
        Engine.Run(1.1f);
        Console.WriteLine("store popup after leaving: shown " + SliderInspector.instance.body.activeSelf + " \"" + SliderInspector.instance.label[0].text + "\" \"" + SliderInspector.instance.label[1].text + "\"");
        SliderInspector.instance.gp();
        SliderInspector.instance.ad();

        // Two sends in one frame and a third in the next, so HasQueuedObjects covers items queued
        // across frames; Reset is checked next, and one more send follows it.
        pl.slider.SendNext("frame 1, a");
        pl.slider.SendNext("frame 1, b");
        Engine.Frame();
        pl.slider.SendNext("frame 2");
        Console.WriteLine("send queue: queued objects " + pl.slider.HasQueuedObjects());
        pl.slider.Reset();
        Console.WriteLine("send queue after reset: queued objects " + pl.slider.HasQueuedObjects());
        pl.slider.SendNext("after reset");
    }
}
