// J15: the tutorials (tutorialScripts, tutorialEnemyCatch, FireTutorial, supermoveintroduction with superMoveFollow,
// EnableButton, ArrowPathScript, TutorialScript, Sniper3DMenuTutorialManager, GunBuyStoreTutorial): each steps on the player's moves, taps and contacts,
// shows its messages and saves its flag when done, so the 3D menu's Play goes on to the next tutorial level.
using Xunit;

namespace Tests
{
    /// <summary>
    /// Plays the tutorial levels from scripted sessions and checks the hint messages each step
    /// shows, the flag each tutorial saves, and where Play leads next. Levels are built by adding
    /// objects through command strings: checkpoints (Hint), guards with a catch zone (Guard), fire
    /// and the super-move rigs, plus a strong fist and leg and a punch on the first guard. The
    /// tests check that each flag shows up in the prefs dump only after the step that completes it,
    /// by looking at the output up to that point. Later sessions on the same run then show which
    /// level Play picks from the saved flags.
    /// </summary>
    public class J15TutorialsTests
    {
        /// <summary>
        /// The 3D menu's Play picks the level from the saved tutorial flags; the 5 second wait lets
        /// the level load.
        /// </summary>
        const string Play = "wait 1; send MainMenu3D OnPlayButtonPressed; wait 5; ";
        /// <summary>
        /// Starts the level by sending the begin-screen press to both BeginScreen and Hud.
        /// </summary>
        const string Continue = "send BeginScreen onMissionContinuePressed; send Hud onMissionContinuePressed; wait 1; ";

        // A checkpoint of the level, a trigger the player walks into.
        static string Hint(int n) { return "add Hint" + n + "#Hint HintDesc SphereCollider; set Hint" + n + " SphereCollider.isTrigger true; "; }

        // A guard as a level holds him, who drops nothing, with the fight tutorial's catch zone; the player's fist and leg knock out.
        static string Guard(string name)
        {
            // The name is used as a path prefix, so Guard1/gun and Guard1/tutorialCollider
            // resolve; the gun child is wired as HealthController.gun, and the catch zone is a
            // trigger with tutorialEnemyCatch that the player can touch.
            return "add " + name + "#EnemyTank HealthController EnemiesType AIController EnemyPetrol bloodSpillScript NavMeshAgent Animator AudioSource "
                + "AttackAnimationEventReciever superMoveFollow CapsuleCollider; set " + name + " HealthController.dropType NONE; add " + name + "/Sky001; "
                + "add " + name + "/gun BoxCollider; set " + name + " HealthController.gun " + name + "/gun; add " + name + "/tutorialCollider tutorialEnemyCatch SphereCollider; "
                + "set " + name + "/tutorialCollider SphereCollider.isTrigger true; ";
        }
        /// <summary>
        /// With 200 damage per hit, one punch or kick is enough to knock out a guard.
        /// </summary>
        const string Strong = "set Fist WeaponCollisionCheck.hitDamage 200; set Leg WeaponCollisionCheck.hitDamage 200; ";
        /// <summary>
        /// Only ever hits Guard1; both end-of-punch events are sent so the punch finishes without
        /// animation timing.
        /// </summary>
        const string Punch = "send Hud punch; touch Fist Guard1; send player_character EndPunching; send player_character EndPunching2; ";

        [Fact]
        public void J15_OnAFreshSavePlayStartsTheMovementTutorial_ItsStepsSaveItsFlag_AndAfterARestartPlayGoesToTheFight()
        {
            using (var run = new GameRun())
            {
                // Each hint trigger, entered after a joystick axis push, moves the movement
                // tutorial on by one step, and the message is read after each step.
                string output = run.Play("Menu", Play + Continue + Hint(1) + Hint(2) + Hint(3) + "wait 1; show TutorialMsg; axis Vertical 1; wait 1; "
                    + "touch player_character Hint1; wait 2; show TutorialMsg; axis Horizontal 1; touch player_character Hint2; wait 2; show TutorialMsg; "
                    + "prefs; touch player_character Hint3; wait 1; show TutorialMsg");
                Assert.DoesNotContain("[Exception]", output);
                // Steps 1 to 4 each show their message in turn; the flag is saved before step 4,
                // and the message box closes at the end.
                GameRun.InOrder(output, "Tutorial:Step1", "Mission1:Start", "text=\"使用操纵杆向前移动。\"", "Tutorial:Step2", "text=\"向右移动操纵杆可向右移动。\"",
                    "Tutorial:Step3", "text=\"向逃逸点移动。\"", "MovementTutorial = 1", "Tutorial:Step4", "TutorialMsg active=False");
                // The flag must not be saved before step 3, so the save comes from the later steps
                // only.
                Assert.DoesNotContain("MovementTutorial", output.Substring(0, output.IndexOf("Tutorial:Step3")));
                // With the movement flag saved, the next session's Play starts level 2.
                GameRun.InOrder(run.Play("Menu", Play), "Mission2:Start");
            }
        }

