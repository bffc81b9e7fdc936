/*
 * The level data in play, shared between scenes; in test mode a level scene's LevelSwitchHandler supplies its own.
 */
public static class LMC
{
    public static bool isTestMode;
    public static LevelData currentLevelData;
}
