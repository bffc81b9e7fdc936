// In IslandSurvivalEscape: pick-ups, doors and security, climbing. The player's touches are the
// trigger and collision messages that the engine sends, the HUD's buttons are clicks.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PickUpAndSecurityTests : GameTest
{
    /// <summary>
    /// Name of the player object that every Touch sends its message to.
    /// </summary>
    const string Player = "player_character";

    /// <summary>
    /// Sends the engine message to the player with the named object as the other party, the way a
    /// real contact reaches the player's scripts. Fruit uses OnCollisionEnter; everything else uses
    /// the default trigger message.
    /// </summary>
    void Touch(string thing, string message = "OnTriggerEnter") => Host.Send(Player, message, thing);
    /// <summary>
    /// The new modifier hides an inherited Shown. This one tests activeInHierarchy, so an object
    /// whose parent is inactive also counts as hidden.
    /// </summary>
    new static bool Shown(string name) => Find(name).activeInHierarchy;
    /// <summary>
    /// Counts the objects with this exact name; a count of zero after a pick-up shows the object is
    /// gone from the scene, not just hidden.
    /// </summary>
    static int Count(string name) => EngineLoop.Objects().Count(g => g.name == name);
    /// <summary>
    /// These are expression-bodied properties, so each use looks the component up again. After Play
    /// loads another level, they reach the new player rather than one from the level before.
    /// </summary>
    static Animator Body => Get<Animator>(Player);
    static Controller3DExample Control => Get<Controller3DExample>(Player);
    /// <summary>
    /// FindObjectsOfType returns only active objects, so a test that later hides the guards keeps
    /// the array it took while they were active.
    /// </summary>
    static AIController[] Guards => Object.FindObjectsOfType<AIController>();

    [Fact]
    public void ItemsThatTheLevelPlacesArePickedUpAndEquipThePlayer()
    {
        // Level 7 places a key and a wrong key. Picking up the wrong one clears the equipped key
        // again, and each pick-up leaves its own glow, giving two.
        Play(7);
        Assert.False(Shown("KeyButton"));
        Touch("KeyProp(Clone)");
        Assert.True(Shown("KeyButton") && Constants.KeyEquipped && !Shown("KeyProp(Clone)"));
        Touch("WrongKeyProp(Clone)");
        Assert.False(Constants.KeyEquipped);
        Assert.Equal(2, Count("HolyEffect(Clone)"));

        Play(14);
        Touch("BatProp(Clone)");
        Assert.True(Shown("PlayerBat") && Shown("BatButton") && !Shown("AttackButton"));
        // The bat's collision check must be the very object the attack-event receiver uses as its
        // weapon.
        Assert.Same(Get<WeaponCollisionCheck>("PlayerBat"), Get<AttackAnimationEventReciever>(Player).weapon);

        Play(17);
        Touch("KnifeProp(Clone)");
        Touch("HammerProp(Clone)");
        // The knife and hammer pick-ups are checked after 0.6 seconds. Holding an item sets the
        // idle blend to 1.
        Host.Wait(0.6f);
        Assert.True(Shown("PlayerKnife") && Shown("PlayerHammer") && Shown("HammerButton") && !Shown("HammerProp(Clone)"));
        Assert.Equal(1, Body.GetFloat("IdelEmptyHandorNot"));
        Assert.Contains("audio: play HammerProp(Clone)", Log);

        // Levels 22 and 23 each place one prop whose pick-up shows its HUD icon, so both are
        // checked in one loop.
        foreach (var (level, item, icon) in new[] { (22, "GasCylinderProp", "CylinderIcon"), (23, "TimeBombProp", "TimeBombIcon") })
        {
            Play(level);
            Assert.False(Shown(icon));
            Touch(item + "(Clone)");
            Assert.True(Shown(icon));
        }
        Play(Constants.gunTutorial);
        Assert.True(Shown("GunPickup/guncollider"));                       // the gun tutorial's level
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TheLeverPutsOutTheDragonsFireAndThePotionTakesThePlayerToTheEnd()
    {
        Play(21);
        Assert.True(Shown("DragonHurdle(Clone)"));
        Touch("LeverProp(Clone)");
        // The lever's collider is turned off at once. A second camera shows the dragon while its
        // fire goes out after about two seconds and the lever comes to rest at 20 degrees on x.
        // The camera closes two seconds later.
        Assert.False(Find("LeverProp(Clone)").GetComponent<Collider>().enabled);
        Assert.True(Shown("SecondCamera"));
        Host.Wait(2.1f);
        Assert.False(Shown("DragonHurdle(Clone)"));
        Assert.Equal(20, Find("LeverProp(Clone)").transform.eulerAngles.x, 1);
        Host.Wait(2);
        Assert.False(Shown("SecondCamera"));

        Play(24);
        // The potion fades the screen and moves the player to (0, 0, 36) with the nav agent off,
        // turning the agent back on three seconds later.
        Touch("Potion(Clone)");
        Host.Wait(2.1f);
        Assert.True(Shown("FadeIn"));
        Assert.Equal(new Vector3(0, 0, 36), Find(Player).transform.position);
        Assert.False(Get<NavMeshAgent>(Player).enabled);
        Host.Wait(3);
        Assert.True(Get<NavMeshAgent>(Player).enabled);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void ItemsInTheSceneGiveToolsMovesAndTheWayOut()
    {
        // Level 6 uses props placed in the scene, whose names have no (Clone) suffix.
        Play(6);
        Touch("WaterHoseProp");
        Assert.False(Shown("WaterHoseProp"));
        Touch("CandyStickProp");
        Assert.True(Shown(Player + "/CandyStick") && Shown("SuperMoveButton") && !Shown("CandyStickProp"));
        Touch("MagicMoveProp");
        Assert.True(Shown("magicMoveButton"));
        // The magic move prop is counted after 0.1 seconds, by which time it must be gone.
        Host.Wait(0.1f);
        Assert.Equal(0, Count("MagicMoveProp"));
        Touch("GiftBox");
        Touch("EscapeGun");
        Assert.True(Shown("EscapeCheckPoint") && !Shown("GiftBox") && !Shown("EscapeGun"));
        Assert.False(Shown("GunPickup/guncollider"));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void FruitAndBonusesRefillEnergy()
    {
        Play(6);
        var health = Get<HealthController>(Player);
        // Health and bar start at 50 and 0.5 so the changes can be read. The banana adds 20 (70,
        // bar 0.7) and the rotten apple takes 10 (60).
        health.health = 50;
        Get<Image>("HealthBar").fillAmount = 0.5f;
        Touch("Banana", "OnCollisionEnter");
        Assert.Equal(70, health.health);
        Assert.Equal(0.7f, Get<Image>("HealthBar").fillAmount, 3);
        Assert.Equal("+ Energy Boosted", Get<Text>("energyAdded").text);
        Assert.True(Body.GetBool("PickUp"));
        Touch("RottenApple", "OnCollisionEnter");
        Assert.Equal(60, health.health);
        Assert.Equal("+ Energy Boosted", Get<Text>("energyAdded").text);   // the first message is still up
        // After six seconds the message is hidden and both fruits are gone.
        Host.Wait(6);
        Assert.False(Shown("energyAdded"));
        Assert.Equal(0, Count("Banana") + Count("RottenApple"));

        // Starting from 95, the cash bag's health gain stops at 100. It also adds 50 cash and sets
        // the gift flag.
        health.health = 95;
        Touch("CashBag");
        Assert.Equal(100, health.health);
        Assert.Equal(50, Constants.cashcollected);
        Assert.True(Constants.gotGift);
        Host.Wait(0.1f);
        Assert.Equal(0, Count("CashBag"));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TheHackingTableWorksOnTheComputerLevelAndTheLockedDoorOpensOnTheKeyLevel()
    {
        Play(17);
        // On level 17 the locked door's collider is off and the hacking table's is on.
        Assert.False(Get<BoxCollider>("LockedDoor").enabled);
        Assert.True(Get<BoxCollider>("HackingTable").enabled);
        Touch("HackingTable");
        // Using the table jams the joystick, plays the code-entry animation and disables the
        // table. The joystick is free again after about five seconds.
        Assert.True(Control.JamJoystick && Body.GetBool("enterdoorcode"));
        Assert.False(Get<BoxCollider>("HackingTable").enabled);
        Host.Wait(5.1f);
        Assert.False(Control.JamJoystick);

        Play(Constants.KeyTutorialLevel);
        // The locked door is frozen in place until the unlock clears its constraints.
        Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("LockedDoor").constraints);
        // The key hint trigger shows a message and a hand animation telling the player to tap the
        // key.
        Host.Send("KeyHint", "OnTriggerEnter", Player);
        Assert.True(Shown("keymsg") && Shown("KeyHandAnim"));
        Assert.Equal("Tap the key to unlock the door.", Get<TextMesh>("keymsg").text);
        Touch("LockedDoor");
        Host.Wait(0.2f);
        Assert.True(Control.JamJoystick && Body.GetBool("enterdoorcode"));
        // About three seconds after the touch, the door is free, the unlock sound has played, the
        // first-unlock flag is set and the joystick is released. The message goes two seconds
        // later.
        Host.Wait(3);
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("LockedDoor").constraints);
        Assert.Contains("audio: play door unlocked", Log);
        Assert.True(Constants.firsttimedoorunlocked && !Control.JamJoystick);
        Host.Wait(2);
        Assert.False(Shown("keymsg"));
        Touch("EscapeCheckPoint");                                         // the camera turned to the door lets the win view turn
        Host.Wait(0.6f);
        Touch("EscapeCheckPoint/EscapeCentralPoint");
        Host.Wait(5);
        // The win view turns the camera rig to about 180 degrees around y, within 5 degrees either
        // way.
        Assert.InRange(Find("CameraRig").transform.eulerAngles.y, 175, 185);
        Assert.Empty(EngineLoop.Exceptions);
    }

    /// <summary>
    /// Presses each digit's button under the password panel, in order.
    /// </summary>
    void Type(string code)
    {
        foreach (char digit in code) Host.Click("PasswordPanel/" + digit, "OnNumberPressed");
    }

    [Fact]
    public void ThePasswordOpensTheLaserFencesAndCompletesTheLevelAndAWrongOneIsRefused()
    {
        // Escape level 17 is stored so that completing the level can raise it to 18.
        PlayerPrefs.SetInt("EscapeLevel", 17);
        Play(17);
        Touch("ComputerRoom(Clone)");
        Host.Wait(1.1f);
        Assert.Equal(Vector3.zero, Find("PasswordPanel").transform.localPosition);
        // Opening the panel pauses the game with a time scale of 0.
        Assert.Equal(0, Time.timeScale);
        Type("12345");
        // Five digits are typed, but the field keeps only the first four.
        Assert.Equal("1234", Get<TextMesh>("Password").text);
        Host.Click("PasswordPanel", "CheckPassword");
        Assert.True(Shown("Wrong"));
        Assert.Contains("audio: play WrongPassword", Log);
        // The wrong sign goes after about half a second, and the game stays paused with the fences
        // up.
        Host.Wait(0.6f);
        Assert.False(Shown("Wrong"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("LaserFence(Clone)"));

        // Four backs clear the four stored digits before the right code is typed.
        for (int i = 0; i < 4; i++) Host.Click("PasswordPanel", "OnBackPressed");
        Type("4521");
        Host.Click("PasswordPanel", "CheckPassword");
        // The right code unpauses the game, takes the laser fences down and disables the computer
        // room's collider. After two seconds the correct sign goes, escape level 18 is stored and
        // the mission completion is reported.
        Assert.True(Shown("Correct"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("LaserFence(Clone)"));
        Assert.False(Get<BoxCollider>("ComputerRoom(Clone)").enabled);
        Host.Wait(2.1f);
        Assert.False(Shown("Correct"));
        Assert.Equal(18, PlayerPrefs.GetInt("EscapeLevel"));
        Assert.Contains("analytics: progression Complete Castle:MissionComplete:Mission17", Log);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void CameraSniperAndSearchLightsRaiseTheAlarmAndTheSearchLightJailsThePlayer()
    {
        Play(17);
        // The guards are taken now, while they are active, because the jail step below hides them.
        AIController[] guards = Guards;
        Touch("CCTVCamera(Clone)/CCTVLight");
        Assert.Contains("audio: play alarm_sound2", Log);
        // The camera's alarm sets each guard chasing with a run threshold of 50 and a weapon
        // damage of 5.
        Assert.All(guards, g => Assert.True(g.isNeedToChase && g.runThreshold == 50));
        Assert.All(guards, g => Assert.Equal(5, g.GetComponent<AttackAnimationEventReciever>().weapon.hitDamage));
        Touch("Sniper(Clone)/SniperLight");
        Assert.Contains("audio: play alarmSound2 once", Log);

        // The search light disables the joystick and its own collider. Two seconds later it pauses
        // the game behind its detail panel.
        Touch("SearchLight(Clone)");
        Assert.False(Get<CNJoystick>("Joystick").enabled);
        Assert.False(Get<BoxCollider>("SearchLight(Clone)").enabled);
        Host.Wait(2.1f);
        Assert.Equal(Vector3.zero, Find("SearchLightDetailPanel").transform.localPosition);
        Assert.Equal(0, Time.timeScale);
        // Continuing from the detail screen unpauses the game and puts the guards on alert. Twelve
        // seconds later the player is in jail at (-20, 0, 30), with the bribe choice shown and the
        // guards hidden.
        Host.Send(Player, "OnDetailScreenContinue");
        Assert.Equal(1, Time.timeScale);
        Assert.All(guards, g => Assert.True(g.isAlert));
        Host.Wait(12.1f);
        Assert.Equal(new Vector3(-20, 0, 30), Find(Player).transform.position);
        Assert.True(Shown("BribeButton") && Shown("BribedEnemy") && !Shown("Strangling_button"));
        Assert.All(guards, g => Assert.False(g.gameObject.activeSelf));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void LaserFencesKillWithoutACardAndTheCardOrUniformLetsThePlayerThrough()
    {
        // Level 16 is loaded twice so that the death from the fence does not carry into the card
        // run.
        Play(16);
        Touch("LaserFence(Clone)");
        Assert.True(Get<HealthController>(Player).health <= 0);

        Play(16);
        Touch("LaserCard(Clone)");
        Assert.True(Constants.CardEquiped && !Shown("LaserCard(Clone)"));
        Touch("LaserFence(Clone)");
        // With the card, the fence does no harm, and its mesh and light are turned off.
        Assert.Equal(100, Get<HealthController>(Player).health, 0);
        Assert.False(Get<MeshRenderer>("LaserFence(Clone)").enabled || Get<Light>("LaserFence(Clone)").enabled);

        Play(17);
        Touch("Uniform");
        // The uniform swaps the player's material, counts as a card and leaves guards with no line
        // of sight and a run threshold of 0.
        Assert.Equal("policeman", Get<SkinnedMeshRenderer>("PLayerMesh").material.name);
        Assert.True(Constants.CardEquiped);
        Assert.All(Guards, g => Assert.True(g.lineofsight == null && g.runThreshold == 0));
        // The electric fence on level 17 still kills a player in uniform.
        Touch("ElectricFence(Clone)");
        Assert.True(Get<HealthController>(Player).health <= 0);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TappingTheScreenTogglesSneaking()
    {
        Play(6);
        // The touch is pressed and released on the tap area. The first tap turns sneaking on and
        // lowers the footstep volume to 0.3.
        Host.Run("touch TapScreen down 600,300");
        Host.Run("touch TapScreen up");
        Assert.Equal(1, Body.GetFloat("SneakMode"));
        Assert.True(Control.ifSneakMode && Constants.sneakMode == 1);
        Assert.Equal(0.3f, Get<SneakMode>(Player).rightFootAudio.volume);
        // A second press alone turns sneaking off and brings the footsteps back to full volume.
        Host.Run("touch TapScreen down 600,300");
        Assert.Equal(0, Body.GetFloat("SneakMode"));
        Assert.False(Control.ifSneakMode);
        Assert.Equal(1f, Get<SneakMode>(Player).leftFootAudio.volume);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void ThePlayerClimbsThePipeUpAndDown()
    {
        Play(Constants.pipeTutorialLevel);
        // Standing at the pipe's foot offers the climb button.
        Host.Send("PipeFoot", "OnTriggerEnter", Player);
        Assert.True(Shown("ClimbButton"));
        // Climbing hangs the player on the pipe, turns off his nav agent and punch button, and
        // snaps him to (-0.5, 0, 1).
        Host.Click("Hud", "Climbing");
        Assert.True(Constants.isHangingWithObject && Constants.isPipeClimb && Body.GetBool("EnablePipeMovement"));
        Assert.False(Get<NavMeshAgent>(Player).enabled || Shown("PunchButton"));
        Assert.Equal(new Vector3(-0.5f, 0, 1), Find(Player).transform.position);
        // Holding vertical input for half a second drives the pipe movement parameter to 6. The
        // hand reaching the pipe top then starts the wall climb.
        Host.Run("axis Vertical 1");
        Host.Wait(0.5f);
        Assert.Equal(6, Body.GetFloat("MoveWithPipes"));
        Host.Send("PipeTop", "OnTriggerEnter", Player + "/PlayerHand");
        Assert.True(Body.GetBool("climbWall") && Constants.isWallClimbing);

        Host.Run("axis Vertical 0");
        // Input is released before climbing down, and climbing down turns gravity on. At the foot
        // the pipe and wall animations stop; 0.6 seconds later the climb flags clear and walking
        // resumes.
        Host.Click("Hud", "ClimbDown");
        Assert.True(Constants.isClimbingDown && Get<Rigidbody>(Player).useGravity);
        Host.Send("PipeFoot", "OnTriggerEnter", Player);                           // down at the foot: he lets go
        Assert.False(Body.GetBool("EnablePipeMovement") || Body.GetBool("climbWall"));
        Host.Wait(0.6f);
        Assert.False(Constants.isHangingWithObject || Constants.isPipeClimb || Constants.isClimbingDown);
        Assert.True(Get<NavMeshAgent>(Player).enabled && Shown("PunchButton"));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void ThePlayerClimbsTheLadderPastTheGuardThatPatrolsIt()
    {
        Play(Constants.ladderTutorialLevel);
        // The guard starts out on its patrol, beyond z 4.
        Assert.True(Shown("LadderGuard") && Find("LadderGuard").transform.position.z > 4);      // on its patrol
        Host.Send("LadderFoot", "OnTriggerEnter", Player);
        Assert.True(Shown("LadderButton") && Constants.is_onladderBase);
        // startLadderClimbing toggles: the first call puts the player on the ladder at its foot,
        // and the second call below takes him off.
        Host.Click(Player, "startLadderClimbing");
        Assert.True(Constants.isladder && Body.GetBool("EnableLadderMovement"));
        // The distance to (1, 0, 0.4) must be zero to three decimal places.
        Assert.Equal(0, Vector3.Distance(new Vector3(1, 0, 0.4f), Find(Player).transform.position), 3);   // at the ladder's foot
        Host.Run("axis Vertical 1");
        Host.Wait(0.5f);
        Assert.Equal(6, Body.GetFloat("MoveWithLadder"));
        Host.Click(Player, "startLadderClimbing");
        Host.Wait(0.6f);
        Assert.False(Constants.isladder || Constants.isHangingWithObject || Body.GetBool("EnableLadderMovement"));

        var guard = Get<NavMeshAgent>("LadderGuard");
        float speed = guard.speed;
        // The player entering the guard's trigger doubles its speed. Four seconds later it
        // attacks, and leaving the trigger restores the speed.
        Host.Send("LadderGuard", "OnTriggerEnter", Player);
        Assert.Equal(2 * speed, guard.speed);
        Host.Wait(4);
        Assert.True(Get<Animator>("LadderGuard").GetBool("Attack"));
        Host.Send("LadderGuard", "OnTriggerExit", Player);
        Assert.Equal(speed, guard.speed);
        Assert.Empty(EngineLoop.Exceptions);
    }
}