        [Fact]
        public void TheFightTutorialStepsOnSneakTheGuardsCatchesAndKnockouts_AndSavesAtTheEscapePoint()
        {
            using (var run = new GameRun())
            {
                // The movement tutorial is done, so Play opens the fight tutorial on level 2.
                run.Save("MovementTutorial=1");
                // The player enters sneak mode, walks into Guard1's catch zone and punches, then
                // into Guard2's and kicks, and finally reaches the escape point.
                string output = run.Play("Menu", Play + Guard("Guard1") + Guard("Guard2") + Strong + Continue + "show TutorialMsg; wait 2; "
                    + "send player_character ModeChange; wait 1; touch player_character Guard1/tutorialCollider; wait 1; show TutorialMsg; " + Punch + "wait 3; "
                    + "touch player_character Guard2/tutorialCollider; wait 1; show TutorialMsg; send Hud kick; touch Leg Guard2; send player_character endKickingE; wait 1; prefs; "
                    + "touch player_character EscapeCheckPoint; wait 4; prefs");
                Assert.DoesNotContain("[Exception]", output);
                GameRun.InOrder(output, "Mission2:Start", "text=\"点击屏幕进入潜行模式。\"", "text=\"点击按钮。\"", "text=\"点击踢腿按钮进行攻击。\"",
                    "MovementTutorial = 1", "Mission2:Success", "FightTutorial = 1");
                // The fight flag is written only once the level succeeds.
                Assert.DoesNotContain("FightTutorial", output.Substring(0, output.IndexOf("Mission2:Success")));
            }
        }

        [Fact]
        public void TheFireExtinguisherTutorialWaitsForTheFireTheSprayAndTheEscapePoint_ThenPlayGoesToLevelFourAndAfterItToFive()
        {
            using (var run = new GameRun())
            {
                // With the first two flags saved, Play opens level 3.
                run.Save("MovementTutorial=1", "FightTutorial=1");
                // FireZone is the trigger that starts the tutorial, and the fire emits particles
                // at a rate of 4 so there is something to spray.
                string fire = "add FireZone FireTutorial SphereCollider; set FireZone SphereCollider.isTrigger true; add Fire fire_collision ParticleSystem SphereCollider; "
                    + "add Fire/Sparks ParticleSystem; set Fire fire_collision.sparkles Fire/Sparks; set Fire fire_collision.Glow Fire/Sparks; "
                    + "set Fire SphereCollider.isTrigger true; set Fire ParticleSystem.emissionRate 4; ";
                // The extinguisher is taken up by the two player events before its spray touches
                // the fire; the 3 second wait gives the fire time to go out.
                string output = run.Play("Menu", Play + fire + Continue + "show TutorialMsg; touch player_character FireZone; wait 1; show TutorialMsg; "
                    + "show FireExtinguisherHand; send player_character clearFireWithExtinguisher; send player_character enable_fire_exting_E; touch Extinguisher/Spray Fire; wait 3; show FireExtinguisherHand; "
                    + "prefs; touch player_character EscapeCheckPoint; wait 4; prefs");
                Assert.DoesNotContain("[Exception]", output);
                // The extinguisher hand is shown during the spray and hidden afterwards; the fire
                // flag follows the fight flag that was already saved.
                GameRun.InOrder(output, "Mission3:Start", "text=\"磨牙把工厂烧了。拿灭火器。\"", "text=\"轻按灭火器按钮\"", "FireExtinguisherHand active=True",
                    "FireExtinguisherHand active=False", "FightTutorial = 1", "FireExtinguisherTutorial = 1");
                Assert.DoesNotContain("FireExtinguisherTutorial", output.Substring(0, output.IndexOf("Mission3:Success")));
                // level 4, the cart tutorial's level, saves its flag, so after it Play goes on to level 5
                GameRun.InOrder(run.Play("Menu", Play + Continue + "touch player_character EscapeCheckPoint; wait 4"), "Mission4:Start", "Mission4:Success");
                // Once level 4 has saved its flag, the next Play starts level 5.
                GameRun.InOrder(run.Play("Menu", Play), "Mission5:Start");
            }
        }

