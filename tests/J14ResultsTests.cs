// J14: a level's result (HudScript/HudScript_old, LevelWinFail, LevelUpScript, RateUsScript, LevelWinFail_old): the win
// credits the level's cash and points, saves its stars and the next level; the fail screen; retry, next and menu; revive;
// the level-up screen with its reward; the rate-us prompt; the older result screen.
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives whole play sessions through GameRun with scripted command strings and checks the
    /// ordered log lines for how a level ends. The shared snippets start a level (Continue), finish
    /// it at the escape point (Escape), enter the current level from the level screen
    /// (FromLevelScreen) or kill the player with a damaging trigger (Fire). Several tests call Play
    /// twice on one GameRun, or Save before playing, so that the second session reads the
    /// preferences the first one wrote. The checks cover the win and fail screens, revive, level-up
    /// and rate-us, the companion finishing a level, and the older result screen.
    /// </summary>
    public class J14ResultsTests
    {
        /// <summary>
        /// The begin-screen press is sent to both BeginScreen and Hud, and the level only runs
        /// after it, so every scenario below sends this before acting in the level.
        /// </summary>
        const string Continue = "send BeginScreen onMissionContinuePressed; send Hud onMissionContinuePressed; wait 1; ";
        /// <summary>
        /// Touching the escape checkpoint completes the level; the 4 second wait leaves time for
        /// the result screen and the saved preferences to appear before the next command.
        /// </summary>
        const string Escape = "touch player_character EscapeCheckPoint; wait 4; ";
        // the episode's current level from the level screen (the save holds the tutorials as done)
        const string FromLevelScreen = "wait 1; send BottomBar onPlay; wait 1; send LevelWindow(Clone) OnLevelWindowClicked; wait 4; ";
        /// <summary>
        /// A trigger fire whose sparkles and glow both point at one child particle system; its
        /// damage of 150 is above the 100 health the revive test reads back, so one touch ends the
        /// player.
        /// </summary>
        const string Fire = "add Fire fire_collision ParticleSystem SphereCollider; add Fire/Sparks ParticleSystem; set Fire fire_collision.sparkles Fire/Sparks; "
            + "set Fire fire_collision.Glow Fire/Sparks; set Fire fire_collision.set_damage 150; set Fire SphereCollider.isTrigger true; ";

        /// <summary>
        /// Earns 2 stars and 3 soldier kills, which the existing comment prices at 30 cash, and
        /// picks up a coin before escaping.
        /// </summary>
        [Fact]
        public void J14_AWonLevelCreditsItsCashAndPoints_SavesItsStarsAndTheNextLevel_NextPlaysIt_AndTheMenuShowsThemAfterARestart()
        {
            using (var run = new GameRun())
            {
                // a fresh save: Play starts level 1; the level's scripts earned two stars and counted three soldiers (30 cash), a coin
                // is picked on the way
                string output = run.Play("Menu", "wait 1; send BottomBar onPlay; wait 5; " + Continue + "set Hud Constants.StarsEarned 2; "
                    + "set Hud Constants.kill_count_soldier 3; add Coin Bonus FruitEnergy SphereCollider; set Coin Bonus.bonusType CASH; set Coin Bonus.value 25; "
                    + "set Coin SphereCollider.isTrigger true; wait 0.1; touch player_character Coin; " + Escape + "wait 2; show WinTitle; show LoseTitle; "
                    + "show TotalReward; prefs; send LevelWinFail OnNext; wait 4");
                Assert.DoesNotContain("[Exception]", output);
                // The result screen shows the win title but not the lose title, with a total
                // reward text of 30; both progress keys move on to 2, and one key per earned star
                // is saved, LevelStars1_1 and LevelStars1_2, before OnNext starts Mission2.
                GameRun.InOrder(output, "Mission1:Success", "WinTitle active=True", "LoseTitle active=False", "TotalReward active=True", "text=\"30\"",
                    "EscapeLevel = 2", "LevelNumber = 2", "LevelStars1_1 = 1", "LevelStars1_2 = 1", "SERVER_CASH_AMOUNT = 2005", "SERVER_GOLD_AMOUNT = 40", "Mission2:Start");
                // With StarsEarned set to 2, no third-star key may be written at all.
                Assert.DoesNotContain("LevelStars1_3", output);
                // A second Play on the same run acts as a restart, so the menu is built from the
                // preferences saved above.
                string menu = run.Play("Menu", "wait 1; show Cash; show 1/Star2; show 1/Star3; show 2/SelectedState; show 3/lockedState");
                // The saved cash is shown, level 1 lights its second star but not its third, level
                // 2 is selected and level 3 is still locked.
                GameRun.InOrder(menu, "text=\"2005\"", "Star2 active=True", "Star3 active=False", "SelectedState active=True", "lockedState active=True");
            }
        }

        /// <summary>
        /// The first run times out and then dies by fire; the second run, on a fresh save, checks
        /// the buttons on a tutorial level.
        /// </summary>
        [Fact]
        public void TimeOutAndDeathShowTheFailScreen_RetryReplaysTheLevel_MenuGoesBack_AndATutorialLevelOffersOnlyRetry()
        {
            using (var run = new GameRun())
            {
                // EndTutorial=5 marks the tutorials as done, so FromLevelScreen reaches the
                // episode's first regular level.
                run.Save("EndTutorial=5");
                // A 2 second timeToComplete runs out during the 5 second wait; Retry restarts the
                // level, and the fire then fails it a second time.
                string output = run.Play("Menu", FromLevelScreen + "set Hud HudScript_old.timeToComplete 2; " + Continue + "wait 5; "
                    + "show LoseTitle; show NextButton; show RetryButton; show MenuButton; send LevelWinFail OnRetry; wait 4; "
                    + Continue + Fire + "touch player_character Fire; wait 5; show LoseTitle; send LevelWinFail OnMainMenu; wait 4; list; prefs");
                Assert.DoesNotContain("[Exception]", output);
                // A failed level hides Next and offers Retry and Menu; after OnMainMenu the Menu
                // scene loads and the tutorial flag is unchanged.
                GameRun.InOrder(output, "Mission1:Fail", "LoseTitle active=True", "NextButton active=False", "RetryButton active=True",
                    "MenuButton active=True", "Mission1:Start", "!! gameOver", "Mission1:Fail", "LoseTitle active=True", "scene Menu", "EndTutorial = 5");
                // Failing never advances progress, so no EscapeLevel key appears in the prefs
                // dump.
                Assert.DoesNotContain("EscapeLevel", output);
            }
            using (var run = new GameRun())
            {
                // A fresh save's Play starts level 1; a 1 second timer makes it fail within the 5
                // second wait.
                string output = run.Play("Menu", "wait 1; send BottomBar onPlay; wait 5; set Hud HudScript_old.timeToComplete 1; " + Continue
                    + "wait 5; show MenuButton; show RetryButton");
                // On this level the fail screen hides Menu and leaves only Retry.
                GameRun.InOrder(output, "Mission1:Fail", "MenuButton active=False", "RetryButton active=True");
            }
        }

        [Fact]
        public void ReviveAfterDeathRestoresThePlayerAndAFreshTimer()
        {
            using (var run = new GameRun())
            {
                // The fire is switched off right after it kills the player, so it cannot kill the
                // revived player; the 8 second wait lets the fail screen open.
                string output = run.Play("GhostTownEscape", "wait 1; " + Continue + Fire + "touch player_character Fire; set Fire GameObject.active false; wait 8; "
                    + "show LevelWinFail; send Hud OnRevivePressed; wait 3; show LevelWinFail; show HudItems; show LevelTimer; show player_character");
                Assert.DoesNotContain("[Exception]", output);
                // Everything after the ad call belongs to the revive; if the ad line is missing,
                // IndexOf returns -1 and Substring throws, failing the test.
                string revived = output.Substring(output.IndexOf("AdManager: ShowMopub"));
                GameRun.InOrder(output, "!! gameOver", "LevelWinFail active=True", "AdManager: ShowMopub");
                // After the revive, the result screen is hidden and the HUD is back, the timer
                // reads 04:5x (a fresh timer), the player is alive and health is 100.
                GameRun.InOrder(revived, "LevelWinFail active=False", "HudItems active=True", "text=\"04:5", "Controller3DExample:", "isDead=False", "health=100,");
            }
        }

        [Fact]
        public void XpFromAWinLevelsUpAtTheNextWin_TheLevelUpScreenShowsTheLevelAndCreditsItsCoin()
        {
            using (var run = new GameRun())
            {
                // Starts from 90 XP so that the wins below push the total past a level boundary.
                run.Save("EndTutorial=5", "SERVER_XP_AMOUNT=90");
                // MinimumXP 20 is set on the first level entry of the episode's level data before
                // the level screen is opened; two wins are played one after the other.
                string output = run.Play("Menu", "set LevelsEpisode Sniper3dEpisodeInfo._EpisodeData.0._LevelData.0.MinimumXP 20; " + FromLevelScreen
                    + Continue + Escape + "show LevelUp; prefs; send LevelWinFail OnNext; wait 4; " + Continue + Escape + "show LevelUp; show LevelUp/LevelNo; show LevelUp/Reward; show RateUs; prefs");
                Assert.DoesNotContain("[Exception]", output);
                // Each win adds 20 XP (90, 110, 130). After the first win, LevelUp sits off screen
                // at y -1000. After the second, it moves to the origin showing level 2 and a
                // reward of 1, while RateUs stays off screen. Gold goes from 15 to 26.
                GameRun.InOrder(output, "LevelUp active=True tag=Untagged position=(0.0, -1000.0, 0.0)", "SERVER_GOLD_AMOUNT = 15", "SERVER_XP_AMOUNT = 110",
                    "Mission2:Success", "LevelUp active=True tag=Untagged position=(0.0, 0.0, 0.0)", "text=\"2\"", "text=\"1\"",
                    "RateUs active=True tag=Untagged position=(0.0, -1000.0, 0.0)", "SERVER_GOLD_AMOUNT = 26", "SERVER_XP_AMOUNT = 130");
            }
        }

        [Fact]
        public void AnEvenLevelFromTheFourthAsksForARating_UntilItIsAnswered()
        {
            using (var run = new GameRun())
            {
                // Every tutorial flag is set and EscapeLevel is 4, so the 3D menu opens with level
                // 4 playable through its "4" button.
                run.Save("MovementTutorial=1", "FightTutorial=1", "FireExtinguisherTutorial=1", "CartTutorial=1", "SuperMoveTutorial=1", "FirstLaunch=0", "EscapeLevel=4");
                // Both runs play the same win of level 4 and then read the RateUs position.
                string play = "wait 1; send MainMenu3D OnPlayButtonPressed; wait 1; send 4 OnPlayPressed; wait 5; " + Continue + Escape + "wait 1; show RateUs; ";
                // Answering the prompt with OnDontShow should move it off screen and save the
                // answer.
                string asked = run.Play("Menu", play + "send RateUs OnDontShow; wait 1; show RateUs; prefs");
                // A second session on the same save replays level 4 to check that the prompt stays
                // away.
                string again = run.Play("Menu", play);
                Assert.DoesNotContain("[Exception]", asked);
                // The first time, RateUs opens at the origin; after OnDontShow it is at y -1000,
                // and HasRatedUs is saved as 1.
                GameRun.InOrder(asked, "Mission4:Success", "RateUs active=True tag=Untagged position=(0.0, 0.0, 0.0)",
                    "RateUs active=True tag=Untagged position=(0.0, -1000.0, 0.0)", "HasRatedUs = 1");
                GameRun.InOrder(again, "Mission4:Success", "RateUs active=True tag=Untagged position=(0.0, -1000.0, 0.0)");
                // Once the answer is saved, the prompt stays off screen and its rate handler is
                // never logged.
                Assert.DoesNotContain("onRateUs", again);
            }
        }

        [Fact]
        public void TheCompanionReachingTheEscapePointCompletesTheLevelThroughTheOlderHud()
        {
            using (var run = new GameRun())
            {
                run.Save("EndTutorial=5");
                // A companion with a trigger collider, not the player, touches the escape
                // checkpoint.
                string output = run.Play("Menu", FromLevelScreen + Continue + "add Wife civillanCinematics NavMeshAgent Animator Rigidbody SphereCollider; "
                    + "set Wife SphereCollider.isTrigger true; touch Wife EscapeCheckPoint; wait 4; show WinTitle; prefs");
                Assert.DoesNotContain("[Exception]", output);
                // The win comes through HudScript_old, which logs LevelWinFail's OnEnable before
                // the win title and the saved progress.
                GameRun.InOrder(output, "Mission1:Success", "!! LevelWinFail OnEnable", "WinTitle active=True", "EscapeLevel = 2");
            }
        }

        [Fact]
        public void TheOlderResultScreenCountsDownTheReviveOnALoss_AndShowsTheSurvivalKillsAndBest()
        {
            // Builds the older result screen, starting inactive with a tween from the origin to y
            // -720, and hands it to HudScript_old as its level-end screen; a 1 second timer forces
            // the loss.
            const string OldScreen = "add OldResult LevelWinFail_old AnimateTweenUsingPositionArray AudioSource; "
                + "set OldResult AnimateTweenUsingPositionArray.positionTarget 0,0,0 0,-720,0; set OldResult GameObject.active false; "
                + "set Hud HudScript_old.levelFailComplete OldResult; set Hud HudScript_old.timeToComplete 1; ";
            using (var run = new GameRun())
            {
                // The revive countdown reads 4 soon after the loss and 0 ten seconds later, when
                // the revive button is hidden.
                string output = run.Play("GhostTownEscape", OldScreen + Continue + "wait 4; show LoseTitle; show ReviveTime; wait 10; show ReviveTime; show ReviveButton");
                Assert.DoesNotContain("[Exception]", output);
                GameRun.InOrder(output, "LoseTitle active=True", "text=\"4\"", "text=\"0\"", "ReviveButton active=False");
            }
            using (var run = new GameRun())
            {
                // The last survival run (12 kills) beats the saved best (9).
                run.Save("SurvLast=12", "SurvivalMax=9");
                // Switching to SURVIVAL mode makes the older screen show the survival title and
                // counts instead of the level result.
                string output = run.Play("GhostTownEscape", OldScreen + "set Hud Constants.SelectedGameMode SURVIVAL; " + Continue
                    + "wait 4; show survivalTitle; show surenmkilled; show surMaxKilled; prefs");
                Assert.DoesNotContain("[Exception]", output);
                // The current kills and the best both read 12, and SurvivalMax is raised from 9 to
                // 12 in the saved preferences.
                GameRun.InOrder(output, "[PlayGames] Authenticate", "survivalTitle active=True", "text=\"12\"", "text=\"12\"", "SurvivalMax = 12");
            }
        }
    }
}
