// J17: riot from the menus loads hintMode, whose hints are taken in series (HintsSerialActivation, HintDesc, the arrow to the
// current hint and then to the escape point, the hint dialog), and saves the riot level; survival spawns waves from the older
// spawner (EnemySpawnManager) and saves the last and best result.
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class J17RiotSurvivalTests
    {
        const string Continue = "send BeginScreen onMissionContinuePressed; send Hud onMissionContinuePressed; ";

        // The arrow's heading at each `show GuidingArrow`.
        static string[] Headings(string output)
        {
            var found = Regex.Matches(output, @"\nGuidingArrow active=True [^\n]*rotation=\(\S+ (\S+),");
            var headings = new string[found.Count];
            for (int i = 0; i < found.Count; i++) headings[i] = found[i].Groups[1].Value;
            return headings;
        }

        [Fact]
        public void J17_RiotFromTheMenu_StepsThroughItsHintsInSeries_ThenTheEscapeSavesTheRiotLevel()
        {
            using (var run = new GameRun())
            {
                // the menu's riot mode (no script of the menu sets it), then the first riot level's button
                string output = run.Play("Menu", "wait 1; show RiotLevelScreen/2/lockedState; set MainMenu3D Constants.SelectedGameMode RIOT; "
                    + "send RiotLevelScreen/1 OnPlayPressed; wait 3; set EscapeCheckPoint Transform.position -10,0,0; " + Continue + "wait 1; "
                    + "show EscapeCheckPoint; show Hint2; show GuidingArrow; touch player_character Hint1; wait 0.2; show Hint1; show Hint2; show GuidingArrow; "
                    + "send HintDialog ShowDialog; wait 1.5; show EquipPanel; show LevelTimer; wait 2; show LevelTimer; send player_character ResumeGame; "
                    + "touch player_character Hint2; wait 0.2; show GuidingArrow; touch player_character Hint3; wait 0.2; show GuidingArrow; show EscapeCheckPoint; "
                    + "touch player_character EscapeCheckPoint; wait 8; show LevelWinFail; prefs");
                Assert.DoesNotContain("[Exception]", output);
                GameRun.InOrder(output, "lockedState active=True", "EscapeCheckPoint active=False", "Hint2 active=False",
                    "Mission1:CheckPoint1", "Hint1 active=False", "Hint2 active=True", "EquipPanel active=True tag=Untagged position=(0.0, 0.0, 0.0)",
                    "Mission1:CheckPoint2", "Mission1:CheckPoint3", "EscapeCheckPoint active=True", "!! lvlComplete", "LevelWinFail active=True", "RiotLevel = 2");
                Assert.Equal(new[] { "0.0", "45.0", "90.0", "270.0" }, Headings(output));
                // the hint dialog pauses the game: the timer stands
                MatchCollection timers = Regex.Matches(output, "LevelTimer active=True[^\n]*\n  TextMesh: text=\"([^\"]*)\"");
                Assert.Equal(timers[0].Groups[1].Value, timers[1].Groups[1].Value);

                string restart = run.Play("Menu", "wait 1; show RiotLevelScreen/2/lockedState; show RiotLevelScreen/3/lockedState");
                GameRun.InOrder(restart, "lockedState active=False", "lockedState active=True");
            }
            using (var run = new GameRun())
            {
                // a level that is no escape level (its definition says so, the level loaded again) has no escape point: past its
                // hints the arrow has nothing more to point at
                string output = run.Play("hintMode", "set Lvl4 StickManSpawnDef.isEscapeLevel false; load hintMode; wait 1; " + Continue + "wait 1; "
                    + "touch player_character Hint1; wait 0.2; send player_character ResumeGame; touch player_character Hint2; wait 0.2; "
                    + "touch player_character Hint3; wait 1; show GuidingArrow; show EscapeCheckPoint");
                Assert.DoesNotContain("[Exception]", output);
                GameRun.InOrder(output, "Mission4:CheckPoint3", "targetObj=null, CurrentHint=Hint3", "HintsCompleted=True", "EscapeCheckPoint active=False");
            }
        }

        static int Guards(string list) { return Regex.Matches(list, @"SurvivalGuard\(Clone\) #EnemyTank").Count; }

        [Fact]
        public void J17_Survival_SpawnsWavesUntilThePlayerFalls_SavesTheLastAndKeepsTheBest()
        {
            // the menu's survival mode (no script of the menu sets it), a level button, the waves; a kill, then the player falls
            const string Survive = "wait 1; set MainMenu3D Constants.SelectedGameMode SURVIVAL; send 1 OnPlayPressed; wait 6; " + Continue;
            const string Kill = "set SurvivalGuard(Clone) HealthController.isInFire true; send SurvivalGuard(Clone) isInFireDamage; wait 3; ";
            const string Fall = "set player_character HealthController.isInFire true; send player_character isInFireDamage; wait 6; ";
            using (var run = new GameRun())
            {
                // a guard's attack clip starts its sword strikes
                string best = run.Play("Menu", Survive + "wait 3.5; list; send SurvivalGuard(Clone) OnAttackStart; wait 1; " + Kill + Fall + "list; wait 4; list; prefs");
                Assert.DoesNotContain("[Exception]", best);
                string[] lists = best.Substring(best.IndexOf("scene GhostTownEscape")).Split("\nscene ");
                Assert.True(Guards(lists[0]) >= 3);
                // no wave comes once the player has fallen
                Assert.Equal(Guards(lists[1]), Guards(lists[2]));
                GameRun.InOrder(best, "Survival:Mission1:Enemy1Killed", "MissionFail", "SurvLast = 1", "SurvivalMax = 1");

                string worse = run.Play("Menu", Survive + Fall + "prefs");
                Assert.DoesNotContain("[Exception]", worse);
                GameRun.InOrder(worse, "MissionFail", "SurvLast = 0", "SurvivalMax = 1");
            }
        }
    }
}
