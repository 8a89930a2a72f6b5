/*
 * For each of the four characters, builds a fresh scene, spawns the player with a bot one unit
 * away, and checks the basic attack step by step. The steps are the range indicator from baa, a
 * first hit, a second press at once, a press after waiting out 1 / attack speed, a press with the
 * bot 10 units away, and one under control state 0. Three single cases follow on fresh scenes: cp0
 * after the Sendbs0_1 RPC, cp1 after three Sendd1_3 RPCs, and cp0 with a stat 6 effect while the
 * current culture is de-DE. Every check prints through Console and reads HP through HP().
 */
using System;
using UnityEngine;

// The basic attack of each kind of character against a bot, the attack cooldown, range,
// the control-state gate and the range indicator (baa).
public static class Attacks
{
    /// <summary>
    /// dummyCreate spawns the bot, and one frame lets the spawn finish. The bot is then taken as
    /// the last entry of UIGame.instance.plList, which holds because setControl appends every
    /// spawned character there. It is placed distance units along +x from pl.
    /// </summary>
    public static UICharacter Bot(UICharacter pl, float distance)
    {
        UICPManager.Instance.dummyCreate();
        Engine.Frame();
        UICharacter bot = UIGame.instance.plList[UIGame.instance.plList.Count - 1];
        bot.tf.position = pl.tf.position + new Vector3(distance, 0, 0);
        return bot;
    }

    /// <summary>
    /// HP is kept in cv[0] as a string and read back as a number through ed.instance.df.
    /// </summary>
    public static float HP(UICharacter c)
    {
        return ed.instance.df(c.cv[0]);
    }

    public static void Run()
    {
        for (int k = 0; k < 4; k++)
        {
            Scene.Build();
            Engine.Frame();
            UICharacter pl = Scene.Player(k);
            UICharacter bot = Bot(pl, 1f);
            // Stat 18 is kept in hundredths of a metre, so a stored 150 prints as 1.5 m; stats 4,
            // 5 and 7 print as they are.
            Console.WriteLine(pl.slider.cpuid + " (attack " + pl.getvInfo(4)[0] + ", speed " + pl.getvInfo(5)[0] + ", range " + pl.getvInfo(18)[0] * 0.01f
                + " m) vs bot " + bot.slider.cpuid + " (HP " + HP(bot) + ", defense " + bot.getvInfo(7)[0] + "):");
            float before = HP(bot);
            // The visibility and x scale of aoeInfo[0].list[0] are read back to see what baa
            // turned on.
            pl.slider.baa();
            Console.WriteLine("  range shown " + UIAOE.instance.aoeInfo[0].list[0].activeSelf + " scale " + UIAOE.instance.aoeInfo[0].list[0].transform.localScale.x);
            pl.slider.ba();
            Engine.Run(0.1f);
            Console.WriteLine("  attack: HP " + before + " -> " + HP(bot) + " (damage " + (before - HP(bot)) + ")");
            before = HP(bot);
            // The second press comes right after the first hit, while its cooldown is still
            // running; baa after it shows whether the indicator still appears.
            pl.slider.ba();
            pl.slider.baa();
            Engine.Run(0.1f);
            Console.WriteLine("  at once again: HP " + HP(bot) + ", range shown " + UIAOE.instance.aoeInfo[0].list[0].activeSelf);
            // Waits one full attack interval, 1 / attack speed: with speed 2 this is 0.5 s, on top
            // of the 0.1 s already run.
            Engine.Run(1f / pl.getvInfo(5)[0]);
            pl.slider.ba();
            Engine.Run(0.1f);
            Console.WriteLine("  after the cooldown: HP " + before + " -> " + HP(bot));
            // Lets any cooldown lapse, so the next two presses are judged only on range and on
            // control state.
            Engine.Run(2f);
            bot.tf.position = pl.tf.position + new Vector3(10, 0, 0);
            before = HP(bot);
            pl.slider.ba();
            Engine.Run(0.1f);
            Console.WriteLine("  bot 10 m away: HP " + before + " -> " + HP(bot));
            // The bot returns to 1 unit and control state 0 is set for 1 s. before keeps the value
            // read ahead of the out-of-range press.
            bot.tf.position = pl.tf.position + new Vector3(1, 0, 0);
            pl.ccManager(0, 1);
            pl.slider.ba();
            Engine.Run(0.1f);
            Console.WriteLine("  under control state 0: HP " + before + " -> " + HP(bot));
        }

        Scene.Build();
        Engine.Frame();
        UICharacter cp0 = Scene.Player(0), target = Bot(cp0, 1f);
        // The RPC is sent to all clients with the current server time, 4f, 15f and "1"; the
        // following ba is given 1.6 s to play out.
        cp0.view.RPC("Sendbs0_1", Photon.Pun.RpcTarget.All, UIGame.instance.getsvt(), 4f, 15f, "1");
        cp0.slider.ba();
        Engine.Run(1.6f);
        // The bot is taken to start at 600 HP, so leap is the first attack's damage. The print
        // then subtracts leap again to isolate the second hit: with HP 420 after the first and 300
        // after the second, leap is 180 and the second deals 120.
        float leap = 600 - HP(target);
        cp0.slider.ba();
        Engine.Run(0.1f);
        Console.WriteLine("cp0 after Leap's RPC: the next attack leaps for " + leap + ", the one after deals " + (600 - leap - HP(target)));

        Scene.Build();
        Engine.Frame();
        UICharacter cp1 = Scene.Player(1);
        target = Bot(cp1, 1f);
        // The charge display of cbList[1] is switched on first, so the print shows whether the
        // attack changes it.
        cp1.bm.cbList[1].body.SetActive(true);
        // Three Sendd1_3 RPCs are aimed at the bot's ViewID, matching the three hits named in the
        // printed text.
        for (int i = 0; i < 3; i++) cp1.view.RPC("Sendd1_3", Photon.Pun.RpcTarget.All, target.view.ViewID.ToString(), "0");
        cp1.slider.ba();
        Engine.Run(0.1f);
        Console.WriteLine("cp1 with skill three's charge full (3 hits): attack deals " + (600 - HP(target)) + ", charge shown " + cp1.bm.cbList[1].body.activeSelf);

        // The culture is swapped to de-DE, which writes decimals with a comma, and the saved
        // culture is put back at the end so later runs are not affected.
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        Scene.Build();
        Engine.Frame();
        cp0 = Scene.Player(0);
        target = Bot(cp0, 1f);
        // Adds a ratio effect (mode 1) of +100 on stat 6, lasting 10 s from now; getvInfo adds it
        // to that stat's percentage.
        cp0.seav(bfType.bf, "roll", 6, 100, UIGame.instance.getsvt(), UIGame.instance.getsvt() + 10, 1);
        cp0.slider.ba();
        Engine.Run(0.1f);
        // The number is printed with the invariant culture, so it reads the same as in the other
        // runs.
        Console.WriteLine("cp0 on a de-DE client, stat 6 rolls 100%: attack deals " + (600 - HP(target)).ToString(System.Globalization.CultureInfo.InvariantCulture));
        System.Globalization.CultureInfo.CurrentCulture = culture;
    }
}
