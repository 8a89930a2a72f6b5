/*
 * Checks the special-swap panel (MSlide) and the character select panel (MSelect). Each test
 * builds the scene, opens a panel through its ork method and calls the button handlers. Replies to
 * those requests take effect after a frame or a short run of the Engine's clock. A refused swap
 * leaves the stored specials and the open panel as they were and shows the reason in the notice
 * banner.
 */
using System;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;
using Xunit;

public class ScreenTests
{
    /// <summary>
    /// Reads the given slot of the sp list of the character that scg() picks, passed through
    /// ed.instance.ds.
    /// </summary>
    static string Equipped(int slot)
    {
        return ed.instance.ds(UIZone.instance.ciList[UIZone.instance.scg()].sp[slot]);
    }

    [Fact]
    public void SwapStoresTheNewSpecialInItsSlot()
    {
        Scene.Build();
        Engine.Frame();
        // The argument "1" picks the slot. Choosing row 1's special then stores sp2 in slot 1 and
        // leaves slot 0 at sp0.
        MSlide.instance.ork("1");
        Assert.Equal("sp1", MSlide.instance.spList[0].sprite[0].spriteName);
        Assert.Equal("sp2", MSlide.instance.spList[1].sprite[0].spriteName);
        MSlide.instance.bsp(MSlide.instance.spList[1].info);
        // A frame passes so the swap's reply is applied before the checks.
        Engine.Frame();
        Assert.Equal("sp2", Equipped(1));
        Assert.Equal("sp0", Equipped(0));
        Assert.Equal("sp2", UIMain.Instance.sprite[2].spriteName);
        Assert.False(MSlide.instance.spObj[0].activeSelf);
    }

    [Fact]
    public void SwapIsRefusedInARoomAndShowsTheServersError()
    {
        Scene.Build();
        Engine.Frame();
        // After exe_mrf(false) the swap is refused, and the banner shows the refusal text.
        UIMain.Instance.exe_mrf(false);
        MSlide.instance.ork("0");
        MSlide.instance.bsp(MSlide.instance.spList[1].info);
        Engine.Run(0.1f);
        Assert.Equal("Room中無法交換咧!!", msg.instance.msgList[0].label[0].text);
        Assert.Equal("sp0", Equipped(0));
        PhotonNetwork.LeaveRoom();
        // Emptying UIZone.instance.info[1] makes the request fail. The banner shows the reply's
        // error text as it comes, and the panel stays open.
        UIZone.instance.info[1] = "";
        MSlide.instance.bsp(MSlide.instance.spList[1].info);
        Engine.Frame();
        Assert.Equal("parameter 2 is missing", msg.instance.msgList[0].label[0].text);
        Assert.Equal("sp0", Equipped(0));
        Assert.True(MSlide.instance.spObj[0].activeSelf);
    }

    [Fact]
    public void SelectListsTheCharactersAndStoresTheChoice()
    {
        Scene.Build();
        Engine.Frame();
        MSelect.instance.ork();
        // Three characters and an empty fourth row.
        Assert.Equal(new[] { "Knight", "Mage", "Archer", "" }, MSelect.instance.csList.ConvertAll(r => r.label[0].text));
        Assert.Equal("rank_s", MSelect.instance.csList[2].sprite[3].spriteName);
        Assert.Equal(Color.red, MSelect.instance.csList[1].sprite[2].color);
        Assert.True(MSelect.instance.csList[0].sprite[5].gameObject.activeSelf);
        Assert.False(MSelect.instance.csList[1].sprite[5].gameObject.activeSelf);
        MSelect.instance.bsp("0");
        Assert.False(MSelect.instance.csObj[0].activeSelf);
        // Opening the panel again reuses the four rows rather than adding more.
        MSelect.instance.ork();
        Assert.Equal(4, MSelect.instance.csList.Count);
        // The helper's send carries the reply with "c" passed through ed.instance.e. After a
        // frame, scg() is 2, the main screen shows cp2 and the panel stays closed.
        urlManager.instance.helper.send(1, 2, new Dictionary<string, string> { { "a", "u1001" }, { "b", "7" }, { "c", ed.instance.e("2") } });
        Engine.Frame();
        Assert.Equal(2, UIZone.instance.scg());
        Assert.Equal("cp2", UIMain.Instance.sprite[0].spriteName);
        Assert.False(MSelect.instance.csObj[0].activeSelf);
    }

    [Fact]
    public void OrkCopyOpensThePanelOverTheListedRows()
    {
        Scene.Build();
        Engine.Frame();
        MSelectList row = MSelect.instance.csObj[1].GetComponent<MSelectList>();
        // Row csObj[1] is given ten labels and nine sprites, enough for ork to fill it.
        row.label = Array.ConvertAll(new int[10], i => new GameObject("label").AddComponent<UILabel>());
        row.sprite = Array.ConvertAll(new int[9], i => new GameObject("sprite").AddComponent<UISprite>());
        MSelect.instance.ork();
        MSelect.instance.crk();
        // After crk closes the panel, ork_copy opens it again over the same four rows.
        MSelect.instance.ork_copy();
        Assert.True(MSelect.instance.csObj[0].activeSelf);
        Assert.Equal(4, MSelect.instance.csList.Count);
    }
}
