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
            ["Menu"] = s =>
            {
            },
        };

        public static bool Build(string name)
        {
            if (!scenes.TryGetValue(name, out var make)) return false;
            var builder = new SceneBuilder();
            make(builder);
            builder.Fill();
            return true;
        }

        public static Object Asset(string path) => null;
    }
}
