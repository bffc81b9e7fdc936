// The scenes and assets that the host builds, each from a short list of objects and their components; the builder
// fills the rest as a scene file would. Each part of the game has its scenes in a file of its own (Scenes.*.cs).
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    public static partial class Scenes
    {
        static readonly Dictionary<string, Action<SceneBuilder>> scenes = new Dictionary<string, Action<SceneBuilder>>
        {
            ["Menu"] = Menu,
            ["LoadingScene"] = s => s.Add("SwitchScreenScript", "SwitchScreenScript"),
            ["InAppScreen"] = InAppScreen, ["Sounds"] = Sounds, ["CopterCutscene"] = CopterCutscene,
            ["MainMenu"] = OldMainMenu,
            ["hintMode"] = OldHintMode,
            ["IslandSurvivalEscape"] = IslandSurvivalEscape,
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

        // The older hintMode plays its levels as riot levels (no escape point), each from the riot level definition.
        public static Object Asset(string path) => GameAsset(EngineLoop.CurrentScene == "hintMode" && path.StartsWith("LevelDetails_EscapePlan/")
            ? "LevelDetails/RiotLevel" : path) ?? ParticleEffect(path);
    }
}
