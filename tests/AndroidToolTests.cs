/*
 * Checks the AndroidTool bridge on its AndroidObj object: one instance survives loading Game after
 * MainMenu, CallAdEvent runs the callback for the answered number, and an AdSuccessCallBack
 * message for a number with no callback throws.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class AndroidToolTests : World
{
    [Fact]
    public void OneBridgeKeptAcrossScenesRunsTheCallbackForTheAnsweredNumber()
    {
        Load("MainMenu");
        AndroidTool bridge = AndroidTool.single;
        Assert.Equal("AndroidObj", bridge.gameObject.name);
        Load("Game");
        Assert.Same(bridge, AndroidTool.single);
        Assert.Equal(1, Engine.Objects.Count(o => o.name == "AndroidObj"));

        int calls = 0;
        bridge.CallAdEvent(AndroidToolEnum.AddJinTiao, () => calls++);
        Assert.True(Said("activity: GameVideo1 2"));
        Assert.Equal(1, calls);
        // Had the first callback stayed registered too, calls would be 1 + 1 + 10 = 12; 11 shows
        // that only the newest callback runs.
        bridge.CallAdEvent(AndroidToolEnum.AddJinTiao, () => calls += 10);
        Assert.Equal(11, calls);
    }

    [Fact]
    public void AnAnswerWithoutACallbackThrowsAndRemoveEventClearsOne()
    {
        AndroidTool bridge = AndroidTool.single;
        GameObject host = GameObject.Find("AndroidObj");
        Assert.ThrowsAny<Exception>(() => host.SendMessage("AdSuccessCallBack", "3"));

        int calls = 0;
        AndroidTool.AdCallBack callBack = () => calls++;
        bridge.CallAdEvent(AndroidToolEnum.Addengry, callBack);
        host.SendMessage("AdSuccessCallBack", "3");
        // 2 counts the immediate run inside CallAdEvent plus this message.
        Assert.Equal(2, calls);
        bridge.RemoveEvent(AndroidToolEnum.Addengry, callBack);
        Assert.ThrowsAny<Exception>(() => host.SendMessage("AdSuccessCallBack", "3"));
        Assert.Equal(2, calls);
    }
}
