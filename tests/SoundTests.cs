// Sound, analytics and ads: what the game plays, logs and shows, as printed lines and audio state.
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
    [Fact]
    public void SoundsPlayAndStopAndTheSoundSettingSilencesTheGatedOnes()
    {
        // Starts MENU_BG through SoundManager and checks it plays, then StopAllSounds must halt
        // both it and the coin sound started after it.
        Host.Start();
        Host.Click("SoundManager", "Play", "MENU_BG");
        Assert.True(Get<AudioSource>("MenusBG").isPlaying);
        Host.Click("SoundManager", "Play", "COIN");
        Host.Click("SoundManager", "StopAllSounds");
        Assert.False(Get<AudioSource>("MenusBG").isPlaying || Get<AudioSource>("coin").isPlaying);

        // The Sounds scene gets a second to run its scripts before the background music is
        // checked; the player entering the SoundController trigger starts walkSound, and
        // TurretFire logs a single play.
        Host.Load("Sounds");
        Host.Wait(1);
        Assert.False(Get<AudioSource>("BackGroundMusic").isPlaying);      // paused by AlcatrazSoundManager
        Host.Send("SoundController", "OnTriggerEnter", "player");
        Assert.True(Get<AudioSource>("walkSound").isPlaying);
        Host.Click("Tank3DSoundManager", "Play", "TurretFire");
        Assert.Contains("audio: play TurretFire once", Log);

        // With sound turned off in preferences, neither the explosion nor the top bar's energy
        // sound may log a play line, while the earlier plays made with sound on stay in the log.
        PreferenceManager.setSoundStatus(false);
        Host.Click("Tank3DSoundManager", "Play", "HitExplosion");
        Host.Click("TopBar", "ReduceEnergyInTopBar");
        Assert.DoesNotContain("audio: play HitExplosion", Log);
        Assert.DoesNotContain("audio: play energyConsumedSound", Log);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void MenuShowsAndHidesItsAdAndLogsTheStoreVisit()
    {
        // Starting the game alone should log the main menu ad; the store button logs the Gunshop
        // design event and the energy button hides the ad.
        Host.Start();
        Assert.Contains("ads: show main menu ad", Log);
        Host.Click("MainMenuManager", "OnStoreButtonPressed");
        Assert.Contains("analytics: design Gunshop", Log);
        Host.Click("MainMenuManager", "OnEnergyPressed");
        Assert.Contains("ads: hide main menu ad", Log);
        Assert.Empty(EngineLoop.Exceptions);
    }
}
