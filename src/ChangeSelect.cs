/*
 * Moves a shared highlight object onto whichever button was just clicked. Start wires every button
 * in the two lists to a handler, and each handler reparents its own highlight under
 * EventSystem.current.currentSelectedGameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChangeSelect : MonoBehaviour
{
    [Header("钻石选中键")]
    public GameObject Select;
    [Header("金币选中键")]
    public GameObject CoinSelect;
    [Header("获得钻石按键")]
    public List<Button> GetMoneyBtns = new List<Button>();
    [Header("获得金币按键")]
    public List<Button> GetCoinBtns = new List<Button>();
    // Start is called before the first frame update
    void Start()
    {
        foreach(Button item in GetMoneyBtns) {
            item.onClick.AddListener(Change);
        }

        // The two lists use separate highlights, so a click in one group leaves the other group's
        // highlight where it was.
        foreach(Button item in GetCoinBtns) {
            item.onClick.AddListener(ChangeCoin);
        }
    }

    void Change() {
        GameObject selectBtn = EventSystem.current.currentSelectedGameObject;
        Select.transform.SetParent(selectBtn.transform);
        // SetParent keeps the world position by default, so this reset is what centres the
        // highlight on the new button's pivot.
        Select.transform.localPosition = Vector3.zero;
    }

    void ChangeCoin() {
        GameObject selectBtn = EventSystem.current.currentSelectedGameObject;
        CoinSelect.transform.SetParent(selectBtn.transform);
        CoinSelect.transform.localPosition = Vector3.zero;
    }
}
