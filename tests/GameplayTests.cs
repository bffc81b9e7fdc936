// The gameplay scene's jobs (IslandSurvivalEscape), run as the host runs them: the level comes from the menu's
// choice (Constants.Selected_Level), the player's moves are clicks, trigger messages and animation events.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Exercises the gameplay scene level by level. Each test reaches its level through GameTest.Play,
/// which saves the progress, spends a unit of energy and passes the begin screen unless asked not
/// to. The test then drives the player with Host clicks, trigger and collision messages, animation
/// events and touch, key or axis commands. State is read back from Constants statics, component
/// fields, Animator parameters and PlayerPrefs. Each test ends by asserting that EngineLoop
/// recorded no exceptions.
/// </summary>
public class GameplayTests : GameTest
{
    // Runs frames until the condition holds, for at most the given seconds.
    bool WaitFor(System.Func<bool> condition, float seconds)
    {
        // Polls in 0.1-second steps, so a 20-second limit means at most 200 waits.
        for (float t = 0; t < seconds && !condition(); t += 0.1f) Host.Wait(0.1f);
        // The condition is checked once more after the loop, so one that turns true on the last
        // step still counts. A false result lets callers assert that something did not happen in
        // time.
        return condition();
    }

    [Fact]
    public void EveryLevelLoadsItsDefinitionAndSpawnsItsEnemies()
    {
        for (int level = 1; level <= 25; level++)
        {
            // Refilled on every pass because each Play spends a unit; ten levels in, the 25 plays
            // would otherwise run dry.
            PlayerPrefs.SetInt("EnergyManager.Energy", 10);
            // The begin screen is left up, so the spawned enemies are counted before anything
            // moves.
            Play(level, begin: false);
            GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
            Assert.True(enemies.Length > 0, "level " + level);
            // The spawned count must match the total that the level's definition put in Constants.
            Assert.Equal(Constants.totalEnemies, enemies.Length);
            Assert.Equal(Constants.timeToCompleteLevel, Get<HudScript_old>("Hud").timeToComplete);
            if (level == 17) Assert.Equal("4521", Constants.Password);
            if (level == 24) Assert.False(Get<follow_player>("Kid(Clone)").enabled || Get<Civilian>("Wife(Clone)").enabled);
        }
        // The loop ends on level 25, so the checkpoint and the gunner's two patrol points checked
        // here are that level's.
        Assert.Equal(new Vector3(0, 0, 40), Find("EscapeCheckPoint").transform.position);
        Assert.Equal(new[] { new Vector3(5, 0, 14), new Vector3(-5, 0, 14) },
            System.Array.ConvertAll(Get<EnemyPetrol>("Gunner(Clone)").points, p => p.position));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void BeginScreenTypesTheObjectiveAndContinueStartsEnemiesTimerAndHealthDrain()
    {
        Play(3, begin: false);
        // The wait gives the begin screen time to type the objective out in full.
        Host.Wait(7.5f);
        Assert.Equal("The factory is on fire. Put\nthe fire out and escape.", Get<Text>("Objective").text);
        // Enemies stay disabled until continue is pressed.
        Assert.False(Get<AIController>("Guard(Clone)").enabled);

        Host.Click("beginScreen", "onMissionContinuePressed");
        Host.Wait(5.1f);
        Assert.True(Get<AIController>("Guard(Clone)").enabled);
        Assert.True(Find("hudItems").activeSelf);
        Assert.Equal(new Vector3(0, -720, 0), Find("beginScreen").transform.localPosition);
        // The countdown and the health drain have been running for the 5.1 seconds since continue.
        Assert.Equal("02:55", Get<Text>("timerText").text);
        Assert.Equal(99, Get<HealthController>("player_character").health);
        // The bar's fill is health over 100, here 99 gives 0.99.
        Assert.Equal(0.99f, Get<Image>("HealthBar").fillAmount, 3);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TheCannibalsIntroFliesTheCameraThereAndBackBeforeTheMissionStarts()
    {
        Play(Constants.cannibalsIntro);
        // Eight seconds into the intro the camera rig has stopped following and has flown out past
        // z 20, while the guards still wait.
        Host.Wait(8);
        Transform rig = Find("CameraRig").transform;
        Assert.False(Get<Follow>("CameraRig").enabled);
        Assert.True(rig.position.z > 20);
        Assert.False(Get<AIController>("Guard(Clone)").enabled);
        // Follow comes back on within 20 seconds, once the flight returns.
        Assert.True(WaitFor(() => Get<Follow>("CameraRig").enabled, 20));
        Assert.InRange(rig.eulerAngles.y, 229, 231);
        // The guards and the continue flag start only after the intro ends.
        Assert.True(Get<AIController>("Guard(Clone)").enabled && Constants.isContinuePressed);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void JoysticksTurnThePlayerAndSetHisWalkWhileTheKeysAndShipJoysticksDriveTheShip()
    {
        Play(6);
        Animator player = Get<Animator>("player_character");
        // The drag from 100,100 to 130,140 is an offset of (30, 40), 50 pixels long.
        Host.Run("touch MoveJoystick down 100,100");
        Host.Run("touch MoveJoystick drag 130,140");
        Host.Wait(0.2f);
        Assert.Equal(5.9f, player.GetFloat("Translate"), 3);
        Assert.Equal(1, player.GetInteger("State"));
        // The yaw follows the drag direction: atan2(30, 40) is 36.87 degrees.
        Assert.Equal(36.87f, Find("player_character").transform.eulerAngles.y, 1);
        Host.Run("touch MoveJoystick up");
        // A touch on the Dpad instead turns the player to face 270 degrees.
        Host.Run("touch Dpad down 140,200");
        Host.Wait(0.2f);
        Assert.Equal(270, Find("player_character").transform.eulerAngles.y, 1);
        Host.Run("touch Dpad up");
        Host.Wait(0.2f);
        // On release the walk state and Translate both fall back to 0.
        Assert.Equal(0, player.GetInteger("State"));
        Assert.Equal(0, player.GetFloat("Translate"));

        Transform turret = Find("Ship/Turret").transform;
        Host.Run("key A down");
        Host.Wait(1);
        Host.Run("key A up");
        // One second of A leaves the turret 15 degrees left of forward, which reads as 345.
        Assert.Equal(345, turret.eulerAngles.y, 1);
        Host.Run("touch TurretJoystick down 0,0");
        Host.Run("touch TurretJoystick drag 80,0");
        Host.Wait(1);
        // A right drag on the turret joystick brings it back to forward; DeltaAngle maps 360 to 0
        // so the comparison holds.
        Assert.Equal(0, Mathf.DeltaAngle(0, turret.eulerAngles.y), 1);
        Host.Run("touch TurretJoystick up");
        // A raw touch on no joystick, added straight to Input.Touches, so a free swipe steers the
        // turret.
        Input.Touches.Add(new Touch { fingerId = 3, phase = TouchPhase.Began, position = new Vector2(100, 100) });
        Host.Wait(0.1f);
        // Replacing the same entry moves the same finger 320 pixels to the right in a later frame.
        Input.Touches[0] = new Touch { fingerId = 3, phase = TouchPhase.Moved, position = new Vector2(420, 100) };
        Host.Wait(0.05f);
        Assert.Equal(0.5f, Mathf.DeltaAngle(0, turret.eulerAngles.y), 2);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void PunchKickAndTheSuperMovesHurtEnemiesAndKillsAreCounted()
    {
        Play(14);
        GameObject[] guards = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        HealthController Health(int i) => guards[i].GetComponent<HealthController>();
        Animator player = Get<Animator>("player_character");
        Host.Click("Hud/hudItems/PunchButton", "punch");
        Assert.True(player.GetBool("Attacking"));
        // The same guard enters twice during one punch.
        Host.Send("PlayerBat", "OnTriggerEnter", "Guard(Clone)");
        Host.Send("PlayerBat", "OnTriggerEnter", "Guard(Clone)");
        // The two entries leave 90.
        Assert.Equal(90, Health(0).health);
        // The animation event ends the punch and clears Attacking.
        Host.Send("player_character", "EndPunching");
        Assert.False(player.GetBool("Attacking"));
        Host.Click("Hud/hudItems/KickButton", "kick");
        Host.Send("Leg", "OnTriggerEnter", "Guard(Clone)");
        Host.Send("player_character", "endKickingE");
        // One kick takes another 10, for a total of 80.
        Assert.Equal(80, Health(0).health);

        Assert.False(Constants.AttackEnabled);
        // Attacks are off at the start; this animation message switches the attack state before
        // the stab.
        Host.Send("player_character", "changeAttackState");
        Host.Click("player_character", "OnStabAtackStart");
        Assert.Equal(5, player.GetInteger("AttackType"));
        Host.Send("player_character", "OnAtackEnd");
        Assert.False(player.GetBool("Attacking"));
        Host.Click("player_character", "OnStrangleAtackStart");            // nobody in reach: no strangle
        Assert.False(player.GetBool("Attacking"));
        // The guard enters KillRange, which puts him in reach for the strangle.
        Host.Send("KillRange", "OnTriggerEnter", "Guard(Clone)");
        Host.Click("player_character", "OnStrangleAtackStart");
        Assert.Equal(6, player.GetInteger("AttackType"));
        // Guards are read in FindGameObjectsWithTag order: the strangle kills the first and counts
        // one kill.
        Assert.True(Health(0).enemyDie);
        Assert.Equal(1, Constants.enemieskilledinSession);

        Host.Click("player_character", "startMagic");
        Host.Send("player_character", "endMagic");
        // The magic move kills the second guard but leaves the third at 100, raising the kill
        // count to 2.
        Assert.True(Health(1).enemyDie);
        Assert.Equal(100, Health(2).health);
        Assert.Equal(2, Constants.enemieskilledinSession);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void FiringShootsBulletsThatHurtEnemiesAndAGunnerShootsBack()
    {
        Play(6);
        Host.Run("touch FiringJoystick down 500,100");
        // The firing joystick is dragged 50 pixels to the right; after 0.6 seconds the gun is out.
        Host.Run("touch FiringJoystick drag 550,100");
        Host.Wait(0.6f);
        Assert.True(Find("player_character/gun").activeSelf);
        Host.Run("touch FiringJoystick up");
        Host.Wait(0.3f);
        Transform bullet = Find("Bullet(Clone)").transform;
        // The bullet flies on after release and passes x 5 within 0.3 seconds.
        Assert.True(bullet.position.x > 5);
        Host.Send("Bullet(Clone)", "OnCollisionEnter", "Gunner(Clone)");
        // One bullet leaves the gunner at 75, alerts him and spawns blood.
        Assert.Equal(75, Get<HealthController>("Gunner(Clone)").health);
        Assert.True(Get<AIController>("Gunner(Clone)").isAlert);
        Assert.NotNull(GameObject.Find("BloodSplat(Clone)"));
        Host.Wait(1.1f);
        // A destroyed Unity object compares false, so this shows the bullet was removed within 1.1
        // seconds, as was the splat.
        Assert.False(bullet);
        Assert.Null(GameObject.Find("BloodSplat(Clone)"));

        // The alerted gunner needs up to 15 seconds to come in range and start his gun attack.
        Assert.True(WaitFor(() => Get<Animator>("Gunner(Clone)").GetBool("TriggerAttack2"), 15));
        Host.Wait(2);                                   // he stops at his gun's range, the gun shown in his hand
        Assert.True(Find("Gunner(Clone)/EnemyGun").activeInHierarchy);
        float health = Get<HealthController>("player_character").health;
        Host.Send("Gunner(Clone)", "animFireEvent");
        // Each fire event of his animation costs the player 10 health.
        Assert.Equal(health - 10, Get<HealthController>("player_character").health);

        // Walking into the flamethrower pickup removes it and arms the flame.
        Host.Send("player_character", "OnTriggerEnter", "FlameThrower");
        Host.Wait(0.5f);
        Assert.Null(GameObject.Find("FlameThrower"));
        Host.Run("touch FiringJoystick down 500,100");
        // This time the drag goes upward, and it lights the flame instead of firing bullets.
        Host.Run("touch FiringJoystick drag 500,150");
        Host.Wait(0.1f);
        Assert.True(Find("Flame").activeSelf);
        Host.Send("Flame", "OnTriggerEnter", "Gunner(Clone)");
        Assert.True(Get<HealthController>("Gunner(Clone)").enemyDie);
        Host.Send("Flame", "OnTriggerEnter", "Guard(Clone)");      // fire's 100 takes his 100 to exactly 0: his colliders go
        Assert.Equal(0, Get<HealthController>("Guard(Clone)").health);
        Assert.False(Get<CapsuleCollider>("Guard(Clone)").enabled);
        Host.Run("touch FiringJoystick up");
        Host.Wait(0.1f);
        // Releasing the joystick puts the flame out.
        Assert.False(Find("Flame").activeSelf);
        Host.Wait(2);                                   // his gun drops
        // The dropped gun leaves the gunner's hierarchy and stays active with its collider on.
        Assert.Null(Find("EnemyGun").transform.parent);
        Assert.True(Find("EnemyGun").activeInHierarchy && Get<BoxCollider>("EnemyGun").enabled);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void AGuardPatrolsSpotsThePlayerOnlyWhenHeStandsThenChasesAndStrikes()
    {
        Play(16);
        Host.Run("touch TapScreen down 600,300");
        Host.Run("touch TapScreen up");
        // A tap on the screen switches the player to sneak mode 1.
        Assert.Equal(1, Constants.sneakMode);
        Transform civilian = Find("CivilianPerson(Clone)").transform;
        var guard = Get<AIController>("Guard(Clone)");
        Host.Wait(9);
        // For 9 seconds the sneaking player goes unseen while the guard patrols near the origin
        // and the civilian moves off his start.
        Assert.True(Vector3.Distance(guard.transform.position, Vector3.zero) < guard.runThreshold);
        Assert.False(guard.isAlert);
        Assert.NotEqual(new Vector3(-6, 0, 6), civilian.position);

        // A second press, held down this time, gets the player spotted within 3 seconds.
        Host.Run("touch TapScreen down 600,300");
        Host.Wait(3);
        Assert.True(guard.isAlert && guard.isNeedToChase && guard.isAttacking);
        Assert.Equal(Color.red.r, Get<tk2dSprite>("Guard(Clone)/lineofsight").color.r);
        Assert.True(Get<Animator>("Guard(Clone)").GetBool("sword"));
        Host.Send("Guard(Clone)", "OnWeaponAttackStart");
        Host.Send("Guard(Clone)/weapon", "OnTriggerEnter", "player_character");
        Host.Send("Guard(Clone)", "OnWeaponAttackEnd");
        // One strike in an open attack window costs 12, so 100 becomes 88.
        Assert.Equal(88, Get<HealthController>("player_character").health);
        Assert.Equal(0.88f, Get<Image>("HealthBar").fillAmount, 3);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void DeathShowsTheFailScreenAndRetryPlaysTheLevelAgain()
    {
        Play(16);
        // Ten strikes at 12 each are 120, more than the player's 100, so he dies and the bar
        // empties.
        for (int i = 0; i < 10; i++)
        {
            Host.Send("Guard(Clone)", "OnWeaponAttackStart");
            Host.Send("Guard(Clone)/weapon", "OnTriggerEnter", "player_character");
        }
        Assert.True(Get<Controller3DExample>("player_character").isDead);
        Assert.Equal(0, Get<Image>("HealthBar").fillAmount);
        // The fail flag may take up to 20 seconds after death.
        Assert.True(WaitFor(() => Constants.LevelFail, 20));
        Assert.True(Find("levelFailComplete").activeSelf);
        Assert.True(Find("LoseTitle").activeSelf && Find("RetryButton").activeSelf);
        Assert.False(Find("WinTitle").activeSelf || Find("NextButton").activeSelf || Find("hudItems").activeSelf);
        Host.Wait(200);                                                    // the time runs out on the fail screen
        // The fail progression event is sent once, even though the time also runs out while the
        // screen is shown.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "progression Fail Castle:MissionFail:Mission16 score 0"));

        // Retry reloads the same scene with level 16 still selected and the player's health back
        // at 100.
        Host.Click("levelFailComplete", "OnRetry");
        Host.Wait(2);
        Assert.Equal("IslandSurvivalEscape", EngineLoop.CurrentScene);
        Assert.Equal(16, Constants.Selected_Level);
        Assert.Equal(100, Get<HealthController>("player_character").health);
        Assert.Equal(8, PlayerPrefs.GetInt("EnergyManager.Energy"));        // one for the play, one for the retry
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TheTimeRunningOutShowsTheFailScreen()
    {
        Play(3);
        // Level 3 does not fail within 170 seconds, but it does within the following 30, with the
        // timer at zero.
        Assert.False(WaitFor(() => Find("levelFailComplete").activeSelf, 170));
        Assert.True(WaitFor(() => Constants.LevelFail, 30));
        Assert.Equal("00:00", Get<Text>("timerText").text);
        Assert.True(Find("levelFailComplete").activeSelf);
        Assert.True(Find("LoseTitle").activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void PauseFreezesTheGameNoGoesOnAndYesReturnsToTheMenu()
    {
        Play(6);
        Host.Wait(2);
        Host.Click("Hud", "onPause");
        // Pause stops time entirely, so over 3 seconds the timer text does not change.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("pausePanel").activeSelf);
        Assert.False(Find("hudItems").activeSelf);
        string time = Get<Text>("timerText").text;
        Host.Wait(3);
        Assert.Equal(time, Get<Text>("timerText").text);

        Host.Click("Hud", "onPauseNo");
        // No restores time scale 1 and the HUD, and the timer moves on.
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find("hudItems").activeSelf);
        Assert.False(Find("pausePanel").activeSelf);
        Host.Wait(2);
        Assert.NotEqual(time, Get<Text>("timerText").text);

        Host.Click("Hud", "onPause");
        Host.Click("Hud", "onPauseYes");
        Host.Wait(2);
        Assert.Equal("Menu", EngineLoop.CurrentScene);
        Assert.True(Constants.MenuFromPause);
        // Yes returns to the menu with MenuFromPause set and time scale back to 1.
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(EngineLoop.Exceptions);
    }

    // Reaches the escape checkpoint, walks to its centre and waits for the win screen.
    void Escape()
    {
        // Touching the checkpoint starts the automatic walk and takes control from the player.
        Host.Send("player_character", "OnTriggerEnter", "EscapeCheckPoint");
        Assert.True(Constants.startWalking);
        Assert.False(Get<Controller3DExample>("player_character").enabled);
        Host.Wait(2);
        // The level is not complete until the player reaches the central point; completion follows
        // about a second after that.
        Assert.False(Constants.isLevelComplete);
        Host.Send("player_character", "OnTriggerEnter", "EscapeCheckPoint/EscapeCentralPoint");
        Host.Wait(1.1f);
        Assert.True(Constants.isLevelComplete);
        // This wait lets the win screen come up before the caller reads it.
        Host.Wait(2.1f);
    }

    [Fact]
    public void ReachingTheEscapeWinsSavesProgressAndNextPlaysTheNextLevel()
    {
        // Both saved progress keys start at 3, so a win must raise each one to 4.
        PlayerPrefs.SetInt("EscapeLevel", 3);
        PlayerPrefs.SetInt("Level", 3);
        Play(3);
        // The cash bag is picked up before the escape.
        Host.Send("player_character", "OnTriggerEnter", "CashBag");
        Escape();
        Assert.Equal(4, PlayerPrefs.GetInt("EscapeLevel"));
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
        Host.Wait(3.5f);
        // The reward text is read 3.5 seconds after the win screen appears.
        Assert.Equal("50", Get<Text>("TotalReward").text);
        Assert.Equal(3, PlayerPrefs.GetInt("Latest_Level"));
        Assert.Equal(2, PlayerPrefs.GetInt("Hunts"));
        Assert.True(Find("levelFailComplete").activeSelf && Find("WinTitle").activeSelf && Find("NextButton").activeSelf);
        Assert.False(Find("LoseTitle").activeSelf);
        Assert.True(Get<Animator>("player_character").GetBool("playerVictory"));

        // Next selects level 4, spends another unit and logs the design event for the new mission.
        Host.Click("levelFailComplete", "OnNext");
        Host.Wait(2);
        Assert.Equal("IslandSurvivalEscape", EngineLoop.CurrentScene);
        Assert.Equal(4, Constants.Selected_Level);
        Assert.Equal(8, PlayerPrefs.GetInt("EnergyManager.Energy"));        // one for the play, one for the next
        Assert.Contains("analytics: design Mission4:Start", Log);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void AWinThatRaisesTheXpLevelShowsTheLevelUpWithACoinAndAsksForARating()
    {
        PlayerPrefs.SetInt("PlayerCoins", 5);
        PlayerPrefs.SetInt("EscapeLevel", 4);                              // XP level 1; opening level 5 makes it 2
        Play(4);
        Escape();
        // The XP level rises to 2 and pays one coin, 5 becoming 6, and rating is asked for as
        // well.
        Assert.True(Shown("LevelUp") && Shown("RateUs"));
        Assert.Equal("2", Get<Text>("_LevelNo").text);
        Assert.Equal(6, PlayerPrefs.GetInt("PlayerCoins"));
        // Back closes only the rating panel.
        Host.Click("MainMenuManager", "OnBackPressed");
        Host.Wait(1);
        Assert.False(Shown("RateUs"));

        Host.Click("levelFailComplete", "OnMainMenu");
        Host.Wait(2);
        // The menu's top bar shows the coin count saved by the win.
        Assert.Equal("6", Get<Text>("_PlayerCoins").text);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void NoRatingIsAskedOnceRated()
    {
        // With the rated flag saved, the level up still shows but the rating panel stays hidden.
        PlayerPrefs.SetInt("Has_Rated_Us", 1);
        PlayerPrefs.SetInt("EscapeLevel", 4);
        Play(4);
        Escape();
        Assert.True(Shown("LevelUp"));
        Assert.False(Shown("RateUs"));
    }

    [Fact]
    public void TheMenuButtonAndNextWithoutEnergyTakeThePlayerToTheMenu()
    {
        Play(7);
        Escape();
        Host.Click("levelFailComplete", "OnMainMenu");
        Host.Wait(2);
        // The menu button on the win screen goes back to the Menu scene.
        Assert.Equal("Menu", EngineLoop.CurrentScene);

        PlayerPrefs.SetInt("EnergyManager.Energy", 1);                     // the last unit, spent on the play
        // The second play spends the only unit left, leaving none for Next.
        Play(7);
        Escape();
        Host.Click("levelFailComplete", "OnNext");
        Host.Wait(2);
        Assert.Equal("Menu", EngineLoop.CurrentScene);
        // Without energy, Next goes to the menu and the level is not advanced.
        Assert.Equal(7, Constants.Selected_Level);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void HintsShowOneAtATimeUnderTheArrowAndLeadTheFirstLevelsTutorial()
    {
        Play(1, begin: false);
        // Within 1.5 seconds the first hint is shown, the second is hidden and the arrow faces 0.
        Host.Wait(1.5f);
        Text message = Get<Text>("Tutorial/TutorialMsg");
        Transform arrow = Find("GuidingArrow").transform;
        Assert.Equal("Use JoyStick to move forward.", message.text);
        Assert.True(Find("Hint1").activeSelf);
        Assert.False(Find("Hint2").activeSelf);
        Assert.Equal(0, arrow.eulerAngles.y, 1);

        // Reaching a hint hides it, shows the next one, changes the message and turns the arrow,
        // here to 20.56 degrees.
        Host.Send("player_character", "OnTriggerEnter", "Hint1");
        Host.Wait(2);
        Assert.Equal("Move forward.", Get<TextMesh>("EquipedText").text);
        Assert.False(Find("Hint1").activeSelf);
        Assert.True(Find("Hint2").activeSelf);
        Assert.Equal(20.56f, arrow.eulerAngles.y, 1);
        Assert.Equal("Move JoyStick right to move right side.", message.text);

        Host.Send("player_character", "OnTriggerEnter", "Hint2");
        Host.Wait(2);
        // The second hint ends the movement tutorial, and its flag is saved.
        Assert.Equal(1, PlayerPrefs.GetInt("MovementTutorial"));
        Assert.Equal("Just move towards escape point.", message.text);
        Host.Send("player_character", "OnTriggerEnter", "Hint3");
        Host.Wait(1);
        Assert.Equal("Tap on attack button to kill \n the guard.", message.text);
        // After the third hint the arrow is back at 0 and the message tells the player to attack.
        Assert.Equal(0, arrow.eulerAngles.y, 1);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TheAxeAndSuperMoveTutorialsRunOnTheirLevelsAndSaveTheirFlags()
    {
        Play(Constants.AxeTutorial);
        Host.Send("player_character", "OnTriggerEnter", "Hint1");
        Host.Wait(1.2f);
        Host.Send("player_character", "OnTriggerEnter", "Hint2");
        Host.Wait(1.5f);
        // At the second hint the tutorial hand appears and the joystick is jammed.
        Assert.True(Find("AxeTutorialHand").activeSelf);
        Assert.True(Get<Controller3DExample>("player_character").JamJoystick);
        Host.Send("player_character", "OnTriggerEnter", "Hint3");
        Host.Wait(4);
        // After the third hint the axe tutorial's flag is saved, the spear is shown and the
        // joystick works again.
        Assert.Equal(1, PlayerPrefs.GetInt("AxeTutorial"));
        Assert.True(Find("spear").activeSelf);
        Assert.False(Get<Controller3DExample>("player_character").JamJoystick);

        Play(Constants.superMoveTutorial);
        Host.Wait(1);
        TextMesh message = Get<TextMesh>("SuperMoveMsg");
        Assert.Equal("Pick up the gun.", message.text);
        Host.Send("player_character", "OnTriggerEnter", "GunProp(Clone)");
        Host.Wait(1.5f);
        // Picking up the gun equips it and blanks the message.
        Assert.True(Constants.gunEquiped);
        Assert.Equal(" ", message.text);
        Host.Send("player_character", "OnTriggerEnter", "Hint1");
        Host.Wait(1);                                   // the super-move guards walk up to him
        Assert.Equal(" ", message.text);
        Host.Wait(3);
        // About four seconds after the first hint the two guards have walked up and the message
        // asks for the firing joystick.
        Assert.Equal("Rotate Firing Joystick.", message.text);
        Assert.True(Find("SuperMoveGuard1").transform.position.z < 2.5f);
        // Holding the firing axis keeps bullets coming; each collision sent below is a hit on a
        // guard.
        Host.Run("axis FiringX 1");
        foreach (string guard in new[] { "SuperMoveGuard1", "SuperMoveGuard2" })
            for (int i = 0; i < 4; i++)
            {
                // The flag stays 0 before each of the eight hits, four per guard, so it is saved
                // only after the last one.
                Assert.Equal(0, PlayerPrefs.GetInt("SuperMoveTutorial"));
                Host.Wait(0.6f);
                Host.Send("Bullet(Clone)", "OnCollisionEnter", guard);
            }
        Host.Wait(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("SuperMoveTutorial"));
        // The finished tutorial hides its message.
        Assert.False(message.gameObject.activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }
}
