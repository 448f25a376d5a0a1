// The host's menu scenes: the objects the menu and loading scripts look up (see Scenes.cs for the line format).
using System.Collections.Generic;
using System.Linq;

namespace Host
{
    /// <summary>
    /// Holds the two scene lists that Scenes concatenates with GameplayScenes.Table and
    /// ModeScenes.Table into a single dictionary, so any key repeated across those tables makes
    /// ToDictionary throw when Scenes is first used. "Menu" is the scene Program loads when no
    /// scene argument is given, and "LoadingScene" is the other key here.
    /// </summary>
    static class MenuScenes
    {
        /// <summary>
        /// Scenes.Build runs each list in order, so each object line must come after its parent's
        /// line, and each set line runs as soon as Build reaches it. A set line's targets must
        /// therefore already exist above it; for example, Position1 to Position20 are made before
        /// the levelPositions line joins their names. A child is hung under the latest object whose
        /// name matches the last part of its parent path, so "RiotLevelScreen/1/activeState" finds
        /// the riot button "1" rather than the earlier level button "1". Every component name must
        /// resolve through ComponentType, or Build throws.
        /// </summary>
        public static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
        {
            { "Menu", new[] {
                "Main Camera#MainCamera: Camera, AudioListener, CameraFade",
                "GameState: GameState",
                "BackGroundMusic#BackGroundMusic: AudioSource, BgMusic",
                "set BackGroundMusic AudioSource.loop true",
                "EnergyManager: EnergyManager",
                "InAppHandler: InAppHandler",
                "SceneSpawnManager: SceneSpawnManager",
                "LeaderBoardManager: LeaderBoardManager",
                "NORRELIATapdaqHandler: NORRELIATapdaqHandler",
                // its cross-promotion panels, kept with it and hidden until an ad is shown
                "NORRELIATapdaqHandler/MainMenuAd:", "NORRELIATapdaqHandler/LevelEndAd:",
                "set MainMenuAd GameObject.active false", "set LevelEndAd GameObject.active false",
                "set NORRELIATapdaqHandler NORRELIATapdaqHandler.mainMenuCPObject MainMenuAd",
                "set NORRELIATapdaqHandler NORRELIATapdaqHandler.levelEndCPObject LevelEndAd",
                // The menu: kept from scene to scene under MainMenuManager, which testScriptUI wakes.
                "testScriptUI: testScriptUI",
                "MainMenuManager: MainMenuManager",
                "set testScriptUI testScriptUI.MainmenuManager MainMenuManager",
                "MainMenuManager/Canvas:", "Canvas/MenusLayout:", "MenusLayout/MainMenu:",
            }.Concat(Panel("MainMenu/TopBar: TopBarScript")).Concat(new[] {
                "TopBar/TopBarStats:", "TopBarStats/CurrencyLayout:", "CurrencyLayout/Coins: Text", "TopBarStats/Cash: Text",
                "TopBarStats/XPLevel: Text", "TopBarStats/XPBar: Image", "TopBarStats/EnergyBar: Image",
                "set TopBar TopBarScript._PlayerCoins Coins", "set TopBar TopBarScript._PlayerCash Cash",
                "set TopBar TopBarScript._LevelupValue XPLevel", "set TopBar TopBarScript._LevelupBar XPBar",
                "set TopBar TopBarScript._EnergyBar EnergyBar",
            }).Concat(Panel("MainMenu/BottomBar: BottomBarScript")).Concat(Panel("MainMenu/BG: MainMenuBG", true))
              .Concat(Panel("MenusLayout/BackButton: BackButtonScript")).Concat(Panel("MenusLayout/GameModes: GameModes"))
              .Concat(Panel("MenusLayout/LevelsEpisode: Sniper3DLevelManager, Sniper3dEpisodeInfo"))
              .Concat(Panel("MenusLayout/LevelScreenBottomBar: LevelScreenBottomBarScript"))
              .Concat(Panel("MenusLayout/GetMoreEnergy: GetMoreEnergyScript")).Concat(Panel("MenusLayout/LevelUp: LevelUpScript"))
              .Concat(Panel("MenusLayout/ComingSoon: ComingSoonNewLevels")).Concat(Panel("MenusLayout/RateUs: RateUsScript"))
              .Concat(Panel("MenusLayout/IAPScreen: IAPScreenManager")).Concat(Panel("IAPScreen/CoinsPanel:"))
              .Concat(Panel("IAPScreen/CashPanel:")).Concat(Panel("IAPScreen/CoinsButton:", true)).Concat(Panel("IAPScreen/CashButton:", true))
              .Concat(new[] {
                // The store as the menus open it: two guns, the second shown first while the store tutorial is not done.
                "MenusLayout/Store: NewStoreScript, LoadGunData", "Store/ButtonBuyGun:", "ButtonBuyGun/Gold:", "ButtonBuyGun/Cash:",
                "set Store LoadGunData.GunDataList.0.id 1", "set Store LoadGunData.GunDataList.1.id 2",
                "set Store NewStoreScript.ButtonBuyGun ButtonBuyGun",
            }).Concat(Panel("Store/MachineBottomBar:")).Concat(Panel("Store/CategoryScreen:")).Concat(Panel("Store/GunsModel:"))
              .Concat(Panel("Store/ButtonsCategory:")).Concat(new[] {
                "set Store NewStoreScript.MachineBottomBar MachineBottomBar", "set Store NewStoreScript.CategoryScreenUpgrdaesection CategoryScreen",
                "set Store NewStoreScript.GunsModel GunsModel", "set Store NewStoreScript.ButtonsCategorySection ButtonsCategory",
                "set Store NewStoreScript.LevelModes GameModes", "set Store NewStoreScript.LevelScreen LevelsEpisode",
                "set Store NewStoreScript.IAPScreen IAPScreen",
                "GetMoreEnergy/Message: Text", "IAPScreen/Back: BoxCollider",
                "GetMoreEnergy/Minutes: Text", "set GetMoreEnergy GetMoreEnergyScript.energyTime Minutes",
                "asset EpisodePanel: EpisodePanelData, RectTransform, Button",
                "GameModes/Content: RectTransform",
                "set GameModes GameModes.ContentPanel Content", "set GameModes GameModes.EpisodePanelPrefab EpisodePanel",
                // The level screen: episodes of twenty levels, as the level manager counts them, two for the 3D menu's thirty
                // levels; a window each made from the LevelWindow prefab, at one of twenty places.
                "asset LevelWindow: Sniper3DLevelWindow, Button, Image",
                "set LevelWindow Sniper3DLevelWindow._LevelButton LevelWindow", "set LevelWindow Sniper3DLevelWindow.Levelbutton LevelWindow",
                "set LevelWindow Sniper3DLevelWindow.LevelBtnImage LevelWindow",
                "LevelsEpisode/Windows:", "LevelsEpisode/Positions:",
                "set LevelsEpisode Sniper3DLevelManager.LevelButtonPrefab LevelWindow",
                "set LevelsEpisode Sniper3DLevelManager.Content Windows", "set LevelsEpisode Sniper3DLevelManager.LevelButtonContainer Windows",
                "set LevelsEpisode Sniper3DLevelManager.ContentWindow Windows",
                "set LevelsEpisode Sniper3dEpisodeInfo._EpisodeData.0.LevelToUnlockEpisode 0",
                "set LevelsEpisode Sniper3dEpisodeInfo._EpisodeData.1.LevelToUnlockEpisode 20",
            }).Concat(Enumerable.Range(1, 20).Select(n => "Positions/Position" + n + ":")).Concat(Enumerable.Range(1, 40).Select(n =>
                "set LevelsEpisode Sniper3dEpisodeInfo._EpisodeData." + (n - 1) / 20 + "._LevelData." + (n - 1) % 20 + ".LevelNumber " + n)).Concat(new[] {
                "set LevelsEpisode Sniper3DLevelManager.levelPositions " + string.Join(" ", Enumerable.Range(1, 20).Select(n => "Position" + n)),
                "set LevelUp LevelUpScript.ComingSoon ComingSoon", "set RateUs RateUsScript.self RateUs",
                "set IAPScreen IAPScreenManager.CoinsPanel CoinsPanel", "set IAPScreen IAPScreenManager.CashPanel CashPanel",
                "set IAPScreen IAPScreenManager.CoinsButton CoinsButton", "set IAPScreen IAPScreenManager.CashButton CashButton",
                "set IAPScreen IAPScreenManager.IAPScreen IAPScreen", "set IAPScreen IAPScreenManager.backBtn Back",
                "set LevelsEpisode Sniper3DLevelManager.IAPScreen IAPScreen",
                "set MainMenuManager MainMenuManager.TopBar TopBar", "set MainMenuManager MainMenuManager.MainMenuBottomBar BottomBar",
                "set MainMenuManager MainMenuManager.BG BG", "set MainMenuManager MainMenuManager.BackButton BackButton",
                "set MainMenuManager MainMenuManager.LevelModes GameModes", "set MainMenuManager MainMenuManager.LevelsEpisode LevelsEpisode",
                "set MainMenuManager MainMenuManager.LevelScreenBottomBar LevelScreenBottomBar",
                "set MainMenuManager MainMenuManager.Energy GetMoreEnergy", "set MainMenuManager MainMenuManager.LevelUp LevelUp",
                "set MainMenuManager MainMenuManager.ComingSoon ComingSoon", "set MainMenuManager MainMenuManager.RateUs RateUs",
                "set MainMenuManager MainMenuManager.IAPScreen IAPScreen", "set MainMenuManager MainMenuManager.StoreMenu Store",
                // The 3D menu: level buttons named by their number, ten a chapter.
                "MainMenu3D: MainMenu",
                "MainMenu3D/TopBar3D: TopBarManipulator, AnimatedMoveToPosition, MeshRenderer", "MainMenu3D/EnergyBar3D: EnergyBar",
                "MainMenu3D/EpisodeButton: EpisodeButtonScript, BoxCollider", "MainMenu3D/LevelPlay: LevelPlayScript",
                "MainMenu3D/LevelUnlock: LevelUnlock",
            }).Concat(Panel("MainMenu3D/LevelsMain: LevelButtonsInitializer")).Concat(Panel("MainMenu3D/BackButton3D:"))
              .Concat(Panel("MainMenu3D/Energy3D:")).Concat(Panel("MainMenu3D/LevelScreen:")).Concat(Panel("MainMenu3D/RiotLevelScreen:"))
              .Concat(Panel("MainMenu3D/RateUs3D:")).Concat(Panel("MainMenu3D/LevelUp3D:")).Concat(new[] {
                "set MainMenu3D MainMenu.TopBar TopBar3D", "set MainMenu3D MainMenu.fadeOverlay \"Main Camera\"",
                "set MainMenu3D MainMenu.mEnergyBar EnergyBar3D", "set MainMenu3D MainMenu.levels LevelsMain",
                "set MainMenu3D MainMenu.BackButton BackButton3D", "set MainMenu3D MainMenu.Energy Energy3D",
                "set MainMenu3D MainMenu.LevelsMain LevelsMain", "set MainMenu3D MainMenu.LevelScreen LevelScreen",
                "set MainMenu3D MainMenu.RiotLevelScreen RiotLevelScreen", "set MainMenu3D MainMenu.RateUs RateUs3D",
                "set MainMenu3D MainMenu.LevelUp LevelUp3D", "set MainMenu3D MainMenu.IAPScreen IAPScreen",
                "set MainMenu3D MainMenu.StorePrefab Store",
                "MainMenu3D/PlayButton3D:", "set MainMenu3D MainMenu.PlayButton PlayButton3D",
                "Energy3D/Minutes3D: TextMesh", "set MainMenu3D MainMenu.energyTime Minutes3D",
            }).Concat(Enumerable.Range(1, 30).SelectMany(n => new[] {
                "LevelsMain/" + n + ": LevelButtonController",
                n + "/activeState:", n + "/lockedState:", n + "/SelectedState:", n + "/Star1:", n + "/Star2:", n + "/Star3:",
                "set " + n + " LevelButtonController.level " + n, "set " + n + " LevelButtonController.isEscapeLevel true",
                "set " + n + " LevelButtonController.activeState " + n + "/activeState",
                "set " + n + " LevelButtonController.lockedState " + n + "/lockedState",
                "set " + n + " LevelButtonController.SelectedState " + n + "/SelectedState",
                "set " + n + " LevelButtonController.Active_Stars " + n + "/Star1 " + n + "/Star2 " + n + "/Star3",
                "set " + n + "/SelectedState GameObject.active false", "set " + n + "/Star1 GameObject.active false",
                "set " + n + "/Star2 GameObject.active false", "set " + n + "/Star3 GameObject.active false",
            })).Concat(Enumerable.Range(1, 3).SelectMany(n => new[] {
                // the riot levels' buttons, unlocked by the saved riot level
                "RiotLevelScreen/" + n + ": LevelButtonController", "set RiotLevelScreen/" + n + " LevelButtonController.level " + n,
                "RiotLevelScreen/" + n + "/activeState:", "RiotLevelScreen/" + n + "/lockedState:",
                "set RiotLevelScreen/" + n + " LevelButtonController.activeState RiotLevelScreen/" + n + "/activeState",
                "set RiotLevelScreen/" + n + " LevelButtonController.lockedState RiotLevelScreen/" + n + "/lockedState",
            })).Concat(new[] {
                "set LevelsMain LevelButtonsInitializer.levels " + string.Join(" ", Enumerable.Range(1, 30)),
                // Energy, store, purchases and ads: energy's Inspector values (ten units, one a level); four guns (the
                // second the free one) and four item cards (the last behind a level gate); the older IAP screen, the
                // promo, the tank stats and the Upsight ad requests.
                "set EnergyManager EnergyManager.maxEnergy 10", "set EnergyManager EnergyManager.energyPerLevel 1", "set EnergyBar3D EnergyBar.max 10",
                "set Store LoadGunData.GunDataList.0.name Sniper1", "set Store LoadGunData.GunDataList.0.currency 2", "set Store LoadGunData.GunDataList.0.price 30",
                "set Store LoadGunData.GunDataList.1.name Sniper2", "set Store LoadGunData.GunDataList.1.currency 1",
                "set Store LoadGunData.GunDataList.2.id 3", "set Store LoadGunData.GunDataList.2.name Sniper3",
                "set Store LoadGunData.GunDataList.2.currency 1", "set Store LoadGunData.GunDataList.2.price 1500",
                "set Store LoadGunData.GunDataList.3.id 4", "set Store LoadGunData.GunDataList.3.name Sniper4",
                "set Store LoadGunData.GunDataList.3.currency 1", "set Store LoadGunData.GunDataList.3.price 5000",
                "Store/txtPlayerCash: Text", "Store/txtPlayerCoins: Text", "set txtPlayerCash Text.text 0", "set txtPlayerCoins Text.text 0",
                "set Store NewStoreScript.txtPlayerCash txtPlayerCash", "set Store NewStoreScript.txtPlayerCoins txtPlayerCoins",
                "Store/Item1: StoreItemSctipt", "Store/Item2: StoreItemSctipt", "Store/Item3: StoreItemSctipt", "Store/Item4: StoreItemSctipt",
                "Item4/Unlockmsg: TextMesh", "set Store NewStoreScript.items Item1 Item2 Item3 Item4",
                "set Item1 StoreItemSctipt.itemNumber 1",
                "set Item2 StoreItemSctipt.itemNumber 2", "set Item2 StoreItemSctipt.isCash true", "set Item2 StoreItemSctipt.itemCost 500",
                "set Item3 StoreItemSctipt.itemNumber 3", "set Item3 StoreItemSctipt.itemCost 30",
                "set Item4 StoreItemSctipt.itemNumber 4", "set Item4 StoreItemSctipt.isCash true", "set Item4 StoreItemSctipt.itemCost 5000",
                "set Item4 StoreItemSctipt.minimumLeveltoUnlocked 5", "set Item4 StoreItemSctipt.Unlockmsg Item4/Unlockmsg",
                "InAppScreen: InAppScreenHandler", "StatsPanel: StatsPanel", "UpsightAdmanager: UpsightAdmanager",
                "PromoScreen: PromoScreenScript", "PromoScreen/PromoButton: TextMesh", "PromoScreen/PromoLabel:",
                "set PromoScreen PromoScreenScript.promoButton PromoButton", "set PromoScreen PromoScreenScript.label PromoLabel",
                "set PromoButton GameObject.active false", "set PromoLabel GameObject.active false",
                // the gun upgrades' cash prices a level and their timer (ten seconds), a root object as the timer keeps itself
                "Store/Upgrades: UpgradePrices", "UpgradeTimer: GenericTimer", "set UpgradeTimer GenericTimer.id GunUpgrade", "set UpgradeTimer GenericTimer.maxSecToCompleteTimer 10",
                "set Upgrades UpgradePrices.GunDamageCashCost 100 200 300 400 500 600 700 800 900",
                "set Upgrades UpgradePrices.GunStabilityCashCost 100 200 300 400 500 600 700 800 900",
                "set Upgrades UpgradePrices.GunZoomCashCost 100 200 300 400 500 600 700 800 900",
                "set Upgrades UpgradePrices.GunClipSizeCashCost 100 200 300 400 500 600 700 800 900",
                "set Store NewStoreScript.upgradePrices Upgrades", "set Store NewStoreScript.upgradeTimer UpgradeTimer",
                // The menu's and the store's tutorials, which the store finds by type; the buy hint shows the buy button.
                "MenusLayout/MenuTutorial: Sniper3DMenuTutorialManager", "MenusLayout/StoreTutorial: GunBuyStoreTutorial",
                "set MenuTutorial Sniper3DMenuTutorialManager.LevelButton BottomBar",
                "set StoreTutorial GunBuyStoreTutorial.BuyButton ButtonBuyGun/Cash",
                // The level-up screen's texts, which a level's result fills.
                "LevelUp/LevelNo: Text", "LevelUp/Reward: Text",
                "set LevelUp LevelUpScript._LevelNo LevelUp/LevelNo", "set LevelUp LevelUpScript.levelUpReward LevelUp/Reward",
            }).ToArray() },
            { "LoadingScene", new[] {
                "Main Camera#MainCamera: Camera, AudioListener",
                "Loading: SwitchScreenScript, Text",
                "set Loading SwitchScreenScript.loading Loading",
            } },
        };

