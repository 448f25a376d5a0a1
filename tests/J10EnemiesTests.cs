// J10: the enemies (AIController with EnemyPetrol, enemySightDetection and its sight ray, the guard's weapon through
// AttackAnimationEventReciever/WeaponCollisionCheck, the freeze, KillBonusManager's drops, randoCivillianMovement).
using System.Linq;
using Xunit;

namespace Tests
{
    public class J10EnemiesTests
    {
        // A guard as a level holds it: eyes for its sight ray, a sight cone, a sword, a gun to drop, two patrol points;
        // its AI on, as the level's Continue turns it on.
        public const string Guard = "add Guard#EnemyTank AIController HealthController EnemiesType EnemyPetrol EnemyController NavMeshAgent Animator "
            + "AudioSource AttackAnimationEventReciever bloodSpillScript CapsuleCollider; add Guard/Eyes; add Guard/Sky001; add Guard/tutorialCollider; "
            + "add Guard/Gun BoxCollider; add Guard/Sight enemySightDetection tk2dSprite SphereCollider; add Guard/Sword WeaponCollisionCheck BoxCollider; "
            + "add P1; add P2; set P1 Transform.position 3,0,8; set P2 Transform.position -3,0,8; set Guard Transform.position 0,0,8; "
            + "set Guard/Eyes Transform.localPosition 0,1.5,0; set Guard/Sight SphereCollider.isTrigger true; set Guard/Sight enemySightDetection.petrol Guard; "
            + "set Guard HealthController.gun Guard/Gun; set Guard AIController.RayCastPositions Guard/Eyes; set Guard AIController.lineofsight Guard/Sight; "
            + "set Guard AIController.Anim Guard; set Guard AIController.enemyType Guard; set Guard AIController.type sword; "
            + "set Guard AIController.RaycastSightDistance 12; set Guard AIController.isEnabled true; set Guard EnemyPetrol.points P1 P2; "
            + "set Guard AttackAnimationEventReciever.isPlayer false; set Guard AttackAnimationEventReciever.weapon Guard/Sword; "
            + "set Guard AttackAnimationEventReciever.LegWeapon Guard/Sword; ";
        /// <summary>
        /// Unlike J08's Start, this has no trailing wait, so each caller adds its own.
        /// </summary>
        public const string Continue = "wait 2; send BeginScreen onMissionContinuePressed; ";
        // the guard's attack clip: its events turn the sword on and off, the sword meets the player between them
        const string Strike = "send Guard OnWeaponAttackStart; touch Guard/Sword player_character; send Guard OnWeaponAttackEnd; leave Guard/Sword player_character; ";

        static string Play(string commands)
        {
            using (var run = new GameRun())
            {
                // Every test here starts with the guard, because it is put in front of the test's
                // commands.
                string output = run.Play("GhostTownEscape", Guard + commands);
                Assert.DoesNotContain("[Exception]", output);
                return output;
            }
        }

        // What `show Guard` said each time: its position and its component lines.
        static string[] Shows(string output)
        {
            // Skip(1) drops the text before the first Guard show. Each piece is cut at
            // "CapsuleCollider", so every show must contain it; otherwise IndexOf returns −1 and
            // Substring throws.
            return output.Split("\nGuard active=").Skip(1).Select(s => s.Substring(0, s.IndexOf("CapsuleCollider"))).ToArray();
        }

