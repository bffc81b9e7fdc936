// The scene Menu: testScriptUI wakes the menu half a second in, so that MainMenuManager starts first and the
// panels plug into it; the menu, the billing and the sound are kept across scenes.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void Menu(SceneBuilder s)
        {
            s.Add("testScriptUI", "testScriptUI");
            GameObject menu = s.AddInactive(null, "MainMenuManager", "MainMenuManager");
            s.Add(menu, "TopBar", "AnimateTweenUsingPositionArray", "TopBarScript");
            s.Add(menu, "BG", "AnimateTweenUsingPositionArray", "MainMenuBG");
            s.Add(menu, "MainMenuBottomBar", "AnimateTweenUsingPositionArray");
            s.Add(menu, "LevelScreenBottomBar", "AnimateTweenUsingPositionArray", "LevelScreenBottomBarScript");
            s.Add(menu, "BackButton", "AnimateTweenUsingPositionArray");
            s.Add(menu, "Energy", "AnimateTweenUsingPositionArray", "GetMoreEnergyScript");
            s.Add(menu, "LevelUp", "AnimateTweenUsingPositionArray", "LevelUpScript");
            s.Add(menu, "ComingSoon", "AnimateTweenUsingPositionArray");
            s.Add(menu, "RateUs", "AnimateTweenUsingPositionArray");
            s.Add(menu, "LevelModes", "AnimateTweenUsingPositionArray", "GameModes");
            s.Add(menu, "LevelsEpisode", "AnimateTweenUsingPositionArray", "Sniper3DLevelManager");
            MenuStore(s, menu);
            s.Add("InAppHandler", "InAppHandler");
            s.Add("SoundManager", "SoundManager");
            s.Add("TapdaqManager", "TapdaqManager");
        }
    }
}