        [Fact]
        public void TheSuperMoveIntroductionHoldsTheGuardsUntilOneIsDown_TheMagicMoveUntilItsButton()
        {
            // Guard1 is marked as a super-move enemy that follows itself; it starts at 0,0,6, and
            // its follow target is a new HoldSpot at the origin.
            const string Guard1 = "set Guard1 HealthController.superfollow Guard1; set Guard1 HealthController.is_superMoveEnemy true; set Guard1 Transform.position 0,0,6; "
                + "add HoldSpot; set Guard1 superMoveFollow.target HoldSpot; ";
            // The introduction object carries the superMoveObj tag and gets the message box and
            // the single guard it watches.
            const string Intro = "add Introduction#superMoveObj supermoveintroduction; set Introduction supermoveintroduction.TutorialMsg TutorialMsg; "
                + "set Introduction supermoveintroduction.enemies Guard1; ";
            using (var run = new GameRun())
            {
                // Level 3 is selected so the introduction runs; the guard's agent is switched off
                // before the checkpoint, standing for a guard the tutorial is holding.
                string output = run.Play("GhostTownEscape", "set Hud Constants.Selected_Level 3; " + Guard("Guard1") + Guard1 + Intro + Strong
                    + "add TutorialColliders#supermoveColliders; " + Hint(1) + Continue + "wait 1; show TutorialMsg; set Guard1 NavMeshAgent.enabled false; "
                    + "touch player_character Hint1; wait 3; "
                    + "show Guard1; show TutorialMsg; show player_character; prefs; " + Punch + "wait 1; show player_character; prefs");
                Assert.DoesNotContain("[Exception]", output);
                // the guard waits with his agent off, as his tutorial holds him; the follow turns it on and brings him to his spot
                GameRun.InOrder(output, "text=\"拿起枪。\"", "Mission3:CheckPoint1", "Guard1 active=True tag=EnemyTank position=(0.0, 0.0, 0.0)",
                    "text=\"旋转射击操纵杆。\"", "JamJoystick=True", "JamJoystick=False", "SuperMoveTutorial = 1");
                // The flag may appear only after the joystick has been released.
                Assert.DoesNotContain("SuperMoveTutorial", output.Substring(0, output.IndexOf("JamJoystick=False")));
            }
            using (var run = new GameRun())
            {
                // Level 7 with isSuperMoveTutorail set runs the magic-move branch, which waits for
                // the super-move button.
                string output = run.Play("GhostTownEscape", "set Hud Constants.Selected_Level 7; " + Guard("Guard1") + Guard1 + Intro
                    + "set Introduction supermoveintroduction.isSuperMoveTutorail true; " + Hint(1) + Continue + "touch player_character Hint1; wait 3; "
                    + "show TutorialMsg; show SuperMovePointer; prefs; send Hud superMove; wait 1; show SuperMovePointer; prefs");
                Assert.DoesNotContain("[Exception]", output);
                // The pointer shows at the checkpoint and hides after the superMove press, and
                // MagicMoveTutorial is saved.
                GameRun.InOrder(output, "Mission7:CheckPoint1", "text=\"按超级移动按钮。\"", "SuperMovePointer active=True", "SuperMovePointer active=False",
                    "MagicMoveTutorial = 1");
                // The flag must not be saved before the pointer hides.
                Assert.DoesNotContain("MagicMoveTutorial", output.Substring(0, output.IndexOf("SuperMovePointer active=False")));
            }
        }

