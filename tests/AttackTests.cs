/*
 * Drives a player's basic attack against a bot placed at a set distance, by calling the slider's
 * button methods and advancing the Engine's clock, then reads the bot's HP and the indicator
 * objects. Pair gives every test a freshly built scene, so no state carries over between tests.
 * The tests cover damage per character kind, the attack-speed cooldown, range and downed targets,
 * control states, the leap, a rolled hit under a comma-decimal culture, cp1's charge and the range
 * indicator's placement.
 */
using System;
using System.Globalization;
using Photon.Pun;
using UnityEngine;
using Xunit;

public class AttackTests
{
    /// <summary>
    /// Rebuilds the scene and runs one frame before taking player k. The bot is then placed at the
    /// given distance from that player.
    /// </summary>
    static (UICharacter, UICharacter) Pair(int k, float distance)
    {
        Scene.Build();
        Engine.Frame();
        UICharacter pl = Scene.Player(k);
        return (pl, Attacks.Bot(pl, distance));
    }

    [Fact]
    public void EachKindLandsItsDamageOnTheNearestTarget()
    {
        // level 2 attacker against a level 1 cp0 bot: defense 20, 600 HP; ob extra 5% of max HP,
        // or for cp1 5 magic through magic defense 10.
        float[] expected = { 55f * 100 / 120 + 30, 33f * 100 / 120 + 5f * 100 / 110, 49.5f * 100 / 120 + 30, 60.5f * 100 / 120 + 30 };
        // Each pass calls Pair again, so one kind's damage never lowers the HP checked in the next
        // pass.
        for (int k = 0; k < 4; k++)
        {
            (UICharacter pl, UICharacter bot) = Pair(k, 1f);
            // The bot is cp0 whatever k is, so every expected value divides by 120, that is 100
            // plus defense 20, except cp1's magic part, which divides by 110 for magic defense 10.
            Assert.Equal(cpuid.cp0, bot.slider.cpuid);
            pl.slider.ba();
            Engine.Run(0.1f);
            // For k = 0, 55 × 100 / 120 = 45.833, plus 30 (5% of 600), gives 75.833 damage,
            // leaving 524.167 HP.
            Assert.Equal(600 - expected[k], Attacks.HP(bot), 3);
            // The bot's health bar holds HP over max HP, so 524.167 / 600 gives about 0.8736 for k
            // = 0.
            Assert.Equal(Attacks.HP(bot) / 600, bot.bm.bmList[0].bar[0].value, 4);
        }
    }

    [Fact]
    public void SecondAttackWaitsForTheAttackSpeedCooldown()
    {
        (UICharacter pl, UICharacter bot) = Pair(1, 1f);
        pl.slider.ba();
        Engine.Run(0.1f);
        float hp = Attacks.HP(bot);
        // A second press 0.1 s after the first is refused and is not kept for later: the HP is
        // unchanged after a further 1 s.
        pl.slider.ba();
        pl.slider.baa();
        Engine.Run(1f);
        Assert.Equal(hp, Attacks.HP(bot));
        Assert.False(UIAOE.instance.aoeInfo[0].list[0].activeSelf);
        // By 1.3 s after the first press the cooldown has run out, so the next press lands.
        Engine.Run(0.2f);
        pl.slider.baa();
        pl.slider.ba();
        Engine.Run(0.1f);
        Assert.True(Attacks.HP(bot) < hp);
        Assert.True(UIAOE.instance.aoeInfo[0].list[1].activeSelf);
        Assert.Equal(0.4f, UIAOE.instance.aoeInfo[0].list[0].transform.localScale.x, 4);
    }

    [Fact]
    public void TargetsOutOfRangeOrDownAreNotAttacked()
    {
        (UICharacter pl, UICharacter bot) = Pair(2, 5.5f);
        pl.slider.ba();
        Engine.Run(0.1f);
        Assert.Equal(600f, Attacks.HP(bot));
        bot.tf.position = pl.tf.position + new Vector3(0, 0, 4.5f);
        // The bot is now within reach, but htf deals 600, its whole HP, so it is down and the
        // attack must skip it.
        bot.htf(pl.view.ViewID, curDType.ml, 600, true);
        pl.slider.ba();
        Engine.Run(0.1f);
        // The attacker's cacv[0] staying 0 shows that no attack was counted against the downed
        // bot.
        Assert.Equal(0, pl.cacv[0]);
    }

