// The scene Menu: testScriptUI wakes the menu half a second in, so that MainMenuManager starts first and the
// panels plug into it; the menu, the billing and the sound are kept across scenes.
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void Menu(SceneBuilder s)
        {
            s.Add("testScriptUI", "testScriptUI");
            GameObject menu = s.AddInactive(null, "MainMenuManager", "MainMenuManager");
            GameObject topBar = s.Add(menu, "TopBar", "AnimateTweenUsingPositionArray", "TopBarScript");
            s.Set(s.Add(topBar, "medalsBar", "medalsBar"), "maxValue", 10000f);     // placeholder: cash that fills the bar
            s.Add(menu, "BG", "AnimateTweenUsingPositionArray", "MainMenuBG");
            GameObject bottomBar = s.Add(menu, "MainMenuBottomBar", "AnimateTweenUsingPositionArray");
            s.Add(bottomBar, "LevelButton", "Button", "Image");                        // the play button: OnPlayNew
            s.Add(menu, "LevelScreenBottomBar", "AnimateTweenUsingPositionArray", "LevelScreenBottomBarScript");
            s.Add(menu, "BackButton", "AnimateTweenUsingPositionArray");
            s.Add(menu, "Energy", "AnimateTweenUsingPositionArray", "GetMoreEnergyScript");
            s.Add(menu, "LevelUp", "AnimateTweenUsingPositionArray", "LevelUpScript");
            s.Add(menu, "ComingSoon", "AnimateTweenUsingPositionArray");
            s.Add(menu, "RateUs", "AnimateTweenUsingPositionArray");
            MenuLevels(s, menu);
            MenuTutorials(s, menu);
            MenuStore(s, menu);
            s.Add("InAppHandler", "InAppHandler");
            s.Add("SoundManager", "SoundManager");
            s.Add("TapdaqManager", "TapdaqManager");
        }

        // The episode screen (GameModes: a card an episode) and the level screen (Sniper3DLevelManager: a window a
        // level of the chosen chapter, at its place, a button a chapter, and the start button that plays the chosen level,
        // which the store's tutorial points at).
        static void MenuLevels(SceneBuilder s, GameObject menu)
        {
            GameObject card = s.Prefab("EpisodePanelPrefab", "RectTransform", "EpisodePanelData");
            s.Add(card, "Button", "Button", "Image");
            s.Set(card, "ActivePanel", s.AddInactive(card, "ActivePanel"));
            s.Set(card, "InActivePanel", s.Add(card, "InActivePanel", "RectTransform"));
            s.Add(s.Add(menu, "LevelModes", "AnimateTweenUsingPositionArray", "GameModes"), "ContentPanel", "RectTransform");

            s.Prefab("LevelButtonPrefab", "Sniper3DLevelWindow", "Button", "Image");
            GameObject levels = s.Add(menu, "LevelsEpisode", "AnimateTweenUsingPositionArray", "Sniper3DLevelManager", "Sniper3dEpisodeInfo");
            s.Add(levels, "StartButtonEp1", "Button", "Image", "LevelPlayScript");
            s.Set(levels, "_EpisodeData", Episodes());
            s.Set(levels, "chapters", Enumerable.Range(0, 3).Select(i =>
            {
                GameObject chapter = s.Add(levels, "Chapter" + (i + 1), "ChaptersInfo", "Button", "Image");
                s.Set(chapter, "levelsToUnlock", i * 10);
                return chapter.GetComponent<ChaptersInfo>();
            }).ToArray());
            s.Set(levels, "levelPositions", Enumerable.Range(0, 10).Select(i =>
            {
                GameObject place = s.Add(levels, "LevelPosition" + (i + 1), "RectTransform");
                place.transform.localPosition = new Vector3(250 * i, 0, 0);
                return place;
            }).ToArray());
        }

        // The level data: the episodes are chapters of ten levels, up to the 25 levels that the code counts to, and
        // level 26, the "coming soon" window that the last escape level reaches.
        static Sniper3DLevelInfo[] Episodes() => Enumerable.Range(0, 3).Select(e => new Sniper3DLevelInfo
        {
            EpisodeName = "EPISODE " + (e + 1),
            LevelToUnlockEpisode = e * 10,
            _LevelData = Enumerable.Range(e * 10 + 1, e < 2 ? 10 : 6).Select(n => new Sniper3DLevelData
            {
                LevelNumber = n, Title = n <= 25 ? "LEVEL " + n : "COMING SOON", EnergyCost = 1,
                Message1 = "", Objective = "", Target = "", Intel = "", Message2 = "", WinCaseMessage = "", FailCaseMessage = "",
            }).ToArray(),
        }).ToArray();

        // The menu's tutorial hints and the store's gun-buying tutorial (its BuyButton is the store's, set in MenuStore):
        // hints start hidden. The menu tutorial's hints are named "...Hint", as the store has a PlayButton of its own.
        static void MenuTutorials(SceneBuilder s, GameObject menu)
        {
            GameObject tutorial = s.Add(menu, "MenuTutorial", "Sniper3DMenuTutorialManager");
            foreach (string hint in new[] { "PlayButton", "LevelStart", "GunShop", "WeaponSwipe", "WeaponBuy", "WeaponSelect" })
                s.Set(tutorial, hint, s.AddInactive(tutorial, hint + "Hint").transform);

            GameObject storeTutorial = s.Add(menu, "StoreTutorial", "GunBuyStoreTutorial");
            foreach (string hint in new[] { "Welcome", "SelectGun", "ClickBuy", "ConfirmBuy", "EquipGun", "PlayPanel" })
                s.AddInactive(storeTutorial, hint);
            s.AddInactive(storeTutorial, "HandAnimation");
        }
    }
}
