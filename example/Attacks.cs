using System;
using UnityEngine;

// Job: the basic attack of each kind of character against a bot, the attack cooldown, range,
// the control-state gate and the range indicator (baa).
public static class Attacks
{
    public static UICharacter Bot(UICharacter pl, float distance)
    {
        UICPManager.Instance.dummyCreate();
        Engine.Frame();
        UICharacter bot = UIGame.instance.plList[UIGame.instance.plList.Count - 1];
        bot.tf.position = pl.tf.position + new Vector3(distance, 0, 0);
        return bot;
    }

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
            Console.WriteLine(pl.slider.cpuid + " (attack " + pl.getvInfo(4)[0] + ", speed " + pl.getvInfo(5)[0] + ", range " + pl.getvInfo(18)[0] * 0.01f
                + " m) vs bot " + bot.slider.cpuid + " (HP " + HP(bot) + ", defense " + bot.getvInfo(7)[0] + "):");
            float before = HP(bot);
            pl.slider.baa();
            Console.WriteLine("  range shown " + UIAOE.instance.aoeInfo[0].list[0].activeSelf + " scale " + UIAOE.instance.aoeInfo[0].list[0].transform.localScale.x);
            pl.slider.ba();
            Engine.Run(0.1f);
            Console.WriteLine("  attack: HP " + before + " -> " + HP(bot) + " (damage " + (before - HP(bot)) + ")");
            before = HP(bot);
            pl.slider.ba();
            pl.slider.baa();
            Engine.Run(0.1f);
            Console.WriteLine("  at once again: HP " + HP(bot) + ", range shown " + UIAOE.instance.aoeInfo[0].list[0].activeSelf);
            Engine.Run(1f / pl.getvInfo(5)[0]);
            pl.slider.ba();
            Engine.Run(0.1f);
            Console.WriteLine("  after the cooldown: HP " + before + " -> " + HP(bot));
            Engine.Run(2f);
            bot.tf.position = pl.tf.position + new Vector3(10, 0, 0);
            before = HP(bot);
            pl.slider.ba();
            Engine.Run(0.1f);
            Console.WriteLine("  bot 10 m away: HP " + before + " -> " + HP(bot));
            bot.tf.position = pl.tf.position + new Vector3(1, 0, 0);
            pl.ccManager(0, 1);
            pl.slider.ba();
            Engine.Run(0.1f);
            Console.WriteLine("  under control state 0: HP " + before + " -> " + HP(bot));
        }
    }
}