        [Fact]
        public void J10_TheGuardPatrols_SeesThePlayer_ChasesAndStrikes_TheHudShowsEachHit_AtZeroTheLevelIsLost()
        {
            // The three guard shows come one second after Continue, two seconds later, and after
            // the sighting plus 8 seconds. Two strikes follow at a sword damage of 50.
            string output = Play("set Guard/Sword WeaponCollisionCheck.hitDamage 50; " + Continue + "wait 1; show Guard; wait 2; show Guard; "
                + "touch Guard/Sight player_character; wait 0.6; show Guard/Sight; wait 8; show Guard; " + Strike + "show HealthBar; " + Strike
                + "show HealthBar; wait 3.5; show LevelWinFail; show player_character");
            string[] guard = Shows(output);
            // The first destination is P1, the first of the two patrol points.
            Assert.Contains("destination=(3.0, 0.0, 8.0)", guard[0]);
            Assert.Contains("isAlert=False", guard[1]);
            Assert.Contains("tk2dSprite: color=RGBA(1.000, 0.000, 0.000,", output);
            Assert.Contains("isAlert=True", guard[2]);
            Assert.Contains("destination=(0.0, 0.0, 0.0)", guard[2]);
            Assert.Contains("Attacking=True", guard[2]);
            Assert.Contains("sword=True", guard[2]);
            // One strike of 50 should halve the health bar, and the second should empty it. The
            // comma in "fillAmount=0," keeps it from matching 0.5.
            Assert.Contains("fillAmount=0.5", output);
            Assert.Contains("fillAmount=0,", output);
            GameRun.InOrder(output, "fillAmount=0,", "NewDesignEvent Mission4:Fail", "LevelWinFail active=True", "State=2");
        }

        [Fact]
        public void AFreezeStopsTheGuardAndSparesItHits_UnfrozenItChasesAndAttacksAgain()
        {
            // The unfreeze time is 3 seconds. The freeze is shown at once, the kick lands while
            // frozen, and the guard is shown again 2 seconds later and 10 seconds after that.
            string output = Play("set Guard AIController.unfreezeTime 3; " + Continue + "wait 1; touch Guard/Sight player_character; wait 1; "
                + "send Hud FreezeEnemies; send player_character FreezeEnemies; send player_character DelayFreeze; show Guard; send Hud kick; touch Leg Guard; "
                + "send player_character endKickingE; wait 2; show Guard; wait 10; show Guard");
            string[] guard = Shows(output);
            // `position` is the first show up to its rotation, so StartsWith checks that the
            // frozen guard has not moved two seconds later.
            string position = guard[0].Substring(0, guard[0].IndexOf(" rotation"));
            Assert.StartsWith(position, guard[1]);
            Assert.Contains("NavMeshAgent (disabled)", guard[1]);
            Assert.Contains("Animator (disabled)", guard[1]);
            Assert.Contains("health=100,", guard[1]);
            Assert.DoesNotContain("(disabled)", guard[2]);
            Assert.Contains("Attacking=True", guard[2]);
        }

        [Fact]
        public void AWallBetweenHidesThePlayer_ButAGuardOfAStealthLevelThatSeesHimFailsIt()
        {
            // The wall stands at z 4, between the guard at z 8 and the player's side. The guard's
            // patrol points are set to itself so it stays where it is.
            string hidden = Play("add Wall BoxCollider; set Wall Transform.position 0,0,4; set Wall BoxCollider.size 4,3,1; set Guard EnemyPetrol.points Guard; " + Continue
                + "touch Guard/Sight player_character; wait 2; show Guard");
            Assert.Contains("isAlert=False", Shows(hidden)[0]);
            Assert.DoesNotContain("Mission4:Fail", hidden);

            // Without the wall, a guard with OnPlayerDetectedLevelFail should fail the mission
            // within seven seconds of the sighting.
            string seen = Play("set Guard AIController.OnPlayerDetectedLevelFail true; " + Continue + "touch Guard/Sight player_character; wait 7; show LevelWinFail");
            GameRun.InOrder(seen, "NewDesignEvent Mission4:Fail", "LevelWinFail active=True");
        }

        [Fact]
        public void AFearfulGuardThatIsHitKeepsAfterThePlayerOutOfItsSight_AFiringOneToo()
        {
            // After the kick the player is moved to 0,0,-30, out of the guard's sight. Two seconds
            // later the guard should still be alert.
            const string Hit = "set Guard EnemiesType.isHumanFearingAnimal true; set Guard EnemyPetrol.points Guard; " + Continue + "wait 0.5; send Hud kick; "
                + "touch Leg Guard; send player_character endKickingE; set player_character Transform.position 0,0,-30; wait 2; show Guard";
            Assert.Contains("enemyAlert=True", Shows(Play(Hit))[0]);

            using (var run = new GameRun())
            {
                // Replace adds EnemyGunFire to the guard's single "CapsuleCollider;" entry.
                // FireSound and the Rifle are added before Hit runs, for the firing variant.
                string firing = run.Play("GhostTownEscape", "add FireSound#EnemyFireSound AudioSource; " + Guard.Replace("CapsuleCollider;", "CapsuleCollider EnemyGunFire;")
                    + "add Guard/Rifle EnemyShooting ParticleSystem Light; set Guard EnemiesType.is_firing true; " + Hit);
                Assert.DoesNotContain("[Exception]", firing);
                Assert.Contains("enemyAlert=True", Shows(firing)[0]);
            }
        }

