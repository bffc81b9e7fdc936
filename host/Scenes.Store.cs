// The Menu scene's gun store and in-app purchase screens; the in-app coins and cash screen of the older screens
// (InAppScreen) and the level sounds (Sounds), each in a small scene of its own.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // The store's guns, by its gun index (NewStoreScript.GunIDForGunMoveCounter): the first four snipers. No file
        // gives names or prices; currency and stats are STATCONSTANTS' (cash, the lowest stats).
        static readonly (string name, int price)[] StoreGuns = { ("Sniper 1", 500), ("Sniper 2", 1000), ("Sniper 3", 2500), ("Sniper 4", 5000) };

        static void MenuStore(SceneBuilder s, GameObject menu)
        {
            GameObject store = s.Add(menu, "StoreMenu", "NewStoreScript", "LoadGunData");
            s.Set(store, "GunDataList", StoreGuns.Select((g, i) => new GunData
            {
                id = i + 1, name = g.name, price = g.price, currency = STATCONSTANTS.gunPurchasePriceType[i],
                GunDamage = STATCONSTANTS.GunMinDamage[i], GunStability = STATCONSTANTS.GunMinStability[i],
                GunClipSize = STATCONSTANTS.GunMinCapacity[i], GunZoom = STATCONSTANTS.GunMinZoom[i], GunRateOfFire = STATCONSTANTS.GunRateOfFire[i],
            }).ToList());
            s.Add(store, "CategoryScreenUpgrdaesection", "AnimateTweenUsingPositionArray");
            GameObject model = s.Add(store, "GunsModel", "AnimateTweenUsingPositionArray");
            s.Set(store, "Guns", StoreGuns.Select((g, i) => Child(s, model, "Gun" + (i + 1))).ToArray());
            GameObject buttons = s.Add(store, "ButtonsCategorySection", "AnimateTweenUsingPositionArray");
            s.Set(store, "GunNames", StoreGuns.Select((g, i) => s.Add(buttons, "GunName" + (i + 1), "Text").GetComponent<Text>()).ToArray());
            GameObject bottomBar = s.Add(store, "MachineBottomBar", "AnimateTweenUsingPositionArray");
            GameObject buy = Child(s, bottomBar, "ButtonBuyGun");
            Child(s, buy, "Gold");
            Child(s, buy, "Cash");
            Child(s, bottomBar, "ButtonquipGun");
            Child(s, bottomBar, "EquippedTag");
            s.Add(Child(s, bottomBar, "LevelNeededGO"), "LvlNumber", "Text");
            s.Add(store, "LevelScreen", "AnimateTweenUsingPositionArray");
            s.Add(store, "LevelScreen2", "AnimateTweenUsingPositionArray");
            // The store counts the player's cash and coins on the top bar's texts.
            Transform topBar = menu.transform.Find("TopBar");
            s.Set(store, "txtPlayerCash", (topBar.Find("_PlayerCash") ?? s.Add(topBar.gameObject, "_PlayerCash", "Text").transform).GetComponent<Text>());
            s.Set(store, "txtPlayerCoins", (topBar.Find("_PlayerCoins") ?? s.Add(topBar.gameObject, "_PlayerCoins", "Text").transform).GetComponent<Text>());
            s.Set(menu.transform.Find("StoreTutorial").gameObject, "BuyButton", buy);
            IAPScreen(s, menu);
        }

        // The in-app purchase screen, in the Menu and in the older MainMenu: its coins and cash panels and buttons.
        static void IAPScreen(SceneBuilder s, GameObject menu)
        {
            GameObject iap = s.Add(menu, "IAPScreen", "AnimateTweenUsingPositionArray", "IAPScreenManager");
            s.Add(iap, "CoinsPanel", "AnimateTweenUsingPositionArray");
            s.Add(iap, "CashPanel", "AnimateTweenUsingPositionArray");
            // The screen's two buttons show with it, until a panel opens.
            foreach (string button in new[] { "CoinsButton", "CashButton" })
                s.Set(s.Add(iap, button, "AnimateTweenUsingPositionArray"), "Positions", new[] { Vector3.zero, new Vector3(0, -Screen.height, 0) });
        }

        static void InAppScreen(SceneBuilder s)
        {
            GameObject screen = s.Add("InAppScreen", "InAppScreenHandler");
            s.Set(screen, "CoinsPanel", Child(s, screen, "CoinsPanel"));
            s.Set(screen, "CashPanel", Child(s, screen, "CashPanel"));
        }

        static void Sounds(SceneBuilder s)
        {
            GameObject music = s.Add("BackGroundMusic", "AudioSource");
            music.tag = "BackGroundMusic";
            music.GetComponent<AudioSource>().Play();   // the level's music plays on awake
            s.Add("AlcatrazSoundManager", "AlcatrazSoundManager");
            s.Add("Tank3DSoundManager", "Tank3DSoundManager");
            s.Add("SoundController", "SoundController", "BoxCollider").GetComponent<BoxCollider>().isTrigger = true;
            s.Add("player", "CapsuleCollider");   // who walks into the sound's trigger
        }
    }
}
