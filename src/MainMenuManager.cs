/*
 * Drives the main menu scene: it keeps a single static instance, seeds and migrates saved progress
 * in PlayerPrefs on Start, and switches which menu panel is visible. Currency, energy, settings
 * and weapon state all live in PlayerPrefs, and UpdateText copies CASH, GOLD and ENERGY into the
 * labels after each change. Full-screen panels are swapped through ShowPanel. The cash, gold and
 * energy shops instead open on top of the current panel and pause the manager component of any
 * shop, upgrade or mission panel beneath, until the matching back button re-enables it. Ad-gated
 * rewards pass a private callback to AndroidTool.single.CallAdEvent, and the reward is granted
 * inside that callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake; the reward callbacks refresh the labels through it.
    /// </summary>
    public static MainMenuManager Instance;

    /// <summary>
    /// Scene references assigned in the inspector. ShowPanel hides thirteen of these panels, but
    /// megaPackPanel, character and the two OFF buttons are toggled separately.
    /// </summary>
    public GameObject firstTimePanel, mainMenuPanel, settingPanel, quitPanel, cashShopPanel, goldShopPanel, energyShopPanel, weaponShopPanel, weaponUpgradePanel, missionSelectionPanel, dailyRewardPanel, spinWheelPanel, levelSelectionPanel, megaPackPanel, character, musicOFFButton, soundOFFButton;
    public Text cashText, goldText, energyText;

    /// <summary>
    /// Found by name in Awake, so the scene needs a GameObject called BackgroundMusic with an
    /// AudioSource. Muting it is how the music setting takes effect.
    /// </summary>
    AudioSource backgroundMusic;

    [HideInInspector]
    public bool freeCash, freeGold, freeEnergy;

    /// <summary>
    /// Multipliers for the ad cash and gold bundles. Both start at 1 and change only through
    /// ChangeMoneyIndex and ChangeCoinIndex, which accept any int.
    /// </summary>
    int MoneyIndex = 1;
    int CoinIndex = 1;
    // Use this for initialization
    void Awake()
    {
        // A second copy destroys its own GameObject and leaves the first as Instance.
        if (Instance != null) Destroy(gameObject);
        else
            Instance = this;
        backgroundMusic = GameObject.Find("BackgroundMusic").GetComponent<AudioSource>();
    }
    void Start()
    {
        
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save enters this block once
        // and gets a one-off 50 energy.
        if (PlayerPrefs.GetInt("IsNewPlayer") == 0)
        {
            PlayerPrefs.SetInt("ENERGY", PlayerPrefs.GetInt("ENERGY") + 50);
            PlayerPrefs.SetInt("IsNewPlayer", 1);
        }
        // COUNT goes up by one each time this menu starts. Example: on the eleventh start it
        // reaches 11. If MK16 or DragonOv is still 0, COUNT resets to 0 and the character is
        // hidden for that visit, so the cycle repeats every eleven starts. If both are owned,
        // COUNT keeps climbing past 11 and the check never matches again.
        PlayerPrefs.SetInt("COUNT", PlayerPrefs.GetInt("COUNT") + 1);
        if (PlayerPrefs.GetInt("COUNT").Equals(11))
        {
            if (PlayerPrefs.GetInt("MK16").Equals(0)|| PlayerPrefs.GetInt("DragonOv").Equals(0))
            {
                PlayerPrefs.SetInt("COUNT", 0);
                character.SetActive(false);
            }
        }

        // NEXTBUTTONPRESSED is a one-shot flag: when it is 1 it is cleared, and the menu opens
        // straight on level selection instead of the main panel.
        if (PlayerPrefs.GetInt("NEXTBUTTONPRESSED").Equals(1))
        {
            PlayerPrefs.SetInt("NEXTBUTTONPRESSED", 0);
            ShowPanel(levelSelectionPanel);
          

        }
        else
        {
          
          
            ShowPanel(mainMenuPanel);
        }

       
      
        // Labels are refreshed before the first-time defaults below are written. Those defaults
        // touch no currency keys, so the shown values stay correct.
        UpdateText();

      

        // First-run defaults: music and sound on, MP5 (id 1) as primary and AS50 (id 6) as
        // secondary. Every listed weapon starts at level 1 in each stat except burst, which starts
        // at 0 for MP5, AK47, M4, C46 and MK16.
        if (PlayerPrefs.GetInt("FIRSTTIME").Equals(0))
        {
            PlayerPrefs.SetInt("FIRSTTIME", 1);
            PlayerPrefs.SetInt("MUSIC", 1);
            PlayerPrefs.SetInt("SOUND", 1);

            PlayerPrefs.SetString("PRIMARYEQUIPPEDWEAPON", "MP5");
            PlayerPrefs.SetString("SECONDARYEQUIPPEDWEAPON", "AS50");

            PlayerPrefs.SetInt("PRIMARYWEAPON", 1);
            PlayerPrefs.SetInt("SECONDARYWEAPON", 6);

            PlayerPrefs.SetInt("MP5DAMAGELEVEL", 1);
            PlayerPrefs.SetInt("MP5BURSTLEVEL", 0);
            PlayerPrefs.SetInt("MP5BULLETSLEVEL", 1);
            PlayerPrefs.SetInt("MP5RANGELEVEL", 1);

            PlayerPrefs.SetInt("AK47DAMAGELEVEL", 1);
            PlayerPrefs.SetInt("AK47BURSTLEVEL", 0);
            PlayerPrefs.SetInt("AK47BULLETSLEVEL", 1);
            PlayerPrefs.SetInt("AK47RANGELEVEL", 1);

            PlayerPrefs.SetInt("M4DAMAGELEVEL", 1);
            PlayerPrefs.SetInt("M4BURSTLEVEL", 0);
            PlayerPrefs.SetInt("M4BULLETSLEVEL", 1);
            PlayerPrefs.SetInt("M4RANGELEVEL", 1);

            PlayerPrefs.SetInt("C46DAMAGELEVEL", 1);
            PlayerPrefs.SetInt("C46BURSTLEVEL", 0);
            PlayerPrefs.SetInt("C46BULLETSLEVEL", 1);
            PlayerPrefs.SetInt("C46RANGELEVEL", 1);

            PlayerPrefs.SetInt("MK16DAMAGELEVEL", 1);
            PlayerPrefs.SetInt("MK16BURSTLEVEL", 0);
            PlayerPrefs.SetInt("MK16BULLETSLEVEL", 1);
            PlayerPrefs.SetInt("MK16RANGELEVEL", 1);

            PlayerPrefs.SetInt("AS50DAMAGELEVEL", 1);
            PlayerPrefs.SetInt("AS50BURSTLEVEL", 1);
            PlayerPrefs.SetInt("AS50BULLETSLEVEL", 1);
            PlayerPrefs.SetInt("AS50RANGELEVEL", 1);

            PlayerPrefs.SetInt("S32ADAMAGELEVEL", 1);
            PlayerPrefs.SetInt("S32ABURSTLEVEL", 1);
            PlayerPrefs.SetInt("S32ABULLETSLEVEL", 1);
            PlayerPrefs.SetInt("S32ARANGELEVEL", 1);

            PlayerPrefs.SetInt("KSR29DAMAGELEVEL", 1);
            PlayerPrefs.SetInt("KSR29BURSTLEVEL", 1);
            PlayerPrefs.SetInt("KSR29BULLETSLEVEL", 1);
            PlayerPrefs.SetInt("KSR29RANGELEVEL", 1);

            PlayerPrefs.SetInt("DragonOvDAMAGELEVEL", 1);
            PlayerPrefs.SetInt("DragonOvBURSTLEVEL", 1);
            PlayerPrefs.SetInt("DragonOvBULLETSLEVEL", 1);
            PlayerPrefs.SetInt("DragonOvRANGELEVEL", 1);
            
            PlayerPrefs.SetInt("MSRDAMAGELEVEL", 1);
            PlayerPrefs.SetInt("MSRBURSTLEVEL", 1);
            PlayerPrefs.SetInt("MSRBULLETSLEVEL", 1);
            PlayerPrefs.SetInt("MSRRANGELEVEL", 1);
        }

        // MUSIC 1 means on. The OFF button is shown only while music is muted, so its active state
        // mirrors the setting that _MusicButton later reads.
        if (PlayerPrefs.GetInt("MUSIC").Equals(1))
        {
            musicOFFButton.SetActive(false);
            backgroundMusic.mute = false;
        }
        else
        {
            musicOFFButton.SetActive(true);
            backgroundMusic.mute = true;
        }

        // Sound affects only the OFF button here; this class mutes no audio source for it.
        if (PlayerPrefs.GetInt("SOUND").Equals(1))
            soundOFFButton.SetActive(false);
        else
            soundOFFButton.SetActive(true);

        // Each PREVIOUS... key, if present, is copied into its current counterpart and then
        // deleted, so the restore happens once per saved value. These run after the first-time
        // defaults, so a restored value overrides them.
        if(PlayerPrefs.HasKey("PREVIOUSPRIMARYEQUIPPEDWEAPON"))
        {
            PlayerPrefs.SetString("PRIMARYEQUIPPEDWEAPON", PlayerPrefs.GetString("PREVIOUSPRIMARYEQUIPPEDWEAPON"));
            PlayerPrefs.DeleteKey("PREVIOUSPRIMARYEQUIPPEDWEAPON");
        }

        if(PlayerPrefs.HasKey("PREVIOUSPRIMARYWEAPON"))
        {
            PlayerPrefs.SetInt("PRIMARYWEAPON", PlayerPrefs.GetInt("PREVIOUSPRIMARYWEAPON"));
            PlayerPrefs.DeleteKey("PREVIOUSPRIMARYWEAPON");
        }

        if (PlayerPrefs.HasKey("PREVIOUSSECONDARYEQUIPPEDWEAPON"))
        {
            PlayerPrefs.SetString("SECONDARYEQUIPPEDWEAPON", PlayerPrefs.GetString("PREVIOUSSECONDARYEQUIPPEDWEAPON"));
            PlayerPrefs.DeleteKey("PREVIOUSSECONDARYEQUIPPEDWEAPON");
        }

        if(PlayerPrefs.HasKey("PREVIOUSSECONDARYWEAPON"))
        {
            PlayerPrefs.SetInt("SECONDARYWEAPON", PlayerPrefs.GetInt("PREVIOUSSECONDARYWEAPON"));
            PlayerPrefs.DeleteKey("PREVIOUSSECONDARYWEAPON");
        }
    }

    /// <summary>
    /// Hides every full-screen panel and then shows the requested one, so exactly that panel ends
    /// up visible. The character and megaPackPanel are left as they are.
    /// </summary>
    void ShowPanel(GameObject panelToShow)
    {
        mainMenuPanel.SetActive(false);
        firstTimePanel.SetActive(false);
        settingPanel.SetActive(false);
        quitPanel.SetActive(false);
        cashShopPanel.SetActive(false);
        goldShopPanel.SetActive(false);
        energyShopPanel.SetActive(false);
        weaponShopPanel.SetActive(false);
        dailyRewardPanel.SetActive(false);
        spinWheelPanel.SetActive(false);
        levelSelectionPanel.SetActive(false);
        weaponUpgradePanel.SetActive(false);
        missionSelectionPanel.SetActive(false);
        panelToShow.SetActive(true);
    }

    /// <summary>
    /// Missing keys read as 0, so a new save shows 0 until rewards are added.
    /// </summary>
    public void UpdateText()
    {
        cashText.text = PlayerPrefs.GetInt("CASH").ToString();
        goldText.text = PlayerPrefs.GetInt("GOLD").ToString();
        energyText.text = PlayerPrefs.GetInt("ENERGY").ToString();
    }

    public void _CollectFirstTimeRewardButton()
    {
       
     
        // The reward is applied only when back runs, and back is handed to CallAdEvent as the
        // callback.
        AndroidTool.single.CallAdEvent(AndroidToolEnum.GetAll, this.back);
    }

    /// <summary>
    /// Grants the first-time bundle of 200 cash, 20 gold, 5 grenades, 5 health kits and 80 energy.
    /// It then returns to the main panel and refreshes the labels.
    /// </summary>
    void back()
    {
        MusicController.Instance.PlayBonusSound();
        ShowPanel(mainMenuPanel);
        PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 200);
        PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 20);
        PlayerPrefs.SetInt("GRENADE", PlayerPrefs.GetInt("GRENADE") + 5);
        PlayerPrefs.SetInt("HEALTHKIT", PlayerPrefs.GetInt("HEALTHKIT") + 5);
        PlayerPrefs.SetInt("ENERGY", PlayerPrefs.GetInt("ENERGY") + 80);
        UpdateText();
    }
    public void _PlayButton()
    {
        // Each navigation button calls an AndroidTool hook first, then plays the click and swaps
        // panels.
        AndroidTool.single.Ad3Func();
        MusicController.Instance.PlayButtonSound();
        ShowPanel(levelSelectionPanel);
    }

    public void _RateButton()
    {
        // Opens the store listing built from this app's own identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    public void _ShareButton()
    {
    }

    public void _MoreButton()
    {
    }

    public void _SettingButton()
    {
        AndroidTool.single.Ad3Func();
        MusicController.Instance.PlayButtonSound();
        ShowPanel(settingPanel);
    }

    /// <summary>
    /// Acts on the GameObject passed in from the button event, not on the musicOFFButton field. A
    /// hidden OFF button means music is on, so a press mutes it and saves MUSIC 0, and the next
    /// press reverses that.
    /// </summary>
    public void _MusicButton(GameObject musicOFFButton)
    {
        MusicController.Instance.PlayButtonSound();
        if (!musicOFFButton.activeSelf)
        {
            PlayerPrefs.SetInt("MUSIC", 0);
            musicOFFButton.SetActive(true);
            backgroundMusic.mute = true;
        }
        else
        {
            PlayerPrefs.SetInt("MUSIC", 1);
            musicOFFButton.SetActive(false);
            backgroundMusic.mute = false;
        }
    }

    /// <summary>
    /// Same toggle for SOUND, but the click sound plays after the change.
    /// </summary>
    public void _SoundButton(GameObject soundOFFButton)
    {
        if (!soundOFFButton.activeSelf)
        {
            PlayerPrefs.SetInt("SOUND", 0);
            soundOFFButton.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("SOUND", 1);
            soundOFFButton.SetActive(false);
        }
        MusicController.Instance.PlayButtonSound();
    }

    public void _PrivacyButton()
    {
    }

    public void _QuitButton()
    {
        MusicController.Instance.PlayButtonSound();
        AndroidTool.single.Quit();
    }

    public void _YesButton()
    {
        AndroidTool.single.Quit();
    }

    public void _CashShopButton()
    {
        AndroidTool.single.Ad3Func();
        MusicController.Instance.PlayButtonSound();
        // The shop opens over the current panel rather than through ShowPanel. Any active weapon
        // shop, upgrade or mission manager is disabled, which stops its Unity update calls while
        // the overlay is open.
        if (weaponShopPanel.activeInHierarchy)
        {
            weaponShopPanel.GetComponent<WeaponShopManager>().enabled = false;
        }
        if (weaponUpgradePanel.activeInHierarchy)
        {
            weaponUpgradePanel.GetComponent<WeaponUpgradeManager>().enabled = false;
        }
        if (missionSelectionPanel.activeInHierarchy)
        {
            missionSelectionPanel.GetComponent<MissionSelectionManager>().enabled = false;
        }
        character.SetActive(false);
        cashShopPanel.SetActive(true);
    }

    public void _GoldShopButton()
    {
        // Same overlay pattern as _CashShopButton, opening the gold shop.
        AndroidTool.single.Ad2Func();
        MusicController.Instance.PlayButtonSound();

        if (weaponShopPanel.activeInHierarchy)
        {
            weaponShopPanel.GetComponent<WeaponShopManager>().enabled = false;
        }
        if (weaponUpgradePanel.activeInHierarchy)
        {
            weaponUpgradePanel.GetComponent<WeaponUpgradeManager>().enabled = false;
        }
        if (missionSelectionPanel.activeInHierarchy)
        {
            missionSelectionPanel.GetComponent<MissionSelectionManager>().enabled = false;
        }
        character.SetActive(false);
        goldShopPanel.SetActive(true);
    }

    public void _EnergyShopButton()
    {
        // Same overlay pattern again, opening the energy shop.
        AndroidTool.single.Ad2Func();
        MusicController.Instance.PlayButtonSound();

        if (weaponShopPanel.activeInHierarchy)
        {
            weaponShopPanel.GetComponent<WeaponShopManager>().enabled = false;
        }
        if (weaponUpgradePanel.activeInHierarchy)
        {
            weaponUpgradePanel.GetComponent<WeaponUpgradeManager>().enabled = false;
        }
        if (missionSelectionPanel.activeInHierarchy)
        {
            missionSelectionPanel.GetComponent<MissionSelectionManager>().enabled = false;
        }
        character.SetActive(false);
        energyShopPanel.SetActive(true);
    }
    public void _BackFromCashShopButton()
    {
        AndroidTool.single.Ad2Func();
        // Undoes the overlay by re-enabling the manager of whichever underlying panel is still
        // active. The character is shown only when the main panel is the one beneath.
        if (mainMenuPanel.activeInHierarchy)
        {
            character.SetActive(true);
        }
        if (weaponShopPanel.activeInHierarchy)
        {
            weaponShopPanel.GetComponent<WeaponShopManager>().enabled = true;
        }
        if (weaponUpgradePanel.activeInHierarchy)
        {
            weaponUpgradePanel.GetComponent<WeaponUpgradeManager>().enabled = true;
        }
        if (missionSelectionPanel.activeInHierarchy)
        {
            missionSelectionPanel.GetComponent<MissionSelectionManager>().enabled = true;
        }
        cashShopPanel.SetActive(false);
    }

    public void _BackFromGoldShopButton()
    {
        if (mainMenuPanel.activeInHierarchy)
        {
            character.SetActive(true);
        }
        if (weaponShopPanel.activeInHierarchy)
        {
            weaponShopPanel.GetComponent<WeaponShopManager>().enabled = true;
        }
        if (weaponUpgradePanel.activeInHierarchy)
        {
            weaponUpgradePanel.GetComponent<WeaponUpgradeManager>().enabled = true;
        }
        if (missionSelectionPanel.activeInHierarchy)
        {
            missionSelectionPanel.GetComponent<MissionSelectionManager>().enabled = true;
        }
        // Closes the energy shop as well, so one press clears both overlays.
        goldShopPanel.SetActive(false);
        energyShopPanel.SetActive(false);
    }

    public void _BackFromEnergyShopButton()
    {
        if (mainMenuPanel.activeInHierarchy)
        {
            character.SetActive(true);
        }
        if (weaponShopPanel.activeInHierarchy)
        {
            weaponShopPanel.GetComponent<WeaponShopManager>().enabled = true;
        }
        if (weaponUpgradePanel.activeInHierarchy)
        {
            weaponUpgradePanel.GetComponent<WeaponUpgradeManager>().enabled = true;
        }
        if (missionSelectionPanel.activeInHierarchy)
        {
            missionSelectionPanel.GetComponent<MissionSelectionManager>().enabled = true;
        }
        energyShopPanel.SetActive(false);
    }

    public void _WeaponShopButton()
    {
        AndroidTool.single.Ad3Func();

        
        MusicController.Instance.PlayButtonSound();
        ShowPanel(weaponShopPanel);
    }

    public void _DailyBonusButton()
    {
        AndroidTool.single.Ad3Func();
        MusicController.Instance.PlayButtonSound();
        ShowPanel(dailyRewardPanel);
    }

    public void _SpinWheelButton()
    {
        AndroidTool.single.Ad3Func();

        MusicController.Instance.PlayButtonSound();
        ShowPanel(spinWheelPanel);
    }

    public void _BackToMainMenu()
    {
        AndroidTool.single.Ad2Func();
        if (spinWheelPanel.activeInHierarchy || levelSelectionPanel.activeInHierarchy || quitPanel.activeInHierarchy || settingPanel.activeInHierarchy || dailyRewardPanel.activeInHierarchy || energyShopPanel.activeInHierarchy)
        {
            MusicController.Instance.PlayButtonSound();
        }
        else
        {
            MusicController.Instance.PlayButtonSound();
        }
        // Unlike ShowPanel alone, this also brings back the character, which the shop buttons and
        // Start may have hidden.
        character.SetActive(true);
        ShowPanel(mainMenuPanel);
    }

    public void _FreeCashButton()
    {
        AndroidTool.single.CallAdEvent(AndroidToolEnum.AddCoins, this._FreeCashButtonBack);
    }

    void _FreeCashButtonBack()
    {
        MusicController.Instance.PlayButtonSound();
        freeCash = true;
        // Fixed 10000 cash per watched ad, unlike GetMoneyBack, which scales by MoneyIndex.
        PlayerPrefs.SetInt("CASH", (PlayerPrefs.GetInt("CASH") + 10000));
        Instance.UpdateText();
    }

    public void _FreeGoldButton()
    {
        AndroidTool.single.CallAdEvent(AndroidToolEnum.AddJinTiao, this._FreeGoldButtonBack);
    }

    void _FreeGoldButtonBack()
    {
        MusicController.Instance.PlayButtonSound();
        freeGold = true;
        // Fixed 300 gold per ad, whereas GetCoinBack gives 200 per CoinIndex.
        PlayerPrefs.SetInt("GOLD", (PlayerPrefs.GetInt("GOLD") + 300));
        Instance.UpdateText();
    }

    public void _FreeEnergyButton()
    {
        AndroidTool.single.CallAdEvent(AndroidToolEnum.Addengry, this._FreeEnergyButtonBack);
    }
    void _FreeEnergyButtonBack()
    {
        MusicController.Instance.PlayButtonSound();
        freeEnergy = true;
        // Fixed 50 energy per ad, the same amount _BuyEnergyButton sells for 15 gold.
        PlayerPrefs.SetInt("ENERGY", (PlayerPrefs.GetInt("ENERGY") + 50));
        UpdateText();
    }

    public void _BuyEnergyButton()
    {
        AndroidTool.single.Ad2Func();
        // Costs 15 gold for 50 energy. Example: GOLD 20 becomes 5, ENERGY rises by 50, and the
        // main menu shows. With GOLD 14, nothing is spent and the cash shop overlay opens instead.
        if (PlayerPrefs.GetInt("GOLD") >= 15)
        {
            MusicController.Instance.PlayBonusSound();
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - 15);
            PlayerPrefs.SetInt("ENERGY", PlayerPrefs.GetInt("ENERGY") + 50);
            UpdateText();
            _BackToMainMenu();
        }
        else
        {
            _CashShopButton();
        }
    }

    public void _CloseMegaPackPanel()
    {
        // Closing the mega pack always shows the character again, whichever panel is active.
        megaPackPanel.SetActive(false);
        character.SetActive(true);
    }

    public void ChangeMoneyIndex(int i)
    {
        MoneyIndex = i;
    }
    public void _CashBundle01()
    {
        AndroidTool.single.CallAdEvent(AndroidToolEnum.AddCoins, GetMoneyBack);
    }
    void GetMoneyBack()
    {
        // Example: with MoneyIndex 3, one ad adds 30000 cash; with the default index of 1, it adds
        // 10000.
        PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 10000 * MoneyIndex);
        Instance.UpdateText();
        MusicController.Instance.PlayButtonSound();
    }

    public void ChangeCoinIndex(int i)
    {
        CoinIndex = i;
    }
    public void _GoldBundle01()
    {
        AndroidTool.single.CallAdEvent(AndroidToolEnum.AddJinTiao, GetCoinBack);
    }
    void GetCoinBack()
    {
        MusicController.Instance.PlayButtonSound();
        // Example: with CoinIndex 2, one ad adds 400 gold; with the default of 1, it adds 200.
        PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 200 * CoinIndex);
        Instance.UpdateText();
    }
    public void _UnlockAllLevels()
    {
        MusicController.Instance.PlayButtonSound();
        // i runs from 0 to 30, so keys LEVEL-1 through LEVEL-31 are all set to 1.
        for (int i = 0; i <= 30; i++)
        {
            PlayerPrefs.SetInt("LEVEL-" + (i + 1), 1);
        }
    }

    public void _MegaPack()
    {
        AndroidTool.single.Ad2Func();
        MusicController.Instance.PlayButtonSound();
        // Marks MK16 as owned and raises its damage, bullets and range levels to 5. Burst level
        // and currency are left untouched. Together with DragonOv, owning MK16 affects the COUNT
        // check in Start.
        PlayerPrefs.SetInt("MK16", 1);
        PlayerPrefs.SetInt("MK16DAMAGELEVEL", 5);
        PlayerPrefs.SetInt("MK16BULLETSLEVEL", 5);
        PlayerPrefs.SetInt("MK16RANGELEVEL", 5);
    }

    public void CashActcall()
    {
        print("看视频得现金");
        // Only plays the click and sets freeCash; unlike _FreeCashButtonBack, it grants no cash.
        MusicController.Instance.PlayButtonSound();
        freeCash = true;
    }

    public void FreeEnergyActcall()
    {
        // Only plays the click and sets freeEnergy; no energy is added and the labels are not
        // refreshed.
        MusicController.Instance.PlayButtonSound();
        freeEnergy = true;
    }

    public void KeFu()
    {
        // Thin pass-through to AndroidTool.single, like Hide and MoreGame below.
        AndroidTool.single.KeFu();
    }
    public void Hide()
    {
        AndroidTool.single.Hide();
    }

    public void MoreGame()
    {
        AndroidTool.single.MoreGame();
    }
}
