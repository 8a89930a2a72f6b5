/*
 * Checks that the skill panel for the level-2 player in slot 1 fills its five entries with English
 * text only after time passes. Both setSKList and setSKList_copy are checked, and the freeze time
 * must follow the current culture's decimal separator.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class SkillPanelTests
{
    [Fact]
    public void FillsTheFiveEntriesFromTheTablesAtTheCharactersLevels()
    {
        Scene.Build();
        Engine.Frame();
        InstallData.InstallString(stringType.ENG);
        UICharacter pl = Scene.Player(1);
        MSK.instance.setSKList(pl);
        // Right after setSKList the labels are still empty, and the text appears only once engine
        // time has run.
        Assert.Equal("", MSK.instance.skList[1].lable[0].text);
        Engine.Run(0.1f);
        Check(MSK.instance.skList, "1.5");
        // the same panel through setSKList_copy, on a client with a comma decimal separator
        CultureInfo culture = CultureInfo.CurrentCulture;
        // The culture is switched before the copy is filled so the freeze value is formatted with
        // a comma, and the finally block restores it so later tests keep the original culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            MSK.instance.setSKList_copy(pl);
            Assert.Equal("", MSK.instance.skList[1].lable[0].text);
            Engine.Run(0.1f);
            Check(MSK.instance.skList, "1,5");
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    /// <summary>
    /// Labels are compared in full so that both the values and their formatting are checked.
    /// </summary>
    static void Check(MSKList[] sk, string freeze)
    {
        // level 2 (150 exp), skill levels 1,2,1,3,1; magic 60 + 6 per level
        Assert.Equal("PASSIVE", sk[0].lable[0].text);
        Assert.Equal("Every 3 hits, restore 30 HP.", sk[0].lable[1].text); // 20 + 2 x 5
        Assert.Equal("MP 45 / CoolTime 9s", sk[1].lable[0].text);
        // 66 x 0.6 is 39.6, so the total of 129.6 must show as 130.
        Assert.Equal("Frost Nova: deal 130 damage around you and freeze for " + freeze + "s.", sk[1].lable[1].text); // 90 + 66 x 0.6
        Assert.Equal("MP 30 / CoolTime 9s", sk[2].lable[0].text);
        Assert.Equal("Orb: for 7s an orb strikes enemies within 4m for 73 damage; the next attack deals 40 more and stuns for 1s.", sk[3].lable[1].text); // 40 + 66 x 0.5, 30 + 2 x 5
        Assert.Equal("MP 80 / CoolTime 25s", sk[4].lable[0].text);
    }
}
