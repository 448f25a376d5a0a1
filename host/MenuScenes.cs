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
                "MainMenu: MainMenu",
                "TopBar: TopBarScript, AnimateTweenUsingPositionArray",
                "EnergyManager: EnergyManager",
                "InAppHandler: InAppHandler",
                "SceneSpawnManager: SceneSpawnManager",
                // Energy, store, in-app purchases and ads: the screens move between an in (0) and an out (1) position.
                "EnergyBar: EnergyBar",
                "GetMoreEnergy: GetMoreEnergyScript, AnimateTweenUsingPositionArray",
                "IAPScreen: IAPScreenManager, AnimateTweenUsingPositionArray",
                "IAPScreen/CoinsPanel: AnimateTweenUsingPositionArray",
                "IAPScreen/CashPanel: AnimateTweenUsingPositionArray",
                "IAPScreen/CoinsButton: AnimateTweenUsingPositionArray", "IAPScreen/CashButton: AnimateTweenUsingPositionArray",
                "IAPScreen/backBtn: BoxCollider",
                "InAppScreen: InAppScreenHandler",
                "StoreMenu: NewStoreScript",
                "StoreMenu/GunData: LoadGunData", "StoreMenu/txtPlayerCash: Text", "StoreMenu/txtPlayerCoins: Text",
                "StoreMenu/ButtonBuyGun", "StoreMenu/ButtonBuyGun/Gold", "StoreMenu/ButtonBuyGun/Cash",
                "StoreMenu/Item1: StoreItemSctipt", "StoreMenu/Item2: StoreItemSctipt", "StoreMenu/Item3: StoreItemSctipt", "StoreMenu/Item4: StoreItemSctipt", "StoreMenu/Item4/Unlockmsg: TextMesh",
                "PromoScreen: PromoScreenScript",
                "StatsPanel: StatsPanel",
                "NORRELIATapdaqHandler: NORRELIATapdaqHandler",
                "UpsightAdmanager: UpsightAdmanager",
                "set EnergyManager EnergyManager.maxEnergy 10",
                "set EnergyManager EnergyManager.energyPerLevel 1",
                "set EnergyBar EnergyBar.max 10",
                "set GetMoreEnergy AnimateTweenUsingPositionArray.positionTarget 0,0,0 0,-1000,0",
                "set GetMoreEnergy Transform.localPosition 0,-1000,0",
                "set IAPScreen AnimateTweenUsingPositionArray.positionTarget 0,0,0 0,-1000,0",
                "set IAPScreen Transform.localPosition 0,-1000,0",
                "set IAPScreen/CoinsPanel AnimateTweenUsingPositionArray.positionTarget 0,0,0 1000,0,0",
                "set IAPScreen/CoinsPanel Transform.localPosition 1000,0,0",
                "set IAPScreen/CashPanel AnimateTweenUsingPositionArray.positionTarget 0,0,0 1000,0,0",
                "set IAPScreen/CashPanel Transform.localPosition 1000,0,0",
                "set IAPScreen IAPScreenManager.IAPScreen IAPScreen",
                "set IAPScreen IAPScreenManager.CoinsPanel IAPScreen/CoinsPanel",
                "set IAPScreen IAPScreenManager.CashPanel IAPScreen/CashPanel",
                "set IAPScreen IAPScreenManager.CoinsButton IAPScreen/CoinsButton",
                "set IAPScreen IAPScreenManager.CashButton IAPScreen/CashButton",
                "set IAPScreen IAPScreenManager.backBtn IAPScreen/backBtn",
                "set MainMenuManager MainMenuManager.TopBar TopBar",
                "set MainMenuManager MainMenuManager.Energy GetMoreEnergy",
                "set MainMenuManager MainMenuManager.IAPScreen IAPScreen",
                "set MainMenu MainMenu.Energy GetMoreEnergy",
                "set MainMenu MainMenu.IAPScreen IAPScreen",
                "set MainMenu MainMenu.StorePrefab StoreMenu",
                "set StoreMenu NewStoreScript.IAPScreen IAPScreen",
                "set StoreMenu NewStoreScript.ButtonBuyGun StoreMenu/ButtonBuyGun",
                "set StoreMenu NewStoreScript.items StoreMenu/Item1 StoreMenu/Item2 StoreMenu/Item3 StoreMenu/Item4",
                "set StoreMenu/GunData LoadGunData.GunDataList id=1|name=Sniper1|currency=2|price=30|GunDamage=60|GunStability=40|GunClipSize=5|GunZoom=4"
                    + " id=2|name=Sniper2|currency=1|price=0|GunDamage=75|GunStability=40|GunClipSize=5|GunZoom=4"
                    + " id=3|name=Sniper3|currency=1|price=1500|GunDamage=90|GunStability=40|GunClipSize=5|GunZoom=5"
                    + " id=4|name=Sniper4|currency=1|price=5000|GunDamage=105|GunStability=40|GunClipSize=5|GunZoom=6",
                "set StoreMenu/txtPlayerCash Text.text 0",
                "set StoreMenu/txtPlayerCoins Text.text 0",
                "set StoreMenu NewStoreScript.txtPlayerCash StoreMenu/txtPlayerCash",
                "set StoreMenu NewStoreScript.txtPlayerCoins StoreMenu/txtPlayerCoins",
                "set StoreMenu/Item1 StoreItemSctipt.itemNumber 1",
                "set StoreMenu/Item2 StoreItemSctipt.itemNumber 2",
                "set StoreMenu/Item2 StoreItemSctipt.isCash true",
                "set StoreMenu/Item2 StoreItemSctipt.itemCost 500",
                "set StoreMenu/Item3 StoreItemSctipt.itemNumber 3",
                "set StoreMenu/Item3 StoreItemSctipt.itemCost 30",
                "set StoreMenu/Item4 StoreItemSctipt.itemNumber 4",
                "set StoreMenu/Item4 StoreItemSctipt.isCash true",
                "set StoreMenu/Item4 StoreItemSctipt.itemCost 5000",
                "set StoreMenu/Item4 StoreItemSctipt.minimumLeveltoUnlocked 5",
                "set StoreMenu/Item4 StoreItemSctipt.Unlockmsg StoreMenu/Item4/Unlockmsg",
            } },
            { "LoadingScene", new[] {
                "Main Camera#MainCamera: Camera, AudioListener",
                "Loading: SwitchScreenScript, Text",
            } },
        };
    }
}
