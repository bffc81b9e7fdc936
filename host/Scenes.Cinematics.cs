// Props of IslandSurvivalEscape for the cinematics and the environment: level 1's opening (the shipwreck, which the
// player's StickManEscape turns on in level 1 and which clears Constants.Cinematics for the begin screen) with its
// cast, the day-night tints, the rain of the rain levels, a skull with a blinking eye, the player's footsteps on the
// terrain and his shader; and the copter cutscene, which no level starts, in a scene of its own (CopterCutscene).
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void Cinematics(SceneBuilder s)
        {
            GameObject player = GameHost.Find("player_character"), mainCamera = GameHost.Find("MainCamera");
            var fade = s.Add("CameraFade", "CameraFade").GetComponent<CameraFade>();

            // The day-night cycle tints the ground and the terrain's four channels: night blue, noon white, dusk orange.
            var sky = new mColorValues { colorStartValue = new Color(0.1f, 0.1f, 0.3f), colorPeakValue = Color.white, colorEndValue = new Color(1, 0.5f, 0.2f) };
            var cycle = GameHost.Find("DayNight").GetComponent<DayNightCycle>();
            cycle.generalMaterialData = new List<mMaterialColor> { new mMaterialColor { Mat = new Material { name = "IslandGround" }, colorValues = sky } };
            cycle.terrainMaterialData = new mTerrainShaderColors { AlphaChannelColor = sky, BlueChannelColor = sky, GreenChannelColor = sky, RedChannelColor = sky };
            cycle.terrainMat = new Material { name = "TerrainMat" };

            // The rain of the rain levels (the storm of level 1's shipwreck), and a skull whose eye blinks.
            var rain = s.Add("EnableRain", "EnableRain").GetComponent<EnableRain>();
            rain.RainStrom = s.AddInactive(rain.gameObject, "RainStorm", "ParticleSystem");
            rain.RainLevels = new[] { 1 };
            GameObject skull = At(s, null, "SkullTotem", 6, 0, 20, "skulleyeanimat");
            s.Set(skull, "waittime", 0.5f);
            s.Set(skull, "eye", s.Add(skull, "SkullEye", "Light"));

            // The terrain: grass up to z = 5, then mostly sand; the player's feet sound by the texture under them, with
            // walking strides up to 8 m/s and running ones above.
            GameObject ground = At(s, null, "Terrain", -100, 0, -95, "Terrain", "TerrainCollider");
            Texture grass = new Texture { name = "grass" }, sand = new Texture { name = "sand" };
            TerrainData land = ground.GetComponent<Terrain>().terrainData;
            land.size = new Vector3(200, 10, 200);
            land.alphamapWidth = land.alphamapHeight = 2;
            land.splatPrototypes = new[] { new SplatPrototype { texture = grass }, new SplatPrototype { texture = sand } };
            land.SetAlphamaps(0, 1, new float[,,] { { { 0.3f, 0.7f }, { 0.3f, 0.7f } } });
            GameObject feet = At(s, player, "Footsteps", 0, 0.2f, 0, "AdvFootstepSystem");
            var sneak = player.GetComponent<SneakMode>();
            sneak.rightFootAudio = s.Add(feet, "RightFoot", "AudioSource").GetComponent<AudioSource>();
            sneak.leftFootAudio = s.Add(feet, "LeftFoot", "AudioSource").GetComponent<AudioSource>();
            player.AddComponent<FootStepVolRandomize>();
            var steps = feet.GetComponent<AdvFootstepSystem>();
            steps.defaultMoveClips = new[] { new AudioClip { name = "step" } };
            TextureGroup Sound(Texture t, string move = " step") => new TextureGroup { textures = new[] { t }, moveClips = new[] { new AudioClip { name = t.name + move } } };
            steps.mapStrideToTextureGroups = new[] { new StrideToSound { maxStrideSpeed = 8, strideLength = 1.5f, textureGroups = new[] { Sound(grass), Sound(sand) } },
                new StrideToSound { maxStrideSpeed = 12, strideLength = 3, textureGroups = new[] { Sound(grass, " run"), Sound(sand, " run") } } };
            player.AddComponent<ChangePlayerShader>().playerMaterial = new[] { new Material { name = "PlayerSkin" } };

            // Level 1's opening, off until the player's StickManEscape turns it on: the ship in the storm with its cast,
            // the cinematic camera's marks, the island where the castaway wakes.
            GameObject cine = s.AddInactive(null, "Level1Cinematics", "Level1Cinematics", "ShipCinematics");
            player.GetComponent<StickManEscape>().cinematics = cine;
            var wreck = cine.GetComponent<ShipCinematics>();
            wreck.mainCamera = mainCamera;
            wreck.fade = fade;
            wreck.dayNightCycle = cycle;
            wreck.rain = rain.RainStrom;
            wreck.ship = At(s, cine, "WreckedShip", 0, 0, -100, "Animator");
            wreck.shipAnimator = wreck.ship.GetComponent<Animator>();
            wreck.fire = s.AddInactive(wreck.ship, "ShipFire", "ParticleSystem");
            wreck.lightning = s.AddInactive(cine, "Lightning", "Light");
            wreck.cinematicCamera = At(s, cine, "CinematicCamera", 0, 8, -120, "Camera");
            wreck.cameraShowIsland = At(s, cine, "CameraShowIsland", 0, 6, -30);
            wreck.cinematicCameraZoomOutTarget = At(s, cine, "CameraZoomOutTarget", 0, 12, -60);
            wreck.player = At(s, wreck.ship, "Castaway", 0, 1, 0, "Animator");
            wreck.playerAnimator = wreck.player.GetComponent<Animator>();
            wreck.playerNewParent = At(s, cine, "IslandShore", 0, 0, -10);
            wreck.playerOnIslandPOS = At(s, cine, "CastawayOnIsland", 0, 0, -8);
            wreck.cameraOnIslandPOS = At(s, cine, "CameraOnIsland", 0, 2, -12);
            GameObject villain = At(s, cine, "Villain", -2, 1, -100, "NavMeshAgent", "Animator", "EvilCinematicsActions");
            var evil = villain.GetComponent<EvilCinematicsActions>();
            evil.currentType = EvilCinematicsActions.Animtypes.ACTION;
            evil.particles = s.Add(villain, "VillainFire", "ParticleSystem");
            evil.finalPos = At(s, wreck.ship, "VillainFinalPos", 2, 1, 3);
            At(s, cine, "Princess", 3, 1, -96, "PrincessCinematics");
            foreach (float x in new[] { -4f, 4f }) At(s, cine, "Pirate", x, 1, -102, "Animator", "EnemyCinematicBehaviour");
            var look = At(s, cine, "VillainCamera", 0, 5, -110, "Camera", "CameraLookAt").GetComponent<CameraLookAt>();
            look.target = villain;
            look.startLookAt = true;
        }

        // The copter cutscene, in a scene of its own that holds it on: it hides the HUD and the game's camera while the
        // copter lands, the agent stands up and the copter takes off again.
        static void CopterCutscene(SceneBuilder s)
        {
            GameObject hud = s.Add("Hud"), mainCamera = s.Add("MainCamera", "Camera");
            var fade = s.Add("CameraFade", "CameraFade").GetComponent<CameraFade>();
            GameObject copterScene = s.Add("AgentCinematics", "AgentCinematics");
            var agent = copterScene.GetComponent<AgentCinematics>();
            agent.HUD = hud;
            agent.gamePlayCamera = mainCamera;
            agent.camera = At(s, copterScene, "CopterCamera", 0, 20, -20, "Camera");
            agent.copter = At(s, copterScene, "Copter", 0, 10, 0, "Animator", "BoxCollider");
            agent.copterAnim = agent.copter.GetComponent<Animator>();
            s.Add(agent.copter, "Blades", "RotateBlades");
            agent.cameraTarget = At(s, agent.copter, "CopterSideView", 4, 1, 0);
            agent.agent = At(s, agent.copter, "Agent", 0, 0, 0, "Animator");
            agent.anim = agent.agent.GetComponent<Animator>();
            agent.agentStandPosition = At(s, copterScene, "AgentStandPosition", 3, 0, 2);
            agent.rotateCameraTarget = At(s, copterScene, "CopterRotateView", 0, 4, -8);
            GameObject pad = s.Add(copterScene, "LandingPad", "BoxCollider", "CopterLanded");
            pad.GetComponent<BoxCollider>().isTrigger = true;
            pad.GetComponent<CopterLanded>().cine = agent;
            pad.GetComponent<CopterLanded>().fade = fade;
        }

        static GameObject At(SceneBuilder s, GameObject parent, string name, float x, float y, float z, params string[] components)
        {
            GameObject go = s.Add(parent, name, components);
            go.transform.localPosition = new Vector3(x, y, z);
            return go;
        }
    }
}
