// The Menu scene's store and in-app purchase screens.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void MenuStore(SceneBuilder s, GameObject menu)
        {
            s.Add(menu, "StoreMenu", "NewStoreScript");
            s.Add(menu, "IAPScreen", "AnimateTweenUsingPositionArray", "IAPScreenManager");
        }
    }
}
