// Props of IslandSurvivalEscape: the ship's blinking arrows and gun, the air strike, a zombie, the
// parachute landing, the interior that the first tutorial shows, the wazir's second form, the pick-up glow that
// fades away, the tutorial triggers, the lava and the arrow over the tree, the pots, the escape points of levels 7
// and 10, the modes banner and the glowing begin button. Props that the level definition places are the spawn
// manager's prefabs (src/Resources/LevelDetails.json: levels 1, 5, 21 and 25); the rest stand in the scene.
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void ShipAndSmallProps(SceneBuilder s)
        {
            GameObject player = GameObject.FindWithTag(Constants.TANK3D_TAG_PLAYER), hud = GameObject.Find("Hud"), ship = GameObject.Find("Ship");
            var spawn = Object.FindObjectOfType<StickManSpawnManager>();
            AudioSource Sound(GameObject parent, string clip)
            {
                var source = s.Add(parent, clip, "AudioSource").GetComponent<AudioSource>();
                source.clip = new AudioClip { name = clip };
                return source;
            }

            // The ship: its move sound, the arrows that blink one after another ahead of it, its gun's muzzle.
            ship.GetComponent<Tank3DSoundManager>().TankMove = Sound(ship, "tank move");
            GameObject arrows = s.Add(ship, "Arrows", "Tank3DAnimator");
            arrows.GetComponent<Tank3DAnimator>().ArrowsPerSecond = 2;
            arrows.GetComponent<Tank3DAnimator>().Arrows = Enumerable.Range(1, 3).Select(i => Child(s, arrows, "Arrow" + i).transform).ToArray();
            ship.AddComponent<ShipFireScript>().Muzzle = Child(s, ship, "ShipMuzzle");
            s.Add("TempScript", "TempScript");

            // The player's character controller (Controller3DExample and the older HUD reach for it), which pushes the
            // bodies it walks into, and his root motion, which the animator's Runspeed drives.
            foreach (string script in new[] { "CharacterController", "CharacterControllerPhysicsPush", "RootMotionScript" })
                player.AddComponent(SceneBuilder.TypeOf(script));
            s.Add("Crate", "BoxCollider", "Rigidbody").transform.position = new Vector3(4, 0, 4);

            // The air strike: a jet that flies over the player and drops its bombs on him.
            var strike = s.Add("AirStrike", "AirStrikeScript").GetComponent<AirStrikeScript>();
            strike.player = player;
            strike.jet = s.AddInactive(strike.gameObject, "Jet");
            strike.jet.transform.position = new Vector3(0, 30, -60);
            strike.jetSound = Sound(strike.jet, "jet");
            strike.launchSound = Sound(strike.jet, "bombs away");
            GameObject bomb = s.Prefab("AirStrikeBomb", "MeshRenderer", "AudioSource", "AirStrikeBomb");
            bomb.GetComponent<AudioSource>().clip = new AudioClip { name = "blast" };
            GameObject blast = s.Add(bomb, "Blast", "ParticleEmitter", "SphereCollider");
            blast.GetComponent<SphereCollider>().isTrigger = true;
            bomb.GetComponent<AirStrikeBomb>().particles = blast.GetComponent<ParticleEmitter>();
            strike.bombPrefab = bomb.GetComponent<AirStrikeBomb>();

            // A zombie that comes for the player; the mark over its head stays upright and at its size.
            GameObject zombie = s.Add("Zombie", "Animation", "NavMeshAgent", "ZombieAnimationHandler", "Zombie");
            zombie.transform.position = new Vector3(-10, 0, 20);
            zombie.GetComponent<NavMeshAgent>().stoppingDistance = 1.5f;
            s.Add(zombie, "ZombieMark", "maintainLocalScale", "pointToCamera").transform.localPosition = new Vector3(0, 2.5f, 0);

            // The parachute landing: the camera rig's target (the player) hangs from the Player root, which drops and walks on.
            GameObject rig = GameObject.Find("CameraRig"), root = player.transform.parent.gameObject;
            rig.AddComponent<FollowThePlayer>().player_parachute = Child(s, player, "player_parachute");
            root.AddComponent<AnimateTweenUsingPositionArray>().Positions = new[] { Vector3.zero, new Vector3(0, 30, 0) };
            root.AddComponent<MockupMovePlayer>().target = Child(s, null, "LandingWalkPoint").transform;
            root.GetComponent<MockupMovePlayer>().target.position = new Vector3(0, 0, 4);

            // The interior that the movement tutorial shows at its end.
            GameObject interiorOnOff = GameObject.Find("InteriorOnOff");
            interiorOnOff.GetComponent<InteriorOnOff>().interior = s.AddInactive(interiorOnOff, "Interior");

            // The wazir, the last level's boss (enemy prefab 2), and the form he takes when beaten.
            GameObject wazir = Enemy(s, "Wazir", false);
            wazir.GetComponent<HealthController>().isWazir = true;
            spawn.enemyPrefabs = spawn.enemyPrefabs.Append(wazir).ToArray();
            s.Add("KillBonusManager", "KillBonusManager").GetComponent<KillBonusManager>().transformedWazir = s.Prefab("WazirSecondForm", "Animator");
            wazir.GetComponent<HealthController>().BloodSplatter.recycleTime = 2;

            // The glow left where the player picks something up goes after a second; the player's buttons that climbing
            // and the dizzy walk take away.
            player.GetComponent<StickManEscape>().HolyEffect.AddComponent<DestroyScript>();
            GameObject items = GameObject.Find("hudItems");
            GameObject[] fight = new[] { "PunchButton", "ComboButton", "SuperMoveButton" }.Select(b => items.transform.Find(b).gameObject).ToArray();
            player.GetComponent<DisbaleButtonList>().buttonsList = player.GetComponent<DisbaleButtonList>().ClimbDisableList = fight;

            // Tutorial triggers: the guards' catch zone in the fight tutorial (its collider on only there); the gun
            // tutorial's trigger is level 5's TutorialColliderObj.
            foreach (GameObject enemy in spawn.enemyPrefabs)
            {
                GameObject zone = enemy.transform.Find("tutorialCollider").gameObject;
                zone.AddComponent<SphereCollider>().isTrigger = true;
                zone.GetComponent<SphereCollider>().radius = 3;
                zone.GetComponent<SphereCollider>().enabled = false;
                zone.AddComponent<tutorialEnemyCatch>();
            }

            // Lava that burns only on the dragon's level; the arrow over the tree to climb, only on the climbing level.
            GameObject lava = s.Add("Lava", "BoxCollider", "lavaActivatn");
            lava.transform.position = new Vector3(-8, 0, 30);
            lava.GetComponent<BoxCollider>().enabled = false;
            lava.GetComponent<lavaActivatn>().level = 21;
            GameObject tree = Child(s, null, "ClimbTree");
            tree.transform.position = new Vector3(8, 0, 20);
            tree.AddComponent<TreePoint>();
            s.Add(tree, "TreeArrow", "point_arrow");

            // Pots: each pot of the scene gets its hanging copy five units above it.
            GameObject pots = s.Add("PotPlacement", "PotPlacement");
            pots.GetComponent<PotPlacement>().newPot = s.Prefab("HangingPot");
            pots.GetComponent<PotPlacement>().parent = Child(s, pots, "HangingPots");
            for (int i = 0; i < 2; i++)
            {
                GameObject pot = s.Add("Pot" + (i + 1));
                pot.tag = "pot";
                pot.transform.position = new Vector3(-4 + 8 * i, 0, 8);
            }

            // Level 7's escape point, shown when the door is open; level 10's fallen tree, which kills a player who runs.
            var level7 = s.Add("Level7Door", "level7EscapePoint").GetComponent<level7EscapePoint>();
            level7.EscapePoint = s.AddInactive(level7.gameObject, "Level7EscapePoint");
            var level10 = GameObject.Find("AxeTree").AddComponent<Level10Escape>();
            level10.playerAnimator = player.GetComponent<Animator>();
            level10.playerHealthController = player.GetComponent<HealthController>();

            // The modes banner that slides its three modes in at the start and goes; the begin button's glow.
            GameObject modes = s.Add(hud, "ModesDialog", "AnimateModesDialog");
            foreach (string mode in new[] { "Surv", "Esc", "Riot" })
                s.Set(modes, mode, s.Add(modes, mode, "AnimateTweenUsingPositionArray").GetComponent<AnimateTweenUsingPositionArray>());
            s.AddInactive(GameObject.Find("beginScreen"), "beginButtonAnimate", "Image", "UGUISpriteGlowAnimation");
        }
    }
}
