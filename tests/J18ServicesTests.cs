// J18: LeaderBoardManager signs in through the Play Games stand-in, reports the score when a level is won and loads the top
// scores and the player's rank into the result screen's rows; PlayServicesManager shows the leaderboard and unlocks
// achievements; GAManager logs the design and progression events.
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Both tests check the score report against the order of the Play Games sign-in text.
    /// </summary>
    public class J18ServicesTests
    {
        /// <summary>
        /// Passes the begin screen and the HUD, then after 3 seconds touches EscapeCheckPoint and
        /// leaves 10 seconds for the level to end.
        /// </summary>
        const string Win = "send BeginScreen onMissionContinuePressed; send Hud onMissionContinuePressed; wait 3; touch player_character EscapeCheckPoint; wait 10; ";
        /// <summary>
        /// Hits GroundDragon and plays its death in the castle scene; with no trailing "; " it has
        /// to end a script.
        /// </summary>
        const string Dragon = "load \"castle medieval env\"; wait 1; send GroundDragon GotHit; send GroundDragon PlayDeathAnim; wait 1";

        [Fact]
        public void J18_SignedIn_AWinReportsTheScore_TheNextResultShowsItsRank_TheLeaderboardAndAnAchievementFollow()
        {
            using (var run = new GameRun())
            {
                string output = run.Play("Menu", "wait 2; send MainMenuManager startLevel; wait 4; " + Win + "send LevelWinFail OnMainMenu; wait 4; "
                    + "send MainMenu3D OnLeaderboardPressed; send MainMenuManager startLevel; wait 4; " + Win
                    + "show Row1rankText; show Row1nameText; show Row1scoreText; show Row1playerHighlight; show Row2rankText; " + Dragon);
                Assert.DoesNotContain("[Exception]", output);
                // The reported score is read back, so the leaderboard text and the first result
                // row must carry the same number.
                string score = Regex.Match(output, @"ReportScore (\d+) to LEADERBOARD_ID_PLACEHOLDER").Groups[1].Value;
                // The first LoadScores must find 0 of 0 and the one after the leaderboard 1 of 1,
                // with row 1 showing rank 1, Player, the score and its highlight, and row 2 empty.
                GameRun.InOrder(output, "[PlayGames] Authenticate: signed in as Player (local-player)", "NewProgressionEvent Start Castle:MissionStart:Mission",
                    "LoadScores LEADERBOARD_ID_PLACEHOLDER TopScores Public AllTime: 0 of 0", "NewDesignEvent Mission", ":Success",
                    "NewProgressionEvent Complete Castle:MissionComplete:Mission", "LB Update Score Success: " + score,
                    "ShowLeaderboardUI LEADERBOARD_ID_PLACEHOLDER: 1. local-player " + score, "LoadScores LEADERBOARD_ID_PLACEHOLDER TopScores Public AllTime: 1 of 1",
                    "LB Update Score Success", "text=\"1\"", "text=\"Player\"", "text=\"" + score + "\"", "Row1playerHighlight active=True", "text=\"\"",
                    "ReportProgress ACHIEVEMENT_ID_SHOT_DOWN_FIRST_DRAGON 100: unlocked", "UnlockAchievement ACHIEVEMENT_ID_SHOT_DOWN_FIRST_DRAGON True");
            }
        }

        [Fact]
        public void BeforeSignIn_AWinIsNotReported()
        {
            using (var run = new GameRun())
            {
                string output = run.Play("castle medieval env", "send GroundDragon GotHit; send GroundDragon PlayDeathAnim; send FlyingDragon PlayDeathAnim; wait 3");
                Assert.DoesNotContain("[Exception]", output);
                GameRun.InOrder(output, "!! LevelWinFail SetValues", "[PlayGames] Authenticate: signed in");
                // Playing the castle directly, the level result must print before the sign-in text
                // and no ReportScore may appear at all.
                Assert.DoesNotContain("ReportScore", output);
            }
        }
    }
}
