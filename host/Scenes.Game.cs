// The scene IslandSurvivalEscape, where every level is played: the player, the camera rig, the HUD with its begin,
// win and fail screens, the spawn manager with the prefabs it places, the tutorials and hints. Each level's
// definition (the StickManSpawnDef that StickManSpawnManager loads through Resources) is read from
// src/Resources/LevelDetails.json: a key names a field of the definition, or a component on the marker the value makes.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using CnControls;
using Object = UnityEngine.Object;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the level scene in dependency order: the player, the camera rig, the HUD and
        /// screens, tutorials, hints, the spawn manager and its prefabs, then the helper builders
        /// at the end. Those helpers look objects up by name with GameHost.Find
        /// ("player_character", "MainCamera", "DayNight"), so the objects must already exist under
        /// exactly those names; Find throws on a missing name.
        /// </summary>
        static void IslandSurvivalEscape(SceneBuilder s)
        {
            // The player: the root that the level puts at its start, the stick man under it with his hitboxes.
            GameObject root = Child(s, null, "Player");
            // The root takes the position tag and the stick man under it takes
            // Constants.TANK3D_TAG_PLAYER, so a lookup by either tag reaches a different object.
            root.tag = Constants.TAG_PLAYER_POSITION;
            // Each component name goes through SceneBuilder.TypeOf, which tries the Game assembly,
            // then UnityEngine, then UnityEngine.UI. A name that matches none, including one
            // spelled differently from the type (the type names here are used as they stand),
            // throws ArgumentException while the scene is built.
            GameObject player = s.Add(root, "player_character", "Animator", "NavMeshAgent", "CapsuleCollider", "Rigidbody", "AudioSource",
                "Controller3DExample", "StickManEscape", "AttackAnimationEventReciever", "HealthController", "PlayerScript",
                "DisbaleButtonList", "AgentFiring", "SneakMode");
            player.tag = Constants.TANK3D_TAG_PLAYER;
            // The capsule's centre is raised one unit, so the collider sits above the object's
            // origin instead of being centred on it.
            player.GetComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
            var control = player.GetComponent<Controller3DExample>();
            control.runThreshold = 0.5f;
            var escaper = player.GetComponent<StickManEscape>();
            var attacks = player.GetComponent<AttackAnimationEventReciever>();
            player.GetComponent<HealthController>().characterType = HealthController.ObjectType.PLAYER;
            player.GetComponent<PlayerScript>().controlScript = control;
            // Each weapon is a child trigger box one unit up and 0.8 ahead of the stick man, with
            // its collider disabled. The active flag chooses whether the object starts active, as
            // Fist, Fist2 and Leg do, or hidden, as the bat and candy stick do.
            WeaponCollisionCheck Weapon(string name, bool active = true)
            {
                GameObject w = s.Add(player, name, "BoxCollider", "WeaponCollisionCheck");
                w.transform.localPosition = new Vector3(0, 1, 0.8f);
                w.GetComponent<BoxCollider>().isTrigger = true;
                // GameHost.Colliders counts only enabled colliders, so a send of a trigger message
                // that involves a weapon fails until a script enables this box.
                w.GetComponent<BoxCollider>().enabled = false;
                w.SetActive(active);
                return w.GetComponent<WeaponCollisionCheck>();
            }
            WeaponCollisionCheck fist = Weapon("Fist"), bat = Weapon("PlayerBat", false), candy = Weapon("CandyStick", false);
            GameObject hammer = s.AddInactive(player, "PlayerHammer", "BoxCollider");
            // Only the fist and the bat go into the controller's weapon list. The candy stick
            // reaches the scripts only through attacks.CandyStick and the hand component list
            // below.
            control.weapons = new[] { fist, bat };
            // One bat object is shared by three scripts through a chained assignment, so
            // activating it through any of them shows the same object.
            control.bat = attacks.bat = escaper.Bat = bat.gameObject;
            attacks.punch2Weapon = Weapon("Fist2");
            attacks.LegWeapon = Weapon("Leg");
            attacks.Hammer = hammer;
            attacks.CandyStick = candy.gameObject;
            attacks.FireExtingusher = s.AddInactive(player, "FireExtingusher");
            // The six hand components include Hose and MagicMove, which are made here and kept in
            // no other field.
            attacks.playerHandComponents = new[] { attacks.FireExtingusher, s.AddInactive(player, "Hose"), hammer, candy.gameObject,
                fist.gameObject, s.AddInactive(player, "MagicMove") };
            escaper.knife = s.AddInactive(player, "PlayerKnife");
            GameObject killRange = s.Add(player, "KillRange", "BoxCollider", "KillEnemyRange");
            killRange.GetComponent<BoxCollider>().isTrigger = true;
            // Setting null records the (component, field) pair in the builder's set. Fill then
            // skips the field, so EnemyInKillRange stays null and is not filled with an object
            // named after the field.
            s.Set(killRange, "EnemyInKillRange", null);         // the guard in reach, filled while playing
            control.gun = s.AddInactive(player, "gun");
            control.fireController = s.Add(control.gun, "Muzzle", "FireController").GetComponent<FireController>();
            // Prefab marks the bullet as an asset, and children later added under a prefab become
            // assets too. The fire controller keeps the bullet's ConstantForce component rather
            // than its GameObject.
            control.fireController.rocketConstant = s.Prefab("Bullet", "Rigidbody", "ConstantForce", "SphereCollider", "BulletController").GetComponent<ConstantForce>();
            control.fireController.shell = s.Prefab("BulletShell", "Rigidbody", "DestroyShells");
            control.fireController.bulletSpeed = 30;
            control.fireController.damage = 25;
            control.fireGun = s.AddInactive(player, "fireGun", "Firethrow");
            control.fireThrower = control.fireGun.GetComponent<Firethrow>();
            // The flame is inactive and also sits under the inactive fireGun, so both objects must
            // be activated before activeInHierarchy is true and send or touch commands can reach
            // it.
            control.fireThrower.flame = s.AddInactive(control.fireGun, "Flame", "BoxCollider", "EnemyInfire");
            control.fireThrower.flame.GetComponent<BoxCollider>().isTrigger = true;
            control.Torch = s.AddInactive(player, "Torch");
            escaper.guidingArrow = s.Add(player, "GuidingArrow", "NewGuidingArrow").GetComponent<NewGuidingArrow>();
            escaper.pointTowardsTree = s.Add(player, "PointTowardsTree", "MeshRenderer", "PointTowardsTree").GetComponent<PointTowardsTree>();
            // The pointer starts disabled, but its agent and renderer are wired here, so a script
            // only has to enable it.
            escaper.pointTowardsTree.enabled = false;
            escaper.pointTowardsTree.agent = player.GetComponent<NavMeshAgent>();
            escaper.pointTowardsTree.arrowSprite = escaper.pointTowardsTree.GetComponent<MeshRenderer>();
            // HolyEffect is a prefab with no components; code that instantiates it gets an empty
            // object.
            escaper.HolyEffect = s.Prefab("HolyEffect");

            // The camera rig that follows the player; the camera holder shakes, the camera under it shows.
            GameObject rig = s.Add("CameraRig", "Follow", "CameraSecondOption", "CameraFollowExample");
            // The tags "CameraPivot", "cameraholder" and "MainCamera" must match the strings the
            // scripts look up exactly, including case.
            rig.tag = "CameraPivot";
            GameObject holder = s.Add(rig, "CameraHolder", "CameraEffects");
            holder.tag = "cameraholder";
            GameObject camera = s.Add(holder, "MainCamera", "Camera");
            camera.tag = "MainCamera";
            // Places the camera 6 units above and 8 behind its holder, so it looks on from behind
            // the rig.
            camera.transform.localPosition = new Vector3(0, 6, -8);
            // This name holds a space. GameHost.Run splits command lines on spaces, so no command
            // can name this object; only code reaches it.
            s.AddInactive(camera, "Heavy Snowfall");
            // Follow tracks the stick man's transform, not the Player root above it.
            rig.GetComponent<Follow>().target = player.transform;
            rig.GetComponent<Follow>().CameraCollection = new[] { camera };
            escaper.cam = rig;
            control.CameraFollowObject = rig.GetComponent<Follow>();

            // Where the intros fly the camera: to the cannibals (level 9), the lion (level 2), the player, and back.
            foreach (var (name, at) in new[] { ("showCannibals", new Vector3(0, 6, 30)), ("camTarget", new Vector3(10, 4, 20)),
                ("showPlayer", new Vector3(0, 3, -5)), ("camReset", Vector3.zero) })
                Child(s, null, name).transform.position = at;

            // The HUD: the new one (HudScript) with the old one's script beside it, as the scripts reach both by the tag Hud.
            GameObject hud = s.Add("Hud", "HudScript", "HudScript_old", "PlayerHealthController");
            // One object holds both HUD scripts, so a lookup by the tag "Hud" yields an object
            // from which either script can be taken.
            hud.tag = "Hud";
            GameObject items = Child(s, hud, "hudItems");
            GameObject joystick = s.Add(items, "Joystick", "CNJoystick");
            // The tap area sits directly under the HUD, not under hudItems, so it lies outside the
            // joystick group.
            player.GetComponent<SneakMode>().tapScreen = s.Add(hud, "TapScreen", "CNAbstractController").GetComponent<CNAbstractController>();
            // These joysticks are passed as Types because TypeOf looks up bare names.
            // Assembly.GetType needs the namespace-qualified name, and these types come in through
            // the CnControls namespace.
            control.playerMovementJoyStick = s.Add(items, "MoveJoystick", typeof(SensitiveJoystick)).GetComponent<SensitiveJoystick>();
            var firing = s.Add(items, "FiringJoystick", typeof(SimpleJoystick)).GetComponent<SimpleJoystick>();
            (firing.HorizontalAxisName, firing.VerticalAxisName) = ("FiringX", "FiringY");
            // The controller keeps the firing joystick's GameObject, not its SimpleJoystick
            // component.
            control.firingJoystick = firing.gameObject;
            // The pad and each of its axes are given a RectTransform, and the pad sits at (200,
            // 200).
            var dpad = s.Add(items, "Dpad", typeof(RectTransform), typeof(Dpad)).GetComponent<Dpad>();
            dpad.transform.localPosition = new Vector3(200, 200, 0);
            // Builds two axes at once, because ToArray runs the lambda here. For way -1 this gives
            // DpadLeft at x -60 with multiplier -1; for way 1 it gives DpadRight at x 60 with
            // multiplier 1.
            dpad.DpadAxis = new[] { -1, 1 }.Select(way =>
            {
                var axis = s.Add(dpad.gameObject, way < 0 ? "DpadLeft" : "DpadRight", typeof(RectTransform), typeof(DpadAxis)).GetComponent<DpadAxis>();
                axis.transform.localPosition = new Vector3(way * 60, 0, 0);
                axis.AxisMultiplier = way;
                return axis;
            }).ToArray();
            // Each of these three buttons is an empty object, and its box collider sits on a child
            // named "Collider".
            s.Add(Child(s, items, "SuperMoveButton"), "Collider", "BoxCollider");
            s.Add(Child(s, items, "PunchButton"), "Collider", "BoxCollider");
            s.Add(Child(s, items, "ComboButton"), "Collider", "BoxCollider");
            Child(s, items, "pauseBtn");
            // pausePanel starts inactive. pausePanel_ (made below) is a separate, active object
            // with a tween.
            s.AddInactive(hud, "pausePanel");
            var drain = hud.GetComponent<PlayerHealthController>();
            drain.playerHealth = player.GetComponent<HealthController>();
            drain.playerHealthBar = s.Add(hud, "HealthBar", "Image").GetComponent<Image>();
            // The begin screen's script is given the tween on its own object and the camera rig.
            GameObject begin = s.Add(hud, "beginScreen", "AnimateTweenUsingPositionArray", "BeginScreen");
            begin.GetComponent<BeginScreen>().BeginScreenPanal = begin.GetComponent<AnimateTweenUsingPositionArray>();
            begin.GetComponent<BeginScreen>().cam = rig;
            AnimateTweenUsingPositionArray Panel(GameObject parent, string name) =>
                s.Add(parent, name, "AnimateTweenUsingPositionArray").GetComponent<AnimateTweenUsingPositionArray>();
            // The win/fail screen starts inactive and is turned on by a script. Its panels are
            // children, so they show only once it is active.
            GameObject result = s.AddInactive(hud, "levelFailComplete", "AnimateTweenUsingPositionArray", "LevelWinFail");
            // The old HUD slides the whole screen in; the new one slides its main screen, so the whole screen starts in place.
            result.GetComponent<AnimateTweenUsingPositionArray>().Positions = new[] { Vector3.zero, new Vector3(0, -Screen.height, 0) };
            var winFail = result.GetComponent<LevelWinFail>();
            winFail.MainScreen = Panel(result, "MainScreen");
            winFail.BottomArea = Panel(result, "BottomArea");
            winFail.retryOnlyDialouge = Panel(result, "retryOnlyDialouge");
            winFail.MissionCash = Panel(result, "MissionCash");
            winFail.HeadShotCash = Panel(result, "HeadShotCash");
            // Each context list holds one RectTransform that is stored as a plain Transform.
            winFail.WinContextComponents = new[] { s.Add(result, "WinContext", "RectTransform").transform };
            winFail.FailContextComponents = new[] { s.Add(result, "FailContext", "RectTransform").transform };
            // MissionScreen and pausePanel_ are made here but stored in no field.
            Panel(hud, "MissionScreen");
            Panel(hud, "pausePanel_");
            escaper.EquipPanel = Panel(hud, "EquipPanel");
            escaper.SearchLightDetailPanel = Panel(hud, "SearchLightDetailPanel");
            escaper.PasswordPanel = Panel(hud, "PasswordPanel");
            // The new HUD script takes the PlayerScript component, while the old one takes the
            // stick man's GameObject.
            hud.GetComponent<HudScript>().player = player.GetComponent<PlayerScript>();
            hud.GetComponent<HudScript_old>().player = player;
            s.Add("TapdaqManager", "TapdaqManager");

            // The tutorials (found by the name Tutorial and the tag CameraTutorial) and the super move's introduction.
            GameObject tutorial = s.Add("Tutorial", "tutorialScripts");
            // The tutorial object is reachable both by its name "Tutorial" and by the tag
            // CameraTutorial.
            tutorial.tag = "CameraTutorial";
            var tutorials = tutorial.GetComponent<tutorialScripts>();
            tutorials.Player = player;
            tutorials.Joystick = joystick;
            // The tutorials talk to the old HUD script, not to HudScript.
            tutorials.Hud = hud.GetComponent<HudScript_old>();
            tutorials.guidingArrow = escaper.guidingArrow;
            tutorials.pointTowardsTree = escaper.pointTowardsTree;
            s.Add("InteriorOnOff", "InteriorOnOff");
            // The axe tree is a trigger 15 units ahead of the scene origin, and it starts with
            // both tutorial flags on.
            GameObject axeTree = s.Add("AxeTree", "BoxCollider", "EnableButton");
            axeTree.transform.position = new Vector3(0, 0, 15);
            axeTree.GetComponent<BoxCollider>().isTrigger = true;
            var axe = axeTree.GetComponent<EnableButton>();
            axe.goForAxeTutorial = axe.axe = true;
            axe.spear = s.AddInactive(axeTree, "spear");
            axe.AxeTutorialHand = s.AddInactive(axeTree, "AxeTutorialHand");
            GameObject superMove = s.Add("superMoveObj", "supermoveintroduction");
            superMove.tag = "superMoveObj";
            var intro = superMove.GetComponent<supermoveintroduction>();
            // GameHost.PrintScreen lists a TextMesh's text whenever its object is active and the
            // text is not empty; the component's enabled flag is not checked.
            intro.TutorialMsg = s.Add(superMove, "SuperMoveMsg", "TextMesh");
            // Its guards, out until level 5: in the tutorial they walk up to the spot before the player, to be beaten there.
            intro.supermoveEnemies = s.AddInactive(superMove, "supermoveEnemies");
            // The spot is a child of the stick man 2 units ahead, so it moves with him, and each
            // guard's superMoveFollow targets it.
            Transform spot = Child(s, player, "SuperMoveSpot").transform;
            spot.localPosition = new Vector3(0, 0, 2);
            // Builds two guards. For i = 1 and 2, x = i * 6 - 9 gives -3 and 3, at z 10. They are
            // placed under supermoveEnemies, so they are scene objects rather than prefabs, and
            // they are hidden because that parent is inactive.
            intro.enemies = new[] { 1, 2 }.Select(i =>
            {
                GameObject guard = Enemy(s, "SuperMoveGuard" + i, false, intro.supermoveEnemies);
                guard.transform.localPosition = new Vector3(i * 6 - 9, 0, 10);
                var follow = guard.AddComponent<superMoveFollow>();
                follow.target = spot;
                // The follow script starts disabled, and the guard's HealthController holds it
                // together with the is_superMoveEnemy flag.
                follow.enabled = false;
                guard.GetComponent<HealthController>().superfollow = follow;
                guard.GetComponent<HealthController>().is_superMoveEnemy = true;
                return guard;
            }).ToArray();
            s.Add("supermoveColliders").tag = "supermoveColliders";

            // The hints that a level places (tagged Hint), shown one at a time, and the escape checkpoint with its centre.
            var hints = new HintDesc[4];
            // Creates four inactive trigger hints named Hint1 to Hint4. The same array goes to the
            // serializer here and to spawn.PopUpDes below, so both scripts share the same HintDesc
            // components.
            for (int i = 0; i < hints.Length; i++)
            {
                GameObject hint = s.AddInactive(null, "Hint" + (i + 1), "BoxCollider", "HintDesc");
                hint.tag = "Hint";
                hint.GetComponent<BoxCollider>().isTrigger = true;
                hints[i] = hint.GetComponent<HintDesc>();
            }
            GameObject serializer = s.Add("HintSerializer", "HintsSerialActivation");
            serializer.tag = "HintSerializer";
            serializer.GetComponent<HintsSerialActivation>().Hints = hints;
            // The guiding arrow's hints and the escaper's CurrentHint both point to the one
            // serializer.
            escaper.guidingArrow.hints = escaper.CurrentHint = serializer.GetComponent<HintsSerialActivation>();
            // The escape checkpoint has two inactive rewards and a trigger child with its own tag.
            // The same object is given to the escaper below and to the spawn manager later.
            GameObject escape = s.Add("EscapeCheckPoint", "BoxCollider", "EnableEscapeCheckPointType");
            escape.tag = Constants.TANK3D_TAG_ESCAPE_CHECKPOINT;
            escape.GetComponent<BoxCollider>().isTrigger = true;
            escape.GetComponent<EnableEscapeCheckPointType>().Rewards = new[] { s.AddInactive(escape, "Reward0"), s.AddInactive(escape, "Reward1") };
            GameObject centre = s.Add(escape, "EscapeCentralPoint", "BoxCollider");
            centre.tag = Constants.EscapeCentralPoint;
            centre.GetComponent<BoxCollider>().isTrigger = true;
            escaper.EscapeCheckPoint = escape;

            // Sounds that scripts find by tag, the sky, the pools of effects.
            foreach (string tag in new[] { "BackGroundMusic", "PullPushSound", "EnemyFireSound", "CriticalShot", "Scream" })
                s.Add(tag, "AudioSource").tag = tag;
            // This lookup finds the music object only because the loop above has just tagged it,
            // so the loop must run first.
            GameObject music = GameObject.FindGameObjectWithTag("BackGroundMusic");
            // DayNight has to exist before Cinematics runs, because that method finds it by name
            // and takes its DayNightCycle.
            s.Add("DayNight", "DayNightCycle", "uSkyManager");
            var pools = s.Add("PoolHandler", "PoolHandler").GetComponent<PoolHandler>();
            // The pools keep each prefab's script component, not its GameObject.
            pools.bslpatPrefab = s.Prefab("BloodSplatPrefab", "BloodSplatScript").GetComponent<BloodSplatScript>();
            pools.bulletPrefab = s.Prefab("Shell", "Animation", "DestroyBullet").GetComponent<DestroyBullet>();
            pools.fireEffectPrefab = s.Prefab("FireEffect", "FireEffectParticleScript").GetComponent<FireEffectParticleScript>();

            // The ship and its three controls.
            GameObject ship = s.Add("Ship", "Rigidbody", "AudioSource", "ShipController", "KeyBoardController", "SingleJoyStickController",
                "DoubleJoyStickController", "Tank3DSoundManager");
            // The ship's turret is an empty child that the controller follows.
            ship.GetComponent<ShipController>().toFollow = Child(s, ship, "Turret");
            ship.GetComponent<DoubleJoyStickController>().TankControlJoyStick = s.Add(ship, "TankJoystick", "UMJDemo_Joystick").GetComponent<UMJDemo_Joystick>();
            ship.GetComponent<DoubleJoyStickController>().TurretControlJoyStick = s.Add(ship, "TurretJoystick", "UMJDemo_Joystick").GetComponent<UMJDemo_Joystick>();

            // The spawn manager and what it places.
            var spawn = s.Add("StickManSpawnManager", "StickManSpawnManager").GetComponent<StickManSpawnManager>();
            // The spawn manager gets one background clip, played through the tagged music object's
            // AudioSource.
            spawn.BGMusic = new[] { new AudioClip { name = "background music" } };
            spawn.BGMusicAudioSrc = music.GetComponent<AudioSource>();
            spawn.HUDscript = hud.GetComponent<HudScript_old>();
            spawn.escapeCheckPoint = escape;
            spawn.PlayerCamera = rig;
            spawn.PopUpDes = hints;
            // Index 0 is the melee Guard and index 1 is the firing Gunner. Both are prefabs built
            // by Enemy with no parent.
            spawn.enemyPrefabs = new[] { Enemy(s, "Guard", false), Enemy(s, "Gunner", true) };
            spawn.civilianPrefabs = new[] { s.Prefab("CivilianPerson", "Animator", "NavMeshAgent", "CivilianPetrol") };
            spawn.kidsPrefabs = new[] { s.Prefab("Kid", "NavMeshAgent", "SphereCollider", "follow_player") };
            spawn.wifePrefab = s.Prefab("Wife", "NavMeshAgent", "Civilian");
            // The chained assignment disables the wife's Civilian component and then the kid's
            // follow_player component, both with false.
            spawn.kidsPrefabs[0].GetComponent<follow_player>().enabled = spawn.wifePrefab.GetComponent<Civilian>().enabled = false;
            spawn.friendPrefab = s.Prefab("Friend");
            // The position in the returned array is the hurdle's prefab id, so the order there
            // matters more than the order of creation.
            spawn.hurdlesPrefabs = Hurdles(s);
            // The items, each a trigger with the tag that the player's scripts pick it up by.
            foreach (var (field, name, tag) in new[] { ("Hammer", "HammerProp", "HammerProp"), ("Bat", "BatProp", "BatProp"),
                ("Knife", "KnifeProp", "Knife"), ("GameComp", "Treasure", "GameComplete"), ("KeyPrefab", "KeyProp", "Key"),
                ("firstAidPrefab", "FirstAidKit", "FirstAid"), ("foodItemPrefab", "Fruit", "FoodItem"), ("GunPrefab", "GunProp", "gun"),
                ("WrongKeyPrefab", "WrongKeyProp", "WrongKey"), ("Lever", "LeverProp", "Lever"), ("TelePort", "Potion", "TelePortThing"),
                ("Card", "LaserCard", "LaserCard"), ("computerRoom", "ComputerRoom", "ComputerRoom"), ("GasCylinder", "GasCylinderProp", "GasCylinder"),
                ("TimeBomb", "TimeBombProp", "TimeBomb"), ("Wrench", "WrenchProp", "Untagged"), ("Diamond", "DiamondProp", "Untagged") })
            {
                // Each pickup is a prefab trigger with an AudioSource, tagged as listed.
                // "Untagged" is Unity's default tag.
                GameObject item = s.Prefab(name, "BoxCollider", "AudioSource");
                item.tag = tag;
                item.GetComponent<BoxCollider>().isTrigger = true;
                // GetField without binding flags finds only public fields, so each name in the
                // list must be a public field of StickManSpawnManager, spelled exactly as there.
                // Any other name returns null, and SetValue then throws while the scene is built.
                typeof(StickManSpawnManager).GetField(field).SetValue(spawn, item);
            }
            spawn.TextMeshOnWall = s.Prefab("TextOnWall", "TextMesh");
            // The laser fence prefab is a tagged trigger with a renderer, a light and a blinking
            // script.
            spawn.LaserFence = s.Prefab("LaserFence", "BoxCollider", "MeshRenderer", "Light", "DoneLaserBlinking");
            spawn.LaserFence.tag = "LaserFence";
            spawn.LaserFence.GetComponent<BoxCollider>().isTrigger = true;
            // The flame thrower is a scene object, not a prefab, placed at (-3, 0, 4) as a trigger
            // tagged "fireThrow".
            GameObject flameThrower = s.Add("FlameThrower", "BoxCollider");
            flameThrower.tag = "fireThrow";
            flameThrower.GetComponent<BoxCollider>().isTrigger = true;
            flameThrower.transform.position = new Vector3(-3, 0, 4);
            // The helper builders run last, because Cinematics finds objects made above by name.
            ToolsAndVehicles(s);
            Cinematics(s);
            ShipAndSmallProps(s);
            PickUpsAndSecurity(s);
        }

        // An enemy as the spawn manager places it: a guard who swings a weapon, or one who shoots; or, under a parent, one
        // that stands in the scene.
        static GameObject Enemy(SceneBuilder s, string name, bool firing, GameObject parent = null)
        {
            // The list has eleven components, and EnemyGunFire comes last so that a melee guard
            // can drop it.
            string[] components = { "Animator", "NavMeshAgent", "CapsuleCollider", "AudioSource", "EnemiesType", "AIController", "EnemyPetrol",
                "EnemyController", "HealthController", "AttackAnimationEventReciever", "EnemyGunFire" };
            // For a guard, Take keeps the first ten components and leaves out EnemyGunFire; a
            // gunner keeps all eleven.
            components = components.Take(firing ? components.Length : components.Length - 1).ToArray();
            // With no parent, the enemy is a prefab, and its children also become assets through
            // Add's root check. With a parent, it stands in the scene.
            GameObject enemy = parent == null ? s.Prefab(name, components) : s.Add(parent, name, components);
            enemy.tag = Constants.TANK3D_TAG_ENEMY;
            enemy.GetComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
            var weapon = s.Add(enemy, "weapon", "BoxCollider", "WeaponCollisionCheck").GetComponent<WeaponCollisionCheck>();
            weapon.GetComponent<BoxCollider>().isTrigger = true;
            var attacks = enemy.GetComponent<AttackAnimationEventReciever>();
            // One trigger box fills four weapon slots, so every attack hits with the same
            // collider.
            attacks.weapon = attacks.LegWeapon = attacks.punch2Weapon = attacks.sword2 = weapon;
            attacks.isPlayer = false;
            // Its AI and patrol wait, off, until the mission starts (StickManSpawnManager.EnableEnemiesAndKids).
            var ai = enemy.GetComponent<AIController>();
            // The chained assignment disables both the AI and the patrol components.
            ai.enabled = enemy.GetComponent<EnemyPetrol>().enabled = false;
            enemy.GetComponent<EnemyPetrol>().turningStay = 2;
            // isEnabled is the script's own flag and is separate from the component's enabled
            // state set just above.
            ai.isEnabled = true;
            // The single sight ray starts from an "eyes" child 1.6 units up, with a range of 15
            // set below.
            ai.RayCastPositions = new[] { Child(s, enemy, "eyes") };
            ai.RayCastPositions[0].transform.localPosition = new Vector3(0, 1.6f, 0);
            ai.RaycastSightDistance = 15;
            ai.lineofsight = s.Add(enemy, "lineofsight", "tk2dSprite");
            // The animation type follows the firing flag: fire for a gunner, sword for a guard.
            ai.type = firing ? AIController.animationType.fire : AIController.animationType.sword;
            ai.Anim = enemy.GetComponent<Animator>();
            ai.enemyType = enemy.GetComponent<EnemiesType>();
            ai.enemyType.is_firing = firing;
            if (!firing) ai.enemyType.NavAgentStoppingDistance = 0.8f;     // a gunner stops further off (3.5), to shoot
            var health = enemy.GetComponent<HealthController>();
            health.zombieSoundChange = enemy.GetComponent<AudioSource>();
            // The health bar is an empty child named "healthBar".
            health.healthBar = Child(s, enemy, "healthBar");
            // The blood splatter starts inactive under the enemy, and HealthController keeps its
            // script component.
            health.BloodSplatter = s.AddInactive(enemy, "BloodSplatter", "BloodSplatterStickMan").GetComponent<BloodSplatterStickMan>();
            // These four empty children exist only so that code can find them by name.
            foreach (string child in new[] { "Sky001", "tutorialCollider", "sightviewSprite", "runawayDest" }) Child(s, enemy, child);
            if (!firing) s.Set(enemy, "gun", null);                   // a guard has no gun to drop
            else
            {
                // His gun, in his hand: it shoots, and drops with its collider on when he is killed.
                health.gun = s.Add(enemy, "EnemyGun", "BoxCollider", "EnemyShooting");
                // The gun's collider starts off and stays off while the gun is held.
                health.gun.GetComponent<BoxCollider>().enabled = false;
                health.gun.transform.localPosition = new Vector3(0, 1.4f, 0.6f);
                // EnemyGunFire shoots from the same gun object that HealthController drops.
                enemy.GetComponent<EnemyGunFire>().GunPos = health.gun;
            }
            return enemy;
        }

        // The hurdles by the spawn manager's prefab id: 0 fire, 1 spikes, 2 a spike ball, 3 a dragon, 4 none, 5 a moving
        // tile, 6 tile-borne spike balls, 7 a tile that drops.
        static GameObject[] Hurdles(SceneBuilder s)
        {
            // Marking sparkles and Glow with s.Set keeps Fill from replacing these particle
            // children with new objects.
            GameObject fire = s.Prefab("FireHurdle", "ParticleSystem", "BoxCollider", "fire_collision");
            s.Set(fire, "sparkles", s.Add(fire, "sparkles", "ParticleSystem"));
            s.Set(fire, "Glow", s.Add(fire, "Glow", "ParticleSystem"));
            GameObject spikes = s.Prefab("SpikeHurdle");
            // The spike hurdle's trigger is on a child, so the prefab root itself has no collider.
            s.Add(spikes, "spike", "BoxCollider", "spike_tiles").GetComponent<BoxCollider>().isTrigger = true;
            GameObject dragon = s.Prefab("DragonHurdle");
            s.Add(dragon, "head", "dragon_head");
            // The tile-borne spike balls combine a swinging trigger ball and a moving tile as two
            // children of one prefab.
            GameObject tiles = s.Prefab("SpikeBallTiles");
            s.Add(tiles, "ball", "BoxCollider", "pendulum_oscilation").GetComponent<BoxCollider>().isTrigger = true;
            s.Add(tiles, "tile", "TileMovement");
            GameObject moving = s.Prefab("MovingTile");
            s.Add(moving, "tile", "BoxCollider", "TileMovement");
            GameObject ball = s.Prefab("SpikeBall", "BoxCollider", "pendulum_oscilation");
            ball.GetComponent<BoxCollider>().isTrigger = true;
            return new[] { fire, spikes, ball, dragon, s.Prefab("NoHurdle"), moving, tiles,
                s.Prefab("DropTile", "BoxCollider", "TileMovement", "drop_tiles") };
        }

        /// <summary>
        /// Makes an empty object. Passing new string[0] selects the overload that takes component
        /// names.
        /// </summary>
        static GameObject Child(SceneBuilder s, GameObject parent, string name) => s.Add(parent, name, new string[0]);

        /// <summary>
        /// Resolves a resource path to an asset. "BloodSplat" is built directly, and any other path
        /// is looked up as a top-level key in LevelDetails.json; a path matching neither returns
        /// null.
        /// </summary>
        static Object GameAsset(string path)
        {
            if (path == "BloodSplat") return BloodSplat();
            return Levels.Value.TryGetProperty(path, out JsonElement level) ? LevelDefinition(path, level) : null;
        }

        static Object BloodSplat()
        {
            // The build is wrapped in BeginBuild and EndBuild, and the finally block runs EndBuild
            // even if the construction throws.
            EngineLoop.BeginBuild();
            try
            {
                // Each call builds a new particle object with a recycle time of 1, and it is then
                // marked as an asset.
                var splat = new GameObject("BloodSplat", typeof(ParticleSystem), typeof(BloodSplatScript));
                splat.GetComponent<BloodSplatScript>().recycleTime = 1;
                EngineLoop.MakeAsset(splat);
                return splat;
            }
            finally { EngineLoop.EndBuild(); }
        }

        /// <summary>
        /// Searches upward from the program's base directory, and the first ancestor that holds
        /// src/Resources/LevelDetails.json wins. The file is parsed once, on first use. If no
        /// ancestor holds it, the FileNotFoundException is cached by Lazy and thrown again on every
        /// later access.
        /// </summary>
        static readonly Lazy<JsonElement> Levels = new Lazy<JsonElement>(() =>
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string file = Path.Combine(dir.FullName, "src", "Resources", "LevelDetails.json");
                if (File.Exists(file)) return JsonDocument.Parse(File.ReadAllText(file)).RootElement;
            }
            throw new FileNotFoundException("src/Resources/LevelDetails.json");
        });

        // A level's definition as its prefab holds it: a StickManSpawnDef on the root, a marker child for each position.
        static StickManSpawnDef LevelDefinition(string path, JsonElement data)
        {
            EngineLoop.BeginBuild();
            try
            {
                // The root is named after the last path segment: "Levels/Level3" becomes "Level3",
                // and a path with no '/' keeps its whole text, because LastIndexOf returns -1 and
                // adding 1 gives 0.
                var root = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
                var def = root.AddComponent<StickManSpawnDef>();
                // All markers are built under the root before MakeAsset runs, so the whole tree
                // becomes one asset.
                Read(def, data);
                EngineLoop.MakeAsset(root);
                return def;
            }
            finally { EngineLoop.EndBuild(); }
        }

        // Sets the component's fields from the object's keys; "at", "rot" and "scale" place its marker, and a key that
        // names no field adds that component to the marker (e.g. PetrolPositions beside an enemy's LevelPositionData). Every
        // marker hangs from the root, so all positions are level coordinates.
        static void Read(Component c, JsonElement data)
        {
            // Keys are applied in file order. A repeated key that names a component adds a second
            // component of that type.
            foreach (JsonProperty p in data.EnumerateObject())
            {
                if (p.Name == "at") c.transform.localPosition = Vec(p.Value);
                else if (p.Name == "rot") c.transform.localEulerAngles = Vec(p.Value);
                else if (p.Name == "scale") c.transform.localScale = Vec(p.Value);
                else if (c.GetType().GetField(p.Name) is FieldInfo f) f.SetValue(c, Value(f.FieldType, p.Name, p.Value, c.transform.root));
                else Read(c.gameObject.AddComponent(SceneBuilder.TypeOf(p.Name)), p.Value);
            }
        }

        static object Value(Type type, string name, JsonElement v, Transform parent)
        {
            // Each element of a non-primitive array is built on its own, with the field name plus
            // its index as the marker name: "points" gives "points0", "points1" and so on. Arrays
            // of primitives go whole to JsonSerializer instead.
            if (type.IsArray && !type.GetElementType().IsPrimitive)
            {
                JsonElement[] items = v.EnumerateArray().ToArray();
                Array array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) array.SetValue(Value(type.GetElementType(), name + i, items[i], parent), i);
                return array;
            }
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                // Every GameObject or component value gets a new marker named after the field,
                // even when several fields describe the same place.
                var marker = new GameObject(name);
                marker.transform.SetParent(parent, false);
                // For a GameObject field, the marker's transform stands in as the component, so
                // Read can set "at", "rot" and "scale" or add components to the marker.
                Component c = type == typeof(GameObject) ? marker.transform : marker.GetComponent(type) ?? marker.AddComponent(type);
                // A bare JSON array is taken as a position, so [1, 0, 5] places the marker at
                // local (1, 0, 5). An object is read key by key instead.
                if (v.ValueKind == JsonValueKind.Array) marker.transform.localPosition = Vec(v);
                else Read(c, v);
                return type == typeof(GameObject) ? marker : (object)c;
            }
            // The enum name must match exactly, because Enum.Parse is called here without
            // ignoreCase, unlike GameHost.Parse.
            if (type.IsEnum) return Enum.Parse(type, v.GetString());
            // Numbers, booleans, strings and primitive arrays go through System.Text.Json with its
            // default options.
            return JsonSerializer.Deserialize(v.GetRawText(), type);
        }

        /// <summary>
        /// Reads the first three numbers of the array and ignores any extra ones. Fewer than three
        /// throws IndexOutOfRangeException, and a non-numeric item makes GetSingle throw.
        /// </summary>
        static Vector3 Vec(JsonElement v)
        {
            float[] a = v.EnumerateArray().Select(x => x.GetSingle()).ToArray();
            return new Vector3(a[0], a[1], a[2]);
        }
    }
}