        [Fact]
        public void ADeadGuardDropsItsBonus_MoreWhenKilledUnseen_ThePlayerPicksItUp_TheBodyGoes()
        {
            // The drop value is set to 20, but the test expects 22 for this kill, which the guard
            // never saw.
            string output = Play("set Guard HealthController.canGiveBonus true; set Guard HealthController.dropType CASH; set Guard HealthController.dropValue 20; "
                + "set Guard EnemyPetrol.points Guard; " + Continue + "touch KillRange Guard; wait 0.1; send player_character OnStrangleAtackStart; wait 4; "
                + "show CashBonus(Clone); touch player_character CashBonus(Clone); wait 1; list; show txtCash; wait 5; list");
            Assert.Contains("Bonus: bonusType=CASH, value=22", output);
            // `picked` starts at the first list. Its part before the txtCash show is that first
            // list, which still holds the body, and its part after is the second list, taken 5
            // seconds later, where the body is gone.
            string picked = output.Substring(output.IndexOf("scene GhostTownEscape"));
            Assert.DoesNotContain("CashBonus(Clone)", picked);
            Assert.Contains("text=\"22\"", picked);
            Assert.Contains("Guard #EnemyTank", picked.Substring(0, picked.IndexOf("txtCash active")));
            Assert.DoesNotContain("Guard #EnemyTank", picked.Substring(picked.IndexOf("txtCash active")));
        }

        [Fact]
        public void BystandersFleeFromThePlayer_AShotOneDies()
        {
            // Twenty " Exit" entries give each bystander a position list in which every entry is
            // the Exit at 12,0,0.
            string exits = string.Concat(Enumerable.Repeat(" Exit", 20));
            using (var run = new GameRun())
            {
                string output = run.Play("GhostTownEscape", "add Exit; set Exit Transform.position 12,0,0; "
                    + "add Near#OfficeWorker randoCivillianMovement NavMeshAgent Animator AudioSource CapsuleCollider; set Near Transform.position 3,0,0; "
                    + "set Near randoCivillianMovement.position" + exits + "; add Far#OfficeWorker randoCivillianMovement NavMeshAgent Animator AudioSource CapsuleCollider; "
                    + "set Far Transform.position 0,0,8; set Far randoCivillianMovement.position" + exits + "; add GunLevel GunEnable; "
                    + "set GunLevel GunEnable.GunModule player_character; set GunLevel GunEnable.MinimumGunLevel 4; " + Continue + "click 640 360; wait 1; show Near; show Far");
                Assert.DoesNotContain("[Exception]", output);
                // `far` is the tail of `near`, so near.Length − far.Length cuts out Near's show
                // alone.
                string near = output.Substring(output.IndexOf("Near active=True")), far = near.Substring(near.IndexOf("Far active=True"));
                // Near starts at 3,0,0 and must reach the Exit at 12,0,0 within one second. Far,
                // at 0,0,8, is expected dead at its own spot after the click's shot.
                Assert.StartsWith("Near active=True tag=OfficeWorker position=(12.0, 0.0, 0.0)", near);
                Assert.Contains("parameterValues=\"State=1, Translate=4\"", near.Substring(0, near.Length - far.Length));
                Assert.StartsWith("Far active=True tag=OfficeWorker position=(0.0, 0.0, 8.0)", far);
                Assert.Contains("is_alive=False", far);
                Assert.Contains("NavMeshAgent (disabled)", far);
                Assert.Contains("parameterValues=\"State=2\"", far);
            }
        }
    }
}
