// J03 3D menu (MainMenu and its level buttons): tutorial routing, chapters of locked and starred buttons, rate-us, back.
using System.Linq;
using Xunit;

namespace Tests
{
    public class J03LevelMenuTests
    {
        /// <summary>
        /// Saving all five flags marks the tutorials done; saving only the first few leaves the
        /// others to be played.
        /// </summary>
        static readonly string[] TutorialsDone = { "MovementTutorial=1", "FightTutorial=1", "FireExtinguisherTutorial=1", "CartTutorial=1", "SuperMoveTutorial=1" };

        [Fact]
        public void PlayShowsTheChapterAndAnUnlockedButtonStartsItsLevel()
        {
            using (var run = new GameRun())
            {
                // EscapeLevel=4 with stars 1 and 2 saved for level 3 gives these expectations:
                // button 3 unlocked with two stars, 4 selected, 5 locked, and 11 hidden as part of
                // another chapter. Pressing 3 shows Mission3's screen, and after the 5.5 s wait
                // the level's scene is loaded with energy spent.
                run.Save(TutorialsDone[0], TutorialsDone[1], TutorialsDone[2], TutorialsDone[3], TutorialsDone[4],
                    "FirstLaunch=0", "EscapeLevel=4", "LevelStars3_1=1", "LevelStars3_2=1");
                string output = run.Play("Menu", "wait 1; send MainMenu3D OnPlayButtonPressed; wait 1; show LevelsMain; "
                    + "show 3/activeState; show 3/Star2; show 3/Star3; show 4/SelectedState; show 5/lockedState; show 11; "
                    + "send 3 OnPlayPressed; wait 5.5; list; prefs");
                Assert.DoesNotContain("[Exception]", output);
                GameRun.InOrder(output, "LevelsMain active=True tag=Untagged position=(0.0, 0.0, 0.0)",
                    "activeState active=True", "Star2 active=True", "Star3 active=False", "SelectedState active=True",
                    "lockedState active=True", "11 active=False", "MissionScreen:Mission3", "scene GhostTownEscape", "EnergyValue = 0.9");
            }
        }

        [Fact]
        public void PlayRoutesThroughTheTutorialsByTheSavedFlags()
        {
            using (var run = new GameRun())
            {
                // With only the first three flags, Play starts the Mission4 tutorial and spends no
                // energy.
                run.Save(TutorialsDone.Take(3).ToArray());
                string output = run.Play("Menu", "wait 1; send MainMenu3D OnPlayButtonPressed; wait 5.5; list; prefs");
                GameRun.InOrder(output, "MissionScreen:Mission4", "scene GhostTownEscape");
                Assert.DoesNotContain("EnergyValue = 0.9", output);
            }
            using (var run = new GameRun())
            {
                // With every flag saved, the first Play starts Mission1, spends energy and writes
                // FirstLaunch = 0. The second Play reads that save and opens the LEVELS view
                // instead, staying in Menu.
                run.Save(TutorialsDone);
                string first = run.Play("Menu", "wait 1; send MainMenu3D OnPlayButtonPressed; wait 5.5; prefs");
                string second = run.Play("Menu", "wait 1; send MainMenu3D OnPlayButtonPressed; wait 1; show MainMenu3D; list");
                GameRun.InOrder(first, "MissionScreen:Mission1", "EnergyValue = 0.9", "FirstLaunch = 0");
                GameRun.InOrder(second, "currentView=LEVELS", "scene Menu");
            }
        }

        [Fact]
        public void PlayWithTooLittleEnergyShowsTheMinutesToRefill_BackBringsPlayBack()
        {
            using (var run = new GameRun())
            {
                // after the tutorials, the first Play starts a level: with a twentieth of the energy, 570 s of ten minutes are left
                run.Save(TutorialsDone[0], TutorialsDone[1], TutorialsDone[2], TutorialsDone[3], TutorialsDone[4], "EnergyValue=0.05");
                // Play hides the play button and shows the minutes left: 570 s is 9.5 minutes,
                // shown as 10. Back then moves the energy view to y -1000 and shows the play
                // button again.
                string output = run.Play("Menu", "wait 1; send MainMenu3D OnPlayButtonPressed; wait 1; show PlayButton3D; show Minutes3D; "
                    + "send MainMenu3D OnBackButtonPressed; wait 1; show Energy3D; show PlayButton3D");
                Assert.DoesNotContain("[Exception]", output);
                GameRun.InOrder(output, "PlayButton3D active=False", "text=\"10\"",
                    "Energy3D active=True tag=Untagged position=(0.0, -1000.0, 0.0)", "PlayButton3D active=True");
            }
        }

