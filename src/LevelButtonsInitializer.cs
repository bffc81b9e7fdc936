/*
 * MainMenu's name for the level screen's manager: refreshLevels sets which chapter buttons are open and
 * ChapterNCall builds chapter N's level buttons, both through Sniper3DLevelManager.
 */
public class LevelButtonsInitializer : Sniper3DLevelManager
{
    public void refreshLevels()
    {
        setChaptersButton();
    }

    public void Chapter1Call()
    {
        GenerateLevelsPanelForEpisode(1);
    }

    public void Chapter2Call()
    {
        GenerateLevelsPanelForEpisode(2);
    }

    public void Chapter3Call()
    {
        GenerateLevelsPanelForEpisode(3);
    }
}
