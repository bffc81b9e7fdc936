// Props of IslandSurvivalEscape: the items that the player picks up, the locked door, the hacking
// table, the password panel of the computer room, the security props (CCTV, sniper, search light, laser and electric
// fences, the uniform) and the pipe and ladder that he climbs. Props that the level definition places are the spawn
// manager's prefabs; the rest stand in the scene, and triggers reach them as the host sends them.
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void PickUpsAndSecurity(SceneBuilder s)
        {
            GameObject player = GameObject.FindWithTag(Constants.TANK3D_TAG_PLAYER), hud = GameObject.Find("Hud");
            var spawn = Object.FindObjectOfType<StickManSpawnManager>();
            GameObject Trigger(GameObject parent, string name, string tag, Vector3 at, params string[] components)
            {
                GameObject go = s.Add(parent, name, new[] { "BoxCollider" }.Concat(components).ToArray());
                go.tag = tag;
                go.transform.localPosition = at;
                go.GetComponent<BoxCollider>().isTrigger = true;
                return go;
            }
            GameObject Prefab(string name, string tag, params string[] components)
            {
                GameObject go = s.Prefab(name, new[] { "BoxCollider" }.Concat(components).ToArray());
                go.tag = tag;
                go.GetComponent<BoxCollider>().isTrigger = true;
                return go;
            }

            // The HUD's item buttons and icons, out until an item shows them; the energy text that pick-ups float.
            GameObject items = GameObject.Find("hudItems");
            foreach (string button in new[] { "KeyButton", "BatButton", "TimeBombIcon", "HammerButton", "magicMoveButton", "ClimbButton", "climbDown",
                "LadderButton" })
                s.AddInactive(items, button, "Button");
            s.Add(items, "AttackButton", "Button");
            s.AddInactive(hud, "energyAdded", "Text");
            Child(s, hud, "energyTarget").transform.localPosition = new Vector3(0, 200, 0);
            foreach (string sound in new[] { "alarm_sound", "alarm_sound2", "WrongPassword", "CorrectPassword", "eatSFX" })
            {
                GameObject go = s.Add(sound, "AudioSource");
                if (sound.EndsWith("Password")) go.tag = sound;
                go.GetComponent<AudioSource>().clip = new AudioClip { name = sound };
            }

            // The player eats fruit and takes bonuses; his hand, which reaches the top of what he climbs.
            player.AddComponent<FriutPickUp>();
            player.AddComponent<BonusPickup>();
            Trigger(player, "PlayerHand", Constants.playerHand, new Vector3(0, 2, 0.3f));
            GameObject Fruit(string name, float energy, Vector3 at)
            {
                GameObject fruit = s.Add(name, "SphereCollider", "Rigidbody", "FruitEnergy");
                fruit.tag = "fruit";
                fruit.transform.position = at;
                fruit.GetComponent<FruitEnergy>().energyValue = energy;
                return fruit;
            }
            Fruit("Banana", 20, new Vector3(-10, 0, 5));
            Fruit("RottenApple", -10, new Vector3(-10, 0, 7));
            GameObject bonus = Trigger(null, "CashBag", "Untagged", new Vector3(10, 0, 5), "Bonus", "FruitEnergy");
            bonus.GetComponent<Bonus>().bonusType = Bonus.BonusType.CASH;
            bonus.GetComponent<Bonus>().value = 50;
            bonus.GetComponent<FruitEnergy>().energyValue = 10;

            // Items that stand in the scene: the gift, the gun that opens the way out, the uniform, the hose, candy stick and
            // magic move; the gun of the gun tutorial; where the potion takes him; the dragon's fire the lever puts out.
            Trigger(null, "GiftBox", "gift", new Vector3(10, 0, 8));
            Trigger(null, "EscapeGun", "Gun", new Vector3(10, 0, 11));
            Trigger(null, "Uniform", "Uniform", new Vector3(10, 0, 14));
            Trigger(null, "WaterHoseProp", Constants.TANK3D_Water_Hose, new Vector3(-10, 0, 12));
            Trigger(null, "CandyStickProp", Constants.TANK3D_CandyStick, new Vector3(-10, 0, 14));
            Trigger(null, "MagicMoveProp", Constants.TANK3D_magicMove, new Vector3(-10, 0, 16));
            GameObject gunTutorial = Trigger(null, "GunPickup", "Untagged", new Vector3(0, 0, 6), "gunpickup");
            gunTutorial.GetComponent<gunpickup>().guncollider = s.AddInactive(gunTutorial, "guncollider", "BoxCollider");
            GameObject dropped = spawn.enemyPrefabs[1].transform.Find("EnemyGun").gameObject;
            dropped.AddComponent<GunPickFromEnemy>().gun = dropped;
            s.Add("finalcheckpointposition").transform.position = new Vector3(0, 0, 36);
            s.AddInactive(null, "SecondCamera", "Camera");
            spawn.hurdlesPrefabs[3].tag = "DragonFire";
            s.Add(player, "PLayerMesh", "SkinnedMeshRenderer");
            // Caught in the search light, the player is taken to the jail, where a guard waits to be bribed.
            s.Add("Level2playerJailPos").transform.position = new Vector3(-20, 0, 30);
            s.Add("Level2JailCameraPos").transform.localPosition = new Vector3(0, 8, -6);
            s.AddInactive(items, "BribeButton", "Button");
            s.Add(items, "Strangling_button", "Button");
            s.AddInactive(null, "BribedEnemy").transform.position = new Vector3(-20, 0, 33);
            player.GetComponent<StickManEscape>().policemanmat = new Material { name = "policeman" };

            // The locked door (frozen shut on its levels, the key level and level 8, no trigger elsewhere) with the key hint
            // before it, and the hacking table (its trigger on only on the computer room's level).
            GameObject door = Trigger(null, "LockedDoor", "LockedDoor", new Vector3(0, 0, 20), "Rigidbody", "AudioSource", "DoorUnlock");
            door.GetComponent<DoorUnlock>().levels = new[] { Constants.KeyTutorialLevel, 8 };
            door.GetComponent<AudioSource>().clip = new AudioClip { name = "door unlocked" };
            GameObject keyHint = Trigger(null, "KeyHint", "Untagged", new Vector3(0, 0, 18), "keyPopup");
            var popup = keyHint.GetComponent<keyPopup>();
            popup.keymsg = s.AddInactive(keyHint, "keymsg", "TextMesh").GetComponent<TextMesh>();
            popup.keyicon = items.transform.Find("KeyButton").gameObject;
            popup.HandAnim = s.AddInactive(items, "KeyHandAnim");
            popup.msgLevel = Constants.KeyTutorialLevel;
            popup.msg = "Tap the key to unlock the door.";
            GameObject hacking = Trigger(null, "HackingTable", "hacking", new Vector3(6, 0, 14), "HackingTable");
            hacking.GetComponent<BoxCollider>().enabled = false;
            hacking.GetComponent<HackingTable>().levels = new[] { 17 };

            // The computer room's password panel: a pad of number buttons named by their digits, the code typed so far.
            GameObject panel = player.GetComponent<StickManEscape>().PasswordPanel.gameObject;
            var password = panel.AddComponent<passwordpanel>();
            password.Password = s.Add(panel, "Password", "TextMesh").GetComponent<TextMesh>();
            password.Correct = s.AddInactive(panel, "Correct", "TextMesh").GetComponent<TextMesh>();
            password.Correct.text = "Access granted";
            password.Wrong = s.AddInactive(panel, "Wrong", "TextMesh").GetComponent<TextMesh>();
            password.Wrong.text = "Wrong password";
            for (int digit = 0; digit <= 9; digit++) s.Add(panel, digit.ToString(), "passwordButton");

            // The security props that the level places: CCTV and sniper with their light cones, the search light, the
            // electric fence.
            GameObject cctv = s.Prefab("CCTVCamera");
            Trigger(cctv, "CCTVLight", "CCTVLight", Vector3.zero);
            GameObject sniper = s.Prefab("Sniper");
            Trigger(sniper, "SniperLight", "SniperLight", Vector3.zero);
            Prefab("SearchLight", "SearchLight");
            Prefab("ElectricFence", "ElectricFence").transform.position = new Vector3(0, 0, 34);

            // The pipe and the ladder beside the start: a climb button at the foot, climb-down at the top, the hand's catch at
            // the top; a guard that patrols by the ladder on the ladder level.
            Animator body = player.GetComponent<Animator>();
            GameObject pipe = s.Add("ClimbPipe");
            pipe.tag = Constants.PipeTag;
            pipe.transform.position = new Vector3(-1, 0, 1);
            Child(s, pipe, "grip").transform.localPosition = new Vector3(0, 0, -0.5f);
            Trigger(pipe, "PipeFoot", "Untagged", Vector3.zero, "EnableClimbButton").GetComponent<EnableClimbButton>().HudButton = items.transform.Find("ClimbButton").gameObject;
            GameObject pipeTop = Trigger(pipe, "PipeTop", "Untagged", new Vector3(0, 6, 0), "EnableClimbDown", "DetectClimbPlayer");
            pipeTop.GetComponent<DetectClimbPlayer>().anim = body;
            GameObject ladder = s.Add("Ladder");
            ladder.tag = Constants.LadderTag;
            ladder.transform.position = new Vector3(1, 0, 1);
            Child(s, ladder, "baseChild").transform.localPosition = new Vector3(0, 0, -0.6f);
            Child(s, ladder, "baseChildTop").transform.localPosition = new Vector3(0, 6, 0.6f);
            var foot = Trigger(ladder, "LadderFoot", "Untagged", Vector3.zero, "EnableClimbButton").GetComponent<EnableClimbButton>();
            foot.is_Ladder = true;
            foot.HudButton = items.transform.Find("LadderButton").gameObject;
            GameObject ladderTop = Trigger(ladder, "LadderTop", "Untagged", new Vector3(0, 6, 0), "EnableClimbButton", "DetectClimbPlayer");
            var topButton = ladderTop.GetComponent<EnableClimbButton>();
            topButton.is_Ladder = topButton.is_onLadderTop = true;
            topButton.HudButton = foot.HudButton;
            ladderTop.GetComponent<DetectClimbPlayer>().is_ladder = true;
            ladderTop.GetComponent<DetectClimbPlayer>().anim = body;
            GameObject guard = s.AddInactive(null, "LadderGuard", "NavMeshAgent", "Animator", "SphereCollider", "LadderIK");
            guard.transform.position = new Vector3(4, 0, 4);
            guard.GetComponent<SphereCollider>().isTrigger = true;
            var patrol = guard.GetComponent<LadderIK>();
            patrol.Target = player.transform;
            patrol.MovePoint = s.Add("LadderPatrol").transform;
            foreach (float z in new[] { 4f, 12f }) s.Add(patrol.MovePoint.gameObject, "AIPoint" + z, "AIPoint").transform.position = new Vector3(4, 0, z);
            var ladderLevel = s.Add("LadderLevel", "EnableArrow").GetComponent<EnableArrow>();
            ladderLevel.levels = new[] { Constants.ladderTutorialLevel };
            ladderLevel.arrow = guard;
        }
    }
}