        // A panel that slides between two places (AnimateTweenUsingPositionArray: 0 in sight, 1 out), out of sight unless shown.
        static IEnumerable<string> Panel(string line, bool shown = false)
        {
            // Expects a colon: without one, IndexOf gives -1 and Substring throws. The path is
            // everything before the first colon, and name is its last part, which is what the set
            // lines below address. For example, "MainMenu/TopBar: TopBarScript" gives the path
            // "MainMenu/TopBar" and the name "TopBar". For "IAPScreen/CoinsPanel:" the name is
            // "CoinsPanel".
            string path = line.Substring(0, line.IndexOf(':')), name = path.Substring(path.LastIndexOf('/') + 1);
            // Appends the tween component to the object line. A bare line ending in a colon gets
            // ": " after the colon is trimmed, so "IAPScreen/CashPanel:" becomes
            // "IAPScreen/CashPanel: AnimateTweenUsingPositionArray". A line that already lists
            // components is left untrimmed and gets ", ", giving "MainMenu/TopBar: TopBarScript,
            // AnimateTweenUsingPositionArray".
            yield return line.TrimEnd(':') + (line.EndsWith(":") ? ": " : ", ") + "AnimateTweenUsingPositionArray";
            // Yielded right after the object line, so Build has already made the object when this
            // set line runs. It gives the tween two targets, the origin and a point 1000 units
            // below it along y.
            yield return "set " + name + " AnimateTweenUsingPositionArray.positionTarget 0,0,0 0,-1000,0";
            // Panels passed shown true (BG, CoinsButton and CashButton) keep their default local
            // position. Every other panel starts at the second tween target, 0,-1000,0.
            if (!shown) yield return "set " + name + " Transform.localPosition 0,-1000,0";
        }
    }
}
