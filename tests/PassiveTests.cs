/*
 * Checks each character's passive. These are cp1's heal on its third hit, cp0's passive ready
 * notice coming back after its cooldown, cp2 being unseen for a while in zone one, and the skill
 * button's refusals. A last test checks that another player's cp1 is not healed by this client's
 * hit count. Each test rebuilds the scene and advances the Engine's clock between actions.
 */
using System;
using Photon.Pun;
using UnityEngine;
using Xunit;

public class PassiveTests
{
    [Fact]
    public void Cp1HealsOnTheThirdHitAndNotBefore()
    {
        Scene.Build();
        Engine.Frame();
        UICharacter pl = Scene.Player(1);
        UICharacter bot = Attacks.Bot(pl, 1f);
        // The bot first takes 100 HP from the player, so a heal has room to show.
        pl.htf(bot.view.ViewID, curDType.ml, 100, true);
        for (int i = 1; i <= 3; i++)
        {
            Assert.Equal(450f, Attacks.HP(pl));
            pl.slider.ba();
            // Attacks are 1.3 s apart, longer than the attack cooldown, so each press lands. The
            // HP stays 450 until the third hit.
            Engine.Run(1.3f);
        }
        Assert.Equal(480f, Attacks.HP(pl)); // 20 + level 2 x 5
        // After the heal, cskcvList[0].cv[0] lies beyond getsvt(), so the passive is now on
        // cooldown.
        Assert.True(pl.cskcvList[0].cv[0] > UIGame.instance.getsvt());
    }

    [Fact]
    public void Cp0PassiveIsReadyOncePerCooldown()
    {
        Scene.Build();
        Engine.Frame();
        // The English strings are installed so the tip text can be compared.
        InstallData.InstallString(stringType.ENG);
        UICharacter pl = Scene.Player(0);
        Assert.True(pl.slider.bs0_0State);
        Assert.True(pl.bm.cbList[0].body.activeSelf);
        Assert.Equal("Your passive is ready!", UITIPTouch.instance.label.text);
        // Hiding the tip means it can only be shown again by the next ready notice. That comes
        // between 19.5 s and 20.5 s.
        UITIPTouch.instance.label.gameObject.SetActive(false);
        Engine.Run(19.5f);
        Assert.False(UITIPTouch.instance.label.gameObject.activeSelf);
        Engine.Run(1f);
        Assert.True(UITIPTouch.instance.label.gameObject.activeSelf);
    }

    [Fact]
    public void Cp2IsUnseenForAWhileInZoneOne()
    {
        Scene.Build();
        Engine.Frame();
        // The change is set on the loaded prefab before Scene.Player(2), so the player made from
        // it afterwards carries it.
        Resources.Load<GameObject>("Prefcp2").GetComponent<UICharacter>().zonePath[1] = 1;
        UICharacter pl = Scene.Player(2);
        Assert.Equal(1, pl.plobf[7]);
        Engine.Run(2.1f);
        // plobf[7] drops back to 0 within 2.1 s.
        Assert.Equal(0, pl.plobf[7]);
    }

    [Fact]
    public void SkillButtonIsRefusedOnCooldownOrShortOfMana()
    {
        Scene.Build();
        Engine.Frame();
        UICharacter pl = Scene.Player(1);
        Assert.Throws<FormatException>(() => pl.slider.bs(1));
        // The −1000 call drains the mana, so bs and bsa then show no range indicator.
        pl.mnf(pl.view.ViewID, hlType.sys, -1000);
        pl.slider.bs(1);
        pl.slider.bsa(1);
        Assert.False(UIAOE.instance.aoeInfo[1].list[0].activeSelf);
        pl.mnf(pl.view.ViewID, hlType.sys, 1000);
        // The cooldown is set to end 1 after getsvt(). Once 1.1 s has passed, bs(1) again throws
        // FormatException, as at the start.
        pl.cskcvList[1].cv[0] = UIGame.instance.getsvt() + 1;
        pl.slider.bs(1);
        Engine.Run(1.1f);
        Assert.Throws<FormatException>(() => pl.slider.bs(1));
    }

    [Fact]
    public void AnotherPlayersCp1IsNotHealedByThisClientsCount()
    {
        Scene.Build();
        Engine.Frame();
        UICharacter pl = Scene.Player(0);
        UICharacter bot = Attacks.Bot(pl, 1f);
        // Each info entry is followed by "・", the separator ccp is sent.
        string list = string.Join("・", UIZone.instance.ciList[0].info) + "・";
        // The ccp RPC adds a player named Rival as the last entry of plList.
        PhotonView.Get(UICPManager.Instance).RPC("ccp", RpcTarget.MasterClient, (byte)1, "Rival", list, "9", "");
        UICharacter rival = UIGame.instance.plList[UIGame.instance.plList.Count - 1];
        // con being false marks the rival as not this client's player.
        Assert.False(rival.con);
        rival.htf(bot.view.ViewID, curDType.ml, 100, true);
        float hp = Attacks.HP(rival);
        for (int i = 0; i < 3; i++)
        {
            // Three Sendba1 RPCs a frame apart, the hit count that heals this client's cp1, leave
            // the rival's HP as it was.
            rival.view.RPC("Sendba1", RpcTarget.All, bot.view.ViewID, 10f, (byte)0, (byte)0, 0f);
            Engine.Frame();
        }
        Assert.Equal(hp, Attacks.HP(rival));
    }
}
