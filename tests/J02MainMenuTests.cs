// J02 Main menu (MainMenuManager and its bars): play, level windows, the back stack, mute, coins and rate-us.
using Xunit;

namespace Tests
{
    public class J02MainMenuTests
    {
        /// <summary>
        /// Every screen checked here stays active. In expects it at the origin, and Out expects it
        /// still active but moved down to y -1000.
        /// </summary>
        static string In(string name) { return name + " active=True tag=Untagged position=(0.0, 0.0, 0.0)"; }
        static string Out(string name) { return name + " active=True tag=Untagged position=(0.0, -1000.0, 0.0)"; }

        [Fact]
        public void PlayAfterTheTutorialsOpensTheEpisodeAndAWindowStartsItsLevel()
        {
            using (var run = new GameRun())
            {
                // EndTutorial=5 takes Play to the episode's level windows. EscapeLevel=1 selects
                // the first window, LevelID 0, and clicking it starts DormeEscape and spends a
                // tenth of full energy, 1 to 0.9.
                run.Save("EndTutorial=5", "EscapeLevel=1");
                string output = run.Play("Menu", "wait 1; send BottomBar onPlay; wait 1; show BottomBar; show LevelsEpisode; "
                    + "show LevelWindow(Clone); send LevelWindow(Clone) OnLevelWindowClicked; wait 3; list; prefs");
                Assert.DoesNotContain("[Exception]", output);
                GameRun.InOrder(output, Out("BottomBar"), In("LevelsEpisode"), "LevelID=0, IsActive=True, IsSelected=True",
                    "scene DormeEscape", "EnergyValue = 0.9");

                // twenty levels an episode: level 21 opens the second episode
                run.Save("EndTutorial=5", "EscapeLevel=21");
                output = run.Play("Menu", "wait 1; send BottomBar onPlay; wait 1; show LevelWindow(Clone); list");
                Assert.DoesNotContain("[Exception]", output);
                Assert.Contains("LevelID=20, IsActive=True, IsSelected=True", output);
                // Splitting on the list label gives one more piece than there are windows, so 21
                // pieces mean twenty windows, with LevelID 20 selected for level 21.
                Assert.Equal(20, output.Split("LevelWindow(Clone): ").Length - 1);
            }
        }

        [Fact]
        public void PlayBeforeTheTutorialsSpendsEnergyOnATutorialLevelOrAsksForEnergy()
        {
            using (var run = new GameRun())
            {
                // With EndTutorial=2, Play goes straight to startLevel and the tutorial level,
                // spending energy.
                run.Save("EndTutorial=2");
                string output = run.Play("Menu", "wait 1; send BottomBar onPlay; wait 4; list; prefs");
                GameRun.InOrder(output, "!! startLevel", "scene DormeEscape", "EnergyValue = 0.9");
            }
            using (var run = new GameRun())
            {
                // With 0.05 energy the same Play never reaches startLevel: the energy screen opens
                // and the scene stays Menu.
                run.Save("EndTutorial=2", "EnergyValue=0.05");
                string output = run.Play("Menu", "wait 1; send BottomBar onPlay; wait 1.5; show GetMoreEnergy; list");
                Assert.DoesNotContain("startLevel", output);
                GameRun.InOrder(output, In("GetMoreEnergy"), "scene Menu");
            }
        }

        [Fact]
        public void BackPopsTheMenuStackInOrder()
        {
            using (var run = new GameRun())
            {
                // The stack is built as episode, then store, then IAP screen. Each OnBack undoes
                // the latest step: IAP back to the guns, the guns back to the episode, the episode
                // back to the bottom bar, where the back button itself is hidden.
                run.Save("EndTutorial=5");
                string output = run.Play("Menu", "wait 1; send BottomBar onPlay; wait 1; send LevelScreenBottomBar OnStoreButton; wait 1; "
                    + "send TopBar OnAddCoinsButtonPressed; wait 1; show IAPScreen; show GunsModel; show LevelsEpisode; "
                    + "send BackButton OnBack; wait 1; show IAPScreen; show GunsModel; "
                    + "send BackButton OnBack; wait 1; show GunsModel; show LevelsEpisode; show BG; "
                    + "send BackButton OnBack; wait 1; show LevelsEpisode; show BottomBar; show BackButton");
                Assert.DoesNotContain("[Exception]", output);
                GameRun.InOrder(output, In("IAPScreen"), In("GunsModel"), Out("LevelsEpisode"),
                    Out("IAPScreen"), In("GunsModel"),
                    Out("GunsModel"), In("LevelsEpisode"), Out("BG"),
                    Out("LevelsEpisode"), In("BottomBar"), Out("BackButton"));
            }
        }

        [Fact]
        public void MuteButtonTogglesAndIsKeptOverARestart()
        {
            using (var run = new GameRun())
            {
                // No save is written, so the first Play starts from the defaults, where the button
                // reads 开. Each click flips the label and isMute, and the third click leaves the
                // game muted.
                string first = run.Play("Menu", "wait 1; gui 音乐：开; prefs; gui 音乐：关; prefs; gui 音乐：开");
                // kept muted, the menu shows the unmute button
                string second = run.Play("Menu", "wait 1; gui 音乐：关; prefs");
                GameRun.InOrder(first, "isMute = 1", "isMute = 0");
                // The second Play uses this run's save folder, so it starts muted, and its one
                // click writes isMute = 0.
                Assert.Contains("isMute = 0", second);
            }
        }

        [Fact]
        public void CoinsButtonAndVideoRewardEachCreditAHundredCoins()
        {
            using (var run = new GameRun())
            {
                // The output of this Play is not checked; the next Play reads back what it saved.
                // The default 5 coins plus 100 from the button and 100 from the reward make 205.
                run.Play("Menu", "wait 1; send CurrencyLayout OnPointerClick; send MainMenuManager OnRewardCallBack 1");
                string output = run.Play("Menu", "wait 1; show Coins; prefs");
                GameRun.InOrder(output, "总金币数：205", "SERVER_GOLD_AMOUNT = 205");
            }
        }

        [Fact]
        public void LevelUpCreditsACoinAndAsksForARatingUntilAnswered()
        {
            using (var run = new GameRun())
            {
                // Level-ups 2, 3 and 4 come in turn. After OnMayBe the rate-us screen comes back
                // at the next level-up, after OnDontShow it stays hidden, and OnProceed closes the
                // level-up screen.
                string output = run.Play("Menu", "wait 1; send MainMenuManager OnLevelUpScreen; send LevelUp ShowLevelUpScreen 2; wait 1; "
                    + "show LevelUp; show RateUs; send RateUs OnMayBe; wait 1; show RateUs; prefs; "
                    + "send LevelUp ShowLevelUpScreen 3; wait 1; show RateUs; send RateUs OnDontShow; wait 1; prefs; "
                    + "send LevelUp ShowLevelUpScreen 4; wait 1; show RateUs; send LevelUp OnProceed; wait 1; show LevelUp");
                Assert.DoesNotContain("[Exception]", output);
                // Gold reads 6 after the first level-up: the default 5 plus one coin.
                GameRun.InOrder(output, In("LevelUp"), In("RateUs"), Out("RateUs"), "SERVER_GOLD_AMOUNT = 6",
                    In("RateUs"), "HasRatedUs = 1", Out("RateUs"), Out("LevelUp"));
                // This runs after InOrder has found the gold line, so IndexOf cannot return -1. It
                // checks that OnMayBe saved no HasRatedUs.
                Assert.DoesNotContain("HasRatedUs = 1", output.Substring(0, output.IndexOf("SERVER_GOLD_AMOUNT = 6")));
            }
        }
    }
}
