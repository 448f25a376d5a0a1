// J01 Start and loading: the Menu boots from the save, LoadingScene loads its target, the intro cinematic ends in Menu (J16).
using Xunit;

namespace Tests
{
    public class J01StartTests
    {
        [Fact]
        public void MenuShowsTheSaveAndLoadingBackToMenuRestartsTheMusic()
        {
            // Each GameRun has its own temporary save folder, deleted on Dispose, so the prefs
            // saved below reach only the Play calls inside this block.
            using (var run = new GameRun())
            {
                // Save writes a value with a point as a float and the rest as ints, so energy is
                // stored as the float 0.5 and the bar is expected at fillAmount 0.50.
                run.Save("SERVER_CASH_AMOUNT=500", "SERVER_GOLD_AMOUNT=40", "SERVER_XP_AMOUNT=350", "EnergyValue=0.5");
                string output = run.Play("Menu", "wait 1; show VideoObj; show Coins; show Cash; show XPLevel; show XPBar; show EnergyBar; "
                    + "show coinCurrency; show levelNumber; add Level AlcatrazSoundManager; wait 0.1; show BackGroundMusic; "
                    + "set GameState SwitchScreenScript.Target Menu; load LoadingScene; wait 1.2; show Loading; wait 2; list; show BackGroundMusic");
                Assert.DoesNotContain("[Exception]", output);
                // InOrder looks for each part only after the end of the previous match. So the two
                // isPlaying checks say the music reads stopped once the sound manager is added,
                // and playing again after LoadingScene has brought Menu back.
                GameRun.InOrder(output, "VideoObj active=True", "总金币数：40", "Cash active=True", "text=\"500\"",
                    "XPLevel active=True", "text=\"3\"", "fillAmount=0.1666", "EnergyBar active=True", "fillAmount=0.50",
                    "coinCurrency active=True", "text=\"40\"", "levelNumber active=True", "text=\"3\"",
                    "isPlaying=False", "text=\"加载中..\"", "scene Menu", "MainMenu3D: MainMenu", "isPlaying=True");
            }
        }
    }
}
