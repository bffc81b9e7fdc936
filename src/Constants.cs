using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Constants
{
    public enum GAME_MODE
    {
        ESCAPE,
        SURVIVAL,
        RIOT,
        CHALLENGE
    }

    public enum Android_Scene
    {
        MENU,
        LOADING,
        GAMEPLAY,
        LEVELFAILCOMPLETE
    }

    public class DiscountedWeaponInfo
    {
        public int id;
        public int discountedbuyingAmount;
    }

    #region Tags
    /// <summary>The player's tag.</summary>
    public const string TANK3D_TAG_PLAYER = "PlayerTank";
    /// <summary>The enemies' tag.</summary>
    public const string TANK3D_TAG_ENEMY = "EnemyTank";
    /// <summary>The player's root object, moved to the level's start (StickManSpawnManager): Unity's "Player" tag.</summary>
    public const string TAG_PLAYER_POSITION = "Player";
    public const string TANK3D_TAG_ESCAPE_CHECKPOINT = "EscapeCheckPoint";
    public const string EscapeCentralPoint = "EscapeCentralPoint";
    public const string TANK3D_TAG_FAMILY = "Family";
    public const string TANK3D_TAG_File = "File";
    /// <summary>The hammer and rod held in hand (WallBreak); the hammer lying to be picked up is TANK3D_TAG_HAMMER_Prop.</summary>
    public const string TANK3D_TAG_HAMMER = "Hammer";
    public const string TANK3D_TAG_ROD = "Rod";
    public const string TANK3D_TAG_HAMMER_Prop = "HammerProp";
    public const string TANK3D_TAG_Bat_Prop = "BatProp";
    public const string TANK3D_Fire_Extingusher = "FireExtinguisher";
    public const string TANK3D_Water_Hose = "WaterHose";
    public const string TANK3D_CandyStick = "CandyStick";
    public const string TANK3D_magicMove = "MagicMove";
    public const string LadderTag = "Ladder";
    public const string PipeTag = "Pipe";
    /// <summary>The player's hand collider that reaches a ladder's or wall's top (DetectClimbPlayer).</summary>
    public const string playerHand = "PlayerHand";
    #endregion

    #region Level numbers
    /// <summary>Last forced tutorial level: MainMenuManager.OnPlayNew plays level endTutorial + 1 while endTutorial &lt; 5.</summary>
    public const int endTutorialLevel = 5;
    /// <summary>tutorialScripts.OnEnable runs the climb tutorial between levels 1 and 3, with the lion in level2LionCome.</summary>
    public const int climbTreeLevel = 2;
    /// <summary>tutorialScripts marks the cart tutorial done here, between levels 3 and 5; BeginScreen ties that tutorial to level 4.</summary>
    public const int pipeTutorialLevel = 4;
    /// <summary>The ladder half of the same tutorial: tutorialScripts.wait4door ends it with setcarttutorial, the level-4 flag.</summary>
    public const int ladderTutorialLevel = 4;
    /// <summary>tutorialScripts starts the gun tutorial on level 5 (is_tutorialStarted), which gunpickup asks for on this level.</summary>
    public const int gunTutorial = 5;
    /// <summary>Controller3DExample hides the gun up to level 4 and shows it from here; last of the tutorials in BeginScreen and LevelWinFail_old (&lt; 6).</summary>
    public const int superMoveTutorial = 5;
    /// <summary>Spear levels start above 10 (ButtonController); the hunt tutorial hands out the first spears (tutorialScripts.StartHunt).</summary>
    public const int HuntLevel = 11;
    /// <summary>After the hunt in tutorialScripts, above 10 (ButtonController keeps the spear button off here), with super-move enemies (HealthController).</summary>
    public const int fightLevel = 12;
    /// <summary>From here punches use the bat (AttackAnimationEventReciever), so after the fight tutorial's punch; 14 is where ButtonController adds the firing button, which hides the bat (Controller3DExample).</summary>
    public const int batLevel = 14;
    public const int KeyTutorialLevel = 7;
    public const int TorchLevel = 8;
    public const int cannibalsIntro = 9;
    /// <summary>The same caveman-dance intro in HudScript_old that BeginScreen shows on cannibalsIntro.</summary>
    public const int zombieRotate = cannibalsIntro;
    public const int AxeTutorial = 10;
    public const int dizzyLevel = 13;
    /// <summary>The dizzy level as FriutPickUp reads it; StickManEscape reads dizzyLevel.</summary>
    public const int playerDizzyLevel = dizzyLevel;
    #endregion

    #region Airstrike
    /// <summary>AirStrikeScript's bomb counts step up at airstrike levels 2 and 3 (levels start at PreferenceManager.BASE_AirStrikeLevel = 1).</summary>
    public const int LV_AIRSTRIKE_2 = 2;
    public const int LV_AIRSTRIKE_3 = 3;
    /// <summary>30 + 5 per airstrike level, as AirStrikeScript sets it; this is its value at level 1.</summary>
    public static int AIRSTRIKE_DAMAGE = 35;
    #endregion

    #region Game state
    /// <summary>Levels start at 1.</summary>
    public static int Selected_Level = 1;
    public static int Special_Selected_Level;
    public static bool IsSpecialHunt;
    public static GAME_MODE SelectedGameMode = GAME_MODE.ESCAPE;
    public static Android_Scene Current_Scene = Android_Scene.MENU;
    /// <summary>Episodes count from 1 (Sniper3DLevelManager uses episode - 1 as its index).</summary>
    public static int CURRENT_EPISODE = 1;
    public static int level;
    /// <summary>Name of a Sniper3DLevelWindow.LevelType; campaign levels are "Lvl".</summary>
    public static string LevelType = "Lvl";
    public static bool is_Dev_mode;
    /// <summary>MainMenu shows the launch ad the first time it starts, then clears this.</summary>
    public static bool isFirstGameLaunch = true;
    public static bool isFromGame, isComingFromGameplay, isComingFromTutorial, StoreFromMenu, OnNextPressed;
    public static bool MenuFromPause, IsGamePause, LevelFail, isGameOver, isLevelComplete, isContinuePressed;
    public static bool BeginPressed, startMission, Cinematics, ShouldShowLevelUp, shoulShowSuggestionScreen;
    public static bool shouldShowPromoWeapon, hasPlayedWithPromo, retryWithPromoTank, isInappPurchased, CashSelected;
    public static bool CurrentLevelRequiresSniper, shouldRotateCamera, isDeadByBite, gotGift;
    public static DiscountedWeaponInfo discountedWeaponInfo;
    /// <summary>Store prices by product id, filled from the billing inventory (InAppHandler).</summary>
    public static Dictionary<string, string> InApp_PriceList = new Dictionary<string, string>();
    #endregion

    #region Mission data
    public static string MissionTitle = string.Empty, Objective = string.Empty, Target = string.Empty, Intel = string.Empty;
    public static string WinMessage = string.Empty, FailMessage = string.Empty, Level_Message = string.Empty, Password = string.Empty;
    public static int CashReward, Level_XP, timeToCompleteLevel, finalroom, totalEnemies;
    public static float SelectedCamAngle;
    public static bool GuardKeyLevel, is_in_snow;
    /// <summary>StickManSpawnManager sets 3 at each level start.</summary>
    public static int FileCutRemains = 3;
    #endregion

    #region Scores
    public static int cashcollected, enemieskilledinSession, lastSurvKilled, critical_shot_count, Bullet_Fired;
    public static int HeadShots, WingShots, Total_Dragons, KIll_count_dragons;
    /// <summary>The star a finished level records (HudScript.lvlComplete); stars are numbered 1 to 3 (LevelWinFail_old).</summary>
    public static int StarsEarned = 1;
    public static bool IsFirstBulletFired;
    #endregion

    #region Player state
    /// <summary>Seconds between shots (FireController); HudScript takes 0.1 off per 10 cash while above 0.2.</summary>
    public static float gunFireRate = 0.5f;
    /// <summary>DetectClimbPlayer ends a ladder climb only while this is set; startLadderClimbing is its only writer and clears it.</summary>
    public static bool canMoveUp = true;
    /// <summary>StickManSpawnManager sets it at each level start.</summary>
    public static bool AttackEnabled = true;
    /// <summary>Set at each level start (StickManSpawnManager) and hint, so PointTowardsTree takes a new starting distance.</summary>
    public static bool ColorChangedVariable = true;
    public static bool isHangingWithObject, isladder, isPipeClimb, isWallClimbing, isClimbingDown, is_onladderTop, is_onladderBase;
    public static bool inTruck, isPlayerDizzy, isTourchUsing, isUsingOtherComponent, is_in_collider, is_inCart, StandingOnTiles;
    public static bool startWalking, is_attacking, isAttackStart, isInfiringState, is_playerFiring, playerHasGun, gunEquiped, isGunStraight;
    public static bool PullButtonPressed, PushButtonPressed, KeyEquipped, isKeyEquipped, CardEquiped, InDoorCollider, firsttimedoorunlocked;
    public static bool enemySound, isFire, showTruck;
    /// <summary>0 standing, 1 sneaking (SneakMode).</summary>
    public static int sneakMode;
    public static int randum_number_sword;
    #endregion

    #region Tutorial progress
    public static int tutorialIncremental, AxeTutorialInc, ladderPipeIncremental, fireExtinguisherTutorial, tutorial_state;
    public static int pickGun, superMoveEnemyCount, gunFireTutorial, gunFireRotateTutorial;
    public static bool is_tutorialStarted, isBlackScreenTutorial1, keyTutorialLock;
    #endregion

    #region Analytics
    public static string EventFlowString = string.Empty, EventFlowString2 = string.Empty, IAPEventFlowString = string.Empty;
    public static string EventTutorialString = string.Empty, EventTutorialFinish = string.Empty;

    public static void LogGAEvent(string eventName)
    {
        GAManager.Instance.LogDesignEvent(eventName);
    }

    public static void ReportEventFlowString()
    {
        LogGAEvent(EventFlowString);
    }

    /// <summary>Appends append to flow, and reports it, only if flow already contains mustContain.</summary>
    public static void AppendIfContainsAndLog(ref string flow, string append, string mustContain)
    {
        if (flow.Contains(mustContain))
        {
            flow += append;
            LogGAEvent(flow);
        }
    }
    #endregion

    #region Currency
    public static int getPlayerCash()
    {
        return PreferenceManager.getPlayerCash();
    }

    public static void setPlayerCash(int cash)
    {
        PreferenceManager.setPlayerCash(cash);
    }

    public static int getPlayerCoins()
    {
        return PreferenceManager.getPlayerCoins();
    }

    public static void setPlayerCoins(int coins)
    {
        PreferenceManager.setPlayerCoins(coins);
    }

    public static void incrementPlayerCoins(int coins)
    {
        PreferenceManager.incrementPlayerCoins(coins);
    }

    public static int getPlayerXp()
    {
        return PreferenceManager.getXP();
    }

    /// <summary>Cash picked up in this level.</summary>
    public static int getLevelCash()
    {
        return cashcollected;
    }

    /// <summary>Enemies killed in this level.</summary>
    public static int getLevelKP()
    {
        return enemieskilledinSession;
    }

    /// <summary>Gun index as the store counts it (from 0); kept as the purchase the store records for gun index + 1 (ServerPreference).</summary>
    public static bool getIsGunUnLocked(int index)
    {
        return ServerPreference.GetIsWeaponPurchased(index + 1);
    }

    public static void setIsGunUnLocked(int index, bool flag)
    {
        ServerPreference.SetIsWeaponPurchased(index + 1, flag);
    }
    #endregion

    #region Text
    /// <summary>Wraps text at spaces so that no line is longer than size characters (a longer word keeps a line of its own).</summary>
    public static string ResolveTextSize(string text, int size)
    {
        string result = string.Empty;
        int lineLength = 0;
        foreach (string word in text.Split(' '))
        {
            if (lineLength > 0 && lineLength + 1 + word.Length > size)
            {
                result += "\n";
                lineLength = 0;
            }
            else if (result.Length > 0)
            {
                result += " ";
                lineLength++;
            }
            result += word;
            lineLength += word.Length;
        }
        return result;
    }

    /// <summary>Counts txt from one value to another over time seconds.</summary>
    public static void AnimateText(MonoBehaviour mono, Text txt, int from, int to, float time = 0.5f)
    {
        mono.StartCoroutine(animateTextCoroutine(txt, from, to, time));
    }

    static IEnumerator animateTextCoroutine(Text txt, float from, float to, float time)
    {
        float speed = (to - from) / time;
        while (speed > 0 ? from < to : from > to)
        {
            from += speed * Time.deltaTime;
            yield return null;
            txt.text = ((int)from).ToString();
        }
        txt.text = ((int)to).ToString();
    }
    #endregion

    /// <summary>Clears what one level leaves behind, before the menu, a retry or the next level.</summary>
    public static void reset()
    {
        cashcollected = critical_shot_count = lastSurvKilled = Bullet_Fired = randum_number_sword = sneakMode = 0;
        tutorialIncremental = AxeTutorialInc = ladderPipeIncremental = fireExtinguisherTutorial = tutorial_state = 0;
        pickGun = superMoveEnemyCount = gunFireTutorial = gunFireRotateTutorial = 0;
        gunFireRate = 0.5f;
        canMoveUp = true;
        isHangingWithObject = isladder = isPipeClimb = isWallClimbing = isClimbingDown = is_onladderTop = is_onladderBase = false;
        inTruck = isPlayerDizzy = isTourchUsing = isUsingOtherComponent = is_in_collider = is_inCart = StandingOnTiles = false;
        startWalking = is_attacking = isAttackStart = isInfiringState = is_playerFiring = playerHasGun = gunEquiped = isGunStraight = false;
        PullButtonPressed = PushButtonPressed = isKeyEquipped = keyTutorialLock = enemySound = isFire = showTruck = false;
        is_tutorialStarted = isBlackScreenTutorial1 = IsFirstBulletFired = BeginPressed = startMission = Cinematics = isDeadByBite = gotGift = false;
    }
}
