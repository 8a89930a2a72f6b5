/*
 * Checks that StringData returns the text of whichever language was installed last and gives an
 * empty string for an unknown id.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TextTests
{
    [Fact]
    public void LookupFollowsTheInstalledLanguage()
    {
        Scene.Build();
        Engine.Frame();
        InstallData.InstallString(stringType.ENG);
        UILabel label = new GameObject("l").AddComponent<UILabel>();
        Assert.Equal("Every {0} hits, restore {1} HP.", StringData.GetGameText("s_1_0", label));
        StringData.GetGameText("s_1_1", label);
        // Two lookups made with the same label leave only one entry in labelList.
        Assert.Single(StringData.labelList);
        Assert.Equal("", StringData.GetGameText("no_such_id"));
        InstallData.InstallString(stringType.KOR);
        Assert.Equal("{0}번 적중할 때마다 체력 {1} 회복.", StringData.GetGameText("s_1_0"));
        Assert.Equal("패시브 준비 완료!", LocalizeManager.instance.fref(2151));
    }
}
