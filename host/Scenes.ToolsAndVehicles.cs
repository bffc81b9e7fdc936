// The tools, vehicles and passages of IslandSurvivalEscape. The tools in the player's hand (the extinguisher's water
// spray, the file, the axe) hang from the player; the scripts the player's own triggers and animation events reach
// (spears, ground fire, torch, generator) sit on him; the props stand in the scene away from the levels' ground, the
// truck only on level 3 (where the fire tutorial ends as he leaves it) and the jet ski on level 25, each switched on by
// an EnableArrow. The fire extinguisher lies where level 3's FireStuff puts it; the fade switches where level 2's
// switch_pos puts them. The particle effects that scripts load from Resources are blank placeholders.
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    public static partial class Scenes
    {
        static void ToolsAndVehicles(SceneBuilder s)
        {
            GameObject player = GameHost.Find("player_character"), items = GameHost.Find("hudItems"), hud = GameHost.Find("Hud");
            var spawn = GameHost.Find("StickManSpawnManager").GetComponent<StickManSpawnManager>();
            var attacks = player.GetComponent<AttackAnimationEventReciever>();
            var control = player.GetComponent<Controller3DExample>();
            GameObject Prop(GameObject parent, string name, float x, float z, params string[] components) => At(s, parent, name, x, 0, z, components);
            GameObject Trigger(string name, float x, float z, params string[] components)
            {
                GameObject go = Prop(null, name, x, z, new[] { "BoxCollider" }.Concat(components).ToArray());
                go.GetComponent<BoxCollider>().isTrigger = true;
                return go;
            }
            GameObject Tagged(GameObject go, string tag) { go.tag = tag; return go; }
            foreach (string sound in new[] { "FileCutSound", "WallBreakSound", "VaultSound", "FadeSound" })
                Tagged(s.Add(sound, "AudioSource"), sound);
            Child(s, items, "KickButton");
            foreach (string button in new[] { "FireExtingusherButton", "spearButton" }) s.AddInactive(items, button);

            // The fire hurdle goes out under the extinguisher's spray; the extinguisher lies where level 3 puts it.
            spawn.hurdlesPrefabs[0].GetComponent<BoxCollider>().isTrigger = true;
            GameObject spray = Tagged(s.Add(attacks.FireExtingusher, "WaterSpray", "ParticleSystem", "BoxCollider"), "waterSpray");
            spray.GetComponent<BoxCollider>().isTrigger = true;
            spray.GetComponent<BoxCollider>().enabled = false;
            GameObject extinguisher = Tagged(s.Prefab("FireExtinguisherProp", "BoxCollider"), Constants.TANK3D_Fire_Extingusher);
            extinguisher.GetComponent<BoxCollider>().isTrigger = true;
            spawn.FireStuff = new[] { extinguisher };

            // The file, the hammer and the axe in the player's hand; the fence and the cell door that the file cuts, the wall
            // that the hammer breaks, the vault that the gas cylinder's blast throws open.
            GameObject file = Tagged(s.Add(player, "File", "BoxCollider"), Constants.TANK3D_TAG_File);
            file.transform.localPosition = new Vector3(0, 1, 0.3f);
            file.GetComponent<BoxCollider>().size = Vector3.one * 0.1f;
            Tagged(attacks.Hammer, Constants.TANK3D_TAG_HAMMER);
            attacks.Axe = Tagged(s.AddInactive(player, "Axe", "BoxCollider"), "Axe");
            attacks.Axe.GetComponent<BoxCollider>().isTrigger = true;
            GameObject fence = Prop(null, "Fence", 60, 0, "Rigidbody", "BoxCollider", "BoxCollider", "FenceCut");
            fence.GetComponents<BoxCollider>()[1].isTrigger = true;
            fence.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            Prop(null, "CellDoor", 60, 10, "Rigidbody", "BoxCollider", "HingeJoint", "level1doorcut");
            Prop(null, "Wall", 60, 20, "Rigidbody", "BoxCollider", "Wallbreak").GetComponent<Rigidbody>().isKinematic = true;
            GameObject vault = Tagged(Prop(null, "Vault", 60, 30, "Rigidbody", "BoxCollider", "VaultSound"), "Vault");
            vault.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

            // The gas cylinder, once picked up, is used from its HUD icon: it blasts at the player's feet, then its timer kills every enemy.
            GameObject blast = s.Prefab("CylinderBlast", "AudioSource", "CapsuleCollider", "ExplosionScript");
            s.Set(blast, "DoorExplosion", s.Prefab("DoorExplosion", "ParticleSystem"));
            GameObject timePanel = s.AddInactive(hud, "TimePanel");
            var cylinder = s.Add(hud, "GasCylinderUse", "AudioSource", "gasCylinderScript").GetComponent<gasCylinderScript>();
            cylinder.CylinderSprite = player.GetComponent<StickManEscape>().CylinderIcon = s.AddInactive(items, "CylinderIcon");
            cylinder.timePanel = timePanel;
            cylinder.Remtime = s.Add(timePanel, "Remtime", "TextMesh").GetComponent<TextMesh>();
            cylinder.GasCylinder = blast;
            cylinder.Player = player;

            // The tree that the axe fells into a spear, and the spears the player throws.
            GameObject tree = GameHost.Find("AxeTree");
            var fall = tree.AddComponent<TreeFall>();
            fall.UpperPortion = Child(s, tree, "UpperPortion");
            fall.treeUpperPortion = Child(s, fall.UpperPortion, "treeUpperPortion");
            fall.fallAngle = 80;
            fall.player = player;
            fall.target = tree;
            fall.spear = Tagged(tree.GetComponent<EnableButton>().spear, "spearPickUp");
            fall.spear.AddComponent<BoxCollider>().isTrigger = true;
            control.spearUpdate = player.AddComponent<CutTreeAndSpearController>();
            control.spearUpdate.spearValue = s.Add(items, "spearValue", "Text").GetComponent<UnityEngine.UI.Text>();
            control.spearThrow = player.AddComponent<SpearThrow>();
            control.spearThrow.spearThrowPOS = Child(s, player, "spearThrowPOS");
            control.spearThrow.spearThrowPOS.transform.localPosition = new Vector3(0, 1.5f, 1);
            control.spearThrow.spear = s.Prefab("ThrownSpear", "Rigidbody", "ConstantForce", "BoxCollider", "SpearController").GetComponent<ConstantForce>();
            control.spearThrow.spear.GetComponent<Rigidbody>().isKinematic = true;
            control.spearThrow.damage = 40;
            control.spearThrow.DummySpear = s.AddInactive(player, "DummySpear");
            control.spearThrow.spearAim = s.AddInactive(player, "spearAim");

            // The sign that bribes a guard off to his idle post, which he stops at.
            foreach (GameObject enemy in spawn.enemyPrefabs) enemy.AddComponent<MoveToIdlePosition>().enabled = false;
            GameObject shout = Prop(null, "Shout", -60, 0, "shoutScript");
            s.Set(shout, "ShoutSprite", Child(s, shout, "ShoutSprite"));
            s.Set(shout, "BribeText", s.AddInactive(shout, "BribeText", "TextMesh"));
            s.Set(shout, "Position", Prop(null, "IdlePosition", 10, 14).transform);

            // The ground fire the player lights, the torch, the generator, the lighthouse.
            player.AddComponent<LightGroundFire>().fire = s.AddInactive(null, "GroundFireFlames", "ParticleSystem");
            player.AddComponent<HoldFireTorch>();
            player.AddComponent<GeneratorOn>();
            Tagged(Trigger("GroundFire", -70, 0), "groundFire");
            Tagged(Trigger("StopPlayer", -70, 3), "stopPlayer");
            Tagged(Trigger("Generator", -70, 10), "generator");
            var lighthouse = Trigger("LightHouse", -70, 20, "TurnLightHouseOn").GetComponent<TurnLightHouseOn>();
            lighthouse.Light = s.AddInactive(lighthouse.gameObject, "LightHouseLight", "Light");
            lighthouse.lightHouseCam = s.AddInactive(lighthouse.gameObject, "LightHouseCam", "Camera");
            lighthouse.playerCam = GameHost.Find("MainCamera");

            // The fire truck of level 3: it stops at the gate, the player jumps on, it drives to its park, he gets off.
            GameObject truck = Tagged(s.AddInactive(null, "Truck", "Rigidbody", "BoxCollider", "AudioSource", "MoveCar", "LeadTowardCar"), "truck");
            truck.transform.position = new Vector3(121, 0, 0);
            truck.transform.eulerAngles = new Vector3(0, -90, 0);
            truck.GetComponent<BoxCollider>().isTrigger = true;
            var car = truck.GetComponent<MoveCar>();
            car.FL = s.Add(truck, "FL", "WheelCollider").GetComponent<WheelCollider>();
            car.FR = s.Add(truck, "FR", "WheelCollider").GetComponent<WheelCollider>();
            car.wheels = new[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR" }.Select(w => Child(s, truck, w)).ToArray();
            car.colliders = s.AddInactive(truck, "TruckColliders");
            car.park = Tagged(s.AddInactive(null, "TruckPark", "BoxCollider"), "truckPark");
            car.park.GetComponent<BoxCollider>().isTrigger = true;
            car.park.transform.position = new Vector3(100, 0, 0);
            car.cinematicCamera = s.Add(truck, "TruckCinematicCamera", "Camera");
            car.guard = Prop(null, "TruckGuard", 125, 5, "NavMeshAgent", "Animator", "EnemyPetrol", "superMoveFollow");
            car.guard.GetComponent<EnemyPetrol>().enabled = false;
            car.guard.GetComponent<superMoveFollow>().target = Trigger("Gate", 125, 0).transform;
            Tagged(GameHost.Find("Gate"), "gate");
            var lead = truck.GetComponent<LeadTowardCar>();
            lead.dest = Child(s, truck, "dest");
            lead.slidingSound = s.Add("SlidingSound", "AudioSource").GetComponent<AudioSource>();
            lead.obj = s.Add("TruckCameraSwitch", "CameraSwitch");
            s.Set(lead.obj, "parkingCam", s.AddInactive(lead.obj, "ParkingCam", "Camera"));
            s.Add("Environment", "Animator");
            lead.getOutCollider = s.AddInactive(truck, "GetOutCollider", "BoxCollider", "PlayerGetOutFromTruck");
            lead.getOutCollider.GetComponent<BoxCollider>().isTrigger = true;
            var getOut = lead.getOutCollider.GetComponent<PlayerGetOutFromTruck>();
            getOut.colliders = car.colliders;
            getOut.tempState = s.AddInactive(truck, "TempState");
            lead.joystick = GameHost.Find("Joystick");
            lead.kickBtn = getOut.kickButton = GameHost.Find("KickButton");
            lead.punchBtn = getOut.punchButton = GameHost.Find("PunchButton");
            s.Add("Jeep", "PlayerJumpInJeep");

            // The jet ski of level 25: the player rides it from the start and steers it with the joystick.
            GameObject jetSki = s.AddInactive(null, "JetSki", "MoveBoat", "Boat");
            jetSki.GetComponent<MoveBoat>().MovementJoystick = GameHost.Find("Joystick").GetComponent<CNAbstractController>();
            s.Add(jetSki, "JetSkiRider", "Animator", "jetsky_sitting_style");
            foreach (var (vehicle, level) in new[] { (truck, 3), (jetSki, 25) })
            {
                var activator = s.Add(vehicle.name + "Activator", "EnableArrow").GetComponent<EnableArrow>();
                activator.levels = new[] { level };
                activator.arrow = vehicle;
            }

            // The passages: the fade switches (placed by the level), the tunnel, the grill, the lid.
            spawn.switchPoint = s.Prefab("SwitchPoint", "BoxCollider", "fadeToOtherPosition");
            spawn.switchPoint.GetComponent<BoxCollider>().isTrigger = true;
            GameHost.Find("MainCamera").AddComponent<CameraFade>();
            var tunnel = Trigger("TunnelEntrance", -80, 0, "tunnelpassgae").GetComponent<tunnelpassgae>();
            tunnel.end_position_offset = new Vector3(0, 0, 20);
            tunnel.fadeIn = s.AddInactive(hud, "FadeIn");
            Trigger("Grill", -80, 10, "JumpOverGrill");
            var lid = Trigger("Lid", -80, 20, "rotate_lid").GetComponent<rotate_lid>();
            lid.pivot = Child(s, lid.gameObject, "LidPivot");
            lid.angle = 90;
            lid.time = 1;
        }

        // The particle effects that the file, the hammer and the vault load from Resources: blank placeholders.
        static Object ParticleEffect(string path)
        {
            if (!path.StartsWith("particleEffects/")) return null;
            EngineLoop.BeginBuild();
            try
            {
                var effect = new GameObject(path.Substring(path.IndexOf('/') + 1), typeof(ParticleSystem));
                EngineLoop.MakeAsset(effect);
                return effect;
            }
            finally { EngineLoop.EndBuild(); }
        }
    }
}
