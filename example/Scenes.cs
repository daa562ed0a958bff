// The "MainMenu" and "Game" scenes, built in code as their scene files would hold them: the
// objects, components and fields the scripts read. Engine scenes are not written; art is blank.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly string[] AssaultGuns = { "MP5", "AK47", "M4", "C46", "MK16" };
    public static readonly string[] SniperGuns = { "AS50", "S32A", "KSR29", "DragonOv", "MSR" };

    public static void Register()
    {
        SceneManager.AddScene("MainMenu", MainMenu);
        SceneManager.AddScene("Game", Game);
    }

    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
            gameObject.transform.SetParent(parent.transform);
        if (!active)
            gameObject.SetActive(false);
        return gameObject;
    }

    /// <summary>Any object of the loaded scenes by name, shown or hidden.</summary>
    public static GameObject FindAny(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name);
    }

    /// <summary>Selects the Button on that object and fires its onClick, as a tap on it does.</summary>
    public static void Press(string name)
    {
        GameObject pressed = FindAny(name) ?? throw new ArgumentException("no object " + name);
        EventSystem.current.SetSelectedGameObject(pressed);
        pressed.GetComponent<Button>().onClick.Invoke();
    }

    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static T Asset<T>(string name) where T : UnityEngine.Object, new()
    {
        return new T { name = name };
    }

    static GameObject[] Many(string prefix, int count, GameObject parent, bool active = true)
    {
        return Enumerable.Range(1, count).Select(i => Make(prefix + i, parent, active)).ToArray();
    }

    static void AddMusicController()
    {
        GameObject music = Make("MusicController");
        music.AddComponent<AudioSource>();
        MusicController controller = music.AddComponent<MusicController>();
        controller.buttonSound = Asset<AudioClip>("ButtonClick");
        controller.bonusSound = Asset<AudioClip>("BonusSound");
    }

    static void MainMenu()
    {
        AddMusicController();
        Make("BackgroundMusic").AddComponent<AudioSource>();
        GameObject canvas = Make("Canvas");
        MainMenuManager menu = Add<MainMenuManager>("MainMenuManager", null);
        GameObject topBar = Make("TopBar", canvas);
        menu.cashText = Add<Text>("CashText", topBar);
        menu.goldText = Add<Text>("GoldText", topBar);
        menu.energyText = Add<Text>("EnergyText", topBar);
        menu.character = Make("Character");
        menu.firstTimePanel = Make("FirstTimePanel", canvas, false);
        menu.mainMenuPanel = Make("MainMenuPanel", canvas);
        menu.settingPanel = Make("SettingPanel", canvas, false);
        menu.musicOFFButton = Make("MusicOffButton", menu.settingPanel, false);
        menu.soundOFFButton = Make("SoundOffButton", menu.settingPanel, false);
        menu.quitPanel = Make("QuitPanel", canvas, false);
        menu.megaPackPanel = Make("MegaPackPanel", canvas);

        IAP banner = Add<IAP>("IAPBanner", canvas);
        banner.gameObject.AddComponent<Image>();
        banner.delayTime = 5f;
        banner.ad = banner.gameObject;
        banner.ads = new[] { Asset<Sprite>("Promo-1"), Asset<Sprite>("Promo-2"), Asset<Sprite>("Promo-3") };

        Denglu login = Add<Denglu>("LoginPanel", canvas);
        login.DLPanel = login.gameObject;
        login.Model = Make("Model", null, false);

        ChangeSelect select = canvas.AddComponent<ChangeSelect>();
        menu.cashShopPanel = Make("CashShopPanel", canvas, false);
        menu.goldShopPanel = Make("GoldShopPanel", canvas, false);
        menu.energyShopPanel = Make("EnergyShopPanel", canvas, false);
        for (int i = 1; i <= 3; i++)
        {
            int bundle = i;
            Button cash = Add<Button>("CashBundle-" + i, menu.cashShopPanel);
            cash.transform.localPosition = new Vector3(i * 200f, 0f, 0f);
            cash.onClick.AddListener(() => MainMenuManager.Instance.ChangeMoneyIndex(bundle));
            select.GetMoneyBtns.Add(cash);
            Button gold = Add<Button>("GoldBundle-" + i, menu.goldShopPanel);
            gold.transform.localPosition = new Vector3(i * 200f, 0f, 0f);
            gold.onClick.AddListener(() => MainMenuManager.Instance.ChangeCoinIndex(bundle));
            select.GetCoinBtns.Add(gold);
        }
        select.Select = Make("CashSelect", select.GetMoneyBtns[0].gameObject);
        select.CoinSelect = Make("GoldSelect", select.GetCoinBtns[0].gameObject);

        menu.weaponShopPanel = Make("WeaponShopPanel", canvas, false);
        WeaponShopManager shop = menu.weaponShopPanel.AddComponent<WeaponShopManager>();
        shop.weaponShopPanel = menu.weaponShopPanel;
        shop.assualtGunPressedButton = Make("AssaultPressed", menu.weaponShopPanel);
        shop.sniperGunPressedButton = Make("SniperPressed", menu.weaponShopPanel);
        shop.elitePackagePressedButton = Make("ElitePackagePressed", menu.weaponShopPanel);
        shop.assualtGunPanel = Make("AssaultPanel", menu.weaponShopPanel);
        shop.sniperGunPanel = Make("SniperPanel", menu.weaponShopPanel);
        shop.elitePackagePanel = Make("ElitePackagePanel", menu.weaponShopPanel);
        shop.assualtBuyButton = AssaultGuns.Skip(1).Select(g => Make("Buy" + g, shop.assualtGunPanel)).ToArray();
        shop.assualtEquipButton = AssaultGuns.Select(g => Make("Equip" + g, shop.assualtGunPanel)).ToArray();
        shop.assualtEquippedButton = AssaultGuns.Select(g => Make("Equipped" + g, shop.assualtGunPanel, false)).ToArray();
        shop.sniperBuyButton = SniperGuns.Skip(1).Select(g => Make("Buy" + g, shop.sniperGunPanel)).ToArray();
        shop.sniperEquipButton = SniperGuns.Select(g => Make("Equip" + g, shop.sniperGunPanel)).ToArray();
        shop.sniperEquippedButton = SniperGuns.Select(g => Make("Equipped" + g, shop.sniperGunPanel, false)).ToArray();

        menu.weaponUpgradePanel = Make("WeaponUpgradePanel", canvas, false);
        menu.weaponUpgradePanel.AddComponent<WeaponUpgradeManager>();
        shop.weaponUpgradePanel = menu.weaponUpgradePanel;
        menu.missionSelectionPanel = Make("MissionSelectionPanel", canvas, false);
        menu.missionSelectionPanel.AddComponent<MissionSelectionManager>();
        GameObject loading = Make("Loading", canvas, false);
        loading.AddComponent<LoadingManager>();
        Add<Button>("StartMissionButton", menu.missionSelectionPanel).onClick.AddListener(() => loading.SetActive(true));

        menu.dailyRewardPanel = Make("DailyRewardPanel", canvas);
        DailyRewardManager daily = menu.dailyRewardPanel.AddComponent<DailyRewardManager>();
        GameObject[] received = Many("Day-Received-", 6, menu.dailyRewardPanel, false);
        daily.day01Received = received[0];
        daily.day02Received = received[1];
        daily.day03Received = received[2];
        daily.day04Received = received[3];
        daily.day05Received = received[4];
        daily.day06Received = received[5];

        menu.spinWheelPanel = Make("SpinWheelPanel", canvas, false);
        menu.levelSelectionPanel = Make("LevelSelectionPanel", canvas, false);
        LevelSelectionManager levels = menu.levelSelectionPanel.AddComponent<LevelSelectionManager>();
        levels.levelSelectionPanel = menu.levelSelectionPanel;
        levels.missionSelectionPanel = menu.missionSelectionPanel;
        levels.level1_10Panel = Make("Level1-10Panel", menu.levelSelectionPanel);
        levels.level11_20Panel = Make("Level11-20Panel", menu.levelSelectionPanel, false);
        levels.level21_30Panel = Make("Level21-30Panel", menu.levelSelectionPanel, false);
        levels.level11_20LockPanel = Make("Level11-20LockPanel", menu.levelSelectionPanel, false);
        levels.level21_30LockPanel = Make("Level21-30LockPanel", menu.levelSelectionPanel, false);
        levels.nextButton = Make("NextButton", menu.levelSelectionPanel);
        levels.previousButton = Make("PreviousButton", menu.levelSelectionPanel, false);
        levels.totalStarsText = Add<Text>("TotalStarsText", menu.levelSelectionPanel);
        GameObject[] pages = { levels.level1_10Panel, levels.level11_20Panel, levels.level21_30Panel };
        levels.levels = new GameObject[30];
        for (int n = 1; n <= 30; n++)
        {
            int level = n;
            GameObject button = Make("Level-" + n, pages[(n - 1) / 10]);
            button.AddComponent<Button>().onClick.AddListener(() => levels._LevelButton(level));
            Make("LockImage", button, n > 1);
            Many("StarFilled-", 3, button, false);
            levels.levels[n - 1] = button;
        }
    }

    static void Game()
    {
        AddMusicController();
        GameObject canvas = Make("Canvas");
        GameManager game = Add<GameManager>("GameManager", null);
        game.uiCanvas = Make("UICanvas", canvas);
        game.enemyKilledText = Add<Text>("EnemyKilledText", game.uiCanvas);
        game.healthKitAmountText = Add<Text>("HealthKitText", game.uiCanvas);
        game.grenadeAmountText = Add<Text>("GrenadeText", game.uiCanvas);
        game.healthFillImage = Add<Image>("HealthFill", game.uiCanvas);
        game.gamePlayPanel = Make("GamePlayPanel", canvas);
        GameObject crossHair = Make("CrossHair", canvas);
        game.pausePanel = Make("PausePanel", canvas, false);
        game.firstObjectiveText = Add<Text>("FirstObjectiveText", game.pausePanel);
        game.secondObjectiveText = Add<Text>("SecondObjectiveText", game.pausePanel);
        game.thirdObjectiveText = Add<Text>("ThirdObjectiveText", game.pausePanel);
        game.levelCompletePanel = Make("LevelCompletePanel", canvas, false);
        GameObject[] stars = Many("Star-", 3, game.levelCompletePanel, false);
        game.star_1 = stars[0];
        game.star_2 = stars[1];
        game.star_3 = stars[2];
        game.cashRewardText = Add<Text>("CashRewardText", game.levelCompletePanel);
        game.goldRewardText = Add<Text>("GoldRewardText", game.levelCompletePanel);
        game.levelFailPanel = Make("LevelFailPanel", canvas, false);
        game.loadingPanel = Make("LoadingPanel", canvas, false);
        game.assualtPromotionPanel = Make("AssaultPromotionPanel", canvas, false);
        game.sniperPromotionPanel = Make("SniperPromotionPanel", canvas, false);
        game.headShotText = Make("HeadShotText", canvas, false);
        game.headShotText.AddComponent<DestroyAfterTime>();
        game.scopeImage = Add<Image>("ScopeImage", canvas, false);
        game.scopeSprite = Add<Image>("ScopeSprite", game.scopeImage.gameObject);
        game.scopeSprites = Enumerable.Range(6, 5).Select(i => Asset<Sprite>("Scope-" + i)).ToArray();

        game.player = Add<FPSPlayer>("Player", null);
        game.player.PlayerWeaponsComponent = game.player.gameObject.AddComponent<PlayerWeapons>();
        GameObject weaponCam = Make("WeaponCam", game.player.gameObject);
        weaponCam.tag = "WeaponCam";
        weaponCam.AddComponent<Camera>();
        game.scopes = new[] { Make("WeaponScope", weaponCam) };

        game.skyboxMaterials = Enumerable.Range(1, 3).Select(i => Asset<Material>("Skybox-" + i)).ToArray();
        game.environments = Many("Environment-", 7, null, false);
        game.playerSpawnPoints = Many("SpawnPoint-", 30, Make("PlayerSpawnPoints"));
        game.enemySpawners = Many("EnemySpawner-", 30, null, false);
        for (int i = 0; i < 30; i++)
        {
            game.playerSpawnPoints[i].transform.position = new Vector3((i + 1) * 100f, 0f, 0f);
            GameObject enemy = Make("Enemy", game.enemySpawners[i]);
            enemy.AddComponent<CharacterDamage>();
            GameObject body = Make("Body", enemy);
            body.layer = 13;
            body.AddComponent<Rigidbody>().isKinematic = true;
            body.AddComponent<BoxCollider>();
            body.transform.position = new Vector3((i + 1) * 100f, 0f, 25f);
        }
        Add<Button>("FireButton", game.gamePlayPanel).onClick.AddListener(() =>
        {
            Transform target = game.enemySpawners.Where(s => s.activeSelf).Select(s => s.transform.Find("Enemy").Find("Body"))
                .FirstOrDefault(b => b.GetComponent<Rigidbody>().isKinematic);
            if (target != null)
                FireBullet(game.player.transform.position, target);
        });

        GameObject cutScene = Make("CutScene", null, false);
        CutSceneManager cut = cutScene.AddComponent<CutSceneManager>();
        GamePlayController controller = Add<GamePlayController>("GamePlayController", null);
        cut.crossHair = controller.crossHair = crossHair;
        cut.cutScene = controller.cutScene = cutScene;
        cut.gamePlay = controller.gamePlay = game.gamePlayPanel;
        controller.environment = game.environments[1];
    }

    /// <summary>The bullet-camera prefab that the kit's weapon fires at a target.</summary>
    public static Bullet FireBullet(Vector3 from, Transform target)
    {
        GameObject gameObject = new GameObject("Bullet");
        gameObject.transform.position = from;
        gameObject.AddComponent<AudioSource>();
        gameObject.AddComponent<Rigidbody>();
        gameObject.AddComponent<BoxCollider>();
        Bullet bullet = gameObject.AddComponent<Bullet>();
        bullet.bulletBody = Make("BulletBody", gameObject);
        bullet.bulletCam = Make("BulletCam", gameObject, false);
        bullet.bulletCam.AddComponent<Camera>();
        bullet.hitTransfrom = target;
        bullet.fire = Asset<AudioClip>("BulletFire");
        bullet.hit = Asset<AudioClip>("BulletHit");
        return bullet;
    }
}
