/*
 * Checks passives and the skill button gate on three fresh scenes, each with English strings
 * installed. cp1 is first damaged by 100, then lands four basic attacks on a bot 1.3 s apart,
 * printing its own HP to show the heal every few hits. Button 1 is then pressed with full and with
 * drained MP, and button 2 during a cooldown. cp0's passive is sampled at spawn, at 19 s and at
 * 20.1 s, and cp2's plobf[7] either side of 2 s after it spawns in zone 1.
 */
using System;
using System.Reflection;
using UnityEngine;

// The passives of cp0, cp1 and cp2, and the skill buttons' gate.
public static class Passives
{
    static void Cp0(UICharacter pl, string when)
    {
        // dqf is private, so it is read through reflection; without such a field GetField returns
        // null and GetValue throws.
        object dqf = typeof(UIProgressSlider).GetField("dqf", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pl.slider);
        UILabel tip = UITIPTouch.instance.label;
        Console.WriteLine(string.Format("  t={0:F2} {1}: tip {2}, bs0_0State {3}, dqf {4:F2}, ps_0endTime {5}, indicator {6}", Time.time, when,
            tip.gameObject.activeSelf ? "\"" + tip.text + "\"" : "hidden", pl.slider.bs0_0State, dqf, pl.ps_0endTime, pl.bm.cbList[0].body.activeSelf));
        // The tip is hidden after each print, so the next sample only shows a tip raised since.
        tip.gameObject.SetActive(false);
    }

    static void Press(UICharacter pl, int btn, string when)
    {
        // A press that returns counts as refused, and a thrown exception is logged and counted as
        // let through; this is the only way the two outcomes are told apart.
        try
        {
            pl.slider.bs(btn);
            Console.WriteLine("  skill " + btn + " " + when + ": refused quietly");
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            Console.WriteLine("  skill " + btn + " " + when + ": let through, then failed on a hidden string");
        }
    }

    public static void Run()
    {
        Scene.Build();
        Engine.Frame();
        InstallData.InstallString(stringType.ENG);
        UICharacter pl = Scene.Player(1);
        UICharacter bot = Attacks.Bot(pl, 1f);
        // Knocks 100 off cp1's HP first (htf passes -100 to hlf), so the passive's heals can show
        // instead of clamping at the maximum.
        pl.htf(bot.view.ViewID, curDType.ml, 100, true);
        Console.WriteLine("cp1, HP " + ed.instance.df(pl.cv[0]) + " of " + pl.getvInfo(0)[0] + ", heals every " + ed.instance.ds(UICPManager.Instance.cskList[1].info[0].v[0]) + " hits:");
        for (int i = 1; i <= 4; i++)
        {
            pl.slider.ba();
            Engine.Run(1.3f);
            Console.WriteLine("  hit " + i + ": HP " + ed.instance.df(pl.cv[0]) + ", bot HP " + ed.instance.df(bot.cv[0]));
        }
        Press(pl, 1, "with enough MP");
        // -1000 drains MP to 0, since mnf clamps to [0, max]; the +1000 after it refills MP to max
        // for the next check.
        pl.mnf(pl.view.ViewID, hlType.sys, -1000);
        Press(pl, 1, "with MP " + ed.instance.df(pl.cv[1]));
        pl.mnf(pl.view.ViewID, hlType.sys, 1000);
        // Slot 2's cooldown end is set 5 s past the current server time, so button 2 meets an
        // active cooldown.
        pl.cskcvList[2].cv[0] = UIGame.instance.getsvt() + 5;
        Press(pl, 2, "on cooldown");

        Scene.Build();
        Engine.Frame();
        InstallData.InstallString(stringType.ENG);
        Console.WriteLine("cp0 passive:");
        pl = Scene.Player(0);
        Cp0(pl, "spawned");
        Engine.Run(19f);
        Cp0(pl, "19 s later");
        Engine.Run(1.1f);
        Cp0(pl, "20.1 s later");

        Scene.Build();
        Engine.Frame();
        // zonePath[1] is set on the loaded prefab before Player(2) spawns cp2 from it.
        Resources.Load<GameObject>("Prefcp2").GetComponent<UICharacter>().zonePath[1] = 1;
        pl = Scene.Player(2);
        Console.WriteLine("cp2 passive in zone 1: plobf[7] " + pl.plobf[7]);
        // The samples fall just before and just after 2 s.
        Engine.Run(1.9f);
        Console.WriteLine("  1.9 s later: plobf[7] " + pl.plobf[7]);
        Engine.Run(0.2f);
        Console.WriteLine("  2.1 s later: plobf[7] " + pl.plobf[7]);
    }
}
