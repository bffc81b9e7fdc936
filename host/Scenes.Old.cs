// The scenes of the older generation of scripts: MainMenu, the older menu (MainMenu.cs with its level screen,
// top bar and energy bar), and hintMode, the level scene that the older code loads for the riot mode, built on the
// older HUD (HudScript_old, whose level complete/fail screen is a LevelCompleteFailScript) with LevelSwitchHandler.
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        // MainMenu with its panels, each under it, as the kept objects of the Menu scene have the same names.
        static void OldMainMenu(SceneBuilder s)
        {
            GameObject menu = s.Add("MainMenu", "MainMenu");
            GameObject topBar = s.Add(menu, "TopBar", "TopBarManipulator");
            s.AddInactive(topBar, "restScreenBar");
            s.AddInactive(menu, "ModeObj");
            s.Add(menu, "fadeOverlay", "CameraFade");
            s.Add(menu, "mEnergyBar", "EnergyBar");
            foreach (string panel in new[] { "BackButton", "Energy", "LevelsMain", "LevelScreen", "RiotLevelScreen", "RateUs", "LevelUp" })
                s.Add(menu, panel, "AnimateTweenUsingPositionArray");
            IAPScreen(s, menu);
            OldLevelScreen(s, menu);

            // The store's items, each with its buy and equip buttons and its equipped tag.
            GameObject store = s.Add(menu, "StorePrefab", "NewStoreScript");
            s.Set(store, "items", new[] { 1, 2 }.Select(n =>
            {
                var item = s.Add(store, "Item" + n, "StoreItemSctipt").GetComponent<StoreItemSctipt>();
                item.itemNumber = n;
                item.buyButton = Child(s, item.gameObject, "Buy");
                item.equipButton = Child(s, item.gameObject, "Equip");
                item.equippedTag = Child(s, item.gameObject, "Equipped");
                return item;
            }).ToArray());
        }

        // The level screen: three chapters of ten levels, a chapter opening once the escape level is past the one before.
        static void OldLevelScreen(SceneBuilder s, GameObject menu)
        {
            GameObject levels = s.Add(menu, "levels", "LevelButtonsInitializer", "Sniper3dEpisodeInfo");
            GameObject button = s.Prefab("LevelButtonPrefab", "Sniper3DLevelWindow", "Button", "Image");
            var chapters = new ChaptersInfo[3];
            var episodes = new Sniper3DLevelInfo[3];
            var positions = new GameObject[10];
            for (int c = 0; c < 3; c++)
            {
                chapters[c] = s.Add(levels, "Chapter" + (c + 1), "ChaptersInfo", "Button", "Image").GetComponent<ChaptersInfo>();
                chapters[c].levelsToUnlock = c * 10;
                episodes[c] = new Sniper3DLevelInfo { LevelToUnlockEpisode = c * 10, _LevelData = new Sniper3DLevelData[10] };
                for (int l = 0; l < 10; l++)
                    episodes[c]._LevelData[l] = new Sniper3DLevelData { Title = "Mission " + (c * 10 + l + 1), LevelNumber = c * 10 + l + 1 };
            }
            for (int i = 0; i < 10; i++)
            {
                positions[i] = Child(s, levels, "LevelPosition" + (i + 1));
                positions[i].transform.localPosition = new Vector3(i * 250, 0, 0);
            }
            levels.GetComponent<Sniper3dEpisodeInfo>()._EpisodeData = episodes;
            s.Set(levels, "chapters", chapters);
            s.Set(levels, "levelPositions", positions);
            s.Set(levels, "LevelButtonPrefab", button);
            s.Set(levels, "_EpisodeInfo", levels.GetComponent<Sniper3dEpisodeInfo>());
        }

        // The player, a spike hurdle to die on, the HUD with its panels and result screens, and the level switching.
        static void OldHintMode(SceneBuilder s)
        {
            GameObject cam = s.Add("cam", "Camera", "Follow");
            cam.tag = "MainCamera";
            cam.GetComponent<Follow>().CameraCollection = new[] { cam };
            s.AddInactive(cam, "Heavy Snowfall");
            s.Add("BackGroundMusic", "AudioSource").tag = "BackGroundMusic";
            s.Add("PullPushSound", "AudioSource").tag = "PullPushSound";
            GameObject root = Child(s, null, "PlayerPosition");
            root.tag = Constants.TAG_PLAYER_POSITION;
            GameObject player = s.Add(root, "player", "PlayerScript_old", "Controller3DExample", "AttackAnimationEventReciever", "HealthController", "Animator",
                "CharacterController", "NavMeshAgent", "AudioSource");
            player.tag = Constants.TANK3D_TAG_PLAYER;
            s.Set(player, "weapons", new[] { s.Add(player, "fist", "WeaponCollisionCheck").GetComponent<WeaponCollisionCheck>() });
            GameObject spikes = s.Add("spikes", "spike_tiles", "BoxCollider");
            s.Set(spikes, "damage_cost", 100f);
            spikes.GetComponent<BoxCollider>().isTrigger = true;

            // One HUD, tagged as the scripts look it up: the older HUD hands a completed level to the HudScript beside it.
            GameObject hud = s.Add("HUD", "HudScript_old", "HudScript");
            hud.tag = "Hud";
            foreach (string panel in new[] { "MissionScreen", "pausePanel_", "RateUs", "LevelUp", "EquipPanel" })
                s.Add(hud, panel, "AnimateTweenUsingPositionArray");
            // The riot level's spawning, from its level definition (see Asset), and its music.
            var spawn = s.Add(hud, "spawnManager", "StickManSpawnManager").GetComponent<StickManSpawnManager>();
            spawn.BGMusic = new[] { new AudioClip { name = "riot music" } };
            GameObject screen = ResultScreen(s, hud, "levelFailComplete", "LevelCompleteFailScript", "AnimateTweenUsingPositionArray", "AudioSource");
            foreach (string part in new[] { "survivalTitle", "toast" })
                s.AddInactive(screen, part);
            GameObject winFail = ResultScreen(s, hud, "levelWinFail", "LevelWinFail");
            hud.GetComponent<HudScript>().levelFailComplete = winFail.GetComponent<LevelWinFail>();
            s.Add(winFail, "MainScreen", "AnimateTweenUsingPositionArray");
            s.Set(winFail, "WinContextComponents", new[] { s.Add(winFail, "WinContext", "RectTransform").transform });
            s.Set(winFail, "FailContextComponents", new[] { s.Add(winFail, "FailContext", "RectTransform").transform });

            // Starting places for each mission type, and the level's own data (see LMC).
            GameObject switcher = s.Add("LevelSwitchHandler", "LevelSwitchHandler");
            var sad = new Transform[2];
            var pab = new Transform[2];
            for (int i = 0; i < 2; i++)
            {
                sad[i] = Child(s, switcher, "SADstartingPos" + i).transform;
                sad[i].position = new Vector3(10 * (i + 1), 0, 0);
                pab[i] = Child(s, switcher, "PABstartingPos" + i).transform;
                pab[i].position = new Vector3(0, 0, 10 * (i + 1));
            }
            s.Set(switcher, "SADstartingPos", sad);
            s.Set(switcher, "PABstartingPos", pab);
            s.Set(switcher, "lvlData", new LevelData { name = "lvlData", missionType = LevelData.MissionType.PointAtoB, PABLevelPosition = 1 });
        }

        // A level complete/fail screen, out at first, with titles of its own.
        static GameObject ResultScreen(SceneBuilder s, GameObject hud, string name, params string[] components)
        {
            GameObject screen = s.AddInactive(hud, name, components);
            s.Set(screen, "WinTitle", s.AddInactive(screen, "WinTitle"));
            s.Set(screen, "LoseTitle", s.AddInactive(screen, "LoseTitle"));
            return screen;
        }
    }
}
