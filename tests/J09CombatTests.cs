// J09: combat and weapons (the HUD's attack buttons through AttackAnimationEventReciever and WeaponCollisionCheck,
// KillEnemyRange, GunEnable/PlayerFiring/GunFire, FlameThrow/FlameThrower, the extinguisher's and hose's WaterController)
// against a guard's HealthController.
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class J09CombatTests
    {
        // a guard that keeps its post, and the level's gun (from level 4, the level a direct start plays)
        const string Guard = J10EnemiesTests.Guard + "set Guard EnemyPetrol.points Guard; ";
        /// <summary>
        /// Ends with MinimumGunLevel and a space, so callers append the level and "; ". Gun + "4; "
        /// suits the level a direct start plays, while Gun + "5; " leaves GunFire disabled.
        /// </summary>
        const string Gun = "add GunLevel GunEnable; set GunLevel GunEnable.GunModule player_character; set GunLevel GunEnable.MinimumGunLevel ";

        static string Play(string commands)
        {
            using (var run = new GameRun())
            {
                string output = run.Play("GhostTownEscape", Guard + commands);
                Assert.DoesNotContain("[Exception]", output);
                return output;
            }
        }

        // The guard's health at each `show Guard`.
        static string[] Health(string output)
        {
            // The health is taken from the first "health=" on the HealthController line, two lines
            // below each Guard header. A show whose HealthController is not on that line adds no
            // entry.
            return Regex.Matches(output, @"\nGuard active=[^\n]*\n[^\n]*\n  HealthController: [^\n]*? health=([0-9.]+),").Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public void J09_EachWeaponTakesItsDamage_TheStrangleKills_TheKillIsCountedAndDrops()
        {
            // The hits come in this order: the click's shot, punch, kick, axe, super move,
            // extinguisher, hose, flame with GunFire off, and the strangle. Each hit is followed
            // by one show.
            string output = Play("set Guard HealthController.canGiveBonus true; set Guard HealthController.dropType CASH; set Guard HealthController.dropValue 20; "
                + Gun + "4; set Leg WeaponCollisionCheck.hitDamage 15; set player_character/Axe WeaponCollisionCheck.hitDamage 20; "
                + "set player_character/SuperMove WeaponCollisionCheck.hitDamage 25; set Hose/Spray WaterController.damage 4; " + J10EnemiesTests.Continue
                + "wait 0.5; click 640 360; show Guard; "
                + "send Hud punch; touch Fist Guard; send player_character EndPunching; send player_character EndPunching2; show Guard; "
                + "send Hud kick; touch Leg Guard; send player_character endKickingE; show Guard; "
                + "send Hud UseAxe; touch player_character/Axe Guard; send player_character endAxe; show Guard; "
                + "send Hud superMove; touch player_character/SuperMove Guard; send player_character DisableSuperMoveObject; show Guard; "
                + "send player_character clearFireWithExtinguisher; send player_character enable_fire_exting_E; touch Extinguisher/Spray Guard; "
                + "send player_character stopFireWithExtinguisher; show Guard; "
                + "send player_character clearFireWithHose; send player_character enable_fire_hose_E; touch Hose/Spray Guard; send player_character stopFireWithHose; show Guard; "
                + "set player_character GunFire.enabled false; click 640 360; touch Flame Guard; show Guard; "
                + "touch KillRange Guard; wait 0.1; send player_character OnStrangleAtackStart; wait 2.5; show Guard; list");
            // The expected values step down by 5, 10, 15, 20, 25, 3, 4, a fraction, and finally to
            // 0. The 15, 20, 25 and 4 steps are the hitDamage values and the hose damage set
            // above.
            Assert.Equal(new[] { "95", "85", "70", "50", "25", "22", "18", "17.966667", "0" }, Health(output));
            Assert.Contains("NewDesignEvent Escape:Mission4:Enemy1Killed", output);
            // `dead` runs from the last Guard show, and the NavMeshAgent check stops at "scene ",
            // where the list begins.
            string dead = output.Substring(output.LastIndexOf("\nGuard active="));
            Assert.DoesNotContain("NavMeshAgent", dead.Substring(0, dead.IndexOf("scene ")));
            Assert.Contains("applyRootMotion=True", dead);
            Assert.Contains("CapsuleCollider: center=(0.0, 0.0, 0.0), radius=0.5, height=2, enabled=False", dead);
            Assert.Contains("CashBonus(Clone): Bonus", dead);
        }

        [Fact]
        public void TheFistHurtsOnlyWhileItsAttackIsOn_AKillWithinOneAttackIsACriticalShot()
        {
            // With a fist damage of 60, a touch before the punch leaves 100 and a touch during it
            // gives 40. A touch after EndPunching leaves 40. A touch after attackAnimationStart
            // gives 0, not 40 − 60, and the test expects the critical-shot sound.
            string output = Play("set Fist WeaponCollisionCheck.hitDamage 60; " + J10EnemiesTests.Continue + "wait 0.5; touch Fist Guard; show Guard; "
                + "send Hud punch; touch Fist Guard; show Guard; send player_character EndPunching; send player_character EndPunching2; touch Fist Guard; show Guard; "
                + "send Hud punch; send player_character attackAnimationStart; touch Fist Guard; show Guard; show CriticalShotSound");
            Assert.Equal(new[] { "100", "40", "40", "0" }, Health(output));
            Assert.Contains("clip=CriticalShotSound, pitch=1, mute=False, loop=False, volume=1, isPlaying=True", output);
        }

        [Fact]
        public void TheStrangleSparesAnEnemyThatSlipsOutOfRangeBeforeItLands()
        {
            // KillRange is left one second into the strangle. The guard must still read 100 after
            // another 1.5 seconds.
            string output = Play(J10EnemiesTests.Continue + "wait 0.5; touch KillRange Guard; wait 0.1; send player_character OnStrangleAtackStart; wait 1; "
                + "leave KillRange Guard; wait 1.5; show Guard; show player_character");
            Assert.Contains("AttackType=6", output);
            Assert.Equal(new[] { "100" }, Health(output));
        }

        [Fact]
        public void TheStrangleKillsTheEnemyItSeized_NotOneThatStepsIntoRangeMeanwhile()
        {
            // Replacing "Guard" renames every object of J10's guard, giving a second full guard,
            // Rival, at 2,0,8. Health only matches Guard's shows, which is why Rival's 100 is
            // checked with its own pattern.
            string output = Play(J10EnemiesTests.Guard.Replace("Guard", "Rival") + "set Rival EnemyPetrol.points Rival; set Rival Transform.position 2,0,8; "
                + J10EnemiesTests.Continue + "wait 0.5; touch KillRange Guard; wait 0.1; send player_character OnStrangleAtackStart; wait 1; "
                + "touch KillRange Rival; wait 1.5; show Guard; show Rival");
            Assert.Equal(new[] { "0" }, Health(output));
            Assert.Matches(@"\nRival active=[^\n]*\n[^\n]*\n  HealthController: [^\n]*? health=100,", output);
        }

        [Fact]
        public void AnEnemyThatRelivesFallsByItsDeathAnimation_AndRisesWithFullHealth()
        {
            // The guard must read 0 after the strangle and 100 eleven seconds later.
            string output = Play("set Guard HealthController.is_relive_enemy true; " + J10EnemiesTests.Continue + "wait 0.5; touch KillRange Guard; wait 0.1; "
                + "send player_character OnStrangleAtackStart; wait 2.5; show Guard; wait 11; show Guard");
            Assert.Equal(new[] { "0", "100" }, Health(output));
            Assert.Contains("State=2, DeathType=2", output);
            Assert.Contains("rebirth=True, alive=True", output);
            Assert.DoesNotContain("(disabled)", output.Substring(output.LastIndexOf("\nGuard active=")));
        }

        [Fact]
        public void TheGunIsOffBelowItsLevel()
        {
            // A minimum gun level of 5 is above the level played, so the click must leave the
            // guard at 100 and GunFire disabled.
            string output = Play(Gun + "5; " + J10EnemiesTests.Continue + "wait 0.5; click 640 360; show Guard; show player_character");
            Assert.Equal(new[] { "100" }, Health(output));
            Assert.Contains("GunFire (disabled)", output);
        }
    }
}
