/*
 * Play tests of GameManager and its screens: each test starts a level through World's PlayLevel,
 * drives it by calling the manager's public methods, pressing buttons and advancing Engine time,
 * and checks scene objects, UI text, PlayerPrefs and printed lines. Prefs set before PlayLevel are
 * read as the level starts. Several timings are checked from both sides, a run just short of the
 * moment and a 0.02 s run past it, so any changed delay fails one of the pair.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests : World
{
    static GameManager Game => GameManager.Instance;

    /// <summary>
    /// Calls OnEnemyKilled until enemyKilled reaches totalEnemies, which completes the level; with
    /// the two already equal it does nothing.
    /// </summary>
    static void KillAll()
    {
        while (Game.enemyKilled < Game.totalEnemies)
            Game.OnEnemyKilled();
    }

    /// <summary>
    /// Counts the shown star objects, the rating on the level complete panel.
    /// </summary>
    static int Stars => new[] { "Star-1", "Star-2", "Star-3" }.Count(Shown);

    /// <summary>
    /// Columns: level, fog colour (null for no fog), 0-based skybox and environment indexes, enemy
    /// count, objective texts; e.g. level 27 expects Skybox-1, only Environment-6 active and 18
    /// enemies.
    /// </summary>
    [Theory]
    [InlineData(1, "#585858FF", 1, 1, 6, "Target Time: 4:30", "Over 60% HP")]
    [InlineData(3, "#FFFFFFFF", 2, 2, 8, "Target Time: 3:30", "4 HeadShots")]
    [InlineData(12, "#1F221CFF", 2, 4, 13, "Target Time->2:30", "5 HeadShots")]
    [InlineData(27, "#41606CFF", 0, 5, 18, "Target Time->2:30", "7 HeadShots")]
    [InlineData(30, null, 0, 6, 27, "Target Time->3:30", "Over 20% HP")]
    public void LevelStartSetsTheLevelsWorld(int level, string fog, int skybox, int environment, int enemies, string second, string third)
    {
        PlayerPrefs.SetInt("HEALTHKIT", 4);
        PlayLevel(level);
        Assert.Equal(Obj("SpawnPoint-" + level).transform.position, Game.player.transform.position);
        Assert.True(Obj("EnemySpawner-" + level).activeSelf);
        Assert.Equal(enemies, Game.totalEnemies);
        Assert.Equal(fog != null, RenderSettings.fog);
        if (fog != null)
        {
            ColorUtility.TryParseHtmlString(fog, out Color color);
            Assert.Equal(color, RenderSettings.fogColor);
        }
        Assert.Equal(level == 3 ? 0.02f : 0.01f, RenderSettings.fogDensity);
        Assert.Equal("Skybox-" + (skybox + 1), RenderSettings.skybox.name);
        Assert.Equal(new[] { "Environment-" + (environment + 1) }, Game.environments.Where(e => e.activeSelf).Select(e => e.name));
        Assert.Equal(new[] { "Mission Complete", second, third }, new[] { Game.firstObjectiveText.text, Game.secondObjectiveText.text, Game.thirdObjectiveText.text });
        Assert.True(Said("analytics: 1.0_LevelStart_" + level));
        Assert.Equal("0/" + enemies, Game.enemyKilledText.text);
        Assert.Equal("4", Game.healthKitAmountText.text);
    }

    [Fact]
    public void LevelOneOpensOnTheCutsceneUntilSkipped()
    {
        PlayLevel(1);
        Assert.True(Shown("CutScene") && Shown("Environment-2"));
        Assert.False(Shown("GamePlayPanel") || Shown("CrossHair"));
        Get<GamePlayController>()._SkipButton();
        Assert.True(Shown("GamePlayPanel") && Shown("CrossHair"));
        Assert.False(Shown("CutScene"));

        PlayLevel(2);
        Assert.True(Shown("GamePlayPanel"));
        Assert.False(Shown("CutScene"));
    }

    [Fact]
    public void TheCutsceneEndsByItselfAfter900FixedSteps()
    {
        PlayLevel(1);
        // The runs stop just before and just after the cutscene's end, so a change to its length
        // fails one of the two asserts.
        Engine.Run(17.96f);
        Assert.True(Shown("CutScene"));
        Engine.Run(0.02f);
        Assert.False(Shown("CutScene"));
        Assert.True(Shown("GamePlayPanel") && Shown("CrossHair"));
    }

    /// <summary>
    /// One second runs after 99.8 s of play: a clock still counting then costs a star (2), while
    /// pausing, winning or losing first stops it and the closing kills earn 3.
    /// </summary>
    [Theory]
    [InlineData("run", 2)]
    [InlineData("paused", 3)]
    [InlineData("won", 3)]
    [InlineData("lost", 3)]
    public void TheCountdownRunsAndStopsWhenPausedWonOrLost(string how, int stars)
    {
        PlayLevel(1);
        Engine.Run(99.8f);
        if (how == "paused")
        {
            Game._PauseButton();
            // Undoes the pause's timeScale of 0, so only the paused state, not frozen time, has to
            // stop the countdown.
            Time.timeScale = 1f;
        }
        if (how == "lost")
            Game.StartCoroutine(Game.ShowLevelFail());
        if (how == "won")
        {
            // The win comes at 10 hit points, short of level 1's Over 60% HP goal; hit points are
            // back at 100 for the kills below.
            Game.player.hitPoints = 10f;
            KillAll();
            Game.player.hitPoints = 100f;
        }
        Engine.Run(1f);
        Time.timeScale = 1f;
        Game.OnEnemyKilled();
        KillAll();
        Assert.Equal(stars, PlayerPrefs.GetInt("LEVEL-1STAR"));
    }

    [Fact]
    public void LevelCompleteRatesRewardsAndUnlocksTheNextLevel()
    {
        PlayerPrefs.SetInt("ASSUALTPROMOTION", 2);
        PlayerPrefs.SetInt("SNIPERPROMOTION", 2);
        PlayLevel(2);
        // Level 2 has 8 enemies: bullet time starts on the seventh kill, the one before the last,
        // and the eighth completes the level.
        Game.headShots = 3;
        for (int i = 0; i < 6; i++)
            Game.OnEnemyKilled();
        Assert.False(Game.activateBulletTime);
        Game.OnEnemyKilled();
        Assert.True(Game.activateBulletTime);
        Assert.Equal("7/8", Game.enemyKilledText.text);
        Game.OnEnemyKilled();
        Assert.True(Said("analytics: 1.0_LevelComplete_2"));
        Assert.Equal(new[] { 170, 7, 1, 3 }, new[] { Pref("CASH"), Pref("GOLD"), Pref("LEVEL-3"), Pref("LEVEL-2STAR") });
        Assert.Equal("170", Game.cashRewardText.text);
        Assert.Equal("7", Game.goldRewardText.text);
        // The panel and the assault promotion step from 2 to 3 come between 1.98 and 2 s after the
        // last kill; the sniper promotion stays at 2.
        Engine.Run(1.98f);
        Assert.False(Shown("LevelCompletePanel"));
        Assert.Equal(2, Pref("ASSUALTPROMOTION"));
        Engine.Run(0.02f);
        Assert.True(Shown("LevelCompletePanel"));
        Assert.Equal(3, Stars);
        Assert.Equal(3, Pref("ASSUALTPROMOTION"));
        Assert.Equal(2, Pref("SNIPERPROMOTION"));
        Assert.True(Said("activity: ChaPing"));
        Assert.Equal(0f, Time.timeScale);
    }

    /// <summary>
    /// Level 5: 4 head shots meets one goal and 100 hit points the other, 49 misses it; finishing
    /// gives 1 star plus 1 per goal met. A better stored rating is kept (0, 49, stored 2 gives 2);
    /// cash 200 and the LEVEL-6 unlock come at any rating.
    /// </summary>
    [Theory]
    [InlineData(4, 100f, 0, 3)]
    [InlineData(0, 100f, 0, 2)]
    [InlineData(4, 49f, 0, 2)]
    [InlineData(0, 49f, 0, 1)]
    [InlineData(0, 49f, 2, 2)]
    [InlineData(0, 49f, 3, 3)]
    [InlineData(4, 49f, 3, 3)]
    public void StarsFollowTheTwoGoalsAndKeepABetterRating(int headShots, float hitPoints, int stored, int stars)
    {
        PlayerPrefs.SetInt("LEVEL-5STAR", stored);
        PlayLevel(5);
        Game.headShots = headShots;
        Game.player.hitPoints = hitPoints;
        KillAll();
        Engine.Run(2f);
        Assert.Equal(stars, Pref("LEVEL-5STAR"));
        Assert.Equal(stars, Stars);
        Assert.Equal(200, Pref("CASH"));
        Assert.Equal(1, Pref("LEVEL-6"));
    }

    [Fact]
    public void LevelFailShowsItsPanelAfterHalfASecond()
    {
        PlayLevel(2);
        Game.StartCoroutine(Game.ShowLevelFail());
        // The fail panel waits between 0.48 and 0.5 s, then replaces the UI canvas and freezes
        // time.
        Engine.Run(0.48f);
        Assert.False(Shown("LevelFailPanel"));
        Engine.Run(0.02f);
        Assert.True(Shown("LevelFailPanel"));
        Assert.False(Shown("UICanvas"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void PauseAndResume()
    {
        PlayLevel(2);
        Game._PauseButton();
        Assert.True(Shown("PausePanel"));
        Assert.False(Shown("UICanvas"));
        Assert.Equal(0f, Time.timeScale);
        Game._ResumeButton();
        Assert.True(Shown("GamePlayPanel") && Shown("UICanvas"));
        Assert.False(Shown("PausePanel"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData("_RestartButton", "Game", false)]
    [InlineData("_QuitButton", "MainMenu", false)]
    [InlineData("_NextButton", "MainMenu", true)]
    public void LeavingTheLevelLoadsThroughTheLoadingPanel(string button, string scene, bool levelSelection)
    {
        PlayLevel(2);
        Game._PauseButton();
        typeof(GameManager).GetMethod(button).Invoke(Game, null);
        Assert.True(Shown("LoadingPanel"));
        // Every button resets the pause's timeScale of 0 to 1 and shows the loading panel at once.
        Assert.Equal(1f, Time.timeScale);
        // The SceneManager stub loads only at a frame's end; after two frames the target scene
        // must be active.
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        if (scene == "MainMenu")
            Assert.Equal(levelSelection, Shown("LevelSelectionPanel"));
        else
            Assert.NotSame(Game, Engine.Objects.First(o => o.name == "GameManager"));
    }

    /// <summary>
    /// With kits, one is spent and hit points go from 30 to 100 with a full bar; with none, nothing
    /// changes and the count shows 0.
    /// </summary>
    [Theory]
    [InlineData(2, 1, 100f)]
    [InlineData(0, 0, 30f)]
    public void AHealthKitRestoresFullHealth(int kits, int kitsAfter, float hitPointsAfter)
    {
        PlayerPrefs.SetInt("HEALTHKIT", kits);
        PlayLevel(2);
        Game.player.hitPoints = 30f;
        Game._HealthKitButton();
        Assert.Equal(kitsAfter, Pref("HEALTHKIT"));
        Assert.Equal(hitPointsAfter, Game.player.hitPoints);
        Assert.Equal(kitsAfter.ToString(), Game.healthKitAmountText.text);
        if (kits > 0)
            Assert.Equal(1f, Game.healthFillImage.fillAmount);
    }

    [Fact]
    public void GameScreenCalls()
    {
        // SOUND is 1 before the level loads; the two purchase calls below are each expected to
        // print one ButtonClick.
        PlayerPrefs.SetInt("SOUND", 1);
        PlayLevel(2);
        Game.UpdatePlayerHealth(45f);
        Assert.Equal(0.45f, Game.healthFillImage.fillAmount, 3);
        Game.ShowHeadShotText();
        Assert.True(Shown("HeadShotText"));

        Game.player.PlayerWeaponsComponent.currentWeapon = 8;
        Game.EnableScopeImage();
        Assert.True(Shown("ScopeImage"));
        Assert.False(Obj("WeaponScope").activeSelf);
        Assert.Equal("Scope-8", Game.scopeSprite.sprite.name);
        // Weapon 3 keeps the sprite set for weapon 8, so EnableScopeImage does not set one for
        // every weapon.
        Game.player.PlayerWeaponsComponent.currentWeapon = 3;
        Game.EnableScopeImage();
        Assert.Equal("Scope-8", Game.scopeSprite.sprite.name);
        Game.DiableScopeImage();
        Assert.False(Shown("ScopeImage"));
        Assert.True(Obj("WeaponScope").activeSelf);

        Game.assualtPromotionPanel.SetActive(true);
        Game.sniperPromotionPanel.SetActive(true);
        Game._CloseButton();
        Assert.False(Shown("AssaultPromotionPanel") || Shown("SniperPromotionPanel"));
        Engine.Output.Clear();
        Game.PurchaseUnlockMK16();
        Game.PurchaseUnlockDragonOv();
        Assert.Equal(2, Engine.Output.Count(l => l == "sound: ButtonClick"));
    }

    [Fact]
    public void TheBulletCameraFollowsTheBulletToItsTarget()
    {
        PlayLevel(2);
        Transform body = Obj("EnemySpawner-2").transform.Find("Enemy").Find("Body");
        Scenes.Press("FireButton");
        Engine.Frame();
        Bullet bullet = Get<Bullet>();
        Assert.False(Obj("WeaponCam").GetComponent<Camera>().enabled);
        Assert.True(bullet.bulletCam.activeSelf);
        Assert.True(Said("sound: BulletFire"));
        Assert.Equal(0.001f, Time.timeScale);
        // At timeScale 0.001, 2 s brings the bullet within 3.5 units of the body without a hit;
        // the hit, the kill and a non-kinematic body Rigidbody come within 19 more seconds.
        Engine.Run(2f);
        Assert.True((body.position - bullet.transform.position).magnitude < 3.5f);
        Assert.Equal(0, Game.enemyKilled);
        Engine.Run(19f);
        Assert.True(Said("sound: BulletHit"));
        Assert.Equal(1, Game.enemyKilled);
        Assert.False(body.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(1f, Time.timeScale);
        // 2 s after the hit the weapon camera is back, the Bullet object gone, and the kill
        // counted only once.
        Engine.Run(2f);
        Assert.True(Obj("WeaponCam").GetComponent<Camera>().enabled);
        Assert.Null(Obj("Bullet"));
        Assert.Equal(1, Game.enemyKilled);
    }

    [Fact]
    public void TheHeadShotTextHidesItselfASecondAfterShown()
    {
        PlayLevel(2);
        Game.ShowHeadShotText();
        Engine.Run(0.98f);
        Assert.True(Shown("HeadShotText"));
        Engine.Run(0.02f);
        Assert.False(Shown("HeadShotText"));
    }
}
