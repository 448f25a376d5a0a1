// J07: an escape level starts (StickManSpawnManager with its definition, BeginScreen, HudScript and HudScript_old),
// its timer runs out, and the game pauses, resumes and leaves for the menu (HUD buttons, GameState's Escape/P keys).
using Xunit;

namespace Tests
{
    public class J07LevelStartTests
    {
        const string Continue = "send BeginScreen onMissionContinuePressed; send Hud onMissionContinuePressed; ";

        static string Timer(string output, int nth)
        {
            int at = -1;
            for (int i = 0; i <= nth; i++) at = output.IndexOf("LevelTimer active=", at + 1);
            int text = output.IndexOf("text=\"", at) + 6;
            return output.Substring(text, 5);
        }

        [Fact]
        public void J07_PlayStartsTheLevel_MissionTypesOut_ContinueStartsTheTimer_EscapePausesAndPResumes()
        {
            using (var run = new GameRun())
            {
                // the Play button's level start; the level's definition holds its mission and places a guard, as a level would
                string output = run.Play("Menu", "wait 2; send MainMenuManager startLevel; "
                    + "set Lvl4 StickManSpawnDef.levelDescription \"Use punch and kick to escape.\"; set Lvl4 StickManSpawnDef.positions.0.prefabID 0; "
                    + "set Lvl4 StickManSpawnDef.positions.0.health 50; wait 10; show Objective; show SurvivalGuard(Clone); "
                    + Continue + "wait 3; show Hud/HudItems; show LevelTimer; key Escape; wait 2; show LevelTimer; key P; wait 2; show LevelTimer");
                string level = output.Substring(output.IndexOf("!! showBeginScreen"));
                Assert.DoesNotContain("[Exception]", level);
                Assert.Contains("NewProgressionEvent Start Castle:MissionStart:Mission4", level);
                Assert.Contains("text=\"拳打脚踢逃跑。\"", level);
                Assert.Contains("health=50,", level);
                Assert.Contains("HudItems active=True", level);
                Assert.Contains("!! OnPausePressed", level);
                Assert.Contains("!! OnResumePressed", level);
                Assert.Equal(new[] { "00:57", "00:57", "00:55" }, new[] { Timer(level, 0), Timer(level, 1), Timer(level, 2) });
            }
        }

        [Fact]
        public void TheTimerFailsTheLevelAtZero_NotBefore()
        {
            using (var run = new GameRun())
            {
                string output = run.Play("GhostTownEscape", "wait 2; set Hud HudScript_old.timeToComplete 2; " + Continue
                    + "wait 1; show LevelWinFail; wait 4; show LevelWinFail; show LevelTimer");
                Assert.DoesNotContain("[Exception]", output);
                int before = output.IndexOf("LevelWinFail active="), after = output.IndexOf("LevelWinFail active=", before + 1);
                Assert.StartsWith("LevelWinFail active=False", output.Substring(before));
                Assert.StartsWith("LevelWinFail active=True", output.Substring(after));
                Assert.Contains("NewDesignEvent Mission4:Fail", output.Substring(before));
                Assert.Equal("00:00", Timer(output, 0));
            }
        }

        [Fact]
        public void PauseStopsGameTime_ResumeRestartsIt_MenuLeavesTheLevel()
        {
            using (var run = new GameRun())
            {
                string output = run.Play("GhostTownEscape", "wait 2; " + Continue + "wait 2; send Hud onPause; show PausePanel; wait 3; "
                    + "show LevelTimer; send Hud onPauseNo; wait 2; show LevelTimer; show PausePanel; send Hud OnMenuPressed; wait 3; list");
                string level = output.Substring(0, output.IndexOf("!! OnMenuPressed"));
                Assert.DoesNotContain("[Exception]", level);
                Assert.Contains("PausePanel active=True", level);
                Assert.Contains("PausePanel active=False", level);
                Assert.Equal(new[] { "00:59", "00:57" }, new[] { Timer(level, 0), Timer(level, 1) });
                Assert.DoesNotContain("[Error]", output);
                string menu = output.Substring(output.IndexOf("!! OnMenuPressed"));
                Assert.Contains("GameState: GameState", menu);
                Assert.DoesNotContain("player_character", menu);
            }
        }
    }
}
