// J06 in-app purchases and ads: every purchase is asked of billing; unpaid, the cancel path runs and nothing is
// credited, and ads are asked for at their places (the video's reward: J02); paid (test-only start), the purchase is
// verified and its currency credited, and removed ads are not asked for.
using Xunit;

namespace Tests
{
    public class J06PurchaseTests
    {
        // the purchases, then a level's start and its menu button, where the ads are asked for
        const string Purchases = "send MainMenuManager OnShowVideoReward; send MainMenuManager OnAdCoinsPressed; send IAPScreen onGetCoins; send IAPScreen Offer3Selected; "
            + "send IAPScreen Offer8Selected; send IAPScreen removeAdsSelected; wait 1; prefs; send MainMenuManager startLevel; wait 4; send Hud OnMenuPressed";

        [Fact]
        public void UnpaidPurchasesRunTheCancelPathAndCreditNothing_AdsAreAskedForAtTheirPlaces()
        {
            using (var run = new GameRun())
            {
                string output = run.Play("Menu", Purchases);
                Assert.Contains("[GoogleIAB] purchase of sase0003 not paid", output);
                Assert.Contains("[GoogleIAB] purchase of sase0009 not paid", output);
                Assert.Contains("[GoogleIAB] purchase of remove_ads not paid", output);
                Assert.Contains(":BuyGold80:Fail", output);
                Assert.DoesNotContain("SERVER_", output);
                Assert.DoesNotContain("AdsRemoved", output);
                Assert.DoesNotContain("[Exception]", output);
                GameRun.InOrder(output, "[Tapdaq] LoadCrossPromotion CPOverAll", "showing UpSight Placement : game_launch", "rewardFunction = OnRewardCallBack",
                    "AdManager: LoadMopub", "Mission4:Start", "[Tapdaq] LoadAd Interstitial", "AdManager: ShowMopub");
            }
        }

        [Fact]
        public void TheLevelEndShowsTheCrossPromotionOfItsLevel()
        {
            // level 3 shows the category promotion, level 6 the overall one, each on the menu's kept ad panel
            foreach (var level in new[] { "3 Category", "6 Overall" })
            {
                using (var run = new GameRun())
                {
                    string n = level.Split(' ')[0];
                    run.Save("MovementTutorial=1", "FightTutorial=1", "FireExtinguisherTutorial=1", "CartTutorial=1", "SuperMoveTutorial=1", "FirstLaunch=0", "EscapeLevel=" + n);
                    string output = run.Play("Menu", "wait 1; show LevelEndAd; send MainMenu3D OnPlayButtonPressed; wait 1; send " + n + " OnPlayPressed; wait 5.5; "
                        + "send BeginScreen onMissionContinuePressed; send Hud onMissionContinuePressed; wait 1; touch player_character EscapeCheckPoint; wait 4; show LevelEndAd");
                    Assert.DoesNotContain("[Exception]", output);
                    GameRun.InOrder(output, "LevelEndAd active=False", "Mission" + n + ":Success", "Show " + level.Split(' ')[1] + " LevelEnd", "LevelEndAd active=True");
                }
            }
        }

        [Fact]
        public void PaidPurchasesAreVerifiedAndCreditTheirCurrency_RemovedAdsAreNotAskedFor()
        {
            using (var run = new GameRun(paid: true))
            {
                run.Save("EnergyValue=0.05");
                string output = run.Play("Menu", "send MainMenuManager OnPlayNew; send GetMoreEnergy OnEnergyRefillPressed; " + Purchases);
                Assert.Contains("Verification Success: purchase of sase0003 verified", output);
                Assert.Contains("SERVER_GOLD_AMOUNT = 85", output);
                Assert.Contains("SERVER_CASH_AMOUNT = 9450", output);
                Assert.Contains("EnergyValue = 1", output);
                Assert.Contains("AdsRemoved = 1", output);
                Assert.Contains("Mission4:Start", output);
                Assert.DoesNotContain("AdManager:", output);
                Assert.DoesNotContain("[Tapdaq] LoadAd", output);
            }
        }
    }
}
