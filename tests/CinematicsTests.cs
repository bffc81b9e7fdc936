// The cinematics and the environment of IslandSurvivalEscape: level 1's shipwreck opening, the copter cutscene, the
// hour of each level, the rain, the footsteps on the terrain.
using System.Linq;
using System.Text.RegularExpressions;
using Host;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test opens a level or scene, lets simulated time pass with Host.Wait, and then checks the
/// scene objects by name; the waits add up, so each check depends on the time of the ones before
/// it.
/// </summary>
public class CinematicsTests : GameTest
{
    /// <summary>
    /// World position of the named object; used wherever a cinematic is expected to have put one
    /// object exactly on a marker.
    /// </summary>
    static Vector3 At(string name) => Find(name).transform.position;

    [Fact]
    public void LevelOneOpensWithTheShipwreckInTheStormAndTheBeginScreenWaitsForItsEnd()
    {
        Play(1, begin: false);
        Assert.True(Find("Level1Cinematics").activeSelf);
        Assert.False(Find("MainCamera").activeSelf);
        Assert.Equal(18.8f, Get<uSkyManager>("DayNight").Timeline);
        Assert.Equal("Mobile/Diffuse", Get<ChangePlayerShader>("player_character").playerMaterial[0].shader.name);
        Assert.Equal(3, Get<Animator>("Villain").GetInteger("state"));
        Assert.True(Get<Animator>("Pirate").GetBool("TriggerAttack2"));
        // The two clicks start the villain's scripted move and his fire. The later waits count
        // from here: the checks below fall at 1.5, 4.5, 11.1, 17.5, 20.5, 29, 34.5 and 35.5
        // seconds.
        Host.Click("Villain", "MoveToFinalPosition");
        Host.Click("Villain", "enableFireEffect", "true");
        Host.Wait(1.5f);
        Assert.Equal(At("VillainFinalPos"), At("Villain"));
        Assert.True(Get<EvilCinematicsActions>("Villain").IsSneakIdelState);
        Assert.Equal(2, Get<Animator>("Villain").GetInteger("state"));
        Assert.True(Find("VillainFire").activeSelf);
        // The villain camera must face the villain to within 0.1 degree, measured between its
        // forward axis and the line from the camera to him.
        Assert.InRange(Vector3.Angle(Find("VillainCamera").transform.forward, At("Villain") - At("VillainCamera")), 0, 0.1f);
        Assert.True(Find("RainStorm").activeSelf);

        Host.Wait(3);                                   // the camera shows the island, then glides back as the ship burns
        Assert.Equal(At("CameraShowIsland"), At("CinematicCamera"));
        Host.Wait(6.6f);
        Assert.True(Find("ShipFire").activeSelf);
        Assert.True(Get<Animator>("WreckedShip").GetBool("shipdrown"));
        Assert.Equal(At("CameraZoomOutTarget"), At("CinematicCamera"));
        Host.Wait(6.4f);                                // the screen darkens, the castaway is laid on the shore
        // An alpha strictly between 0.1 and 0.9 means the fade is caught mid-way, neither clear
        // nor fully dark.
        Assert.InRange(Get<CameraFade>("CameraFade").m_CurrentScreenOverlayColor.a, 0.1f, 0.9f);
        Host.Wait(3);
        Assert.Equal(At("CastawayOnIsland"), At("Castaway"));
        Assert.Equal(At("CameraOnIsland"), At("CinematicCamera"));
        Assert.True(Get<Animator>("Castaway").GetBool("laying"));
        Assert.True(Constants.Cinematics);
        // While the cinematic runs, the begin screen sits 720 units below its place. The check at
        // the end shows it back at zero a second after the hand-over.
        Assert.Equal(new Vector3(0, -720, 0), Find("beginScreen").transform.localPosition);

        Host.Wait(8.5f);                                // dawn: the storm and the ship are gone
        Assert.Equal(Color.clear, Get<CameraFade>("CameraFade").m_CurrentScreenOverlayColor);
        Assert.False(Find("RainStorm").activeSelf);
        Assert.False(Find("WreckedShip").activeSelf);
        // The third argument is a precision in decimal places, so any timeline that rounds to 17.0
        // passes.
        Assert.Equal(17, Get<uSkyManager>("DayNight").Timeline, 1);
        Host.Wait(5.5f);                                // he stands up, and the cinematic hands over to the game
        Assert.True(Get<Animator>("Castaway").GetBool("standUp"));
        Assert.False(Constants.Cinematics);
        Assert.True(Find("MainCamera").activeSelf);
        Assert.False(Find("Level1Cinematics").activeSelf);
        Host.Wait(1);
        Assert.Equal(Vector3.zero, Find("beginScreen").transform.localPosition);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void ALevelsHourTintsTheSceneAndTheSkyWhileOnlyRainLevelsRainAndTheSkullBlinks()
    {
        Play(8, begin: false);                          // 22 h
        var sky = Get<uSkyManager>("DayNight");
        Assert.Equal(22, sky.Timeline);
        // Worked number: (22/24 − 0.5) × 2 ≈ 0.833, so the tint is about (1, 0.583, 0.333). The
        // same colour is expected on the general material and on the terrain's red channel.
        Color dusk = Color.Lerp(Color.white, new Color(1, 0.5f, 0.2f), (22f / 24 - 0.5f) * 2);   // the afternoon half, from noon
        Assert.Equal(dusk, Get<DayNightCycle>("DayNight").generalMaterialData[0].Mat.color);
        Assert.Equal(dusk, Get<DayNightCycle>("DayNight").terrainMat.GetColor("_RedChannelColor"));
        Assert.Equal("seethrough", Get<ChangePlayerShader>("player_character").playerMaterial[0].shader.name);
        // Only the change is checked: the eye must be in the other state half a second later,
        // whichever state it started in.
        bool eye = Find("SkullEye").activeSelf;
        Host.Wait(0.5f);
        Assert.NotEqual(eye, Find("SkullEye").activeSelf);
        Assert.False(sky.SkyUpdate);
        Assert.False(Find("RainStorm").activeSelf);
        Assert.False(Find("Level1Cinematics").activeSelf);
        Assert.True(Find("MainCamera").activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void FeetSoundTheTextureThatCoversMostOfTheTerrainUnderThem()
    {
        Play(6);
        Transform player = Find("player_character").transform;
        // Carries him forward as the walk animation would, and gives the step sounds heard on the way.
        string Walk(int frames, float speed, string sound)
        {
            // The log's length before walking marks where this walk's lines begin, so sounds from
            // earlier frames aren't counted.
            int start = Log.Length;
            for (int i = 0; i < frames; i++)
            {
                // The player is moved directly along z by speed × Step per frame, so the distance
                // covered is frames × Step × speed.
                player.position += new Vector3(0, 0, speed * GameHost.Step);
                Host.Wait(GameHost.Step);
            }
            // Group 1 of each match gives the sound name, kept in log order and joined with commas
            // so the whole sequence is compared at once.
            return string.Join(",", Regex.Matches(Log.Substring(start), sound).Select(m => m.Groups[1].Value));
        }
        // Three grass steps and then three sand steps show that the surface under the feet changes
        // partway along the 10 m.
        Assert.Equal("grass,grass,grass,sand,sand,sand", Walk(75, 4, @"audio: play (\w+) step once"));    // 10 m at 4 m/s
        // This pattern needs two words before "once", so it matches the running sounds and not the
        // "step once" lines caught above.
        Assert.Equal("sand run,sand run,sand run,sand run", Walk(36, 10, @"audio: play (\w+ \w+) once"));  // 12 m on at 10 m/s: running
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TheCopterCutsceneHidesTheHudUntilTheCopterHasLandedAndFlownOff()
    {
        Host.Start();
        Host.Load("CopterCutscene");
        // A tenth of a second lets the scene's first frames run before the HUD and the main camera
        // are checked.
        Host.Wait(0.1f);
        Assert.False(Find("Hud").activeSelf);
        Assert.False(Find("MainCamera").activeSelf);
        float yaw = Find("Blades").transform.eulerAngles.y;
        Host.Wait(7);
        // The blades' yaw changing over 7 seconds is the only check that the rotor spins.
        Assert.NotEqual(yaw, Find("Blades").transform.eulerAngles.y);
        Assert.Equal(At("CopterSideView"), At("CopterCamera"));
        // The camera is expected to sit on its side-view marker while parented to the copter, so
        // it rides along.
        Assert.Equal("Copter", Find("CopterCamera").transform.parent.name);

        // Trigger messages come from the host rather than from physics, so the landing is
        // delivered by sending OnTriggerEnter to LandingPad, naming Copter. The later checks fall
        // 2.5, 4.1, 5.1 and 7.1 seconds after this.
        Host.Send("LandingPad", "OnTriggerEnter", "Copter");
        Host.Wait(2.5f);
        Assert.InRange(Get<CameraFade>("CameraFade").m_CurrentScreenOverlayColor.a, 0.1f, 0.9f);
        Host.Wait(1.6f);
        Assert.True(Get<Animator>("Agent").GetBool("isStand"));
        Assert.Equal(At("AgentStandPosition"), At("Agent"));
        Assert.Equal(At("CopterRotateView"), At("CopterCamera"));
        Assert.Equal("AgentCinematics", Find("Agent").transform.parent.name);
        Host.Wait(1);
        Assert.True(Get<Animator>("Copter").GetBool("isTakeOff"));
        Host.Wait(2);
        Assert.True(Find("Hud").activeSelf);
        Assert.True(Find("MainCamera").activeSelf);
        Assert.False(Find("AgentCinematics").activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }
}
