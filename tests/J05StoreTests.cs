// J05 store: a gun or an item card bought with the currency its price names stays bought and is equipped; a level
// gate refuses a card; too little money opens the IAP screen with the pack that covers the price; the promo counts down.
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests without a save start from the default money, 1950 cash and 5 coins, and the expected
    /// amounts below are taken from that.
    /// </summary>
    public class J05StoreTests
    {
        [Fact]
        public void ABoughtGunTakesItsPriceIsEquippedAndStaysBoughtAfterARestart()
        {
            using (var run = new GameRun())
            {
                // Buying sniper 3 takes 1500 of the 1950 cash, leaving 450, saves the weapon as
                // bought and selects it.
                run.Save("LatestLevel=1");
                string output = run.Play("Menu", "send MainMenuManager OnStoreButtonPressed; send Store onSniperButton 3; send Store OnBuyGun; send Store OnSelectGun; prefs");
                Assert.Contains("SERVER_CASH_AMOUNT = 450", output);
                Assert.Contains("SERVER_PURCAHSED_WEAPON_ID3 = 1", output);
                Assert.Contains("SelectedGun = 2", output);
                Assert.DoesNotContain("[Exception]", output);

                // The second Play uses the same save folder, so the store shows the gun equipped
                // with its equip button hidden.
                output = run.Play("Menu", "send MainMenuManager OnStoreButtonPressed; send Store onSniperButton 3; show ButtonquipGun; show EquippedTag");
                Assert.Contains("ButtonquipGun active=False", output);
                Assert.Contains("EquippedTag active=True", output);
            }
        }

        [Fact]
        public void AGunUpgradeTakesItsPriceAndRaisesTheStatWhenItsOwnTimerHasRunButAStatAtItsTopIsRefused()
        {
            using (var run = new GameRun())
            {
                // the clip size at its top level: its tap changes nothing; the damage bought 11 s into the menu still waits its 10 s
                run.Save("AirGunCapacityLevel0=9");
                // Upgrade 4, the clip size, is already at 9, and the first prefs still shows 9.
                // Upgrade 1 then takes 100 cash, leaving 1850, and sets GunUpgrading0, which still
                // reads 1 after 9 s. It is cleared, with the damage raised, by the 10.5 s mark.
                string output = run.Play("Menu", "send MainMenuManager OnStoreButtonPressed; send Store onSniperButton 1; send Store OnUpgrade 4; wait 11; prefs; "
                    + "send Store OnUpgrade 1; wait 9; prefs; wait 1.5; prefs");
                Assert.DoesNotContain("[Exception]", output);
                GameRun.InOrder(output, "AirGunCapacityLevel0 = 9\nItemBought1", "GunUpgrading0 = 1", "SERVER_CASH_AMOUNT = 1850", "AirGunDamageLevel0 = 1", "GunUpgrading0 = 0");
                // Cash appears in prefs only once it changes, so exactly two cash lines mean the
                // refused tap took nothing. Damage level 1 appears only in the last prefs, after
                // its timer.
                Assert.Equal(2, Regex.Matches(output, "SERVER_CASH_AMOUNT").Count);
                Assert.Single(Regex.Matches(output, "AirGunDamageLevel0 = 1"));
            }
        }

        [Fact]
        public void ItemCardsAreBoughtAndEquippedUnlessALevelGateRefuses()
        {
            using (var run = new GameRun())
            {
                // Item 2 costs 500 of the 1950 cash, leaving 1450, and is equipped. Item 4 is
                // refused with its level-5 message and gets no bought key.
                string output = run.Play("Menu", "send Item2 buyItem; send Item2 setEquipped; send Item4 buyItem; wait 0.5; show Item4/Unlockmsg; prefs");
                Assert.Contains("ItemBought2 = 1", output);
                Assert.Contains("ItemEquipped = 2", output);
                Assert.Contains("SERVER_CASH_AMOUNT = 1450", output);
                Assert.Contains("Reach Level 5", output);
                Assert.DoesNotContain("ItemBought4", output);
            }
        }

        [Fact]
        public void TooLittleMoneyOpensTheIAPScreenWithThePackThatCoversThePrice()
        {
            using (var run = new GameRun())
            {
                // a cash gun of 5000 with 1950 cash: the 3750 pack; a card of 30 coins with 5 coins: the 30 pack
                string output = run.Play("Menu", "send Store onSniperButton 4; send Store OnBuyGun; wait 2.5; show CashPanel; send Item3 buyItem; wait 2.5; show CoinsPanel; prefs");
                Assert.Equal(2, Regex.Matches(output, @"\[GoogleIAB\] purchaseProduct").Count);
                Assert.Contains("[GoogleIAB] purchaseProduct sase0008", output);
                Assert.Contains("[GoogleIAB] purchaseProduct sase0002", output);
                Assert.Contains("CashPanel active=True tag=Untagged position=(0.0, 0.0, 0.0)", output);
                Assert.Contains("CoinsPanel active=True tag=Untagged position=(0.0, 0.0, 0.0)", output);
                Assert.DoesNotContain("SERVER_", output);
            }
        }

        [Fact]
        public void ThePromoBuyWithTooFewCoinsPressedTwiceOpensTheIAPScreenOnce()
        {
            using (var run = new GameRun())
            {
                // Two presses must give one IAP screen event. The newline in the pattern keeps a
                // longer event name from counting.
                string output = run.Play("Menu", "wait 1; send PromoScreen OnBuyPressed_Old; send PromoScreen OnBuyPressed_Old; wait 2; show CoinsPanel");
                Assert.DoesNotContain("[Exception]", output);
                Assert.Single(Regex.Matches(output, "NewDesignEvent IAPScreen\n"));
                Assert.Contains("CoinsPanel active=True tag=Untagged position=(0.0, 0.0, 0.0)", output);
            }
        }

        [Fact]
        public void ThePromoOfferCountsDownToItsStoredEndThenHides()
        {
            using (var run = new GameRun())
            {
                // Save writes only int and float entries, so the promo end is written by hand as a
                // string entry: DateTime.Now plus 4 s, in ticks.
                Directory.CreateDirectory(run.SaveDir);
                File.WriteAllText(Path.Combine(run.SaveDir, "PlayerPrefs.txt"), "s\tPromoTimer\t" + DateTime.Now.AddSeconds(4).Ticks + "\n");
                // At 1.5 s about 2.5 s are left, so the countdown reads 00:0 plus a digit. By 5.5
                // s the end has passed and the button is hidden.
                string output = run.Play("Menu", "wait 1.5; show PromoButton; wait 4; show PromoButton");
                GameRun.InOrder(output, "PromoButton active=True", "text=\"00:0", "PromoButton active=False");
                Assert.DoesNotContain("[Exception]", output);
            }
        }
    }
}
