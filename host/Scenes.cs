// The scenes and assets that the host builds, each from a short list of objects and their components; the builder
// fills the rest as a scene file would.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    public static class Scenes
    {
        static readonly Dictionary<string, Action<SceneBuilder>> scenes = new Dictionary<string, Action<SceneBuilder>>
        {
            // The menu: testScriptUI wakes the menu half a second in, so that MainMenuManager starts first and the
            // panels plug into it; the menu, the billing and the sound are kept across scenes.
            ["Menu"] = s =>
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
                s.Add(menu, "StoreMenu", "NewStoreScript");
                s.Add(menu, "IAPScreen", "AnimateTweenUsingPositionArray", "IAPScreenManager");
                s.Add("InAppHandler", "InAppHandler");
                s.Add("SoundManager", "SoundManager");
                s.Add("TapdaqManager", "TapdaqManager");
            },
            ["LoadingScene"] = s => s.Add("SwitchScreenScript", "SwitchScreenScript"),
        };

        public static bool Build(string name)
        {
            if (!scenes.TryGetValue(name, out var make)) return false;
            var builder = new SceneBuilder();
            make(builder);
            builder.Fill();
            foreach (GameObject go in EngineLoop.Objects()) SlideOut(go.GetComponent<AnimateTweenUsingPositionArray>());
            return true;
        }

        // A sliding panel as the scene holds it: shown at its place, out of sight a screen below, and out at first.
        static void SlideOut(AnimateTweenUsingPositionArray panel)
        {
            if (panel == null || panel.Positions.Length > 0) return;
            Vector3 shown = panel.transform.localPosition, hidden = shown + new Vector3(0, -Screen.height, 0);
            panel.Positions = new[] { shown, hidden };
            panel.transform.localPosition = hidden;
        }

        public static Object Asset(string path) => null;
    }
}
