// The host's menu scenes: the objects the menu and loading scripts look up (see Scenes.cs for the line format).
using System.Collections.Generic;

namespace Host
{
    static class MenuScenes
    {
        public static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
        {
            { "Menu", new[] {
                "Main Camera#MainCamera: Camera, AudioListener, CameraFade",
                "GameState: GameState",
                "BackGroundMusic#BackGroundMusic: AudioSource, BgMusic",
                "MainMenuManager: MainMenuManager",
                "MainMenu3D: MainMenu",
                "TopBar: TopBarScript, AnimateTweenUsingPositionArray",
                "EnergyManager: EnergyManager",
                "InAppHandler: InAppHandler",
                "SceneSpawnManager: SceneSpawnManager",
                "NORRELIATapdaqHandler: NORRELIATapdaqHandler",
                // The screens the energy, store and purchase jobs open: each slides between in sight (0) and out (1).
                "TopBar/EnergyBar: Image", "MainMenu3D/EnergyBar3D: EnergyBar",
                "GetMoreEnergy: GetMoreEnergyScript, AnimateTweenUsingPositionArray",
                "IAPScreen: IAPScreenManager, AnimateTweenUsingPositionArray",
                "IAPScreen/CoinsPanel: AnimateTweenUsingPositionArray", "IAPScreen/CashPanel: AnimateTweenUsingPositionArray",
                "IAPScreen/CoinsButton: AnimateTweenUsingPositionArray", "IAPScreen/CashButton: AnimateTweenUsingPositionArray",
                "IAPScreen/Back: BoxCollider",
                "Store: NewStoreScript, LoadGunData",
                "Store/ButtonBuyGun", "ButtonBuyGun/Gold", "ButtonBuyGun/Cash",
                "set TopBar TopBarScript._EnergyBar EnergyBar", "set MainMenu3D MainMenu.mEnergyBar EnergyBar3D",
                "set GetMoreEnergy AnimateTweenUsingPositionArray.positionTarget 0,0,0 0,-1000,0", "set GetMoreEnergy Transform.localPosition 0,-1000,0",
                "set IAPScreen AnimateTweenUsingPositionArray.positionTarget 0,0,0 0,-1000,0", "set IAPScreen Transform.localPosition 0,-1000,0",
                "set CoinsPanel AnimateTweenUsingPositionArray.positionTarget 0,0,0 0,-1000,0", "set CoinsPanel Transform.localPosition 0,-1000,0",
                "set CashPanel AnimateTweenUsingPositionArray.positionTarget 0,0,0 0,-1000,0", "set CashPanel Transform.localPosition 0,-1000,0",
                "set IAPScreen IAPScreenManager.CoinsPanel CoinsPanel", "set IAPScreen IAPScreenManager.CashPanel CashPanel",
                "set IAPScreen IAPScreenManager.CoinsButton CoinsButton", "set IAPScreen IAPScreenManager.CashButton CashButton",
                "set IAPScreen IAPScreenManager.IAPScreen IAPScreen", "set IAPScreen IAPScreenManager.backBtn Back",
                "set Store NewStoreScript.ButtonBuyGun ButtonBuyGun", "set Store NewStoreScript.IAPScreen IAPScreen",
                "set MainMenuManager MainMenuManager.TopBar TopBar", "set MainMenuManager MainMenuManager.Energy GetMoreEnergy",
                "set MainMenuManager MainMenuManager.IAPScreen IAPScreen", "set MainMenuManager MainMenuManager.StoreMenu Store",
                "set MainMenu3D MainMenu.Energy GetMoreEnergy", "set MainMenu3D MainMenu.IAPScreen IAPScreen", "set MainMenu3D MainMenu.StorePrefab Store",
                // Energy, store, in-app purchases and ads: the Inspector values of energy (ten units, one a level), the gun
                // list (the second gun is the free one), the item cards, the older IAP screen, the promo, the stats and Upsight.
                "set EnergyManager EnergyManager.maxEnergy 10", "set EnergyManager EnergyManager.energyPerLevel 1", "set EnergyBar3D EnergyBar.max 10",
                "Store/txtPlayerCash: Text", "Store/txtPlayerCoins: Text",
                "set txtPlayerCash Text.text 0", "set txtPlayerCoins Text.text 0",
                "set Store NewStoreScript.txtPlayerCash txtPlayerCash", "set Store NewStoreScript.txtPlayerCoins txtPlayerCoins",
                "set Store LoadGunData.GunDataList GunData{id=1,name=Sniper1,currency=2,price=30,GunDamage=60,GunStability=40,GunClipSize=5,GunZoom=4}"
                    + " GunData{id=2,name=Sniper2,currency=1,price=0,GunDamage=75,GunStability=40,GunClipSize=5,GunZoom=4}"
                    + " GunData{id=3,name=Sniper3,currency=1,price=1500,GunDamage=90,GunStability=40,GunClipSize=5,GunZoom=5}"
                    + " GunData{id=4,name=Sniper4,currency=1,price=5000,GunDamage=105,GunStability=40,GunClipSize=5,GunZoom=6}",
                "Store/Item1: StoreItemSctipt", "Store/Item2: StoreItemSctipt", "Store/Item3: StoreItemSctipt", "Store/Item4: StoreItemSctipt",
                "Item4/Unlockmsg: TextMesh",
                "set Store NewStoreScript.items Item1 Item2 Item3 Item4",
                "set Item1 StoreItemSctipt.itemNumber 1",
                "set Item2 StoreItemSctipt.itemNumber 2", "set Item2 StoreItemSctipt.isCash true", "set Item2 StoreItemSctipt.itemCost 500",
                "set Item3 StoreItemSctipt.itemNumber 3", "set Item3 StoreItemSctipt.itemCost 30",
                "set Item4 StoreItemSctipt.itemNumber 4", "set Item4 StoreItemSctipt.isCash true", "set Item4 StoreItemSctipt.itemCost 5000",
                "set Item4 StoreItemSctipt.minimumLeveltoUnlocked 5", "set Item4 StoreItemSctipt.Unlockmsg Item4/Unlockmsg",
                "InAppScreen: InAppScreenHandler",
                "PromoScreen: PromoScreenScript",
                "StatsPanel: StatsPanel",
                "UpsightAdmanager: UpsightAdmanager",
            } },
            { "LoadingScene", new[] {
                "Main Camera#MainCamera: Camera, AudioListener",
                "Loading: SwitchScreenScript, Text",
            } },
        };
    }
}
