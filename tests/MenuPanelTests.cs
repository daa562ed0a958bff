/*
 * Covers the daily reward panel, level selection paging and the mission start. OpenDaily and
 * ShowLevels load the menu and open a panel, while Locked and Star read children of "Level-N"
 * objects. Preferences are seeded before Load so the scene reads them as it starts.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuPanelTests : World
{
    static void OpenDaily()
    {
        Load("MainMenu");
        MainMenuManager.Instance._DailyBonusButton();
    }

    [Fact]
    public void DailyRewardPaysTheFirstReadyDay()
    {
        // DAY01 is ready on a first start. Claiming it marks it -1, pays 200 cash and moves
        // NEXTDAY to 2. A second claim pays nothing.
        OpenDaily();
        Assert.Equal(1, Pref("DAY01"));
        Get<DailyRewardManager>()._ReceiveDailyRewardButton();
        Assert.Equal(new[] { -1, 200, 2 }, new[] { Pref("DAY01"), Pref("CASH"), Pref("NEXTDAY") });
        Assert.True(Shown("Day-Received-1"));
        Assert.Equal("200", MainMenuManager.Instance.cashText.text);
        Get<DailyRewardManager>()._ReceiveDailyRewardButton();
        Assert.Equal(200, Pref("CASH"));
    }

    [Theory]
    [InlineData("DAY02", "CASH", 300, 3)]
    [InlineData("DAY03", "CASH", 500, 4)]
    [InlineData("DAY04", "GOLD", 50, 5)]
    [InlineData("DAY05", "GOLD", 700, 6)]
    public void EachDayPaysItsOwnReward(string day, string currency, int amount, int nextDay)
    {
        // The seeded-day cases set FIRSTTIMEREWARD to 1, unlike the first-day test.
        PlayerPrefs.SetInt("FIRSTTIMEREWARD", 1);
        PlayerPrefs.SetInt(day, 1);
        OpenDaily();
        Get<DailyRewardManager>()._ReceiveDailyRewardButton();
        Assert.Equal(amount, Pref(currency));
        Assert.Equal(-1, Pref(day));
        Assert.Equal(nextDay, Pref("NEXTDAY"));
    }

    [Fact]
    public void ClaimingDaySixRestartsTheCycle()
    {
        // With days 1 to 5 claimed, claiming day 6 pays 1000 gold and resets all six DAY keys to 0
        // and NEXTDAY to 1.
        PlayerPrefs.SetInt("FIRSTTIMEREWARD", 1);
        for (int day = 1; day <= 5; day++)
            PlayerPrefs.SetInt("DAY0" + day, -1);
        PlayerPrefs.SetInt("DAY06", 1);
        OpenDaily();
        Get<DailyRewardManager>()._ReceiveDailyRewardButton();
        Assert.Equal(1000, Pref("GOLD"));
        for (int day = 1; day <= 6; day++)
            Assert.Equal(0, Pref("DAY0" + day));
        Assert.Equal(1, Pref("NEXTDAY"));
    }

    [Theory]
    [InlineData(25, 1)]
    [InlineData(23, 0)]
    public void AStartADayAfterThePlayDateUnlocksNextDay(int hoursAgo, int unlocked)
    {
        PlayerPrefs.SetInt("FIRSTTIMEREWARD", 1);
        PlayerPrefs.SetInt("DAY01", -1);
        PlayerPrefs.SetInt("NEXTDAY", 2);
        // A PLAYDATE 25 hours back unlocks DAY02 and rewrites PLAYDATE, while 23 hours back leaves
        // both unchanged.
        string before = Convert.ToString(DateTime.Now.AddHours(-hoursAgo));
        PlayerPrefs.SetString("PLAYDATE", before);
        Load("MainMenu");
        Assert.Equal(unlocked, Pref("DAY02"));
        Assert.Equal(unlocked == 1, PlayerPrefs.GetString("PLAYDATE") != before);
        Assert.True(Obj("Day-Received-1").activeSelf);
    }

    static LevelSelectionManager ShowLevels()
    {
        Load("MainMenu");
        MainMenuManager.Instance._PlayButton();
        return Get<LevelSelectionManager>();
    }

    /// <summary>
    /// Both helpers read activeSelf, so they report a level's flags even when its page is hidden,
    /// as with level 30.
    /// </summary>
    static bool Locked(int level) => Obj("Level-" + level).transform.Find("LockImage").gameObject.activeSelf;

    static bool Star(int level, int star) => Obj("Level-" + level).transform.Find("StarFilled-" + star).gameObject.activeSelf;

    [Fact]
    public void LevelSelectionShowsLocksAndStarsAndAwardsBigStarsOnce()
    {
        // Level 1 needs no key, and level 3 stays locked. BIGSTAR is the star sum 3 + 2 + 1 = 6.
        PlayerPrefs.SetInt("LEVEL-2", 1);
        PlayerPrefs.SetInt("LEVEL-30", 1);
        PlayerPrefs.SetInt("LEVEL-1STAR", 3);
        PlayerPrefs.SetInt("LEVEL-2STAR", 2);
        PlayerPrefs.SetInt("LEVEL-30STAR", 1);
        ShowLevels();
        Assert.False(Locked(2) || Locked(30));
        Assert.True(Locked(3));
        Assert.True(Star(1, 3) && Star(2, 2) && Star(30, 1));
        Assert.False(Star(2, 3) || Star(30, 2) || Star(3, 1));
        Assert.Equal(6, Pref("BIGSTAR"));
        Assert.Equal("6", Get<LevelSelectionManager>().totalStarsText.text);

        // Reopening keeps 6. Raising level 2 to 3 stars and level 30 to 2 gives 3 + 3 + 2 = 8, so
        // the total is recomputed on each visit rather than added on.
        MainMenuManager.Instance._BackToMainMenu();
        MainMenuManager.Instance._PlayButton();
        Assert.Equal(6, Pref("BIGSTAR"));
        PlayerPrefs.SetInt("LEVEL-2STAR", 3);
        PlayerPrefs.SetInt("LEVEL-30STAR", 2);
        MainMenuManager.Instance._BackToMainMenu();
        MainMenuManager.Instance._PlayButton();
        Assert.Equal(8, Pref("BIGSTAR"));
    }

    /// <summary>
    /// With 0 stars, both later pages are locked; 22 stars unlock the second page only, and 44
    /// unlock both. Next hides on the last page, and Previous hides on the first.
    /// </summary>
    [Theory]
    [InlineData(0, true, true)]
    [InlineData(22, false, true)]
    [InlineData(44, false, false)]
    public void PagesOpenPastTheirStarLocks(int bigStars, bool lock11, bool lock21)
    {
        PlayerPrefs.SetInt("BIGSTAR", bigStars);
        LevelSelectionManager levels = ShowLevels();
        levels._NextButton();
        Assert.True(Shown("Level11-20Panel") && Shown("PreviousButton") && Shown("NextButton"));
        Assert.Equal(lock11, Shown("Level11-20LockPanel"));
        levels._NextButton();
        Assert.True(Shown("Level21-30Panel"));
        Assert.False(Shown("Level11-20Panel") || Shown("NextButton"));
        Assert.Equal(lock21, Shown("Level21-30LockPanel"));
        levels._PreviousButton();
        Assert.Equal(lock11, Shown("Level11-20LockPanel"));
        Assert.False(Shown("Level21-30Panel"));
        levels._PreviousButton();
        Assert.True(Shown("Level1-10Panel") && Shown("NextButton"));
        Assert.False(Shown("PreviousButton") || Shown("Level11-20Panel"));
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(2, false)]
    public void ALevelButtonOpensTheMissionOnlyWhenUnlocked(int level, bool opens)
    {
        // The index is saved even for locked level 2, which leaves level selection open.
        ShowLevels()._LevelButton(level);
        Assert.Equal(level, Pref("SELECTEDLEVELINDEX"));
        Assert.Equal(opens, Shown("MissionSelectionPanel"));
        Assert.Equal(!opens, Shown("LevelSelectionPanel"));
    }

    [Fact]
    public void TheMissionStartButtonLoadsTheGame()
    {
        ShowLevels()._LevelButton(1);
        Scenes.Press("StartMissionButton");
        Assert.True(Shown("Loading"));
        // The scene switch is expected between 0.42 s and 0.44 s after the press, with Loading
        // shown meanwhile.
        Engine.Run(0.42f);
        Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Engine.Run(0.02f);
        Assert.Equal("Game", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
}
