/*
 * Drives the main menu scene through MainMenuManager.Instance. Each test loads "MainMenu" with the
 * World helpers and calls button methods, either directly or by name through reflection. It then
 * checks PlayerPrefs values, which objects are active, and lines logged to Engine.Output. Logged
 * "activity:", "sound:" and "open url:" lines are how calls to the host, the audio and the store
 * are observed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : World
{
    /// <summary>
    /// Evaluated on every use rather than cached, so after a second Load it reads whatever instance
    /// the reloaded scene set.
    /// </summary>
    static MainMenuManager Menu => MainMenuManager.Instance;

    [Fact]
    public void FirstStartGrantsEnergyAndWritesTheDefaultsOnce()
    {
        // A first start with no saved keys should grant 50 energy and show it in energyText. It
        // should also write the default loadout, upgrade levels and audio flags.
        Load("MainMenu");
        Assert.Equal(50, Pref("ENERGY"));
        Assert.Equal("50", Menu.energyText.text);
        Assert.Equal("MP5", PlayerPrefs.GetString("PRIMARYEQUIPPEDWEAPON"));
        Assert.Equal(6, Pref("SECONDARYWEAPON"));
        Assert.Equal(0, Pref("MK16BURSTLEVEL"));
        Assert.Equal(1, Pref("DragonOvBURSTLEVEL"));
        Assert.Equal(1, Pref("MUSIC"));
        Assert.Equal(1, Pref("SOUND"));
        Assert.True(Shown("MainMenuPanel"));

        // The weapon is changed before the reload to prove the defaults are not written again.
        // Energy staying at 50 shows the grant is not repeated, and COUNT reaching 2 shows the
        // counter rises once per load.
        PlayerPrefs.SetString("PRIMARYEQUIPPEDWEAPON", "AK47");
        Load("MainMenu");
        Assert.Equal(50, Pref("ENERGY"));
        Assert.Equal(2, Pref("COUNT"));
        Assert.Equal("AK47", PlayerPrefs.GetString("PRIMARYEQUIPPEDWEAPON"));
    }

    /// <summary>
    /// With COUNT preset to 10, the load is the eleventh start. The character shows, and COUNT
    /// reaches 11, only when MK16 and DragonOv are both owned. With either gun unowned, the counter
    /// is expected at 0.
    /// </summary>
    [Theory]
    [InlineData(0, 0, 0, false)]
    [InlineData(1, 0, 0, false)]
    [InlineData(1, 1, 11, true)]
    public void EleventhStartHidesTheCharacterWhileAGunIsUnowned(int mk16, int dragon, int count, bool character)
    {
        PlayerPrefs.SetInt("COUNT", 10);
        PlayerPrefs.SetInt("MK16", mk16);
        PlayerPrefs.SetInt("DragonOv", dragon);
        Load("MainMenu");
        Assert.Equal(count, Pref("COUNT"));
        Assert.Equal(character, Shown("Character"));
    }

    [Fact]
    public void NextButtonFlagOpensLevelSelectionOnceAndPreviousLoadoutIsRestored()
    {
        // The load should open level selection, copy the saved loadout into the current keys and
        // delete every PREVIOUS key.
        PlayerPrefs.SetInt("NEXTBUTTONPRESSED", 1);
        PlayerPrefs.SetString("PREVIOUSPRIMARYEQUIPPEDWEAPON", "C46");
        PlayerPrefs.SetInt("PREVIOUSPRIMARYWEAPON", 4);
        PlayerPrefs.SetString("PREVIOUSSECONDARYEQUIPPEDWEAPON", "MSR");
        PlayerPrefs.SetInt("PREVIOUSSECONDARYWEAPON", 10);
        Load("MainMenu");
        Assert.True(Shown("LevelSelectionPanel"));
        Assert.False(Shown("MainMenuPanel"));
        Assert.Equal("C46", PlayerPrefs.GetString("PRIMARYEQUIPPEDWEAPON"));
        Assert.Equal(4, Pref("PRIMARYWEAPON"));
        Assert.Equal("MSR", PlayerPrefs.GetString("SECONDARYEQUIPPEDWEAPON"));
        Assert.Equal(10, Pref("SECONDARYWEAPON"));
        Assert.False(PlayerPrefs.HasKey("PREVIOUSPRIMARYEQUIPPEDWEAPON") || PlayerPrefs.HasKey("PREVIOUSPRIMARYWEAPON")
            || PlayerPrefs.HasKey("PREVIOUSSECONDARYEQUIPPEDWEAPON") || PlayerPrefs.HasKey("PREVIOUSSECONDARYWEAPON"));

        // The main menu shows again here, so the flag was consumed by the first load.
        Load("MainMenu");
        Assert.True(Shown("MainMenuPanel"));
    }

    [Fact]
    public void FirstTimeRewardPaysWhenTheVideoCompletes()
    {
        Load("MainMenu");
        // The payout is checked right after the call that logs the "GameVideo1 8" request. Energy
        // goes from the first-start 50 to 130.
        Menu._CollectFirstTimeRewardButton();
        Assert.True(Said("activity: GameVideo1 8"));
        Assert.Equal(new[] { 200, 20, 5, 5, 130 }, new[] { Pref("CASH"), Pref("GOLD"), Pref("GRENADE"), Pref("HEALTHKIT"), Pref("ENERGY") });
        Assert.Equal("130", Menu.energyText.text);
        Assert.True(Shown("MainMenuPanel"));
    }

    [Theory]
    [InlineData("_PlayButton", "LevelSelectionPanel")]
    [InlineData("_SettingButton", "SettingPanel")]
    [InlineData("_WeaponShopButton", "WeaponShopPanel")]
    [InlineData("_DailyBonusButton", "DailyRewardPanel")]
    [InlineData("_SpinWheelButton", "SpinWheelPanel")]
    public void MenuButtonsShowTheirPanelAloneAndBackReturns(string button, string panel)
    {
        Load("MainMenu");
        // Hidden first, so the later check proves _BackToMainMenu turns the character back on.
        Obj("Character").SetActive(false);
        // A renamed button makes GetMethod return null, and Invoke then throws
        // NullReferenceException.
        typeof(MainMenuManager).GetMethod(button).Invoke(Menu, null);
        Assert.True(Shown(panel));
        Assert.False(Shown("MainMenuPanel"));
        Menu._BackToMainMenu();
        Assert.False(Shown(panel));
        Assert.True(Shown("MainMenuPanel") && Shown("Character"));

        Obj("Character").SetActive(false);
        Menu._CloseMegaPackPanel();
        Assert.False(Shown("MegaPackPanel"));
        Assert.True(Shown("Character"));
    }

    [Fact]
    public void MusicAndSoundTogglesSaveAndMute()
    {
        Load("MainMenu");
        AudioSource music = Obj("BackgroundMusic").GetComponent<AudioSource>();
        // The same object is passed both times, and each call flips MUSIC and the BackgroundMusic
        // mute state.
        Menu._MusicButton(Obj("MusicOffButton"));
        Assert.Equal(0, Pref("MUSIC"));
        Assert.True(music.mute);
        Menu._MusicButton(Obj("MusicOffButton"));
        Assert.Equal(1, Pref("MUSIC"));
        Assert.False(music.mute);

        Menu._SoundButton(Obj("SoundOffButton"));
        Assert.Equal(0, Pref("SOUND"));
        // Cleared so the DoesNotContain check sees only the two calls made while sound is off.
        Engine.Output.Clear();
        Menu._PlayButton();
        Menu._CollectFirstTimeRewardButton();
        Assert.DoesNotContain(Engine.Output, line => line.StartsWith("sound:"));
        Menu._SoundButton(Obj("SoundOffButton"));
        Assert.Equal(1, Pref("SOUND"));
        Assert.True(Said("sound: ButtonClick"));
        Menu._CollectFirstTimeRewardButton();
        Assert.True(Said("sound: BonusSound"));
    }

    [Theory]
    [InlineData("_CashShopButton", "_BackFromCashShopButton", "CashShopPanel")]
    [InlineData("_GoldShopButton", "_BackFromGoldShopButton", "GoldShopPanel")]
    [InlineData("_EnergyShopButton", "_BackFromEnergyShopButton", "EnergyShopPanel")]
    public void ShopOverlaysPauseThePanelBeneathAndBackUndoesIt(string open, string back, string panel)
    {
        Load("MainMenu");
        // Navigation brings the shop, upgrade and mission managers into play. Upgrading MP5 opens
        // the upgrade panel, level 1 opens mission selection, and the two SetActive calls restore
        // the panels that navigation hid.
        Menu._WeaponShopButton();
        Get<WeaponShopManager>()._UpgradeButton("MP5");
        Menu._PlayButton();
        Get<LevelSelectionManager>()._LevelButton(1);
        Menu.weaponShopPanel.SetActive(true);
        Menu.weaponUpgradePanel.SetActive(true);
        MonoBehaviour[] beneath = { Get<WeaponShopManager>(), Get<WeaponUpgradeManager>(), Get<MissionSelectionManager>() };
        // The overlay should leave the weapon shop visible but disable all three managers. Back
        // re-enables them, and the character stays hidden because the main menu is not showing.
        typeof(MainMenuManager).GetMethod(open).Invoke(Menu, null);
        Assert.True(Shown(panel) && Shown("WeaponShopPanel"));
        Assert.All(beneath, manager => Assert.False(manager.enabled));
        Assert.False(Shown("Character"));
        typeof(MainMenuManager).GetMethod(back).Invoke(Menu, null);
        Assert.False(Shown(panel));
        Assert.All(beneath, manager => Assert.True(manager.enabled));
        Assert.False(Shown("Character"));

        // From the main menu, the same open-and-back pair should bring the character back.
        Menu._BackToMainMenu();
        typeof(MainMenuManager).GetMethod(open).Invoke(Menu, null);
        typeof(MainMenuManager).GetMethod(back).Invoke(Menu, null);
        Assert.True(Shown("Character"));
    }

    [Fact]
    public void BackFromGoldShopAlsoClosesTheEnergyShop()
    {
        Load("MainMenu");
        Menu._GoldShopButton();
        Menu._EnergyShopButton();
        Menu._BackFromGoldShopButton();
        Assert.False(Shown("GoldShopPanel") || Shown("EnergyShopPanel"));
    }

    [Fact]
    public void AdRewardsPayWhenTheVideoCompletes()
    {
        Load("MainMenu");
        // Each free reward pays as its call returns: 10000 cash, 300 gold, and 100 energy (50 plus
        // 50).
        Menu._FreeCashButton();
        Menu._FreeGoldButton();
        Menu._FreeEnergyButton();
        Assert.Equal(new[] { 10000, 300, 100 }, new[] { Pref("CASH"), Pref("GOLD"), Pref("ENERGY") });
        Assert.True(Menu.freeCash && Menu.freeGold && Menu.freeEnergy);
        Assert.Equal("10000", Menu.cashText.text);

        // Cash index 3 adds 30000 (10000 to 40000), and coin index 2 adds 400 gold (300 to 700).
        Menu.ChangeMoneyIndex(3);
        Menu._CashBundle01();
        Menu.ChangeCoinIndex(2);
        Menu._GoldBundle01();
        Assert.Equal(40000, Pref("CASH"));
        Assert.Equal(700, Pref("GOLD"));

        Load("MainMenu");
        Menu.CashActcall();
        Menu.FreeEnergyActcall();
        Assert.True(Menu.freeCash && Menu.freeEnergy);
    }

    [Fact]
    public void PressingABundleMovesItsHighlightAndSetsTheMultiplier()
    {
        Load("MainMenu");
        Menu._CashShopButton();
        Menu._GoldShopButton();
        // Pressing a bundle reparents the shared highlight onto it at zero local position. The
        // purchases then pay 30000 cash and 400 gold.
        Scenes.Press("CashBundle-3");
        Scenes.Press("GoldBundle-2");
        Assert.Same(Obj("CashBundle-3").transform, Obj("CashSelect").transform.parent);
        Assert.Same(Obj("GoldBundle-2").transform, Obj("GoldSelect").transform.parent);
        Assert.Equal(Vector3.zero, Obj("CashSelect").transform.localPosition);
        Assert.Equal(Vector3.zero, Obj("GoldSelect").transform.localPosition);
        Menu._CashBundle01();
        Menu._GoldBundle01();
        Assert.Equal(30000, Pref("CASH"));
        Assert.Equal(400, Pref("GOLD"));
    }

    /// <summary>
    /// With 20 gold, the purchase takes 15 (leaving 5), adds 50 energy and returns to the main menu
    /// from settings. With 14 gold, nothing changes and the cash shop opens.
    /// </summary>
    [Theory]
    [InlineData(20, 5, 100, "MainMenuPanel")]
    [InlineData(14, 14, 50, "CashShopPanel")]
    public void BuyEnergyCostsFifteenGold(int gold, int goldAfter, int energyAfter, string panel)
    {
        PlayerPrefs.SetInt("GOLD", gold);
        Load("MainMenu");
        Menu._SettingButton();
        Menu._BuyEnergyButton();
        Assert.Equal(goldAfter, Pref("GOLD"));
        Assert.Equal(energyAfter, Pref("ENERGY"));
        Assert.True(Shown(panel));
    }

    [Fact]
    public void UnlockAllLevelsAndMegaPack()
    {
        Load("MainMenu");
        Menu._UnlockAllLevels();
        for (int level = 1; level <= 31; level++)
            Assert.Equal(1, Pref("LEVEL-" + level));
        // The mega pack grants MK16 with damage, bullets and range at 5, while its burst level
        // stays 0.
        Menu._MegaPack();
        Assert.Equal(new[] { 1, 5, 5, 5, 0 }, new[] { Pref("MK16"), Pref("MK16DAMAGELEVEL"), Pref("MK16BULLETSLEVEL"), Pref("MK16RANGELEVEL"), Pref("MK16BURSTLEVEL") });
    }

    [Fact]
    public void StorePagesAndTheRotatingBanner()
    {
        Load("MainMenu");
        Menu._RateButton();
        Assert.True(Said("open url: https://play.google.com/store/apps/details?id=" + Application.identifier));

        IAP banner = Get<IAP>();
        Image image = banner.GetComponent<Image>();
        // The banner is expected to keep rotating with timeScale at 0. At 4.9 s it shows Promo-1,
        // and each further 5 s advances one of three sprites: 2, 3, 1, 2.
        Time.timeScale = 0f;
        Engine.Run(4.9f);
        Assert.Equal("Promo-1", image.sprite.name);
        string[] shown = new string[4];
        for (int i = 0; i < 4; i++)
        {
            Engine.Run(5f);
            shown[i] = image.sprite.name;
        }
        Assert.Equal(new[] { "Promo-2", "Promo-3", "Promo-1", "Promo-2" }, shown);
        banner._IAPButton();
        Assert.Contains(Engine.Output, line => line.StartsWith("open url: ") && line.Contains("com.example.game.second"));
    }

    [Fact]
    public void HostCallsReachTheActivity()
    {
        Load("MainMenu");
        Menu.KeFu();
        Menu.MoreGame();
        Menu.Hide();
        Menu._SettingButton();
        Assert.True(Said("activity: KeFu") && Said("activity: MoreGame") && Said("activity: Hide") && Said("activity: ChaPing"));
        Assert.False(Engine.QuitRequested);
        Menu._QuitButton();
        Assert.True(Said("activity: QuitGame") && Engine.QuitRequested);
        // Reset, so the quit request after _YesButton is proven to come from that call alone.
        Engine.QuitRequested = false;
        Menu._YesButton();
        Assert.True(Engine.QuitRequested);
    }

    [Theory]
    [InlineData("Btnqq", "activity: GameVideo1 6")]
    [InlineData("Btnwx", "activity: GameVideo1 7")]
    public void LoginShowsTheModelAfterTheSignInAnswers(string button, string request)
    {
        Load("MainMenu");
        Assert.False(Shown("Model"));
        // Each login button should log its own video request, show Model and hide LoginPanel
        // within the same call.
        typeof(Denglu).GetMethod(button).Invoke(Get<Denglu>(), null);
        Assert.True(Said(request));
        Assert.True(Shown("Model"));
        Assert.False(Shown("LoginPanel"));
    }
}
