// The ship, the air strike, the zombie, the parachute landing, the interior, the wazir and the small
// props of IslandSurvivalEscape, run as the host runs them.
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShipAndSmallPropTests : GameTest
{
    [Fact]
    public void SpaceShakesTheCameraTheJoystickSteersTheShipWithItsSoundAndItsArrowsBlinkInTurn()
    {
        Play(1, begin: false);
        Transform holder = Find("CameraHolder").transform;
        // Holding space shakes the camera holder off its origin; 0.2 seconds after release it is
        // back at zero.
        Host.Run("key Space down");
        Host.Wait(0.1f);
        Assert.NotEqual(Vector3.zero, holder.localPosition);
        Host.Run("key Space up");
        Host.Wait(0.2f);
        Assert.Equal(Vector3.zero, holder.localPosition);

        // The joystick value 0.5, 1, 0 is sent straight to the ship. After one host step the left
        // back wheel is steered to -5 and the move sound starts.
        Host.Run("send Ship OnMove 0.5,1,0");
        Host.Wait(GameHost.Step);
        Assert.Equal(-5, Get<WheelCollider>("Ship/leftBack").steerAngle);
        Assert.Contains("audio: play tank move", Log);
        // A tenth of a second later the wheels are straight and the sound stops.
        Host.Wait(0.1f);
        Assert.Equal(0, Get<WheelCollider>("Ship/rightBack").steerAngle);
        Assert.Contains("audio: stop tank move", Log);

        // Reads the three arrows' active states in order, one bool per arrow.
        bool[] ArrowsShown() => new[] { 1, 2, 3 }.Select(i => Find("Ship/Arrows/Arrow" + i).activeSelf).ToArray();
        // Reloading the scene restarts the arrow cycle from all off: one arrow at 0.55 seconds,
        // two at 1.05 and none at 1.55.
        Host.Load("IslandSurvivalEscape");
        Assert.Equal(new[] { false, false, false }, ArrowsShown());
        Host.Wait(0.55f);
        Assert.Equal(new[] { true, false, false }, ArrowsShown());
        Host.Wait(0.5f);
        Assert.Equal(new[] { true, true, false }, ArrowsShown());
        Host.Wait(0.5f);
        Assert.Equal(new[] { false, false, false }, ArrowsShown());
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void ThePlayerPushesTheBodiesHeWalksIntoButNotFromAboveAndRootMotionCarriesHim()
    {
        Play(1, begin: false);
        var crate = Get<Rigidbody>("Crate");
        // A hit moving along x gives the crate a velocity of (2, 0, 0); the same hit moving
        // straight down leaves it still.
        var hit = new ControllerColliderHit { collider = crate.GetComponent<Collider>(), moveDirection = new Vector3(1, 0, 0) };
        Find("player_character").SendMessage("OnControllerColliderHit", hit);
        Assert.Equal(new Vector3(2, 0, 0), crate.velocity);
        crate.velocity = Vector3.zero;
        hit.moveDirection = new Vector3(0, -1, 0);
        Find("player_character").SendMessage("OnControllerColliderHit", hit);
        Assert.Equal(Vector3.zero, crate.velocity);

        Transform player = Find("player_character").transform;
        // With a run speed of 3, the root-motion message moves the player forward along z by 3
        // times the frame's deltaTime.
        Get<Animator>("player_character").SetFloat("Runspeed", 3);
        float z = player.position.z;
        Host.Send("player_character", "OnAnimatorMove");
        Assert.Equal(z + 3 * Time.deltaTime, player.position.z, 3);
    }

    [Fact]
    public void AirStrikeBombsThePlayerWithBombsByItsLevelAndTheJetLeaves()
    {
        // Air strike level 2 gives a damage of 40 and fourteen bombs.
        PlayerPrefs.SetInt("AirStrikeLevel", 2);
        Play(1);
        bool complete = false;
        // The flag records the strike's completion event.
        AirStrikeScript.OnAirstrikeComplete += () => complete = true;
        Host.Click("AirStrike", "launchStrike");
        Assert.Equal(40, Constants.AIRSTRIKE_DAMAGE);
        Host.Wait(2);
        AirStrikeBomb[] bombs = Object.FindObjectsOfType<AirStrikeBomb>();
        Assert.Equal(14, bombs.Length);
        Assert.All(bombs, b => Assert.True(b.particles.emit && b.particles.GetComponent<Collider>().enabled && !b.GetComponent<Renderer>().enabled));
        Assert.All(bombs, b => Assert.InRange(b.transform.position.y, -1.5f, 0.5f));
        // Splitting the log on the blast text gives one more piece than there are blasts, so 15
        // pieces means 14 blasts, one per bomb.
        Assert.Equal(15, Log.Split("audio: play blast").Length);
        // All bombs are gone 3.5 seconds after the launch, but the strike completes only after six
        // seconds, when the jet is hidden.
        Host.Wait(1.5f);
        Assert.Empty(Object.FindObjectsOfType<AirStrikeBomb>());
        Assert.False(complete);
        Host.Wait(2.5f);
        Assert.True(complete);
        Assert.False(Find("AirStrike/Jet").activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void ZombieWalksToThePlayerAttacksAndGoesBackToItAfterAHit()
    {
        Play(1);
        var anim = Get<Animation>("Zombie");
        // The zombie walks first; six seconds later it is within 2 units of the player and playing
        // an attack clip.
        Assert.Equal("walk", anim.playing);
        Host.Wait(6);
        Assert.StartsWith("attack", anim.playing);
        Assert.True(Vector3.Distance(Find("Zombie").transform.position, Find("player_character").transform.position) <= 2);
        // A hit plays hit1, and the zombie goes back to attacking 0.55 seconds later.
        Host.Send("Zombie", "OnHit");
        Assert.Equal("hit1", anim.playing);
        Host.Wait(0.55f);
        Assert.StartsWith("attack", anim.playing);
        Host.Send("Zombie", "OnHit");                   // hit again while the first hit plays
        Host.Wait(0.2f);
        Host.Send("Zombie", "OnHit");
        // After the repeated hits, it is attacking again 0.55 seconds after the last one.
        Host.Wait(0.55f);
        Assert.StartsWith("attack", anim.playing);
        // The mark keeps a world rotation of identity and a scale of 2.4 while the zombie itself
        // has turned.
        Transform mark = Find("Zombie/ZombieMark").transform;
        Assert.NotEqual(0, Find("Zombie").transform.eulerAngles.y);
        Assert.Equal(Quaternion.identity, mark.rotation);
        Assert.Equal(new Vector3(2.4f, 2.4f, 2.4f), mark.localScale);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void ParachuteLandingBringsThePlayerDownDropsTheChuteAndWalksHimOn()
    {
        Play(1);
        // The Player root carries the character; OutAnimation lifts it to (0, 30, 0) within 0.6
        // seconds.
        Transform root = Find("Player").transform;
        Host.Click("Player", "OutAnimation");
        Host.Wait(0.6f);
        Assert.Equal(new Vector3(0, 30, 0), root.position);
        // Following the player opens the parachute within 0.4 seconds. At 0.6 seconds the root is
        // on the ground and the chute is hidden; after another 1.1 seconds he has walked on to (0,
        // 0, 4).
        Host.Click("CameraRig", "follow_player");
        Host.Wait(0.4f);
        Assert.True(Find("player_character/player_parachute").activeSelf);
        Host.Wait(0.2f);
        Assert.Equal(0, root.position.y, 3);
        Assert.False(Find("player_character/player_parachute").activeSelf);
        Host.Wait(1.1f);
        Assert.Equal(new Vector3(0, 0, 4), root.position);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TheMovementTutorialShowsTheInteriorWhenItEnds()
    {
        Play(1);
        // The interior stays hidden until the second hint ends the tutorial, which also stores
        // MovementTutorial as done.
        Host.Wait(3);
        Assert.False(Find("InteriorOnOff/Interior").activeSelf);
        Host.Send("player_character", "OnTriggerEnter", "Hint1");
        Host.Wait(1);
        Host.Send("player_character", "OnTriggerEnter", "Hint2");
        Host.Wait(1.5f);
        Assert.True(Find("InteriorOnOff/Interior").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("MovementTutorial"));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TheBeatenWazirTakesHisSecondFormAndHisBloodFades()
    {
        Play(25);
        // The wazir in the kill range is strangled, which shows his blood at once.
        Host.Send("KillRange", "OnTriggerEnter", "Wazir(Clone)");
        Host.Click("player_character", "OnStrangleAtackStart");
        Assert.True(Find("Wazir(Clone)/BloodSplatter").activeSelf);
        // He is still shown at 0.9 seconds and hidden by 1.1, with his second form in his place.
        // The blood is gone a second later.
        Host.Wait(0.9f);
        Assert.True(Find("Wazir(Clone)").activeSelf);
        Host.Wait(0.2f);
        Assert.False(Find("Wazir(Clone)").activeSelf);
        Assert.Equal(Find("Wazir(Clone)").transform.position, Find("WazirSecondForm(Clone)").transform.position);
        Host.Wait(1);
        // Find throws ArgumentException when no object has the path, so this checks that the
        // splatter is gone.
        Assert.Throws<System.ArgumentException>(() => Find("Wazir(Clone)/BloodSplatter"));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TutorialTriggersCountTheGunAndFightTutorialsOnTheirLevelsAndShellsGo()
    {
        Play(Constants.gunTutorial);
        // The guard's tutorial collider is off on the gun tutorial's level and on for the fight
        // level.
        Assert.False(Find("Guard(Clone)/tutorialCollider").GetComponent<Collider>().enabled);
        // The tutorial trigger sets the gun step to 1. Firing for 0.6 seconds moves it to 2 and
        // drops a shell, which is gone 1.1 seconds later.
        Host.Send("player_character", "OnTriggerEnter", "TutorialColliderObj(Clone)");
        Assert.Equal(1, Constants.gunFireTutorial);
        Host.Run("axis FiringX 1");
        Host.Wait(0.6f);
        Host.Run("axis FiringX 0");
        Assert.Equal(2, Constants.gunFireTutorial);
        // A GameObject converts to true while it exists, so this checks that a shell was spawned.
        Assert.True(Find("BulletShell(Clone)"));
        Host.Wait(1.1f);
        Assert.Throws<System.ArgumentException>(() => Find("BulletShell(Clone)"));

        Play(Constants.fightLevel, begin: false);
        Assert.True(Find("Guard(Clone)/tutorialCollider").GetComponent<Collider>().enabled);
        // The same tutorial collider entered twice adds only one step.
        int steps = Constants.tutorialIncremental;
        Host.Send("player_character", "OnTriggerEnter", "Guard(Clone)/tutorialCollider");
        Host.Send("player_character", "OnTriggerEnter", "Guard(Clone)/tutorialCollider");
        Assert.Equal(steps + 1, Constants.tutorialIncremental);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TheTreeArrowBobsOnTheClimbingLevelAndTheDragonLevelHasLavaRunningCiviliansAndItsReward()
    {
        Play(Constants.climbTreeLevel);
        Transform arrow = Find("ClimbTree/TreeArrow").transform;
        // Forty-five host steps of the arrow's height are taken; within that span the bob must
        // pass above 0.95 and below 0.05.
        var heights = Enumerable.Range(0, 45).Select(i => { Host.Wait(GameHost.Step); return arrow.localPosition.y; }).ToArray();
        Assert.True(heights.Max() > 0.95f && heights.Min() < 0.05f);
        // On the climbing level the lava is off and the first reward is hidden.
        Assert.False(Get<Collider>("Lava").enabled);
        Assert.False(Find("EscapeCheckPoint/Reward1").activeSelf);

        // On level 21 the lava is on after 0.1 seconds, the tree arrow is off and the civilians
        // move at 0.03. After a second, a civilian is past z 10 and Reward1 shows while Reward0
        // stays off.
        Play(21, begin: false);
        Host.Wait(0.1f);
        Assert.True(Get<Collider>("Lava").enabled);
        Assert.False(Find("ClimbTree/TreeArrow").activeSelf);
        var civilian = Get<CivilianPetrol>("CivilianPerson(Clone)");
        Assert.Equal(0.03f, civilian.movementSpeed);
        Assert.False(Find("EscapeCheckPoint/Reward1").activeSelf);
        Host.Wait(1);
        Assert.True(civilian.transform.position.z > 10);
        Assert.True(Find("EscapeCheckPoint/Reward1").activeSelf);
        Assert.False(Find("EscapeCheckPoint/Reward0").activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void PickupGlowAndPooledSplatsAndShellsGoAfterTheirTime()
    {
        Play(7);
        Host.Send("player_character", "OnTriggerEnter", "KeyProp(Clone)");
        // The key's pick-up glow appears at (6, 0.5, 10) and is gone after about a second.
        Assert.Equal(new Vector3(6, 0.5f, 10), Find("HolyEffect(Clone)").transform.position);
        Host.Wait(1.1f);
        Assert.Throws<System.ArgumentException>(() => Find("HolyEffect(Clone)"));

        // Returns the active objects with the given name; unused pooled objects are inactive.
        GameObject[] Out(string name) => EngineLoop.Objects().Where(g => g.name == name && g.activeSelf).ToArray();
        Assert.Empty(Out("BloodSplatPrefab(Clone)"));
        // Five splats exist although none is active, so the pool holds them ready.
        Assert.Equal(5, EngineLoop.Objects().Count(g => g.name == "BloodSplatPrefab(Clone)"));
        // A splat placed at (2, 0, 3) is active there and is back in the pool a tenth of a second
        // later. A spawned shell plays its default clip and is inactive again after 1.1 seconds.
        Host.Run("click PoolHandler showSplat 2,0,3");
        Assert.Equal(new Vector3(2, 0, 3), Out("BloodSplatPrefab(Clone)").Single().transform.position);
        Host.Wait(0.1f);
        Assert.Empty(Out("BloodSplatPrefab(Clone)"));
        Host.Run("click PoolHandler spawnShell 2,0,3");
        Assert.Equal("default", Out("Shell(Clone)").Single().GetComponent<Animation>().playing);
        Host.Wait(1.1f);
        Assert.Empty(Out("Shell(Clone)"));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void Level7DoorShowsItsEscapePointAndLevel10TreeKillsOnlyARunningPlayer()
    {
        Play(7);
        // The level 7 door's escape point shows once EnableEscapePoint is sent.
        Assert.False(Find("Level7Door/Level7EscapePoint").activeSelf);
        Host.Send("Level7Door", "EnableEscapePoint");
        Assert.True(Find("Level7Door/Level7EscapePoint").activeSelf);

        Play(10);
        var player = Get<Animator>("player_character");
        // On level 10 the axe tree leaves a player with a Translate of 4 unhurt and kills one with
        // a Translate of 5.
        player.SetFloat("Translate", 4);
        Host.Send("AxeTree", "Escape");
        Assert.Equal(100, Get<HealthController>("player_character").health);
        player.SetFloat("Translate", 5);
        Host.Send("AxeTree", "Escape");
        Assert.Equal(0, Get<HealthController>("player_character").health);
        Assert.True(Get<Controller3DExample>("player_character").isDead);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TheLevelOpensWithTheModesBannerTheGlowingBeginButtonAndHangingPots()
    {
        Host.Start();
        Host.Load("IslandSurvivalEscape");
        // Reads a mode's banner height in the modes dialog.
        float Y(string mode) => Find("ModesDialog/" + mode).transform.localPosition.y;
        Host.Wait(0.1f);
        // The banners slide up from -720 one after another: at 0.1 seconds the first has left -720
        // while the last has not. All three are at 0 by 1.1 seconds, and the dialog is closed a
        // second later.
        Assert.True(Y("Esc") > -720 && Y("Surv") == -720);
        Host.Wait(1);
        Assert.True(Y("Esc") == 0 && Y("Riot") == 0 && Y("Surv") == 0);
        Host.Wait(1);
        Assert.False(Find("ModesDialog").activeSelf);

        // The begin button's glow is off at first. After the wait it pulses, and 45 steps of its
        // alpha must start and end below 0.5 and reach above 0.99.
        var glow = Get<Image>("beginScreen/beginButtonAnimate");
        Assert.False(glow.gameObject.activeSelf);
        Host.Wait(2);
        var alphas = Enumerable.Range(0, 45).Select(i => { Host.Wait(GameHost.Step); return glow.color.a; }).ToArray();
        Assert.True(alphas.First() < 0.5f && alphas.Max() > 0.99f && alphas.Last() < 0.5f);

        // The two hanging pots sit at (-4, 5, 8) and (4, 5, 8), in child order.
        Transform[] hanging = Find("PotPlacement/HangingPots").transform.Cast<Transform>().ToArray();
        Assert.Equal(new[] { new Vector3(-4, 5, 8), new Vector3(4, 5, 8) }, hanging.Select(p => p.position));
        Assert.Empty(EngineLoop.Exceptions);
    }
}