        [Fact]
        public void ChapterFollowsTheSavedLevel()
        {
            using (var run = new GameRun())
            {
                // With EscapeLevel=15 the chapter shown is levels 11 to 20, so buttons 10 and 21
                // stay hidden.
                run.Save(TutorialsDone[0], TutorialsDone[1], TutorialsDone[2], TutorialsDone[3], TutorialsDone[4], "FirstLaunch=0", "EscapeLevel=15");
                string output = run.Play("Menu", "wait 1; send MainMenu3D OnPlayButtonPressed; wait 1; show 10; show 11; show 20; show 21");
                GameRun.InOrder(output, "10 active=False", "11 active=True", "20 active=True", "21 active=False");
            }
        }

        [Fact]
        public void RateUsAnswersAreSavedOrKept()
        {
            using (var run = new GameRun())
            {
                // LATER closes the rate-us view without writing HasRatedUs, and the saved XP reads
                // back unchanged. YES opens a URL and only then saves HasRatedUs.
                run.Save("SERVER_XP_AMOUNT=100");
                string output = run.Play("Menu", "wait 1; send MainMenu3D ShowLevelUpScreen 2; send MainMenu3D OnLevelUpContinuePressed; wait 2; "
                    + "show RateUs3D; send MainMenu3D RateUsLATER; wait 1; show RateUs3D; prefs; send MainMenu3D RateUsYES; prefs");
                Assert.DoesNotContain("[Exception]", output);
                GameRun.InOrder(output, "RateUs3D active=True tag=Untagged position=(0.0, 0.0, 0.0)",
                    "RateUs3D active=True tag=Untagged position=(0.0, -1000.0, 0.0)", "SERVER_XP_AMOUNT = 100", "[OpenURL]", "HasRatedUs = 1");
                // No HasRatedUs line may come before the OpenURL line, so LATER saved nothing.
                Assert.DoesNotContain("HasRatedUs", output.Substring(0, output.IndexOf("[OpenURL]")));
            }
        }

        [Fact]
        public void BackReturnsFromEachScreenAndQuitsFromTheStart()
        {
            using (var run = new GameRun())
            {
                // Back walks the views in reverse: energy to LEVELS, LEVELS to START, STORE to
                // START, and back at START quits. The quit's pause message is expected, and the
                // closing show GameState must print nothing.
                run.Save(TutorialsDone[0], TutorialsDone[1], TutorialsDone[2], TutorialsDone[3], TutorialsDone[4], "FirstLaunch=0");
                string output = run.Play("Menu", "wait 1; send MainMenu3D OnPlayButtonPressed; wait 1; send MainMenu3D OnEnergyPressed; wait 1; "
                    + "show Energy3D; send MainMenu3D OnBackButtonPressed; wait 1; show Energy3D; show MainMenu3D; "
                    + "send MainMenu3D OnBackButtonPressed; wait 1; show LevelsMain; show MainMenu3D; "
                    + "send MainMenu3D onStorePressed; show MainMenu3D; send MainMenu3D OnBackButtonPressed; show MainMenu3D; "
                    + "send MainMenu3D OnBackButtonPressed; show GameState");
                Assert.DoesNotContain("[Exception]", output);
                GameRun.InOrder(output, "Energy3D active=True tag=Untagged position=(0.0, 0.0, 0.0)",
                    "Energy3D active=True tag=Untagged position=(0.0, -1000.0, 0.0)", "currentView=LEVELS",
                    "LevelsMain active=True tag=Untagged position=(0.0, -1000.0, 0.0)", "currentView=START",
                    "currentView=STORE", "currentView=START", "OnApplicationPause =========True");
                Assert.DoesNotContain("GameState active", output);
            }
        }
    }
}