    [Fact]
    public void ControlStatesStopTheAttack()
    {
        (UICharacter pl, UICharacter bot) = Pair(0, 1f);
        // ccManager(4, 1) puts the player in a control state, so the first press does no damage.
        // The state is over by the 1.1 s mark, and the later press lands.
        pl.ccManager(4, 1);
        pl.slider.ba();
        Engine.Run(0.1f);
        Assert.Equal(600f, Attacks.HP(bot));
        Engine.Run(1f);
        pl.slider.ba();
        Engine.Run(0.1f);
        Assert.True(Attacks.HP(bot) < 600f);
    }

    [Fact]
    public void LeapMakesOnlyTheNextAttackAJumpAttack()
    {
        (UICharacter pl, UICharacter bot) = Pair(0, 1f);
        // The Sendbs0_1 RPC arms the leap. The attack after it is then given 0.6 s rather than 0.1
        // s to land.
        pl.view.RPC("Sendbs0_1", RpcTarget.All, UIGame.instance.getsvt(), 4f, 15f, "1");
        pl.slider.ba();
        Engine.Run(0.6f);
        float leap = 600 - Attacks.HP(bot);
        Assert.Equal(137f * 100 / 120 + 30, leap, 3); // 60 + 55 x 1.4 at skill level 2
        Engine.Run(1f);
        pl.slider.ba();
        Engine.Run(0.1f);
        // The second attack does the plain 75.833. With the leap's 114.167 + 30 = 144.167, that
        // leaves 600 − 144.167 − 75.833 = 380 HP.
        Assert.Equal(600 - leap - (55f * 100 / 120 + 30), Attacks.HP(bot), 3);
    }

    [Fact]
    public void RolledHitIsAFifthOnACommaDecimalClient()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // Under de-DE the decimal separator is a comma, so the roll's fraction must still come out
        // as 0.2 there.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            (UICharacter pl, UICharacter bot) = Pair(0, 1f);
            // Puts a "roll" effect on the player that lasts from the current getsvt() value to 10
            // after it.
            pl.seav(bfType.bf, "roll", 6, 100, UIGame.instance.getsvt(), UIGame.instance.getsvt() + 10, 1);
            pl.slider.ba();
            Engine.Run(0.1f);
            // A fifth of 75.833 is 15.167, leaving 584.833 HP.
            Assert.Equal(600 - (55f * 100 / 120 + 30) * 0.2f, Attacks.HP(bot), 3);
        }
        finally
        {
            // Restoring the culture keeps later tests in the same process from running under
            // de-DE.
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void Cp1sFullChargeEmpowersTheNextAttack()
    {
        (UICharacter pl, UICharacter bot) = Pair(1, 1f);
        pl.bm.cbList[1].body.SetActive(true); // skill three's charge shown
        // Sends Sendd1_3 as many times as ed.instance.di returns for skill 1's info[3].v[5], the
        // count that fills the charge.
        for (int i = 0; i < ed.instance.di(UICPManager.Instance.cskList[1].info[3].v[5]); i++)
            pl.view.RPC("Sendd1_3", RpcTarget.All, bot.view.ViewID.ToString(), "0");
        pl.slider.ba();
        Engine.Run(0.1f);
        // The charge is used up by the attack, so its indicator is hidden again.
        Assert.False(pl.bm.cbList[1].body.activeSelf);
        Assert.Equal(600 - 45f * 100 / 110, Attacks.HP(bot), 3); // 30 + level 2 x 5, and ob 5, through magic defense 10
    }

    [Fact]
    public void RangeIndicatorPlacesTheGroupItShows()
    {
        (UICharacter pl, UICharacter bot) = Pair(0, 2f);
        UIAOE aoe = UIAOE.instance;
        // Six fresh groups of a range object and a target object, all active, so the test knows
        // each object's state before the calls.
        aoe.aoeInfo = Array.ConvertAll(new int[6], i => new UIAOE.aoeClass { list = new[] { new GameObject("range"), new GameObject("target") } });
        // aoeManager_copy(5) shows group 5's target and hides group 0's range object.
        aoe.aoeManager_copy(5);
        aoe.aoe_2_copy(3f, 1f, 0);
        Assert.True(aoe.aoeInfo[5].list[1].activeSelf);
        Assert.False(aoe.aoeInfo[0].list[0].activeSelf);
        // aoe_2_copy puts group 5's target marker over the bot, 2 units away.
        Assert.Equal(bot.tf.position.x, aoe.aoeInfo[5].list[1].transform.position.x, 4);
        Assert.Equal(0.6557296f, aoe.aoeInfo[5].list[1].transform.localScale.x, 4);
    }
}
