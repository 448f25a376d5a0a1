// J07: an escape level starts (StickManSpawnManager with its definition, BeginScreen, HudScript and HudScript_old, level 40's
// look around), its timer runs out (once, also after a loss), and the game pauses, resumes and leaves for the menu (HUD buttons,
// GameState's Escape/P keys).
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class J07LevelStartTests
    {
        const string Continue = "send BeginScreen onMissionContinuePressed; send Hud onMissionContinuePressed; ";
        // a guard as a level holds it, who fails the level when he sees the player (his sight cone's contact brings his ray)
        const string Guard = J10EnemiesTests.Guard + "set Guard EnemyPetrol.points Guard; set Guard AIController.OnPlayerDetectedLevelFail true; ";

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
                    + "set Lvl4 StickManSpawnDef.positions.0.health 50; set Lvl4 StickManSpawnDef.InvisibleLaserPositions.0.localScale 1,2,1; "
                    + "set Lvl4 StickManSpawnDef.InvisibleLaserPositions.0.position 10,0,0; wait 10; show Objective; show SurvivalGuard(Clone); show InvisibleLaser(Clone); "
                    + Continue + "wait 3; show Hud/HudItems; show LevelTimer; key Escape; wait 2; show LevelTimer; key P; wait 2; show LevelTimer");
                string level = output.Substring(output.IndexOf("!! showBeginScreen"));
                Assert.DoesNotContain("[Exception]", level);
                Assert.Contains("NewProgressionEvent Start Castle:MissionStart:Mission4", level);
                Assert.Contains("text=\"拳打脚踢逃跑。\"", level);
                Assert.Contains("health=50,", level);
                // an invisible laser's marker that sets no blinking of its own: the laser takes the marker's size and keeps its blinking
                Assert.Matches(@"InvisibleLaser\(Clone\) active=True [^\n]* scale=\(1\.0, 2\.0, 1\.0\)\n(  .*\n)*  DoneLaserBlinking: ", level);
                Assert.Contains("HudItems active=True", level);
                Assert.Contains("!! OnPausePressed", level);
                Assert.Contains("!! OnResumePressed", level);
                Assert.Equal(new[] { "00:57", "00:57", "00:55" }, new[] { Timer(level, 0), Timer(level, 1), Timer(level, 2) });
            }
        }

        [Fact]
        public void TheTimerFailsTheLevelAtZero_NotBefore_NorAgainOnceTheLevelIsLost()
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
            using (var run = new GameRun())
            {
                // the level's timer and the bank vault's timer both run out after the player has died: the level fails once
                string output = run.Play("GhostTownEscape", "wait 1; set Hud HudScript_old.timeToComplete 20; " + Continue
                    + "set Hud Constants.Selected_Level 700; set Hud HudScript.timeToComplete 5; add Bank OpenVault VaultSound BoxCollider; add Bank/Door; "
                    + "set Bank OpenVault.vault Bank/Door; set Bank OpenVault.CAM \"Main Camera\"; add Bank/Timer; set Bank OpenVault.timer Bank/Timer; "
                    + "set Bank OpenVault.playerAnimator player_character; touch player_character Bank; wait 4.1; send Bank OpenDoorEvent; wait 11.5; "
                    + "set player_character HealthController.fireDamage 200; set player_character HealthController.isInFire true; "
                    + "send player_character isInFireDamage; wait 12; show timerText; show LevelTimer");
                Assert.DoesNotContain("[Exception]", output);
                Assert.Contains("text=\"00:00\"", output.Substring(output.IndexOf("timerText active=")));
                Assert.Equal("00:00", Timer(output, 0));
                Assert.Single(Regex.Matches(output, "NewDesignEvent Mission700:Fail"));
            }
            using (var run = new GameRun())
            {
                // a guard of a level that is lost when he sees the player: the timer stops at the loss, which stands
                string output = run.Play("GhostTownEscape", "wait 1; set Hud HudScript_old.timeToComplete 8; " + Continue + Guard
                    + "wait 2; touch Guard/Sight player_character; wait 3; show LevelTimer; wait 12; show LevelTimer");
                Assert.DoesNotContain("[Exception]", output);
                GameRun.InOrder(output, "NewDesignEvent Mission4:Fail", "LevelTimer active=False");
                Assert.Single(Regex.Matches(output, "NewDesignEvent Mission4:Fail"));
                Assert.Equal(Timer(output, 0), Timer(output, 1));
            }
        }

        [Fact]
        public void Level40sLookAroundTurnsTheCameraBackAndStartsTheMission()
        {
            using (var run = new GameRun())
            {
                // the level's view of its enemies straight ahead: the look around leaves the camera turned past the way back
                string output = run.Play("GhostTownEscape", "wait 1; set Hud Constants.Selected_Level 40; add EnemyViews/40; set EnemyViews/40 Transform.position 0,0,20; "
                    + "set Hud HudScript_old.showEnemyLevels EnemyViews/6 EnemyViews/8 EnemyViews/40; " + Continue + "wait 15; show \"Main Camera\"; show LevelTimer");
                Assert.DoesNotContain("[Exception]", output);
                Assert.Contains("rotation=(-0.0, 191.0, 0.0)", output.Substring(output.IndexOf("Main Camera active=")));
                Assert.Contains("\n  Follow: ", output.Substring(output.IndexOf("Main Camera active=")));
                Assert.Equal("00:59", Timer(output, 0));
            }
        }

        [Fact]
        public void PauseStopsGameTime_ResumeRestartsIt_MenuLeavesTheLevel()
        {
            using (var run = new GameRun())
            {
                string output = run.Play("GhostTownEscape", "wait 2; " + Continue + "wait 2; send Hud onPause; show PausePanel; wait 3; "
                    + "show LevelTimer; send Hud onPauseNo; wait 2; show LevelTimer; show PausePanel; send Hud onBackPause; show fireButtons; "
                    + "send Hud OnMenuPressed; wait 3; list");
                string level = output.Substring(0, output.IndexOf("!! OnMenuPressed"));
                Assert.DoesNotContain("[Exception]", level);
                Assert.Contains("PausePanel active=True", level);
                Assert.Contains("PausePanel active=False", level);
                Assert.Contains("fireButtons active=False", level);
                Assert.Equal(new[] { "00:59", "00:57" }, new[] { Timer(level, 0), Timer(level, 1) });
                Assert.DoesNotContain("[Error]", output);
                string menu = output.Substring(output.IndexOf("!! OnMenuPressed"));
                Assert.Contains("GameState: GameState", menu);
                Assert.DoesNotContain("player_character", menu);
            }
        }
    }
}
