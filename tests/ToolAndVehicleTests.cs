// Tools, vehicles and passages in IslandSurvivalEscape: the props placed by the scene (host/Scenes.ToolsAndVehicles.cs) and by the
// level data, driven by the triggers, collisions, buttons and animation events that Unity would deliver.
using Host;
using UnityEngine;
using Xunit;

public class ToolAndVehicleTests : GameTest
{
    /// <summary>
    /// Delivers OnTriggerEnter to target with other as the entering object, the way Unity calls it
    /// on a trigger contact.
    /// </summary>
    void Enter(string target, string other) => Host.Send(target, "OnTriggerEnter", other);
    /// <summary>
    /// Player, Anim and Control are looked up again on every access, so after Play loads another
    /// level they refer to that level's player.
    /// </summary>
    static GameObject Player => Find("player_character");
    static Animator Anim => Player.GetComponent<Animator>();
    static Controller3DExample Control => Player.GetComponent<Controller3DExample>();

    [Fact]
    public void ExtinguisherFromLevel3PutsOutTheFireThatBurnsThePlayer()
    {
        Play(3);
        Host.Run("touch FiringJoystick down 500,100");                    // no gun before level 5: its joystick is hidden
        Assert.Contains("error: FiringJoystick is not shown", Log);
        // Touching the extinguisher prop shows its button; the button's clearFireWithExtinguisher
        // and the enable_fire_exting_E animation event together start the water spray.
        Enter("player_character", "FireExtinguisherProp(Clone)");
        Assert.True(Find("FireExtingusherButton").activeSelf);
        Host.Click("player_character", "clearFireWithExtinguisher");
        Host.Send("player_character", "enable_fire_exting_E");
        Assert.True(Get<ParticleSystem>("WaterSpray").isPlaying);

        // Burns are measured from this health: the first contact takes 5, and leaving and
        // re-entering within two seconds takes nothing more.
        float health = Get<HealthController>("player_character").health;
        Enter("FireHurdle(Clone)", "player_character");
        Assert.Equal(health - 5, Get<HealthController>("player_character").health);
        Host.Send("FireHurdle(Clone)", "OnTriggerExit", "player_character");
        Enter("FireHurdle(Clone)", "player_character");                   // back within two seconds: still one burn

        // The spray entering the hurdle starts putting it out, and after 1.5 s of spraying the
        // hurdle's emission rate is expected to be 6.
        Enter("FireHurdle(Clone)", "player_character/FireExtingusher/WaterSpray");
        Host.Send("FireHurdle(Clone)", "OnTriggerExit", "player_character/FireExtingusher/WaterSpray");
        Enter("FireHurdle(Clone)", "player_character/FireExtingusher/WaterSpray");   // back within a second: one loop
        Host.Wait(1.5f);
        Assert.Equal(6, Get<ParticleSystem>("FireHurdle(Clone)").emissionRate, 3);
        // The player has stayed inside since the first burn, so by 2.1 s he has taken a second
        // 5-point burn, 10 in all.
        Host.Wait(0.6f);
        Assert.Equal(health - 10, Get<HealthController>("player_character").health);
        // Leaving the fire clears Constants.isFire; 2.4 s later, 4.5 s after spraying began, it is
        // set again and the hurdle is gone, which shows as Find throwing ArgumentException.
        Host.Send("FireHurdle(Clone)", "OnTriggerExit", "player_character");
        Assert.False(Constants.isFire);
        Host.Wait(2.4f);
        Assert.True(Constants.isFire);
        Assert.Throws<System.ArgumentException>(() => Find("FireHurdle(Clone)"));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void FireTruckStopsAtTheGateCarriesThePlayerToItsParkAndLetsHimOffEndingTheFireTutorial()
    {
        Play(3);
        Host.Wait(0.6f);
        // Reaching the gate starts the guard following and enables the truck's colliders; the
        // player boarding is parented to the truck, and his joystick is jammed and hidden.
        Enter("Truck", "Gate");
        Assert.True(Get<superMoveFollow>("TruckGuard").startFollow);
        Assert.True(Find("TruckColliders").activeSelf);
        Enter("Truck", "player_character");
        Assert.Same(Find("Truck").transform, Find("Player").transform.parent);
        Assert.True(Control.JamJoystick);
        Assert.False(Find("Joystick").activeSelf);

        // 6.1 s after boarding the gate opens and the view switches from the camera rig to the
        // parking camera; one second later the truck stands at x 121 and its cinematic camera is
        // off.
        Host.Wait(6.1f);
        Assert.True(Get<Animator>("Environment").GetBool("openGate"));
        Assert.False(Find("CameraRig").activeSelf);
        Assert.True(Find("ParkingCam").activeSelf);
        Host.Wait(1);
        Assert.Equal(121, Find("Truck").transform.position.x, 3);
        Assert.False(Find("TruckCinematicCamera").activeSelf);
        // After 8 s more the camera rig is back at a yaw of about 90 degrees, the park trigger is
        // shown and the truck is still moving.
        Host.Wait(8);
        Assert.True(Find("CameraRig").activeSelf);
        Assert.InRange(Find("CameraRig").transform.eulerAngles.y, 89, 91);   // the camera turned to the truck's side and stays
        Assert.True(Find("TruckPark").activeSelf);
        Assert.True(Get<MoveCar>("Truck").isMove);

        // The park trigger stops the truck, unparents the player and frees his joystick;
        // Constants.inTruck turns true only 2.1 s later, and the GetOutCollider trigger clears it.
        Enter("Truck", "TruckPark");
        Assert.False(Get<MoveCar>("Truck").isMove);
        Assert.Null(Find("Player").transform.parent);
        Assert.False(Control.JamJoystick);
        Host.Wait(2.1f);
        Assert.True(Constants.inTruck);
        Enter("GetOutCollider", "player_character");
        Assert.False(Constants.inTruck);
        // 1.8 s after getting out, the truck's box collider is off, the kick button and TempState
        // are shown and the player's NavMeshAgent is on again.
        Host.Wait(1.8f);
        Assert.False(Get<BoxCollider>("Truck").enabled);
        Assert.True(Find("KickButton").activeSelf && Find("TempState").activeSelf);
        Assert.True(Get<NavMeshAgent>("player_character").enabled);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void FileCutsTheFenceAndCellDoorOnceARoundAndTheHammerBreaksTheWallOnItsFourthBlow()
    {
        // On level 17 the file needs the fence's OnTriggerStay first: an OnFile before any contact
        // must leave the animator without a File entry.
        Play(17);
        Host.Click("player_character", "OnFile");
        Assert.False(Anim.parameters.ContainsKey("File"));
        Host.Send("Fence", "OnTriggerStay", "player_character");
        Host.Click("player_character", "OnFile");
        Assert.True(Anim.GetBool("File"));

        // After two file hits on the fence, FileCutRemains reads 2 and Fire_01 sits exactly at the
        // file's position; 2.1 s later the fence's Rigidbody has no constraints left.
        Host.Send("Fence", "OnCollisionEnter", "player_character/File");
        Host.Send("Fence", "OnCollisionEnter", "player_character/File");
        Assert.Equal(2, Constants.FileCutRemains);
        Assert.Equal(Find("player_character/File").transform.position, Find("Fire_01(Clone)").transform.position);
        Host.Wait(2.1f);
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("Fence").constraints);
        // One hit on the cell door brings the count to 1; 2.1 s later its HingeJoint has been
        // removed and the file is deactivated.
        Host.Send("CellDoor", "OnCollisionEnter", "player_character/File");
        Assert.Equal(1, Constants.FileCutRemains);
        Host.Wait(2.1f);
        Assert.Null(Find("CellDoor").GetComponent<HingeJoint>());
        Assert.False(Find("player_character/File").activeSelf);

        // With the hammer picked up, the wall stays kinematic through the first three blows, and
        // the fourth makes it non-kinematic and disables Wallbreak.
        Enter("player_character", "HammerProp(Clone)");
        for (int blow = 1; blow <= 4; blow++)
        {
            Assert.True(Get<Rigidbody>("Wall").isKinematic);
            Host.Send("Wall", "OnCollisionEnter", "player_character/PlayerHammer");
        }
        Assert.False(Get<Rigidbody>("Wall").isKinematic);
        Assert.False(Get<Wallbreak>("Wall").enabled);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void GasCylinderOfLevel22BlastsTheVaultOpenAndItsTimerKillsEveryEnemy()
    {
        // Picking up the gas cylinder shows its icon; using it hides the icon, shows 10 in Remtime
        // and places the blast at (0, 0.2, 0).
        Play(22);
        Enter("player_character", "GasCylinderProp(Clone)");
        Assert.True(Find("CylinderIcon").activeSelf);
        Host.Click("GasCylinderUse", "UseCylinder");
        Assert.False(Find("CylinderIcon").activeSelf);
        Assert.Equal("10", Get<TextMesh>("Remtime").text);
        Assert.Equal(new Vector3(0, 0.2f, 0), Find("CylinderBlast(Clone)").transform.position);

        // The blast hitting the vault frees its constraints and pushes it toward negative x, with
        // the door explosion at (60, 0.5, 30); the play_valut_sound event then puts a hammer
        // effect at (60, 0, 30).
        Host.Send("CylinderBlast(Clone)", "OnCollisionEnter", "Vault");
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("Vault").constraints);
        Assert.True(Get<Rigidbody>("Vault").velocity.x < 0);
        Assert.Equal(new Vector3(60, 0.5f, 30), Find("DoorExplosion(Clone)").transform.position);
        Host.Send("Vault", "play_valut_sound");
        Assert.Equal(new Vector3(60, 0, 30), Find("HammerEffect(Clone)").transform.position);
        Host.Wait(0.2f);
        Assert.False(Get<CapsuleCollider>("CylinderBlast(Clone)").enabled);

        // Time is counted from the use: at 9.7 s the time panel is up and every enemy is alive,
        // and by 11.2 s the panel and the use button are gone and every enemy has health at or
        // below 0.
        Host.Wait(9.5f);
        Assert.True(Find("TimePanel").activeSelf);
        Assert.All(GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY), e => Assert.True(e.GetComponent<HealthController>().health > 0));
        Host.Wait(1.5f);
        Assert.False(Find("TimePanel").activeSelf || Find("GasCylinderUse").activeSelf);
        Assert.All(GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY), e => Assert.True(e.GetComponent<HealthController>().health <= 0));
        Assert.Empty(EngineLoop.Exceptions);
    }

    /// <summary>
    /// Uses the axe, then lands four hits on AxeTree with a 1.1 s wait after each hit except the
    /// first, so the first two hits arrive with no wait between them.
    /// </summary>
    void FellTree()
    {
        Host.Click("player_character", "useAxe");
        for (int hit = 0; hit < 4; hit++)
        {
            Enter("AxeTree", "player_character/Axe");
            if (hit > 0) Host.Wait(1.1f);
        }
    }

    [Fact]
    public void AxeFellsTheTreeIntoASpearThatThePlayerPicksUpAndThrowsAtAGuardOnTheHunt()
    {
        // After the four hits treeHealth reads -2 and the joystick is jammed; 7 s later the upper
        // portion has tipped to about 80 degrees about x, the spear has no parent and the joystick
        // is free.
        Play(Constants.HuntLevel);
        FellTree();
        Assert.True(Control.JamJoystick);
        Assert.Equal(-2, Get<TreeFall>("AxeTree").treeHealth);
        Host.Wait(7);
        Assert.InRange(Find("UpperPortion").transform.eulerAngles.x, 79, 81);
        Assert.False(Find("treeUpperPortion").activeSelf);
        Assert.Null(Find("spear").transform.parent);
        Assert.False(Control.JamJoystick);

        // Picking up the spear adds 5 to TOTAL_SPEARS, and one throw leaves the saved totalSpears
        // 4 above the starting count.
        int spears = CutTreeAndSpearController.TOTAL_SPEARS;
        Enter("player_character", "spear");
        Assert.Equal(spears + 5, CutTreeAndSpearController.TOTAL_SPEARS);
        Assert.True(Find("spearButton").activeSelf);
        // GetReadyToThrowSpear lowers the aim marker below -1.5 within 2 s; ThrowSpearEnable and
        // the ThrowSpear and HideSpear events then advance huntSteps to 1, reset the aim and
        // launch the spear at 25 along z.
        Host.Click("player_character", "GetReadyToThrowSpear");
        Host.Wait(2);
        Assert.True(Find("spearAim").transform.localPosition.y < -1.5f);
        Host.Click("player_character", "ThrowSpearEnable");
        Host.Send("player_character", "ThrowSpear");
        Host.Send("player_character", "HideSpear");
        Assert.Equal(spears + 4, PlayerPrefs.GetInt("totalSpears"));
        Assert.Equal(1, tutorialScripts.huntSteps);
        Assert.Equal(Vector3.zero, Find("spearAim").transform.localPosition);
        Assert.Equal(25, Get<Rigidbody>("ThrownSpear(Clone)").velocity.z, 3);

        // A spear hit leaves the guard at 60 health, and 0.1 s later the spear object is gone.
        Host.Send("ThrownSpear(Clone)", "OnCollisionEnter", "Guard(Clone)");
        Assert.Equal(60, Get<HealthController>("Guard(Clone)").health);
        Host.Wait(0.1f);
        Assert.Throws<System.ArgumentException>(() => Find("ThrownSpear(Clone)"));

        Host.Run("touch MoveJoystick down 100,100");                     // turned, he throws where he faces
        Host.Run("touch MoveJoystick drag 130,140");
        Host.Wait(0.2f);
        Host.Run("touch MoveJoystick up");
        Host.Click("player_character", "GetReadyToThrowSpear");
        Host.Wait(0.1f);
        Host.Click("player_character", "ThrowSpearEnable");
        Host.Send("player_character", "ThrowSpear");
        // The drag moves the touch by (30, 40), and atan2(30, 40) gives a yaw of about 36.87
        // degrees; the new spear's velocity is 25 times the player's forward vector.
        Assert.Equal(36.87f, Player.transform.eulerAngles.y, 1);
        Vector3 velocity = Get<Rigidbody>("ThrownSpear(Clone)").velocity;
        Assert.Equal(25 * Player.transform.forward.x, velocity.x, 2);
        Assert.Equal(25 * Player.transform.forward.z, velocity.z, 2);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void OnTheAxeTutorialTheFallenTreeLeavesTheJoystickJammedAndNoSpear()
    {
        // On the axe tutorial the same felling raises AxeTutorialInc to 1, but the joystick stays
        // jammed and the spear stays inactive, unlike on the hunt level.
        Play(Constants.AxeTutorial);
        FellTree();
        Host.Wait(7);
        Assert.Equal(1, Constants.AxeTutorialInc);
        Assert.True(Control.JamJoystick);
        Assert.False(Find("spear").activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void BribeNeedsFiftyCashThenSendsTheGuardToHisIdlePostWhereHeStays()
    {
        // On level 1 a shout with 40 cash shows BribeText for about 2 s and keeps the Shout
        // button; with 60 the bribe goes through and leaves 10, so it costs 50.
        Play(1);
        Host.Wait(3);       // the guard walks between his posts
        PlayerPrefs.SetInt("PlayerCash", 40);
        Host.Click("Shout", "OnShoutPressed");
        Assert.True(Find("BribeText").activeSelf && Find("Shout").activeSelf);
        Host.Wait(2.1f);
        Assert.False(Find("BribeText").activeSelf);

        PlayerPrefs.SetInt("PlayerCash", 60);
        Host.Click("Shout", "OnShoutPressed");
        Assert.False(Find("Shout").activeSelf);
        Assert.Equal(10, PlayerPrefs.GetInt("PlayerCash"));
        // A paid bribe turns off patrol and AI and sends the guard's agent to (10, 0, 14); the
        // loop steps the host until MoveToIdlePosition disables itself, capped at 300 steps so a
        // guard that never arrives fails the assertion instead of hanging.
        var guard = Find("Guard(Clone)");
        Assert.False(guard.GetComponent<EnemyPetrol>().enabled || guard.GetComponent<AIController>().enabled);
        Assert.Equal(new Vector3(10, 0, 14), guard.GetComponent<NavMeshAgent>().destination);
        for (int i = 0; i < 300 && guard.GetComponent<MoveToIdlePosition>().enabled; i++) Host.Wait(GameHost.Step);
        Assert.False(guard.GetComponent<MoveToIdlePosition>().enabled);
        Assert.Equal(0, guard.GetComponent<Animator>().GetFloat("Translate"));
        Host.Wait(4);       // his patrol is over: he stays
        Assert.True(Vector3.Distance(guard.transform.position, new Vector3(10, 0, 14)) < 1);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void AGuardBribedBeforeHisPatrolBeginsStaysAtHisIdlePost()
    {
        // Bribed one second in, the guard must not be pulled away when his patrol would have
        // begun: 6 s later he is still within 1 unit of his post.
        Play(1);
        Host.Wait(1);       // the guard is out; his patrol begins two seconds after
        PlayerPrefs.SetInt("PlayerCash", 60);
        Host.Click("Shout", "OnShoutPressed");
        Host.Wait(6);
        Assert.True(Vector3.Distance(Find("Guard(Clone)").transform.position, new Vector3(10, 0, 14)) < 1);
    }

    [Fact]
    public void LightingTheGroundFireHandsTheTorchOnTheTorchLevel()
    {
        // On the torch level GroundFire disables player control and sets Translate to 3;
        // StopPlayer sets it back to 0, starts lightGroundFire and turns off its own collider.
        Play(Constants.TorchLevel);
        Enter("player_character", "GroundFire");
        Assert.False(Control.enabled);
        Assert.Equal(3, Anim.GetFloat("Translate"));
        Enter("player_character", "StopPlayer");
        Assert.Equal(0, Anim.GetFloat("Translate"));
        Assert.True(Anim.GetBool("lightGroundFire"));
        Assert.False(Get<BoxCollider>("StopPlayer").enabled);
        // 2.1 s later the flames and the player's torch are shown; the PlayerCanMove and HoldTorch
        // animation events then restore control and set holdTorch.
        Host.Wait(2.1f);
        Assert.True(Find("GroundFireFlames").activeSelf && Control.Torch.activeSelf);
        Assert.True(Anim.GetBool("isHoldingTourch"));
        Host.Send("player_character", "PlayerCanMove");
        Assert.True(Control.enabled);
        Host.Send("player_character", "HoldTorch");
        Assert.True(Anim.GetBool("holdTorch"));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void GroundFireTorchGeneratorAndLighthouseAnswerOnlyOnTheirLevels()
    {
        // On level 1 these triggers only light the flames: no torch, no jammed joystick, and the
        // lighthouse trigger stays enabled with its light off.
        Play(1);
        Enter("player_character", "GroundFire");
        Enter("player_character", "StopPlayer");
        Enter("player_character", "Generator");
        Enter("LightHouse", "player_character");
        Host.Wait(2.1f);
        Assert.True(Find("GroundFireFlames").activeSelf);
        Assert.False(Control.Torch.activeSelf || Control.JamJoystick || Find("LightHouseLight").activeSelf);
        Assert.True(Get<BoxCollider>("LightHouse").enabled);

        // Play is called again in the same test to switch levels; on level 21 the generator jams
        // the joystick until the PlayerHasStartGenerator event frees it.
        Play(21);
        Enter("player_character", "Generator");
        Assert.True(Control.JamJoystick && Anim.GetBool("generatorOn"));
        Host.Send("player_character", "PlayerHasStartGenerator");
        Assert.False(Control.JamJoystick);

        // On level 24 the lighthouse trigger turns itself off, and from 0.1 s on the lighthouse
        // camera replaces the main camera for about 3 s.
        Play(24);
        Enter("LightHouse", "player_character");
        Assert.False(Get<BoxCollider>("LightHouse").enabled);
        Host.Wait(0.1f);
        Assert.True(Find("LightHouseLight").activeSelf && Find("LightHouseCam").activeSelf);
        Assert.False(Find("MainCamera").activeSelf);
        Host.Wait(3);
        Assert.True(Find("MainCamera").activeSelf);
        Assert.False(Find("LightHouseCam").activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void JetSkiOfLevel25CarriesThePlayerAndTheJoystickSteersIt()
    {
        // Level 25 starts with the player parented to the jet ski; full vertical input for 1 s
        // moves it 25 along z, and a horizontal input of 0.1 for 1 s leaves z unchanged.
        Play(25);
        GameObject jetSki = Find("JetSki");
        Assert.Same(jetSki.transform, Find("Player").transform.parent);
        Assert.True(Get<Animator>("JetSkiRider").GetBool("JetSky"));
        float z = jetSki.transform.position.z;
        Input.SetAxis("Vertical", 1);
        Host.Wait(1);
        Input.SetAxis("Vertical", 0);
        Assert.Equal(z + 25, jetSki.transform.position.z, 0);
        Input.SetAxis("Horizontal", 0.1f);
        Host.Wait(1);
        Assert.Equal(z + 25, jetSki.transform.position.z, 0);
        // Ten seconds of full turning are expected to bring the heading's x component to between
        // 0.1 and 0.3.
        Input.SetAxis("Horizontal", 1);                                    // turned, it goes where it faces
        Host.Wait(10);
        Input.SetAxis("Horizontal", 0);
        Vector3 at = jetSki.transform.position, heading = jetSki.transform.forward;
        Assert.InRange(heading.x, 0.1f, 0.3f);
        // Thrust after the turn follows the new heading: 1 s at full input covers 25 units along
        // forward.
        Input.SetAxis("Vertical", 1);
        Host.Wait(1);
        Input.SetAxis("Vertical", 0);
        Assert.Equal(at.x + 25 * heading.x, jetSki.transform.position.x, 1);
        Assert.Equal(at.z + 25 * heading.z, jetSki.transform.position.z, 1);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void FadeSwitchOfLevel2TunnelGrillAndLidMoveThePlayerThrough()
    {
        // Level 2 has neither truck nor jet ski active; the switch point sets is_in_collider and
        // fades the screen to opaque, and 1.1 s later the player is at (-8, 0, 30) and the overlay
        // is clear again.
        Play(2);
        Assert.False(Find("Truck").activeSelf || Find("JetSki").activeSelf);
        Enter("SwitchPoint(Clone)", "player_character");
        Assert.True(Constants.is_in_collider);
        Assert.Equal(1, Get<CameraFade>("MainCamera").m_TargetScreenOverlayColor.a);
        Host.Wait(1.1f);
        Assert.Equal(new Vector3(-8, 0, 30), Player.transform.position);
        Assert.Equal(0, Get<CameraFade>("MainCamera").m_CurrentScreenOverlayColor.a);
        Host.Send("SwitchPoint(Clone)", "OnTriggerExit", "player_character");
        Assert.False(Constants.is_in_collider);

        // The tunnel entrance moves the Player root 20 along z at once and shows FadeIn; the agent
        // is back on within 0.4 s, and FadeIn is hidden 11 s after that.
        Vector3 root = Find("Player").transform.position;
        Enter("TunnelEntrance", "player_character");
        Assert.Equal(root + new Vector3(0, 0, 20), Find("Player").transform.position);
        Assert.True(Find("FadeIn").activeSelf);
        Host.Wait(0.4f);
        Assert.True(Get<NavMeshAgent>("player_character").enabled);
        Host.Wait(11);
        Assert.False(Find("FadeIn").activeSelf);

        // The grill turns off the player's agent and collider and sets jumpOverGrill for less than
        // 0.3 s; the TurnOnPlayerProperties event brings the collider back.
        Enter("Grill", "player_character");
        Assert.False(Get<NavMeshAgent>("player_character").enabled || Get<CapsuleCollider>("player_character").enabled);
        Assert.True(Anim.GetBool("jumpOverGrill"));
        Host.Wait(0.3f);
        Assert.False(Anim.GetBool("jumpOverGrill"));
        Host.Send("player_character", "TurnOnPlayerProperties");
        Assert.True(Get<CapsuleCollider>("player_character").enabled);

        // The lid pivot opens to a yaw of 90 within 1.1 s of entry and returns to 0 within 1.1 s
        // of exit.
        Enter("Lid", "player_character");
        Host.Wait(1.1f);
        Assert.Equal(90, Find("LidPivot").transform.eulerAngles.y, 1);
        Host.Send("Lid", "OnTriggerExit", "player_character");
        Host.Wait(1.1f);
        Assert.Equal(0, Find("LidPivot").transform.eulerAngles.y, 1);
        Assert.Empty(EngineLoop.Exceptions);
    }
}
