// J21: the older shooter (LevelSwitchHandler, PlayerScript_old, the enemies, the aircraft, LevelCompleteFailScript) and the zombies.
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Plays the OldShooter and Zombies scenes under GameRun and checks what the shows print. Start
    /// places the player from the level data and sets it moving. Soldier adds an enemy-tagged
    /// soldier at z 40 and hands it Data the way a spawner would, and several scripts begin with
    /// both. Z reads an object's last printed z, so positions are checked by range. InOrder,
    /// regexes and substrings tie values to one show where plain Contains would not.
    /// </summary>
    public class J21OldShooterTests
    {
        // The level data's start point takes the player; an enemy's spawn data as the spawner would hand it on.
        const string Start = "send LevelSwitchHandler setStartingPosition; send LevelSwitchHandler startMovement; send Player updatePlayerDetails; ";
        /// <summary>
        /// With health 30, one setDamage 30, or 10 then 20, finishes the enemy. fireDamage 10 at
        /// fireRate 1 sets the timing in the enemy-fire test.
        /// </summary>
        const string Data = "EnemyDO{health=30,moveSpeed=4,stopDistance=5,fireDamage=10,fireRate=1,recycleDelay=1}";
        const string Soldier = "add Soldier#enemy EnemySoldierScript CapsuleCollider NavMeshAgent; set Soldier Transform.position 0,0,40; send Soldier onSoldierSpawnSAD " + Data + "; ";

        static float Z(string output, string name)
        {
            // Keeps the last "<name> active=True" line that carries a position. For "Soldier
            // active=True tag=enemy position=(0.0, 0.0, 30.0)" it returns 30. If no such line
            // exists, Last throws.
            Match last = Regex.Matches(output, name + @" active=True[^\n]*position=\(\S+, \S+, (\S+)\)").Last();
            return float.Parse(last.Groups[1].Value, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void J21_OldShooter_SoldierApproachesFiresAndDies_LevelEndsWithItsMedal_ContinueClearsTheStart()
        {
            using (var run = new GameRun())
            {
                // The soldier gets 5 s to close in and fire, then takes 30 damage, equal to its
                // health. Two seconds later it is gone, which the show reports as "error: no
                // object Soldier". OnLevelComplete gets 8 s before the medals are read, and OnNext
                // comes last.
                string output = run.Play("OldShooter", Start + Soldier + "wait 5; show Player; show Soldier; show BloodSplat; show fireSound; "
                    + "send Soldier setDamage 30; wait 2; show Soldier; show Hud/EnemyCount; send LevelSwitchHandler OnLevelComplete; wait 8; "
                    + "show WinText; show GoldMedal; show SilverMedal; show BrawnsMedal; send LevelCompleteFail OnNext; show StartPoint");
                Assert.DoesNotContain("[Exception]", output);
                Assert.Contains("Player active=True tag=Player position=(0.0, 0.0, 20.0)", output);
                // The soldier starts at z 40 and the player stands at z 20. The lower bound is 20
                // plus the stopDistance of 5.
                Assert.InRange(Z(output, "Soldier"), 25f, 35f);
                Assert.Contains("Playing=True", output);
                Assert.Contains("clip=fireSound, pitch=1, mute=False, loop=False, volume=1, isPlaying=True", output);
                Assert.Contains("text=\"1/0\"", output);
                Assert.Contains("error: no object Soldier", output);
                Assert.Contains("WinText active=True", output);
                Assert.Contains("GoldMedal active=True", output);
                Assert.Contains("SilverMedal active=False", output);
                Assert.Contains("BrawnsMedal active=False", output);
                Assert.Contains("StartPoint active=False", output);
            }
        }

        [Fact]
        public void EnemyFireHurtsThePlayerUntilHisHealthIsGone_ThenTheFireStopsAndTheLevelFails()
        {
            using (var run = new GameRun())
            {
                // 10 a shot, a shot a second from about 4 s: alive at 8 s, dead before 20 s
                string output = run.Play("OldShooter", Start + Soldier + "wait 8; show fireSound; show LevelCompleteFail; wait 12; show fireSound; show LevelCompleteFail; show WinText; show FailText");
                Assert.DoesNotContain("[Exception]", output);
                // Order matters here. At 8 s the fire sound plays and the fail screen is hidden.
                // Then gameOver is reported, the sound stops, and the fail screen comes up with
                // FailText rather than WinText.
                GameRun.InOrder(output, "isPlaying=True", "LevelCompleteFail active=False", "!! gameOver", "isPlaying=False", "LevelCompleteFail active=True",
                    "WinText active=False", "FailText active=True");
            }
        }

        [Fact]
        public void ThePlayersShieldSpinsWhileUp_AndWearsOffAfterItsTime()
        {
            using (var run = new GameRun())
            {
                string output = run.Play("OldShooter", "send Player enableShield; wait 1; show shield; wait 7.5; show shield");
                Assert.DoesNotContain("[Exception]", output);
                // One second in, the shield has turned 10 degrees about y at full scale. After 8.5
                // s in all, its scale is zero.
                Assert.Contains("rotation=(-0.0, 10.0, 0.0) scale=(1.0, 1.0, 1.0)", output);
                Assert.Contains("scale=(0.0, 0.0, 0.0)", output);
            }
        }

        [Fact]
        public void EachEnemyTypeDiesWithItsKillPoints_AndTheCopterCountsOnTheResult()
        {
            using (var run = new GameRun())
            {
                // A tank, a copter and a commando get the same Data at different spots. After 6 s
                // the tank takes 10 damage, short of its 30 health, and the count must read 0/0.
                // After all three are finished it must read 32/0. Plane5KillCount must then show 1
                // on the result screen.
                string output = run.Play("OldShooter", Start
                    + "add Tank#enemy EnemyTankScript BoxCollider NavMeshAgent; set Tank Transform.position 10,0,40; send Tank onTankSpawnSAD " + Data + "; "
                    + "add Copter#enemy EnemyCopterScript SphereCollider; set Copter Transform.position -10,10,40; send Copter onCopterSpawnSAD " + Data + "; "
                    + "add Commando#enemy EnemyCommandoScript CapsuleCollider NavMeshAgent; set Commando Transform.position 0,0,60; send Commando onRocketSpawnSAD " + Data + "; "
                    + "wait 6; show Tank; send Tank setDamage 10; show Hud/EnemyCount; send Tank setDamage 20; send Copter setDamage 30; send Commando setDamage 30; wait 3; "
                    + "show Hud/EnemyCount; send LevelSwitchHandler OnLevelComplete; wait 8; show Plane5KillCount");
                Assert.DoesNotContain("[Exception]", output);
                Assert.InRange(Z(output, "Tank"), 20f, 39f);
                Assert.Contains("text=\"0/0\"", output);
                Assert.Contains("text=\"32/0\"", output);
                Assert.Contains("TextMesh: text=\"1\"", output);
            }
        }

        [Fact]
        public void AircraftFlyTheirPatterns_APlaneFiresItsBurst_AHelicopterCirclesAndFiresUntilThePlayerDies_AReusedPlaneGetsItsBurstBack_APathEndsOnce()
        {
            using (var run = new GameRun())
            {
                // the plane as its pool holds it, inactive until spawned; the helicopter reset before it starts, as a pool would
                string output = run.Play("OldShooter",
                    "add Planes; set Planes GameObject.active false; add Planes/Jet GenericMovementScript GenericCannonScript; set Jet GenericMovementScript.cannon Jet; "
                    + "set Jet Transform.position 0,0,200; set Jet GenericMovementScript.Movement Straight; set Jet GenericMovementScript.movementSpeed 20; set Jet GenericCannonScript.planeMgShots 3; "
                    + "set Jet GenericCannonScript.fireRate 0.5; set Planes GameObject.active true; send Jet startMovement; "
                    + "add Heli GenericMovementScript GenericCannonScript AudioSource; set Heli GenericMovementScript.cannon Heli; set Heli GenericCannonScript.fireSound Heli; "
                    + "set Heli Transform.position 50,20,50; set Heli GenericMovementScript.Movement Helicopter_Circle; set Heli GenericMovementScript.movementSpeed 10; "
                    + "set Heli GenericMovementScript.copterStopDistance 20; set Heli GenericMovementScript.circleSpeed 30; set Heli GenericCannonScript.fireRate 0.5; "
                    + "send Heli resetMovement; send Heli startMovement; "
                    + "add Route; add Route/P0; add Route/P1; set Route/P1 Transform.position 10,10,40; add Balloon RandomMovement; set Balloon RandomMovement.source Route; "
                    + "set Balloon RandomMovement.time 1; set Balloon RandomMovement.loop true; "
                    + "add Kite RandomMovement; set Kite RandomMovement.source Route; set Kite RandomMovement.useSourceAsPath true; set Kite RandomMovement.time 1; "
                    + "wait 2.5; show Jet; show Balloon; wait 7.5; show Jet; show Heli; set Planes GameObject.active false; set Planes GameObject.active true; send Jet resetCannon; show Jet; "
                    + "send Player gameoverFunctionality; wait 2; show Heli");
                Assert.DoesNotContain("[Exception]", output);
                // Takes planeMgShots from the third line of each Jet show. The expected values are
                // 3 at 2.5 s, 0 at 10 s, and 3 again after the re-activation and resetCannon.
                string[] shots = Regex.Matches(output, @"Jet active=[^\n]*\n[^\n]*\n[^\n]*planeMgShots=(\d+)").Select(m => m.Groups[1].Value).ToArray();
                Assert.Equal(new[] { "3", "0", "3" }, shots);
                Assert.True(Z(output, "Jet") < 40f);
                Assert.Contains("Balloon active=True tag=Untagged position=(10.0, 10.0, 40.0)", output);
                // Exactly one AnimationEnded in the whole run, although Balloon loops.
                Assert.Single(Regex.Matches(output, "AnimationEnded"));
                // From the first Heli show on, the fire sound must be playing at 10 s. The last
                // Heli show, after the game over, must find it stopped.
                string heli = output.Substring(output.IndexOf("Heli active"));
                Assert.Contains("clip=Heli, pitch=1, mute=False, loop=False, volume=1, isPlaying=True", heli);
                Assert.Contains("isPlaying=False", output.Substring(output.LastIndexOf("Heli active")));
                Match at = Regex.Match(heli, @"position=\((\S+), (\S+), (\S+)\)");
                float x = float.Parse(at.Groups[1].Value, CultureInfo.InvariantCulture), z = float.Parse(at.Groups[3].Value, CultureInfo.InvariantCulture);
                // x² + z² from 100 to 400 puts the helicopter 10 to 20 units from the y axis, 20
                // being its copterStopDistance. For example, (12, 20, 9) gives 225 and passes.
                Assert.InRange(x * x + z * z, 100f, 400f);
            }
        }

        [Fact]
        public void AZombieChasesTheTank_AttacksWithinReach_IsHitTwiceAndRecovers_AndFollowsWhenTheTankMoves()
        {
            using (var run = new GameRun())
            {
                // The zombie starts at z 20 with speed 2 and is shown at 1 s and 10 s. It is shown
                // again right after two OnHit sends 0.2 s apart, and 0.6 s later. A last show
                // comes 1 s after the Tank moves to z -30.
                string output = run.Play("Zombies", "add Zombie Zombie ZombieAnimationHandler NavMeshAgent Animation; set Zombie Transform.position 0,0,20; "
                    + "set Zombie Zombie.navAgent Zombie; set Zombie NavMeshAgent.speed 2; wait 1; show Zombie; wait 9; show Zombie; "
                    + "send Zombie OnHit; wait 0.2; send Zombie OnHit; show Zombie; wait 0.6; show Zombie; set Tank Transform.position 0,0,-30; wait 1; show Zombie");
                Assert.DoesNotContain("[Exception]", output);
                string[] states = Regex.Matches(output, @"currAnim=(\w+)").Select(m => m.Groups[1].Value).ToArray();
                // The array expects one currAnim per show, five in all, in show order.
                Assert.Equal(new[] { "Walk", "Attack", "Hit", "Attack", "Walk" }, states);
                Assert.Contains("isReached=True", output);
            }
        }
    }
}
