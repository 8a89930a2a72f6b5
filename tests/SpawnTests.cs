/*
 * Builds a scene, spawns players, a bot and room monsters into it, and checks their slots,
 * positions, types and skill values. The first test fills all four player slots and then expects
 * further joins to be refused. The second adds a dummy and one object per coordinate pair in the
 * room's obf property. The third checks getcskv0 and getcskv1 at the ends of their value lists and
 * past them.
 */
using Photon.Pun;
using UnityEngine;
using Xunit;

public class SpawnTests
{
    [Fact]
    public void PlayersTakeTheFirstFreeSlotsAndAFullSetSpawnsNothing()
    {
        Scene.Build();
        Engine.Frame();
        UICharacter first = Scene.Player(3);
        Assert.Equal(cpuid.cp3, first.slider.cpuid);
        Assert.Equal("Hero", ed.instance.ds(first.cn));
        Assert.Equal(cType.pc, first.cType);
        Assert.Same(first, UICPManager.Instance.Mychar);
        Assert.Equal(new[] { "1", "2", "1", "3", "1" }, System.Array.ConvertAll(first.slider.csklv, v => ed.instance.ds(v)));
        Assert.Equal(new[] { 15f, 10f, 0f }, new[] { UIGDisplay.instance.cskMNTemp[3], UIGDisplay.instance.cskMNTemp[2], UIGDisplay.instance.cskMNTemp[4] });
        UICharacter second = Scene.Player(0);
        // Positions follow join order, not the slot argument: the player in cp3 stands on
        // genPosList[0] and the next player takes genPosList[1].
        Assert.Equal(UIGame.instance.genPosList[0].position, first.tf.position);
        Assert.Equal(UIGame.instance.genPosList[1], second.genPos);
        Scene.Player(1);
        Scene.Player(2);
        // With all four slots taken, getPos gives -1, and rccp afterwards still leaves exactly
        // four entries in plList.
        Assert.Equal(-1, UICPManager.Instance.getPos("late"));
        UICPManager.Instance.rccp();
        Engine.Frame();
        Assert.Equal(4, UIGame.instance.plList.Count);
    }

    [Fact]
    public void BotAndTheRoomsMonstersSpawn()
    {
        Scene.Build();
        Engine.Frame();
        Scene.Player(0);
        UICPManager.Instance.dummyCreate();
        // Each pipe-separated "x,z" pair becomes a spawn at (x, 0, z), so "1,2" lands at (1, 0,
        // 2), and the trailing pipe adds no third monster.
        PhotonNetwork.CurrentRoom.CustomProperties["obf"] = "1,2|3,4|";
        UICPManager.Instance.obfCreate();
        Engine.Frame();
        Assert.Equal(4, UIGame.instance.plList.Count);
        // plList keeps spawn order: the player first, then the dummy, then the monsters.
        Assert.True(UIGame.instance.plList[1].dummyState);
        Assert.Equal(UIGame.instance.genPosList[1], UIGame.instance.plList[1].genPos);
        Assert.Equal(new Vector3(1, 0, 2), UIGame.instance.plList[2].tf.position);
        Assert.Equal(new Vector3(3, 0, 4), UIGame.instance.plList[3].tf.position);
        Assert.Equal(cType.obj, UIGame.instance.plList[3].cType);
    }

    [Fact]
    public void SkillValuesAtAndPastTheEndsOfTheirLists()
    {
        Scene.Build();
        Engine.Frame();
        UICPManager m = UICPManager.Instance;
        ed e = ed.instance;
        // The level picks a 1-based entry and clamps to the last one, so level 9 on three values
        // still gives 30.
        Assert.Equal(10f, m.getcskv0(e.e("1"), e.e("10,20,30")));
        Assert.Equal(30f, m.getcskv0(e.e("3"), e.e("10,20,30")));
        Assert.Equal(30f, m.getcskv0(e.e("9"), e.e("10,20,30")));
        // The first list holds level thresholds. Level 10 has reached 6 but not 11, so it gets the
        // second value, 15. With only two values, level 11 falls back to the last one, 15.
        Assert.Equal(20f, m.getcskv1(1, e.e("1,6,11"), e.e("20・15・10")));
        Assert.Equal(15f, m.getcskv1(10, e.e("1,6,11"), e.e("20・15・10")));
        Assert.Equal(10f, m.getcskv1(11, e.e("1,6,11"), e.e("20・15・10")));
        Assert.Equal(15f, m.getcskv1(11, e.e("1,6,11"), e.e("20・15")));
    }
}