        [Fact]
        public void TheAxeTutorialPointsAtTheTreeAtTheSecondCheckpoint_AndCutsItAtTheThird()
        {
            using (var run = new GameRun())
            {
                // Level 6 with goForAxeTutorial set runs the axe tutorial against a tree at 5,0,0;
                // the hand starts inactive and no colliders are given.
                string output = run.Play("GhostTownEscape", Continue + "set Hud Constants.Selected_Level 6; add AxeTutorial EnableButton; "
                    + "set AxeTutorial EnableButton.goForAxeTutorial true; set AxeTutorial EnableButton.AxeTutorialColliders none; add Tree; set Tree Transform.position 5,0,0; set AxeTutorial EnableButton.TutorialTree Tree; set AxeTutorialHand GameObject.active false; "
                    + Hint(1) + Hint(2) + Hint(3) + "wait 3; touch player_character Hint1; wait 1.5; show AxeTutorialHand; touch player_character Hint2; wait 2; "
                    + "show AxeTutorialHand; show player_character; prefs; touch player_character Hint3; wait 5; show AxeTutorialHand; show spear; prefs");
                Assert.DoesNotContain("[Exception]", output);
                // At the second checkpoint the hand appears, the player turns to a yaw of 90
                // degrees (towards +x, where the tree stands) and the joystick is jammed; at the
                // third, the hand hides and the spear becomes active.
                GameRun.InOrder(output, "AxeTutorialHand active=False", "AxeTutorialHand active=True", "rotation=(-0.0, 90.0, 0.0)", "JamJoystick=True",
                    "AxeTutorialHand active=False", "spear active=True", "AxeTutorial = 1");
                // The axe flag is printed once across both prefs dumps, so it is saved only after
                // the third checkpoint.
                Assert.Equal(output.LastIndexOf("AxeTutorial = 1"), output.IndexOf("AxeTutorial = 1"));
            }
        }

        [Fact]
        public void TheArrowPathLightsEveryArrowInTurn_AndTheShootAgainDialogueResumesTheGameAsItCloses()
        {
            // Samples the last arrow eight times, 0.05 s apart, to catch it lighting and then
            // going dark.
            string arrows = string.Concat(System.Linq.Enumerable.Repeat("wait 0.05; show Path/A2; ", 8));
            using (var run = new GameRun())
            {
                string output = run.Play("GhostTownEscape", Continue + "add Path ArrowPathScript; add Path/A1; add Path/A2; set Path/A1 GameObject.active false; "
                    + "set Path/A2 GameObject.active false; set Path ArrowPathScript.arrows Path/A1 Path/A2; " + arrows
                    + "add Tutorial2 TutorialScript; add Tutorial2/ShootAgain; set Tutorial2 TutorialScript.hud Hud; set Tutorial2 TutorialScript.ShootAgainDialogue Tutorial2/ShootAgain; "
                    + "set Tutorial2 GameObject.active true; send Tutorial2 ShowFireAgainDialogue; wait 1; show HudItems; show LevelTimer; "
                    + "send Tutorial2 onShootAgainPressed; wait 2; show ShootAgain; show HudItems; show LevelTimer");
                Assert.DoesNotContain("[Exception]", output);
                // the last arrow lights too before the path goes dark
                GameRun.InOrder(output, "A2 active=True", "A2 active=False");
                // the dialogue pauses the game and hides the HUD; closing it brings both back
                GameRun.InOrder(output, "HudItems active=False", "text=\"00:58\"", "ShootAgain active=False", "HudItems active=True", "text=\"00:56\"");
            }
        }

        [Fact]
        public void TheMenuTutorialPointsAtPlay_AndTheStoreTutorialLeadsThroughSelectBuyEquipAndConfirm()
        {
            using (var run = new GameRun())
            {
                string output = run.Play("Menu", "wait 1; show PlayButton; send MainMenuManager OnStoreButtonPressed; wait 2.5; show WeaponSwipe; "
                    + "send Store onSniperButton 1; show ClickBuy; show HandAnimation; send Store OnBuyGun; show EquipGun; send Store OnSelectGun; wait 1; "
                    + "show ConfirmBuy; show HandAnimation; send Store GunBuyTutorialComplete; show PlayPanel; prefs");
                Assert.DoesNotContain("[Exception]", output);
                // Play is pointed at first; in the store, the steps go in order: weapon swipe,
                // buy, equip, confirm. The hand moves to a fixed position for the confirm step,
                // the play panel returns, and both store tutorial flags are saved.
                GameRun.InOrder(output, "[Log] Welcome", "PlayButton active=True", "WeaponSwipe active=True", "ClickBuy active=True", "HandAnimation active=True",
                    "EquipGun active=True", "ConfirmBuy active=True", "position=(31.7, 201.3, -18.0)", "PlayPanel active=True",
                    "SNIPER3D_STORE_TUTORIAL = 1", "SNIPER3D_STORE_TUTORIAL_BUY_GUN = 1");
            }
        }
    }
}
