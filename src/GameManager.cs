/*
 * Runs one level of a shooter. On Start it reads the saved SELECTEDLEVELINDEX (1 to 30) from
 * PlayerPrefs and uses it to set the countdown, spawn point, enemy spawner, fog, skybox,
 * environment and objective labels. Update lowers the countdown until the level is paused, failed
 * or complete. Public methods, reachable through the static Instance, take kill, health and scope
 * updates. The last kill starts a coroutine that grades stars, pays rewards into PlayerPrefs,
 * unlocks the next level and sets Time.timeScale to 0. Button handlers pause, resume and load
 * scenes, and each load path restores timeScale first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first GameManager to wake, and later copies destroy themselves. The field is
    /// static, so it outlives a scene. After a reload the old, destroyed object compares equal to
    /// null under Unity's object equality, which lets the new scene's manager take its place.
    /// </summary>
    public static GameManager Instance;

    /// <summary>
    /// The HUD canvas. Every ShowPanel call hides it along with the result panels, and in this
    /// class only _ResumeButton turns it back on.
    /// </summary>
    public GameObject uiCanvas;
    /// <summary>
    /// ShowPanel hides pausePanel, levelCompletePanel, levelFailPanel and loadingPanel but not
    /// gamePlayPanel. gamePlayPanel keeps its state unless it is the panel passed in.
    /// </summary>
    public GameObject gamePlayPanel, pausePanel, levelCompletePanel, levelFailPanel, loadingPanel;
    /// <summary>
    /// In this class these two are only ever hidden, together, by _CloseButton.
    /// </summary>
    public GameObject assualtPromotionPanel,sniperPromotionPanel;
    /// <summary>
    /// Switched on by SetOneStar, SetTwoStars and SetThreeStars, which turn on the first one, two
    /// or three icons. None of those helpers turns any icon off.
    /// </summary>
    public GameObject star_1, star_2, star_3;
    public GameObject headShotText;

    /// <summary>
    /// Read for hitPoints, maximumHitPoints and PlayerWeaponsComponent.currentWeapon, and moved to
    /// the level's spawn point in InitLevel. It must be assigned before Start runs.
    /// </summary>
    public FPSPlayer player;

    /// <summary>
    /// enemyKilledText shows kills over the total, and the other two labels show the counts saved
    /// under HEALTHKIT and GRENADE. All three change only inside UpdateText.
    /// </summary>
    public Text enemyKilledText, healthKitAmountText, grenadeAmountText;
    /// <summary>
    /// Filled once by InitMissions. The grading in ShowLevelComplete does not read these labels; it
    /// checks its own thresholds.
    /// </summary>
    public Text firstObjectiveText, secondObjectiveText, thirdObjectiveText;
    /// <summary>
    /// Set to the cash and gold amounts just added when a level completes, not to the new saved
    /// totals.
    /// </summary>
    public Text cashRewardText,goldRewardText;
    public Image healthFillImage;
    /// <summary>
    /// scopeImage is the overlay toggled by EnableScopeImage and DiableScopeImage. scopeSprite
    /// receives one entry of scopeSprites chosen by weapon index, so that array needs at least five
    /// sprites to cover weapons 6 to 10.
    /// </summary>
    public Image scopeImage,scopeSprite;
    public Sprite[] scopeSprites;

    /// <summary>
    /// Every object in this array is hidden while the scope overlay is up and shown again when it
    /// closes.
    /// </summary>
    public GameObject[] scopes;
    /// <summary>
    /// Indexed by InitLevel. Skyboxes use indices 0 to 2 and environments use 0 to 6, chosen per
    /// level group. playerSpawnPoints and enemySpawners are indexed by level minus one, so they
    /// need 30 entries in level order; for example, level 7 uses element 6.
    /// </summary>
    public Material[] skyboxMaterials;
    public GameObject[] environments;
    public GameObject[] playerSpawnPoints, enemySpawners;

    /// <summary>
    /// headShots is compared with per-level thresholds in ShowLevelComplete. totalEnemies is set by
    /// InitLevel, and enemyKilled is raised by OnEnemyKilled. The fields are public, so they are
    /// reachable through Instance, but hidden from the Inspector.
    /// </summary>
    [HideInInspector]
    public int headShots, totalEnemies, enemyKilled;

    /// <summary>
    /// totalTime is the level's limit in seconds, set by InitTime. remainingTime starts equal to it
    /// and is lowered by Update each frame. A level's time objective counts as met while
    /// remainingTime is zero or above.
    /// </summary>
    private float totalTime, remainingTime;
    /// <summary>
    /// Any one of these flags stops the countdown in Update. isLevelComplete and isLevelFail are
    /// set in this class and never cleared; a scene reload creates a new manager with fresh values.
    /// </summary>
    private bool isLevelPause, isLevelComplete, isLevelFail;
    /// <summary>
    /// Scratch fog color filled by ColorUtility.TryParseHtmlString inside InitLevel. It is shared
    /// across that method's switches, so the color parsed in one switch is the one applied after
    /// it.
    /// </summary>
    private Color newColor;
    /// <summary>
    /// Set to true by OnEnemyKilled. Nothing in this class sets it back to false.
    /// </summary>
    [HideInInspector]
    public bool activateBulletTime;
    /// <summary>
    /// A copy of SELECTEDLEVELINDEX taken in InitLevel. The other methods read PlayerPrefs again
    /// instead of using this field.
    /// </summary>
    private int currentLevel;

    private void Awake()
    {
        // Awake runs before any Start for objects loaded with the scene, so Instance is set before
        // other components' Start methods can reach it.
        MakeSingleton();
    }

    private void Start()
    {
        newColor = new Color();
        // Order matters here. InitTime fills remainingTime before the first Update lowers it, and
        // InitLevel sets totalEnemies before UpdateText draws the counter, so level 1 opens
        // showing 0/6.
        InitTime();
        InitLevel();
        InitMissions();
        UpdateText();
        // On level 3, for example, this sends an event named with the app version followed by
        // _LevelStart_3.
        LevelEvent("LevelStart");
    }

    private void Update()
    {
        // Counts down only while the level is live. The >= 0 guard stops the count once the value
        // drops below zero, so remainingTime ends just under zero. For example, going from 0.01
        // with a 0.016 s frame leaves about -0.006, where it stays. Time.deltaTime is scaled, so
        // it adds nothing while timeScale is 0.
        if (remainingTime >= 0f && !isLevelFail && !isLevelComplete && !isLevelPause)
            remainingTime -= Time.deltaTime;
    }

    void MakeSingleton()
    {
        // A second manager destroys its own GameObject and returns, leaving the first one as
        // Instance.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
    }

    void LevelEvent(string value)
    {
        // Sends a Unity Analytics custom event whose name joins Application.version, the given tag
        // and the saved level index with underscores. For example, tag LevelComplete on level 12
        // gives the version followed by _LevelComplete_12.
        Analytics.CustomEvent(Application.version + "_" + value + "_" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX"));
    }

    void ShowPanel(GameObject panelToShow)
    {
        // Hides the HUD canvas and all four overlay panels first, then shows the requested one.
        // This leaves the requested panel as the only one of these visible, so callers never have
        // to hide the previous panel themselves.
        uiCanvas.SetActive(false);
        pausePanel.SetActive(false);
        levelCompletePanel.SetActive(false);
        levelFailPanel.SetActive(false);
        loadingPanel.SetActive(false);
        panelToShow.SetActive(true);
    }

    public void EnableScopeImage()
    {
        // Turns the overlay on and hides every object in scopes before choosing the sprite.
        scopeImage.gameObject.SetActive(true);

        foreach (var item in scopes)
        {
            item.SetActive(false);
        }

        // Picks the overlay sprite from the weapon index, which maps to index minus six: weapon 6
        // takes scopeSprites[0] and weapon 10 takes scopeSprites[4]. Any other weapon index
        // matches no case and keeps whatever sprite was set last.
        switch (player.PlayerWeaponsComponent.currentWeapon)
        {
            case 6:
                scopeSprite.sprite = scopeSprites[0];
                break;
            case 7:
                scopeSprite.sprite = scopeSprites[1];
                break;
            case 8:
                scopeSprite.sprite = scopeSprites[2];
                break;
            case 9:
                scopeSprite.sprite = scopeSprites[3];
                break;
            case 10:
                scopeSprite.sprite = scopeSprites[4];
                break;
        }
    }

    public void DiableScopeImage()
    {
        // Reverses EnableScopeImage: it hides the overlay and shows every scopes object again,
        // whether or not each one was active before the overlay came up.
        scopeImage.gameObject.SetActive(false);

        foreach (var item in scopes)
        {
            item.SetActive(true);
        }
    }

    void InitTime()
    {
        // Sets the time limit in seconds by level, rising from 100 at level 1 to 700 at levels 29
        // and 30. An index outside 1 to 30 matches no case, so totalTime stays 0. Update then
        // pushes remainingTime below zero as soon as it sees a positive Time.deltaTime, and the
        // time objective counts as missed.
        switch (PlayerPrefs.GetInt("SELECTEDLEVELINDEX"))
        {
            case 1:
                totalTime = 100f; // 100sec
                break;

            case 2:
                totalTime = 120f; // 120sec = 2min
                break;

            case 3:
                totalTime = 180f; 
                break;

            case 4:
                totalTime = 240f; 
                break;

            case 5:
                totalTime = 300f;
                break;

            case 6:
                totalTime = 360f;
                break;

            case 7:
                totalTime = 420f;
                break;

            case 8:
                totalTime = 480f;
                break;

            case 9:
                totalTime = 480f; 
                break;

            case 10:
                totalTime = 480f;
                break;

            case 11:
                totalTime = 500f;
                break;

            case 12:
                totalTime = 510f;
                break;

            case 13:
                totalTime = 520f;
                break;

            case 14:
                totalTime = 530f;
                break;

            case 15:
                totalTime = 540f;
                break;

            case 16:
                totalTime = 550f;
                break;

            case 17:
                totalTime = 560f;
                break;

            case 18:
                totalTime = 570f;
                break;

            case 19:
                totalTime = 580f;
                break;

            case 20:
                totalTime = 590f;
                break;

            case 21:
                totalTime = 600f;
                break;

            case 22:
                totalTime = 610f;
                break;

            case 23:
                totalTime = 620f;
                break;

            case 24:
                totalTime = 630f;
                break;

            case 25:
                totalTime = 640f;
                break;

            case 26:
                totalTime = 650f;
                break;

            case 27:
                totalTime = 660f;
                break;

            case 28:
                totalTime = 670f;
                break;

            case 29:
                totalTime = 700f;
                break;

            case 30:
                totalTime = 700f; 
                break;
        }

        // The countdown starts at the full limit; level 4, for example, starts at 240 s.
        remainingTime = totalTime;
    }

    void InitLevel()
    {
        // Cached for the switches below. An index outside 1 to 30 matches no group, so no spawn
        // point, spawner, scenery or enemy count is set, and totalEnemies stays 0.
        currentLevel = PlayerPrefs.GetInt("SELECTEDLEVELINDEX");

        // The outer switch splits the levels into five groups that share setup code: 1, 2, 8, 15,
        // 22; 3, 9, 10, 16, 17, 23, 24; 4, 5, 11, 12, 18, 19, 25, 26; 6, 13, 20, 27, 29; and 7,
        // 14, 21, 28, 30. Inside each group, inner switches choose the enemy count, fog and
        // scenery.
        switch (currentLevel)
        {
            case 1:
            case 2:
            case 8:
            case 15:
            case 22:

                // Moves the player to its level's spawn point and activates that level's enemy
                // spawner, both at index level minus one. Level 15, for example, uses element 14
                // of each array.
                player.transform.position = playerSpawnPoints[currentLevel - 1].transform.position;
                enemySpawners[currentLevel - 1].gameObject.SetActive(true);

                // The level completes when enemyKilled reaches this value; level 8, for example,
                // ends on the 12th kill.
                switch (currentLevel)
                {
                    case 1:
                        totalEnemies = 6;
                        break;
                    case 2:
                        totalEnemies = 8;
                        break;
                    case 8:
                        totalEnemies = 12;
                        break;
                    case 15:
                        totalEnemies = 13;
                        break;
                    case 22:
                        totalEnemies = 21;
                        break;
                }

                // Parses the fog color from an HTML color string into newColor. Within this group,
                // level 1 uses one string and the other four levels share another.
                switch (currentLevel)
                {
                    case 1:
                        ColorUtility.TryParseHtmlString("#585858FF", out newColor);
                        break;
                    case 2:
                    case 8:
                    case 15:
                    case 22:
                        ColorUtility.TryParseHtmlString("#1C1A17FF", out newColor);
                        break;                
                }


                // Fog is switched on for every level in this group and given the color parsed
                // above.
                RenderSettings.fog = true;
                RenderSettings.fogColor = newColor;

                // Level 1 uses skybox 1 and environment 1, and the other four levels use index 0
                // for both. The chosen environment is only activated; none is deactivated, so the
                // others keep their scene state.
                switch (currentLevel)
                {
                    case 1:

                        RenderSettings.skybox = skyboxMaterials[1];
                        environments[1].SetActive(true);
                        break;
                    case 2:
                    case 8:
                    case 15:
                    case 22:
                        RenderSettings.skybox = skyboxMaterials[0];
                        environments[0].SetActive(true);
                        break;              
                }

                break;


            // Second group. It uses the same level-minus-one spawn and spawner indexing as the
            // first.
            case 3:
            case 9:
            case 16:
            case 23:
            case 10:
            case 17:
            case 24:

                player.transform.position = playerSpawnPoints[currentLevel - 1].transform.position;
                enemySpawners[currentLevel - 1].gameObject.SetActive(true);

                // Enemy counts in this group: for example, level 16 expects 15 kills, and levels
                // 17 and 23 expect 18.
                switch (currentLevel)
                {
                    case 3:
                    case 24:                   
                        totalEnemies = 8;
                        break;
                    case 9:
                    case 10:                      
                        totalEnemies = 12;
                        break;
                    case 16:
                        totalEnemies = 15;
                        break;
                    case 17:
                    case 23:
                        totalEnemies = 18;
                        break;
                }

                // Levels 3, 10, 17 and 24 parse one color string, and levels 9, 16 and 23 parse
                // another.
                switch (currentLevel)
                {
                    case 3:
                    case 24:
                        ColorUtility.TryParseHtmlString("#FFFFFFFF", out newColor);
                        break;
                    case 9:
                    case 16:
                    case 23:
                        ColorUtility.TryParseHtmlString("#585858FF", out newColor);
                        break;
                    case 10:
                    case 17:
                        ColorUtility.TryParseHtmlString("#FFFFFFFF", out newColor);
                        break;             
                }


                // Fog is on for the whole group, but a density of 0.02 is set only for levels 3,
                // 10, 17 and 24. Levels 9, 16 and 23 keep the density RenderSettings already has.
                switch (currentLevel)
                {
                    case 3:
                    case 10:
                    case 17:
                    case 24:
                        RenderSettings.fog = true;
                        RenderSettings.fogDensity = 0.02f;
                        break;
                    case 9:
                    case 16:
                    case 23:
                        RenderSettings.fog = true;
                        break;
                }

                
                // Applied after both switches, so the color chosen above takes effect whether or
                // not the density was changed.
                RenderSettings.fogColor = newColor;

                // Levels 3, 10, 17 and 24 use skybox 2 with environment 2, and levels 9, 16 and 23
                // use skybox 1 with environment 1.
                switch (currentLevel)
                {
                    case 3:
                    case 10:
                    case 17:
                    case 24:
                        RenderSettings.skybox = skyboxMaterials[2];
                        environments[2].SetActive(true);
                        break;
                    case 9:
                    case 16:
                    case 23:
                        RenderSettings.skybox = skyboxMaterials[1];
                        environments[1].SetActive(true);
                        break;                
                }

                break;


            // Third group, which again places the player and activates the spawner at level minus
            // one.
            case 4:
            case 11:
            case 18:
            case 25:
            case 5:
            case 12:
            case 19:
            case 26:


                player.transform.position = playerSpawnPoints[currentLevel - 1].transform.position;
                enemySpawners[currentLevel - 1].gameObject.SetActive(true);

                // Enemy counts in this group: level 26 expects 25 kills, the most here, and levels
                // 4 and 5 expect 8.
                switch (currentLevel)
                {
                    case 4:
                    case 5:
                        totalEnemies = 8;
                        break;
                    case 11:
                    case 12:
                        totalEnemies = 13;
                        break;
                    case 18:
                        totalEnemies = 14;
                        break;
                    case 25:
                        totalEnemies = 15;
                        break;
                    case 19:
                        totalEnemies = 15;
                        break;
                    case 26:
                        totalEnemies = 25;
                        break;
                }

                // Both branches parse the same color string and switch fog on, so every level in
                // this group gets the same fog. The levels differ only in the scenery chosen next.
                switch (currentLevel)
                {
                    case 4:
                    case 11:
                    case 18:
                    case 25:
                        ColorUtility.TryParseHtmlString("#1F221CFF", out newColor);
                        RenderSettings.fog = true;
                        RenderSettings.fogColor = newColor;
                        break;
                    case 5:
                    case 12:
                    case 19:
                    case 26:
                        ColorUtility.TryParseHtmlString("#1F221CFF", out newColor);
                        RenderSettings.fog = true;
                        RenderSettings.fogColor = newColor;
                        break;                 
                }

                // Levels 4, 11, 18 and 25 use skybox 0 with environment 3, and levels 5, 12, 19
                // and 26 use skybox 2 with environment 4.
                switch (currentLevel)
                {
                    case 4:
                    case 11:
                    case 18:
                    case 25:
                        RenderSettings.skybox = skyboxMaterials[0];
                        environments[3].SetActive(true);
                        break;
                    case 5:
                    case 12:
                    case 19:
                    case 26:
                        RenderSettings.skybox = skyboxMaterials[2];
                        environments[4].SetActive(true);
                        break;                
                }

                break;

            // Fourth group. All five levels share one fog color and use skybox 0 with environment
            // 5, so only the spawn point, spawner and enemy count vary.
            case 6:
            case 13:
            case 20:
            case 27:
            case 29:

                player.transform.position = playerSpawnPoints[currentLevel - 1].transform.position;
                enemySpawners[currentLevel - 1].gameObject.SetActive(true);

                // Enemy counts in this group: level 20 expects 19 kills and level 29 expects 24.
                switch (currentLevel)
                {
                    case 6:                    
                        totalEnemies = 8;
                        break;
                    case 13:                      
                        totalEnemies = 13;
                        break;
                    case 20:
                        totalEnemies = 19;
                        break;
                    case 27:
                        totalEnemies = 18;
                        break;
                    case 29:
                        totalEnemies = 24;
                        break;
                }

                ColorUtility.TryParseHtmlString("#41606CFF", out newColor);
                RenderSettings.fog = true;
                RenderSettings.fogColor = newColor;


                switch (currentLevel)
                {
                    case 6:
                    case 13:
                    case 20:
                    case 27:
                    case 29:
                        RenderSettings.skybox = skyboxMaterials[0];
                        environments[5].SetActive(true);
                        break;
  
                }

                break;


            // Fifth group. It is the only group that turns fog off, it never parses a color, and
            // all its levels use skybox 0 with environment 6.
            case 7:
            case 14:
            case 21:
            case 28:
            case 30:

                player.transform.position = playerSpawnPoints[currentLevel - 1].transform.position;
                enemySpawners[currentLevel - 1].gameObject.SetActive(true);

                // Enemy counts in this group: level 30 expects 27 kills, the highest of any level.
                switch (currentLevel)
                {
                    case 7:
                        totalEnemies = 10;
                        break;                  
                    case 14:
                        totalEnemies = 16;
                        break;                
                    case 21:
                        totalEnemies = 21;
                        break;               
                    case 28:
                        totalEnemies = 24;
                        break;
                    case 30:
                        totalEnemies = 27;
                        break;
                }

                RenderSettings.fog = false;
        
                switch (currentLevel)
                {
                    case 7:                  
                    case 14:                   
                    case 21:                   
                    case 28:
                    case 30:
                        RenderSettings.skybox = skyboxMaterials[0];
                        environments[6].SetActive(true);
                        break;                
                }

                break;
        }
    }

    void InitMissions()
    {
        // Only writes the three objective labels. The first label is the same for every level, and
        // the other two vary per level. The grading in ShowLevelComplete uses its own thresholds,
        // so changing a level's objective means changing both places.
        firstObjectiveText.text = "Mission Complete";
        // An index outside 1 to 30 leaves the second and third labels with whatever text they
        // already had.
        switch (PlayerPrefs.GetInt("SELECTEDLEVELINDEX"))
        {
            case 1:
                secondObjectiveText.text = "Target Time: 4:30";
                thirdObjectiveText.text = "Over 60% HP";
                break;

            case 2:
                secondObjectiveText.text = "Over 60% HP";
                thirdObjectiveText.text = "3 HeadShots";
                break;

            case 3:
                secondObjectiveText.text = "Target Time: 3:30";
                thirdObjectiveText.text = "4 HeadShots";
                break;

            case 4:
                secondObjectiveText.text = "Target Time: 3:00";
                thirdObjectiveText.text = "Over 55% HP";
                break;

            case 5:
                secondObjectiveText.text = "Over 50% HP";
                thirdObjectiveText.text = "4 HeadShots";
                break;

            case 6:
                secondObjectiveText.text = "Over 60% HP";
                thirdObjectiveText.text = "4 HeadShots";
                break;

            case 7:
                secondObjectiveText.text = "Target Time: 2:30";
                thirdObjectiveText.text = "Over 60% HP";
                break;

            case 8:
                secondObjectiveText.text = "Over 60% HP";
                thirdObjectiveText.text = "5 HeadShots";
                break;

            case 9:
                secondObjectiveText.text = "Target Time: 2:30";
                thirdObjectiveText.text = "5 HeadShots";
                break;

            case 10:
                secondObjectiveText.text = "Over 60% HP";
                thirdObjectiveText.text = "5 HeadShots";
                break;

            case 11:
                secondObjectiveText.text = "Target Time->3:30";
                thirdObjectiveText.text = "Over 40% HP";
                break;

            case 12:
                secondObjectiveText.text = "Target Time->2:30";
                thirdObjectiveText.text = "5 HeadShots";
                break;

            case 13:
                secondObjectiveText.text = "Target Time->3:30";
                thirdObjectiveText.text = "Over 40% HP";
                break;

            case 14:
                secondObjectiveText.text = "Target Time->4:00";
                thirdObjectiveText.text = "Over 40% HP";
                break;

            case 15:
                secondObjectiveText.text = "Target Time->3:30";
                thirdObjectiveText.text = "5 HeadShots";
                break;

            case 16:
                secondObjectiveText.text = "Target Time->3:00";
                thirdObjectiveText.text = "Over 40% HP";
                break;

            case 17:
                secondObjectiveText.text = "5 HeadShots";
                thirdObjectiveText.text = "Over 35% HP";
                break;

            case 18:
                secondObjectiveText.text = "Target Time->02:30";
                thirdObjectiveText.text = "5 HeadShots";
                break;

            case 19:
                secondObjectiveText.text = "Target Time->02:00";
                thirdObjectiveText.text = "Over 30% HP";
                break;

            case 20:
                secondObjectiveText.text = "Target Time->2:00";
                thirdObjectiveText.text = "4 HeadShots";
                break;

            case 21:
                secondObjectiveText.text = "Target Time->2:30";
                thirdObjectiveText.text = "5 HeadShots";
                break;

            case 22:
                secondObjectiveText.text = "Target Time->2:00";
                thirdObjectiveText.text = "Over 30% HP";
                break;

            case 23:
                secondObjectiveText.text = "Target Time->2:30";
                thirdObjectiveText.text = "6 HeadShots";
                break;

            case 24:
                secondObjectiveText.text = "Target Time->2:00";
                thirdObjectiveText.text = "Over 30% HP";
                break;

            case 25:
                secondObjectiveText.text = "Target Time->2:00";
                thirdObjectiveText.text = "6 HeadShots";
                break;

            case 26:
                secondObjectiveText.text = "Target Time->2:30";
                thirdObjectiveText.text = "Over 30% HP";
                break;

            case 27:
                secondObjectiveText.text = "Target Time->2:30";
                thirdObjectiveText.text = "7 HeadShots";
                break;

            case 28:
                secondObjectiveText.text = "Target Time->2:30";
                thirdObjectiveText.text = "Over 20% HP";
                break;

            case 29:
                secondObjectiveText.text = "Target Time->3:30";
                thirdObjectiveText.text = "8 HeadShots";
                break;

            case 30:
                secondObjectiveText.text = "Target Time->3:30";
                thirdObjectiveText.text = "Over 20% HP";
                break;
        }
    }

    public void UpdateText()
    {
        // The kill counter reads like 3/8. PlayerPrefs.GetInt returns 0 for a key that was never
        // saved, so a fresh install shows 0 kits and 0 grenades.
        enemyKilledText.text = enemyKilled + "/" + totalEnemies;
        healthKitAmountText.text = PlayerPrefs.GetInt("HEALTHKIT").ToString();
        grenadeAmountText.text = PlayerPrefs.GetInt("GRENADE").ToString();
    }

    public void UpdatePlayerHealth(float hitPoints)
    {
        // Divides by 100, so the bar treats 100 points as full; 45 hit points, for example, gives
        // a fill of 0.45.
        healthFillImage.fillAmount = hitPoints / 100;
    }

    public void ShowHeadShotText()
    {
        // Only shows the label. Nothing in this class hides it again or raises headShots.
        headShotText.SetActive(true);
    }

    public void OnEnemyKilled()
    {
        enemyKilled++;
        // Checked after the increment, so bullet time is flagged while exactly one enemy remains.
        // Example: the 5th kill of 6 sets it.
        if (totalEnemies - enemyKilled == 1)
        {
            activateBulletTime = true;
        }

        // The HUD is refreshed before the completion check, so the counter already shows the final
        // count, such as 6/6, when the coroutine starts. The check uses >=, so with totalEnemies
        // at 0 the first kill completes the level.
        UpdateText();
        if (enemyKilled >= totalEnemies)
            StartCoroutine(ShowLevelComplete());
    }

    IEnumerator ShowLevelComplete()
    {
        // Logs the completion event and sets isLevelComplete before grading. The flag stops Update
        // lowering remainingTime during the two-second wait that follows.
        LevelEvent("LevelComplete");
        isLevelComplete = true;

        // Every level uses the same three-way rule with its own two objectives. Both met gives
        // three stars. One met gives two, or three if three are already saved. None met keeps a
        // saved three or two, otherwise one. A saved rating is therefore never lowered. It is
        // stored under LEVEL-<index>STAR, for example LEVEL-4STAR.
        switch (PlayerPrefs.GetInt("SELECTEDLEVELINDEX"))
        {
            case 1:
                // Level 1 grades on time left and at least 60 hit points. For example, finishing
                // with 20 s left but 45 hit points meets one objective, which gives two stars, or
                // three if LEVEL-1STAR already holds 3.
                if (remainingTime >= 0f && player.hitPoints >= 60f)
                    SetThreeStars();
                else if (remainingTime >= 0f || player.hitPoints >= 60f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();

                }
                else
                {
                    // Neither objective met. A saved 3 or 2 is saved again and shown, and only a
                    // level never graded above one star gets one star. GetInt gives 0 for a level
                    // with no saved rating, which also lands on one star.
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                // Rewards are added to the saved CASH and GOLD totals on every completion, replays
                // included. The labels show the amounts just added.
                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 150);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 5);
                cashRewardText.text = "150";
                goldRewardText.text = "5";
                break;

            case 2:
                // Level 2 grades on at least 3 headshots and at least 60 hit points, both compared
                // with >=.
                if (headShots >= 3 && player.hitPoints >= 60f)
                    SetThreeStars();
                else if (headShots >= 3 || player.hitPoints >= 60f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 170);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 7);
                cashRewardText.text = "170";
                goldRewardText.text = "7";
                break;

            case 3:
                // Level 3 grades on 4 headshots and time left. For example, 4 headshots with the
                // timer already below zero meets only one objective, which gives two stars.
                if (headShots >= 4 && remainingTime >= 0f)
                    SetThreeStars();
                else if (headShots >= 4 || remainingTime >= 0f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 150);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 10);
                cashRewardText.text = "150";
                goldRewardText.text = "10";
                break;

            case 4:
                // Level 4 uses a 55 hit point threshold. hitPoints is a float compared with >=, so
                // finishing on exactly 55.0 passes.
                if (player.hitPoints >= 55f && remainingTime >= 0f)
                    SetThreeStars();
                else if (player.hitPoints >= 55f || remainingTime >= 0f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 170);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 12);
                cashRewardText.text = "170";
                goldRewardText.text = "12";
                break;

            case 5:
                // Level 5 needs both at least 50 hit points and 4 headshots for three stars; this
                // case does not check time at all.
                if (player.hitPoints >= 50f && headShots >= 4)
                    SetThreeStars();
                else if (player.hitPoints >= 50f || headShots >= 4)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 200);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 14);
                cashRewardText.text = "200";
                goldRewardText.text = "14";
                break;

            case 6:
                if (player.hitPoints >= 60f && headShots >= 4)
                    SetThreeStars();
                else if (player.hitPoints >= 60f || headShots >= 4)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 210);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 16);
                cashRewardText.text = "210";
                goldRewardText.text = "16";
                break;

            case 7:
                if (player.hitPoints >= 60f && remainingTime >= 0f)
                    SetThreeStars();
                else if (player.hitPoints >= 60f || remainingTime >= 0f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 220);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 18);
                cashRewardText.text = "220";
                goldRewardText.text = "18";
                break;

            case 8:
                if (player.hitPoints >= 60f && headShots >= 5)
                    SetThreeStars();
                else if (player.hitPoints >= 60f || headShots >= 5)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 230);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 20);
                cashRewardText.text = "230";
                goldRewardText.text = "20";
                break;

            case 9:
                if (remainingTime >= 0f && headShots >= 5)
                    SetThreeStars();
                else if (remainingTime >= 0f || headShots >= 5)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 240);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 21);
                cashRewardText.text = "240";
                goldRewardText.text = "21";
                break;

            case 10:
                if (player.hitPoints >= 60f && headShots >= 5)
                    SetThreeStars();
                else if (player.hitPoints >= 60f || headShots >= 5)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 250);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 22);
                cashRewardText.text = "250";
                goldRewardText.text = "22";
                break;

            case 11:
                // From level 11 the health thresholds drop to 40, and the time objective is still
                // met as long as remainingTime is zero or above.
                if (player.hitPoints >= 40f && remainingTime >= 0f)
                    SetThreeStars();
                else if (player.hitPoints >= 40f || remainingTime >= 0f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 260);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 24);
                cashRewardText.text = "260";
                goldRewardText.text = "24";
                break;

            case 12:
                if (headShots >= 5 && remainingTime >= 0f)
                    SetThreeStars();
                else if (headShots >= 5 || remainingTime >= 0f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 270);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 26);
                cashRewardText.text = "270";
                goldRewardText.text = "26";
                break;

            case 13:
                if (player.hitPoints >= 40f && remainingTime >= 0f)
                    SetThreeStars();
                else if (player.hitPoints >= 40f || remainingTime >= 0f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 280);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 28);
                cashRewardText.text = "280";
                goldRewardText.text = "28";
                break;

            case 14:
                if (player.hitPoints >= 40f && remainingTime >= 0f)
                    SetThreeStars();
                else if (player.hitPoints >= 40f || remainingTime >= 0f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 290);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 30);
                cashRewardText.text = "290";
                goldRewardText.text = "30";
                break;

            case 15:
                if (headShots >= 5 && remainingTime >= 0f)
                    SetThreeStars();
                else if (headShots >= 5 || remainingTime >= 0f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 300);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 32);
                cashRewardText.text = "300";
                goldRewardText.text = "32";
                break;

            case 16:
                if (player.hitPoints >= 40f && remainingTime >= 0f)
                    SetThreeStars();
                else if (player.hitPoints >= 40f || remainingTime >= 0f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 310);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 34);
                cashRewardText.text = "310";
                goldRewardText.text = "34";
                break;

            case 17:
                // Level 17 pairs at least 35 hit points with 5 headshots. For example, 30 hit
                // points and 6 headshots meets only the headshot objective.
                if (player.hitPoints >= 35f && headShots >= 5)
                    SetThreeStars();
                else if (player.hitPoints >= 35f || headShots >= 5)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 320);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 36);
                cashRewardText.text = "320";
                goldRewardText.text = "36";
                break;

            case 18:
                if (remainingTime >= 0f && headShots >= 5)
                    SetThreeStars();
                else if (remainingTime >= 0f || headShots >= 5)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 330);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 38);
                cashRewardText.text = "330";
                goldRewardText.text = "38";
                break;

            case 19:
                // Level 19 uses time left and at least 30 hit points, the same pair as levels 22,
                // 24 and 26.
                if (remainingTime >= 0f && player.hitPoints >= 30f)
                    SetThreeStars();
                else if (remainingTime >= 0f || player.hitPoints >= 30f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 340);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 40);
                cashRewardText.text = "340";
                goldRewardText.text = "40";
                break;

            case 20:
                if (remainingTime >= 0f && headShots >= 4)
                    SetThreeStars();
                else if (remainingTime >= 0f || headShots >= 4)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 350);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 42);
                cashRewardText.text = "350";
                goldRewardText.text = "42";
                break;

            case 21:
                if (remainingTime >= 0f && headShots >= 5)
                    SetThreeStars();
                else if (remainingTime >= 0f || headShots >= 5)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 360);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 44);
                cashRewardText.text = "360";
                goldRewardText.text = "44";
                break;

            case 22:
                if (remainingTime >= 0f && player.hitPoints >= 30f)
                    SetThreeStars();
                else if (remainingTime >= 0f || player.hitPoints >= 30f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 370);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 46);
                cashRewardText.text = "370";
                goldRewardText.text = "46";
                break;

            case 23:
                // Level 23 asks for 6 headshots alongside time left. For example, time left and 5
                // headshots meets only the time objective, which gives two stars unless three were
                // saved.
                if (remainingTime >= 0f && headShots >= 6)
                    SetThreeStars();
                else if (remainingTime >= 0f || headShots >= 6)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 380);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 48);
                cashRewardText.text = "380";
                goldRewardText.text = "48";
                break;

            case 24:
                if (remainingTime >= 0f && player.hitPoints >= 30f)
                    SetThreeStars();
                else if (remainingTime >= 0f || player.hitPoints >= 30f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 390);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 12);
                cashRewardText.text = "390";
                goldRewardText.text = "12";
                break;

            case 25:
                if (remainingTime >= 0f && headShots >= 6)
                    SetThreeStars();
                else if (remainingTime >= 0f || headShots >= 6)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 400);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 52);
                cashRewardText.text = "400";
                goldRewardText.text = "52";
                break;


            case 26:
                if (remainingTime >= 0f && player.hitPoints >= 30f)
                    SetThreeStars();
                else if (remainingTime >= 0f || player.hitPoints >= 30f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 410);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 54);
                cashRewardText.text = "410";
                goldRewardText.text = "54";
                break;


            case 27:
                // Level 27 raises the headshot requirement to 7.
                if (remainingTime >= 0f && headShots >= 7)
                    SetThreeStars();
                else if (remainingTime >= 0f || headShots >= 7)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 420);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 56);
                cashRewardText.text = "420";
                goldRewardText.text = "56";
                break;

            case 28:
                // Levels 28 and 30 lower the health threshold to 20 hit points, paired with time
                // left.
                if (remainingTime >= 0f && player.hitPoints >= 20f)
                    SetThreeStars();
                else if (remainingTime >= 0f || player.hitPoints >= 20f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 430);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 58);
                cashRewardText.text = "430";
                goldRewardText.text = "58";
                break;

            case 29:
                // Level 29 needs 8 headshots, the highest headshot threshold of any level.
                if (remainingTime >= 0f && headShots >= 8)
                    SetThreeStars();
                else if (remainingTime >= 0f || headShots >= 8)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 450);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 60);
                cashRewardText.text = "450";
                goldRewardText.text = "60";
                break;

            case 30:
                // The last level pays the largest reward in this switch: 500 cash and 70 gold.
                if (remainingTime >= 0f && player.hitPoints >= 20f)
                    SetThreeStars();
                else if (remainingTime >= 0f || player.hitPoints >= 20f)
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else
                        SetTwoStars();
                }
                else
                {
                    if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(3))
                        SetThreeStars();
                    else if (PlayerPrefs.GetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR").Equals(2))
                        SetTwoStars();
                    else
                        SetOneStar();
                }

                PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 500);
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 70);
                cashRewardText.text = "500";
                goldRewardText.text = "70";
                break;
        }

        // Marks the next level as unlocked by saving 1 under LEVEL-<index+1>; finishing level 9,
        // for example, writes LEVEL-10. This runs on every completion before the wait, and
        // finishing level 30 writes LEVEL-31.
        PlayerPrefs.SetInt("LEVEL-" + (PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + 1), 1);
        // WaitForSeconds runs on scaled time, so the two-second delay must finish before timeScale
        // is set to 0 at the end; at timeScale 0 it would never finish. The scene keeps running
        // during this delay, and the result panel appears only after it.
        yield return new WaitForSeconds(2f);
        ShowPanel(levelCompletePanel);
        print("游戏胜利");
        // The same AndroidTool.single.Ad3Func call that _PauseButton makes; the other buttons call
        // Ad2Func instead.
        AndroidTool.single.Ad3Func();

        // Moves the saved ASSUALTPROMOTION value from 2 to 3 only when the level just completed is
        // level 2. Any other saved value or level leaves it unchanged.
        if (PlayerPrefs.GetInt("ASSUALTPROMOTION").Equals(2))
        {
            if (PlayerPrefs.GetInt("SELECTEDLEVELINDEX").Equals(2))
            {
                PlayerPrefs.SetInt("ASSUALTPROMOTION", 3);             
            }
        }
        // Moves SNIPERPROMOTION from 2 to 3 in the same way, but only when the level just
        // completed is level 5.
        if (PlayerPrefs.GetInt("SNIPERPROMOTION").Equals(2))
        {
            if (PlayerPrefs.GetInt("SELECTEDLEVELINDEX").Equals(5))
            {
                PlayerPrefs.SetInt("SNIPERPROMOTION", 3);
            }
        }


        // Freezes the game last, after the panel is shown and all values are saved. The Next, Quit
        // and Restart buttons set timeScale back to 1 before loading a scene.
        Time.timeScale = 0f;
    }

    void SetOneStar()
    {
        // Each star helper saves its count under this level's STAR key and turns on that many
        // icons from the left. Any icon it does not touch keeps its current state.
        PlayerPrefs.SetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR", 1);
        star_1.SetActive(true);
    }

    void SetTwoStars()
    {
        PlayerPrefs.SetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR", 2);
        star_1.SetActive(true);
        star_2.SetActive(true);
    }

     void SetThreeStars()
    {
        PlayerPrefs.SetInt("LEVEL-" + PlayerPrefs.GetInt("SELECTEDLEVELINDEX") + "STAR", 3);
        star_1.SetActive(true);
        star_2.SetActive(true);
        star_3.SetActive(true);
    }

    public IEnumerator ShowLevelFail()
    {
        // A public coroutine, so callers must start it with StartCoroutine. The flag is set before
        // the wait so the countdown stops at once. The 0.5 s wait runs on scaled time, and the
        // fail panel and the freeze follow it.
        isLevelFail = true;
        yield return new WaitForSeconds(0.5f);

        ShowPanel(levelFailPanel);
        Time.timeScale = 0f;
    }

    IEnumerator ShowLoading(string sceneName)
    {
        // Starts loading the scene in the background, then switches the visible panel to
        // loadingPanel.
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName);
        ShowPanel(loadingPanel);

        // Yields one frame at a time until the load reports done. A null yield is frame-based, so
        // it keeps advancing regardless of Time.timeScale.
        while (!operation.isDone)
        {
            float progress = Mathf.Clamp01(operation.progress / .9f);
            yield return null;
        }
    }

    public void _PauseButton()
    {
        AndroidTool.single.Ad3Func();

        // isLevelPause stops the countdown, and timeScale 0 stops scaled time. _ResumeButton
        // undoes both.
        isLevelPause = true;
        ShowPanel(pausePanel);
        Time.timeScale = 0f;
    }

    public void _ResumeButton()
    {
        AndroidTool.single.Ad2Func();

        // Restores normal speed before the button sound plays and before the countdown resumes.
        Time.timeScale = 1f;

        MusicController.Instance.PlayButtonSound();
        isLevelPause = false;
        ShowPanel(gamePlayPanel);
        // ShowPanel hides uiCanvas, so the canvas has to be turned back on after
        // ShowPanel(gamePlayPanel). Reversing these two lines would leave the HUD canvas hidden.
        uiCanvas.SetActive(true);
    }

    public void _RestartButton()
    {
        AndroidTool.single.Ad2Func();

        // Time.timeScale is global and carries into the next scene, so it is reset to 1 here.
        // Without that, the reloaded level would start frozen after a fail or completion.
        Time.timeScale = 1f;
        StartCoroutine(ShowLoading(SceneManager.GetActiveScene().name));
    }

    public void _QuitButton()
    {
        AndroidTool.single.Ad2Func();

        Time.timeScale = 1f;

        MusicController.Instance.PlayButtonSound();
        // Loads the scene named MainMenu. Scene loading by name only works if a scene with that
        // name is in the build settings.
        StartCoroutine(ShowLoading("MainMenu"));
    }

    public void _NextButton()
    {
        AndroidTool.single.Ad2Func();

        Time.timeScale = 1f;

        MusicController.Instance.PlayButtonSound();
        // Saves NEXTBUTTONPRESSED as 1 before loading MainMenu. Apart from this flag, the method
        // does the same as _QuitButton.
        PlayerPrefs.SetInt("NEXTBUTTONPRESSED", 1);
        StartCoroutine(ShowLoading("MainMenu"));
    }

    public void _HealthKitButton()
    {
        AndroidTool.single.Ad2Func();

        MusicController.Instance.PlayButtonSound();

        // A kit is spent only when the saved count is above 0. The method then lowers HEALTHKIT by
        // one, sets hit points to maximumHitPoints, and refreshes the bar and the kit label. With
        // no kits left, only the call and the button sound happen.
        if (PlayerPrefs.GetInt("HEALTHKIT") > 0)
        {
            PlayerPrefs.SetInt("HEALTHKIT", PlayerPrefs.GetInt("HEALTHKIT") - 1);
            player.hitPoints = player.maximumHitPoints;
            UpdatePlayerHealth(player.hitPoints);
            UpdateText();
        }
    }

    public void _CloseButton()
    {
        AndroidTool.single.Ad2Func();

        MusicController.Instance.PlayButtonSound();

        // Hides both promotion panels together, whichever one is open.
        assualtPromotionPanel.SetActive(false);
        sniperPromotionPanel.SetActive(false);
    }

    public void PurchaseUnlockMK16()
    {
        AndroidTool.single.Ad2Func();

        MusicController.Instance.PlayButtonSound();
    }

    public void PurchaseUnlockDragonOv()
    {
        AndroidTool.single.Ad2Func();

        MusicController.Instance.PlayButtonSound();
    }
}
