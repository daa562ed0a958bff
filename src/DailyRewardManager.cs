/*
 * Runs a six-day daily reward cycle stored in PlayerPrefs, where each DAY0n key is 0 while locked,
 * 1 while claimable and -1 once claimed. Awake makes day 1 claimable on first run, lets CheckDay
 * unlock the day named by NEXTDAY once a full day has passed since PLAYDATE, then shows the
 * claimed markers. The claim button pays out the earliest claimable day and records the following
 * day in NEXTDAY.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardManager : MonoBehaviour
{
    [Space(10)]
    public GameObject day01Received;
    public GameObject day02Received;
    public GameObject day03Received;
    public GameObject day04Received;
    public GameObject day05Received;
    public GameObject day06Received;

    /// <summary>
    /// Formatted stamp that is written to PLAYDATE.
    /// </summary>
    private string updatedDate;


    private void Awake()
    {
        // GetInt returns 0 for a missing key, so this branch runs once per install.
        if (PlayerPrefs.GetInt("FIRSTTIMEREWARD").Equals(0))
        {
            PlayerPrefs.SetInt("FIRSTTIMEREWARD", 1);
            PlayerPrefs.SetInt("DAY01", 1);
        }

        CheckDay();
        ToggleGameObjects();
    }

    //Enable Panels
    private void ToggleGameObjects()
    {
        int value;
        // Only -1 shows a marker; 0 and 1 leave it as it is.
        value = PlayerPrefs.GetInt("DAY01");
        if (value == -1)
        {
            day01Received.SetActive(true);
        }
        value = PlayerPrefs.GetInt("DAY02");
        if (value == -1)
        {
            day02Received.SetActive(true);
        }
        value = PlayerPrefs.GetInt("DAY03");
        if (value == -1)
        {
            day03Received.SetActive(true);
        }
        value = PlayerPrefs.GetInt("DAY04");
        if (value == -1)
        {
            day04Received.SetActive(true);
        }
        value = PlayerPrefs.GetInt("DAY05");
        if (value == -1)
        {
            day05Received.SetActive(true);
        }
        value = PlayerPrefs.GetInt("DAY06");
        if (value == -1)
        {
            day06Received.SetActive(true);
        }
    }

    //Check Day
    private void CheckDay()
    {
        if (PlayerPrefs.HasKey("PLAYDATE"))
        {
            DateTime prevDate = Convert.ToDateTime(PlayerPrefs.GetString("PLAYDATE"));
            DateTime currentDate = DateTime.Now;

            // Days counts whole 24-hour spans: a stamp at 10:00 and a visit at 09:59 the next day
            // give 0, so nothing unlocks.
            if(currentDate.Subtract(prevDate).Days >= 1)
            {
                // An unset NEXTDAY reads as 0 and matches no case.
                switch (PlayerPrefs.GetInt("NEXTDAY"))
                {
                    case 1:
                        PlayerPrefs.SetInt("DAY01", 1);
                        break;
                    case 2:
                        PlayerPrefs.SetInt("DAY02", 1);
                        break;
                    case 3:
                        PlayerPrefs.SetInt("DAY03", 1);
                        break;
                    case 4:
                        PlayerPrefs.SetInt("DAY04", 1);
                        break;
                    case 5:
                        PlayerPrefs.SetInt("DAY05", 1);
                        break;
                    case 6:
                        PlayerPrefs.SetInt("DAY06", 1);
                        break;
                }
                // The stamp moves only when a day passes, so the next unlock is timed from here,
                // not from the last visit.
                updatedDate = Convert.ToString(currentDate);
                PlayerPrefs.SetString("PLAYDATE", updatedDate);
            }
        }
        else
        {
            // First visit only records the stamp; Awake has already unlocked day 1.
            updatedDate = Convert.ToString(DateTime.Now);
            PlayerPrefs.SetString("PLAYDATE", updatedDate);
        }
    }

    //Functions
    #region Functions
    public void _ReceiveDailyRewardButton()
    {
        MusicController.Instance.PlayBonusSound();
        // Claims the earliest day whose key is 1; if none is, no reward is given but the sound
        // still plays.
        if(PlayerPrefs.GetInt("DAY01").Equals(1))
        {
            PlayerPrefs.SetInt("DAY01", -1);
            PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH")+200);
            PlayerPrefs.SetInt("NEXTDAY", 2);
        }
        else if(PlayerPrefs.GetInt("DAY02").Equals(1))
        {
            PlayerPrefs.SetInt("DAY02", -1);
            PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 300);
            PlayerPrefs.SetInt("NEXTDAY", 3);
        }
        else if (PlayerPrefs.GetInt("DAY03").Equals(1))
        {
            PlayerPrefs.SetInt("DAY03", -1);
            PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 500);
            PlayerPrefs.SetInt("NEXTDAY", 4);
        }
        else if (PlayerPrefs.GetInt("DAY04").Equals(1))
        {
            PlayerPrefs.SetInt("DAY04", -1);
            // Days 4 to 6 pay GOLD instead of CASH.
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 50);
            PlayerPrefs.SetInt("NEXTDAY", 5);
        }
        else if (PlayerPrefs.GetInt("DAY05").Equals(1))
        {
            PlayerPrefs.SetInt("DAY05", -1);
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 700);
            PlayerPrefs.SetInt("NEXTDAY", 6);
        }
        else if (PlayerPrefs.GetInt("DAY06").Equals(1))
        {
            PlayerPrefs.SetInt("DAY06", -1);
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 1000);
            // Claiming day 6 resets all six days to locked, hides their claimed markers and sets
            // NEXTDAY to 1, so the next cycle starts at day 1.
            PlayerPrefs.SetInt("DAY01", 0);
            PlayerPrefs.SetInt("DAY02", 0);
            PlayerPrefs.SetInt("DAY03", 0);
            PlayerPrefs.SetInt("DAY04", 0);
            PlayerPrefs.SetInt("DAY05", 0);
            PlayerPrefs.SetInt("DAY06", 0);
            PlayerPrefs.SetInt("NEXTDAY", 1);
            day01Received.SetActive(false);
            day02Received.SetActive(false);
            day03Received.SetActive(false);
            day04Received.SetActive(false);
            day05Received.SetActive(false);
        }

        // Shows the marker for the day just claimed, then asks the main menu to update its text.
        ToggleGameObjects();
        MainMenuManager.Instance.UpdateText();
    }
    #endregion
}
