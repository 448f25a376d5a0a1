// J19 Dragons: the contract picks the dragons; they fly, attack, are alerted, hit and killed; all killed wins, time out fails.
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test plays the castle scene; two of them seed a saved value with run.Save first.
    /// </summary>
    public class J19DragonsTests
    {
        const string Scene = "castle medieval env";


        [Fact]
        public void TheContractsDragonsAreAlertedShotAndTheLevelIsWon()
        {
            using (var run = new GameRun())
            {
                string output = run.Play(Scene, "wait 1; show dragonCounts; show Flight; send GroundDragon GotHit; show GroundDragon; show GameplayBGDragon; "
                    + "send GroundDragon PlayDeathAnim; send FlyingDragon PlayDeathAnim; wait 1; show dragonCounts; show WinTitle; show LoseTitle; prefs");
                // Two dragons spawn: the counter reads (0/2) after 1 second and (2/2) once
                // GroundDragon and FlyingDragon have played their deaths.
                Assert.Contains("Total Spawned 2", output);
                Assert.Contains("text=\"(0/2)\"", output);
                // Flight must have moved off the origin within the first second.
                Assert.DoesNotContain("Flight active=True tag=Untagged position=(0.0, 0.0, 0.0)", output);
                Assert.Contains("hasPath=True", output);
                // The predicate checks each line, so the clip name and isPlaying=True must be on
                // one line.
                Assert.Contains(output.Split('\n'), l => l.Contains("clip=GameplayBGDragon") && l.Contains("isPlaying=True"));
                Assert.Contains("text=\"(2/2)\"", output);
                Assert.Contains("UnlockAchievement ACHIEVEMENT_ID_SHOT_DOWN_FIRST_DRAGON", output);
                Assert.Contains("WinTitle active=True", output);
                Assert.Contains("LoseTitle active=False", output);
                // The win counts two kill shots and stores RandomLevelNumber as 2.
                Assert.Contains("KillShots = 2", output);
                Assert.Contains("RandomLevelNumber = 2", output);
                Assert.DoesNotContain("[Exception]", output);
            }
        }

        [Fact]
        public void TheTimerRunsOnlyAfterTheTutorialAndRunningOutFails()
        {
            using (var run = new GameRun())
            {
                // Without GameTutorialShown saved, 6 seconds pass with no result panel; once it is
                // saved, the same 6 seconds end in a loss that leaves RandomLevelNumber unwritten.
                Assert.Contains("LevelWinFail active=False", run.Play(Scene, "wait 6; show LevelWinFail"));
                run.Save("GameTutorialShown=1");
                string output = run.Play(Scene, "wait 6; show WinTitle; show LoseTitle; prefs");
                Assert.Contains("LoseTitle active=True", output);
                Assert.Contains("WinTitle active=False", output);
                Assert.DoesNotContain("RandomLevelNumber", output);
                Assert.DoesNotContain("[Exception]", output);
            }
        }

        [Fact]
        public void AtAHigherLevelTheContractCountsEachDragonOnce()
        {
            using (var run = new GameRun())
            {
                // Seeded at 20, the contract still spawns two dragons, and the win moves the level
                // to 21.
                run.Save("RandomLevelNumber=20");
                string output = run.Play(Scene, "wait 0.5; send GroundDragon PlayDeathAnim; send FlyingDragon PlayDeathAnim; wait 1; show WinTitle; prefs");
                Assert.Contains("Total Spawned 2", output);
                Assert.Contains("WinTitle active=True", output);
                Assert.Contains("RandomLevelNumber = 21", output);
            }
        }

        [Fact]
        public void ADragonNearThePlayerStopsAndBreathesFireAtHim()
        {
            using (var run = new GameRun())
            {
                // GroundDragon is set 10 units along z, and after 5 seconds its NavMeshAgent must
                // be disabled and the placeholder achievement unlocked.
                string output = run.Play(Scene, "wait 0.5; set GroundDragon Transform.position 0,0,10; wait 5; show GroundDragon");
                Assert.Contains("NavMeshAgent (disabled)", output);
                Assert.Contains("UnlockAchievement ACHIEVEMENT_ID_PLACEHOLDER", output);
                Assert.DoesNotContain("[Exception]", output);
            }
        }
    }
}
