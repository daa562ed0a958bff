/*
 * Each button handler passes the same BtNback callback to AndroidTool.single.CallAdEvent,
 * differing only in the enum value. BtNback shows Model and hides DLPanel.
 */
using UnityEngine;

public class Denglu : MonoBehaviour
{
    public GameObject Model;
    public GameObject DLPanel;
    public void Btnqq() {
        AndroidTool.single.CallAdEvent(AndroidToolEnum.DlQQBack, BtNback);
    }

    public void Btnwx() {
        AndroidTool.single.CallAdEvent(AndroidToolEnum.DlWBack, BtNback);
    }

    public void BtNback() {
        Model.SetActive(true);
        DLPanel.SetActive(false);
    }
}
