/*
 * Covers the notice banner and its fade timing, the store popup that waits until the player leaves
 * the room, and the slider's per-frame send queue. The fade is read through the TweenAlpha's from
 * and to values: 0 to 1 while shown and 1 to 0 when fading out. Every test rebuilds the scene and
 * runs one frame first.
 */
using System.Reflection;
using Photon.Pun;
using UnityEngine;
using Xunit;

public class NoticeTests
{
    [Fact]
    public void NoticeFadesOutAfterThreeSecondsAndASecondOneRestartsTheTimer()
    {
        Scene.Build();
        Engine.Frame();
        TweenAlpha ta = msg.instance.msgList[0].TA;
        // The notice starts hidden until msg_base shows it.
        Assert.False(ta.gameObject.activeSelf);
        msg.instance.msg_base("one", Color.red);
        Assert.Equal("one", msg.instance.msgList[0].label[0].text);
        Assert.Equal(Color.red, msg.instance.msgList[0].sprite[1].color);
        Assert.True(ta.gameObject.activeSelf);
        Assert.Equal((0f, 1f), (ta.from, ta.to));
        Engine.Run(2f);
        // The second notice comes 2 s after the first and restarts the 3 s timer. At 4 s it is
        // still shown, and at 5.1 s, 3.1 s after the restart, it is fading.
        msg.instance.msg_base("two", Color.white);
        Engine.Run(2f);
        Assert.Equal((0f, 1f), (ta.from, ta.to));
        Engine.Run(1.1f);
        Assert.Equal((1f, 0f), (ta.from, ta.to));
    }

    [Fact]
    public void StorePopupWaitsForLeavingTheRoomAndOpensItsLinks()
    {
        Scene.Build();
        Engine.Frame();
        // After exe_mrf(false) the popup is held: it stays hidden for 3 s and appears within 1.1 s
        // of LeaveRoom.
        UIMain.Instance.exe_mrf(false);
        // Both links pass through ed.instance.e, and OpenURL receives them back exactly as written
        // here.
        SliderInspector.instance.bo("Store", "Sale", ed.instance.e("https://gp.example"), ed.instance.e("https://ad.example"));
        Engine.Run(3f);
        Assert.False(SliderInspector.instance.body.activeSelf);
        PhotonNetwork.LeaveRoom();
        Engine.Run(1.1f);
        Assert.True(SliderInspector.instance.body.activeSelf);
        Assert.Equal("Sale", SliderInspector.instance.label[1].text);
        SliderInspector.instance.ad();
        SliderInspector.instance.gp();
        // The order follows the calls, ad before gp.
        Assert.Equal(new[] { "https://ad.example", "https://gp.example" }, Engine.OpenedUrls);
    }

    [Fact]
    public void SendQueueTakesTheFirstFramesObjectsUntilReset()
    {
        Scene.Build();
        Engine.Frame();
        UIProgressSlider slider = Scene.Player(0).slider;
        // Reflection reads the private framePackage list, so the test sees exactly what was
        // queued.
        System.Collections.IList queue = (System.Collections.IList)typeof(UIProgressSlider).GetField("framePackage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(slider);
        Assert.False(slider.HasQueuedObjects());
        slider.SendNext(1);
        slider.SendNext(2);
        Engine.Frame();
        // The value sent after the frame boundary is not added. The queue keeps only the first
        // frame's objects until Reset.
        slider.SendNext(3);
        Assert.Equal(new object[] { 1, 2 }, queue);
        Assert.True(slider.HasQueuedObjects());
        slider.Reset();
        Assert.False(slider.HasQueuedObjects());
        // After Reset, the next value starts a new queue.
        slider.SendNext(4);
        Assert.Equal(new object[] { 4 }, queue);
    }

    [Fact]
    public void ANoticeInAnotherSlotLeavesTheFirstOnesFadeOut()
    {
        Scene.Build();
        Engine.Frame();
        // The extra slot shares slot 0's sprites but has its own TweenAlpha. Its six labels are
        // given next.
        msg.msgClass extra = new msg.msgClass { TA = new GameObject("msg3").AddComponent<TweenAlpha>(), sprite = msg.instance.msgList[0].sprite };
        extra.label = System.Array.ConvertAll(new int[6], i => new GameObject("label").AddComponent<UILabel>());
        // Slots 2 and 3 are both the extra slot.
        msg.instance.msgList = new[] { msg.instance.msgList[0], msg.instance.msgList[1], extra, extra };
        msg.instance.msg_base("one", Color.red);
        Engine.Run(1f);
        // msg_base_copy writes into the extra slot's label[5] and leaves slot 0's timer alone.
        // Slot 0 still fades at 3.1 s, while the extra slot, shown 2.1 s earlier, does not.
        msg.instance.msg_base_copy("two", Color.white);
        Assert.Equal("two", extra.label[5].text);
        Engine.Run(2.1f);
        Assert.Equal((1f, 0f), (msg.instance.msgList[0].TA.from, msg.instance.msgList[0].TA.to));
        Assert.Equal((0f, 1f), (extra.TA.from, extra.TA.to));
    }
}
