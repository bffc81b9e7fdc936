/*
 * The level data in play, shared between scenes. Levels run in test mode, a level scene's LevelSwitchHandler
 * supplying its own: no menu of the game picks a LevelData (Methods.loadAndGetLevelData has no caller).
 */
public static class LMC
{
    public static bool isTestMode = true;
    public static LevelData currentLevelData;
}
