/*
 * Bridges the game to the current Android activity through a lazily created singleton that
 * persists across scenes and calls named Java methods for ads and menu actions. CallAdEvent stores
 * one callback per AndroidToolEnum value and asks the activity to play a video ad, passing the
 * enum's integer as a string. AdSuccessCallBack parses such an integer and invokes the stored
 * callback. Awake fills the callback table and fetches the activity, so it must run before any
 * other call.
 */
using UnityEngine;

/// <summary>
/// 安卓端调用方法
/// </summary>
public class AndroidTool : MonoBehaviour
{
    private static string objName = "AndroidObj";
    private static string gameVideo1 = "GameVideo1";
    private static string gameVideo2 = "ChaPing";
    public delegate void AdCallBack();

    public AdCallBack realName;
    public AdCallBack notRealName;
    public AdCallBack adult;
    public AdCallBack noAdult;

    string evaluating = "EVALUATING";
    string str233 = "STR233";

    static AndroidTool _single;

    public static AndroidTool single
    {
        get
        {
            // Created on first access and kept across scene loads, so later accesses return the
            // same component on a GameObject named objName.
            if (_single == null)
            {
                GameObject obj = new GameObject(objName);
                _single = obj.AddComponent<AndroidTool>();
                DontDestroyOnLoad(obj);
            }
            return _single;
        }
    }

    AndroidJavaClass jc;
    AndroidJavaObject jo;

    System.Collections.Generic.Dictionary<int, System.Delegate> actions;

    private void Awake()
    {
        actions = new System.Collections.Generic.Dictionary<int, System.Delegate>();

        //初始化枚举值
        foreach (var item in (AndroidToolEnum[])System.Enum.GetValues(typeof(AndroidToolEnum)))
        {
            // Every enum value gets a slot up front, so indexing actions with a defined type never
            // misses.
            actions.Add((int)item, null);
        }

        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    /**
     * 游戏调用广告
     */
    public void CallAdEvent(AndroidToolEnum type, AndroidTool.AdCallBack callBack)
    {
        // Replaces, rather than combines with, any callback already stored for this type.
        actions[(int)type] = callBack;

        Ad1Func(type);
    }

    void Ad1Func(AndroidToolEnum type = AndroidToolEnum.None)
    {
        Debug.Log(string.Format("视频广告{0}", type));
        // The type travels as its integer text, so an enum value of 2 is sent as "2".
        jo.Call(gameVideo1, new object[] { ((int)type).ToString() });
    }


    public void Ad2Func()
    {

    }

    public void Ad3Func()
    {
        Debug.Log("插屏广告");
        jo.Call("ChaPing");                                         // 插屏广告
    }

    public void KeFu()
    {
        Debug.Log("Kefu");
        jo.Call("KeFu");
    }

    public void MoreGame()
    {
        Debug.Log("MoreGame");
        jo.Call("MoreGame");
    }

    public void Quit()
    {
        Debug.Log("Quit");
        jo.Call("QuitGame");
    }

    public void Hide()
    {
        Debug.Log("Hide");
        jo.Call("Hide");
    }



    void AdSuccessCallBack(string iStr = "0")
    {
        // Non-numeric text throws here, and a number with no enum slot throws on the lookup below.
        int i = int.Parse(iStr);
        if (actions[i] == null)
            throw new System.Exception(string.Format("此委托没有数据{0}", (AndroidToolEnum)i));
        (actions[i] as AndroidTool.AdCallBack)();
    }

    public void RemoveEvent(AndroidToolEnum type, AndroidTool.AdCallBack callBack)
    {
        // Delegate subtraction: removing the only callback leaves null, so a later
        // AdSuccessCallBack for this type throws.
        actions[(int)type] = (AndroidTool.AdCallBack)actions[(int)type] - callBack;
    }
}
