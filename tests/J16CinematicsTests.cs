// J16: the cinematics and cameras run their timed sequences to their ends: the princess and intro cinematics load their
// scenes, the car, helicopter and getaway endings complete the level, the camera and helicopter intros hand control back,
// camera paths raise their events, the follow and look cameras follow.
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The tests each open one GameRun in a using block, play a scene with a script of commands
    /// separated by semicolons, and check the printed output by fragments; some tests play more
    /// than one scene in the same run.
    /// </summary>
    public class J16CinematicsTests
    {
        // A hint place of the level, taken by the player.
        static string Hint(int n)
        {
            // Hint(2) gives an object Hint2 with HintDesc and a SphereCollider, sets that collider
            // as a trigger before player_character touches it, and the trailing "; " lets the
            // result sit between other commands, as the car ending does with three hints.
            return "add Hint" + n + "#Hint HintDesc SphereCollider; set Hint" + n + " SphereCollider.isTrigger true; touch player_character Hint" + n + "; ";
        }

        /// <summary>
        /// The waits add up to 20 seconds, with shows at 3, 11, 16 and 20 seconds; the list and
        /// prefs at the end must already report the castle scene and the saved CineMaticHasPlayed
        /// flag.
        /// </summary>
        [Fact]
        public void J16_PrincessCinematic_ZoomsTurnsActsAndDies_ThenLoadsTheDragonsLevel()
        {
            using (var run = new GameRun())
            {
                string output = run.Play("PrincessCinematics", "wait 3; show \"Main Camera\"; wait 8; show CamParent; show Evil/Fire; wait 5; show Evil; "
                    + "show Princess; wait 4; list; prefs");
                Assert.DoesNotContain("[Exception]", output);
                // A state parameter of 1 must be printed before the Princess line and one of 4
                // after it, and both before the castle scene appears in the list.
                GameRun.InOrder(output, "fieldOfView=60", "CamParent active=True tag=Untagged position=(0.0, 0.0, 0.0) rotation=(0.0, 200.0, 0.0)",
                    "Fire active=True", "parameterValues=\"state=1\"", "Princess active=True tag=Untagged position=(0.0, -0.1, 0.0)",
                    "parameterValues=\"state=4\"", "scene castle medieval env", "DragonsScene: DragonsSceneBehaviour", "CineMaticHasPlayed = 1");
            }
        }

        [Fact]
        public void Intro_CaptionTypesThenTheBoat_PrisonerWalksAttacksAndRuns_TheBoatAtTheJettyStillLoadsTheMenuOnce()
        {
            using (var run = new GameRun())
            {
                // Shows fall at 1, 3, 6, 14, 17.5, 18.5 and 29.7 seconds and the list at 33.7;
                // between the shows at 17.5 and 18.5 seconds CCTV must turn from inactive to
                // active.
                string output = run.Play("cinematics2", "wait 1; show CCTV; show Ambience1; show Caption; wait 2; show Boat; show Prison; "
                    + "touch Cinematics #Fireman; wait 3; show Ambience1; show Ambience2; wait 8; show Prisoner; wait 3.5; show Prisoner; show CCTV; "
                    + "wait 1; show CCTV; wait 11.2; show Prisoner; wait 4; list; prefs");
                Assert.DoesNotContain("[Exception]", output);
                // Prisoner must move from (0, 0, 5) at 14 seconds to (5, 0, 5) at 17.5 and (5, 0,
                // 50) at 29.7, with Attacking=True printed between the second and third positions.
                GameRun.InOrder(output, "CCTV active=False", "Ambience1 active=True", "isPlaying=True", "text=\"Escape\"", "Boat active=True",
                    "Prison active=False", "[Log] Boat", "Ambience1 active=True", "isPlaying=False", "Ambience2 active=True", "isPlaying=True",
                    "Prisoner active=True tag=Untagged position=(0.0, 0.0, 5.0)", "Prisoner active=True tag=Untagged position=(5.0, 0.0, 5.0)",
                    "Attacking=True", "CCTV active=False", "CCTV active=True", "Prisoner active=True tag=Untagged position=(5.0, 0.0, 50.0)",
                    "Translate=0", "scene Menu", "MainMenu3D: MainMenu", "CineMaticHasPlayed = 1");
                // Assert.Single fails on zero matches as well as on two or more, so the menu's
                // start text must occur exactly once in the whole output.
                Assert.Single(Regex.Matches(output, "!! MainMenuManager Start"));
            }
        }

        /// <summary>
        /// One GameRun plays GhostTownEscape three times, once per ending, building each ending's
        /// objects by script.
        /// </summary>
        [Fact]
        public void CarHelicopterAndGetawayEndings_CompleteTheLevel_TheCarComesAtTheSecondHint()
        {
            using (var run = new GameRun())
            {
                // The checkpoints are expected as Mission41 after Selected_Level is set to 41;
                // both paths start inactive, the hints are taken at about 0.1, 1.1 and 12.1
                // seconds, and carData is shown at 2.1 and 12.1 seconds.
                string car = run.Play("GhostTownEscape", "set Hud Constants.Selected_Level 41; add CarPath1 CameraPathAnimator; add CarPath2 CameraPathAnimator; "
                    + "set CarPath1 GameObject.active false; set CarPath2 GameObject.active false; add Car#CarMovement CarMovement AudioSource; "
                    + "set Car CarMovement.CarComing CarPath1; set Car CarMovement.CarGoing CarPath2; set Car CarMovement.player player_character; "
                    + "set Car CarMovement.carSound Car; set Car CarMovement.hud Hud/HudItems; wait 0.1; " + Hint(1) + "wait 1; " + Hint(2)
                    + "wait 1; show carData; wait 10; show carData; show driver; " + Hint(3) + "wait 2; show player_character; wait 14; show LevelWinFail");
                Assert.DoesNotContain("[Exception]", car);
                GameRun.InOrder(car, "Mission41:CheckPoint1", "Mission41:CheckPoint2", "[CameraPath] CarPath1 started", "rotateWheel=True",
                    "[CameraPath] CarPath1 finished", "rotateWheel=False", "driver active=True tag=Untagged position=(-1.0, 0.0, 0.0)",
                    "Mission41:CheckPoint3", "player_character active=False", "[CameraPath] CarPath2 started", "[CameraPath] CarPath2 finished",
                    "!! lvlComplete", "LevelWinFail active=True");
                // Only the text before the first CheckPoint2 is searched, so CarPath1 must not
                // start on the first hint; the fragments above already require CheckPoint2,
                // without which IndexOf would return -1 and Substring would throw.
                Assert.DoesNotContain("CarPath1 started", car.Substring(0, car.IndexOf("CheckPoint2")));

                // The touch must hide both player_character and the main camera, and LevelWinFail
                // must still be inactive at 4.5 seconds before turning active by 7.5 seconds.
                string heli = run.Play("GhostTownEscape", "add HeliPath CameraPathAnimator; set HeliPath GameObject.active false; "
                    + "add Heli HeliEscape BoxCollider AudioSource; set Heli HeliEscape.heli HeliPath; set Heli HeliEscape.playerCam \"Main Camera\"; "
                    + "touch Heli player_character; show player_character; show \"Main Camera\"; wait 4.5; show LevelWinFail; wait 3; show LevelWinFail");
                Assert.DoesNotContain("[Exception]", heli);
                GameRun.InOrder(heli, "player_character active=False", "Main Camera active=False", "[CameraPath] HeliPath started",
                    "LevelWinFail active=False", "!! lvlComplete", "LevelWinFail active=True");

                // EscapeFrom gets its car, target and both cameras before the touch; EscapeCam
                // starts inactive, so its first show proves the touch turned it on, and
                // GetawayTarget sits at (0, 0, 50).
                string getaway = run.Play("GhostTownEscape", "add EscapeCam; set EscapeCam GameObject.active false; add Getaway; add GetawayTarget; "
                    + "set GetawayTarget Transform.position 0,0,50; add EscapeCar EscapeFrom BoxCollider AudioSource; set EscapeCar BoxCollider.isTrigger true; "
                    + "set EscapeCar EscapeFrom.car Getaway; set EscapeCar EscapeFrom.carTarget GetawayTarget; set EscapeCar EscapeFrom.EscapeCam EscapeCam; "
                    + "set EscapeCar EscapeFrom.Cam \"Main Camera\"; touch player_character EscapeCar; show EscapeCam; wait 4; show Getaway; show LevelWinFail");
                Assert.DoesNotContain("[Exception]", getaway);
                // The Getaway fragment stops at the first digit of z, so any z whose printed text
                // starts with 2, such as 2.5 or 24.0, passes.
                GameRun.InOrder(getaway, "EscapeCam active=True", "!! lvlComplete", "Getaway active=True tag=Untagged position=(0.0, 0.0, 2", "LevelWinFail active=True");
            }
        }

        [Fact]
        public void CameraAndHelicopterIntros_HandControlBack()
        {
            using (var run = new GameRun())
            {
                // Entry 0 of animationData carries the message Tank, a 2 second move to local (0,
                // 10, -10), a 1 second text delay and a 90 degree yaw turn; shows come at 1, 4 and
                // 7 seconds.
                string intro = run.Play("Tank3D", "add Controls; add IntroCamera CameraIntroAnimationController SmoothFollow CameraFade; "
                    + "set IntroCamera CameraIntroAnimationController.UI Controls; set IntroCamera SmoothFollow.target Tank1; "
                    + "set IntroCamera CameraIntroAnimationController.animationData.0.message Tank; "
                    + "set IntroCamera CameraIntroAnimationController.animationData.0.localPosition 0,10,-10; "
                    + "set IntroCamera CameraIntroAnimationController.animationData.0.time 2; set IntroCamera CameraIntroAnimationController.animationData.0.delayForText 1; "
                    + "set IntroCamera CameraIntroAnimationController.animationData.0.rotataionDelta 0,90,0; wait 1; show Controls; show textmesh; "
                    + "wait 3; show IntroCamera; wait 3; show IntroCamera; show Controls");
                Assert.DoesNotContain("[Exception]", intro);
                // At 1 second only "Ta", two of the four letters, is expected; at 4 seconds the
                // camera is at its target with SmoothFollow off and the overlay alpha 1, and by 7
                // seconds SmoothFollow has Tank1, alpha is 0 and Controls are back.
                GameRun.InOrder(intro, "Controls active=False", "text=\"Ta\"", "IntroCamera active=True tag=Untagged position=(0.0, 10.0, -10.0) rotation=(-0.0, 90.0, 0.0)",
                    "SmoothFollow (disabled)", "m_TargetScreenOverlayColor=RGBA(0.000, 0.000, 0.000, 1.000)", "SmoothFollow: target=Tank1",
                    "m_TargetScreenOverlayColor=RGBA(0.000, 0.000, 0.000, 0.000)", "Controls active=True");

                string heli = run.Play("OldShooter", "send LevelSwitchHandler setStartingPosition; set Player GameObject.active false; add HeliCam; "
                    + "add Heli MoveHeli; set Heli MoveHeli.player Player; set Heli MoveHeli.level LevelSwitchHandler; set Heli MoveHeli.cam HeliCam; "
                    + "wait 10; show Heli; wait 18; show Player; wait 3; show HeliCam; show Player; show Heli");
                Assert.DoesNotContain("[Exception]", heli);
                // Player must still be inactive at 28 seconds and active at 31, when HeliCam sits
                // at (0, -15, 0) and Heli no longer exists, reported as "error: no object Heli".
                GameRun.InOrder(heli, "Heli active=True tag=Untagged position=(-22.", "Player active=False", "HeliCam active=True tag=Untagged position=(0.0, -15.0, 0.0)",
                    "Player active=True", "error: no object Heli");
            }
        }

        [Fact]
        public void CameraPaths_PlayWhenTheirTurnComes()
        {
            using (var run = new GameRun())
            {
                // TestPath has playOnStart off and the button flag is set only after the 2 second
                // show; the chair gets SitPath and the main camera before the touch and Test; the
                // mover's two waypoints wait 1 second each, and CarCam is shown 1.5 seconds after
                // setup and 2.4 seconds after callFunction.
                string output = run.Play("GhostTownEscape", "add TestPath CameraPathAnimator; set TestPath CameraPathAnimator.playOnStart false; "
                    + "add TestCam testCameraScript; set TestCam testCameraScript.animator TestPath; wait 2; show TestCam; set TestCam testCameraScript.startCameraBtn true; "
                    + "wait 0.2; add SitPath CameraPathAnimator; set SitPath GameObject.active false; add Chair detectPlayerForLevel8 BoxCollider CameraRotationScript; "
                    + "set Chair BoxCollider.isTrigger true; set Chair detectPlayerForLevel8.camFollow \"Main Camera\"; set Chair detectPlayerForLevel8.playerAnimatorpath SitPath; "
                    + "touch player_character Chair; show \"Main Camera\"; show player_character; send Chair Test; wait 2; show CameraPivot; "
                    + "add CarCam; add Point1 WayPoint; set Point1 WayPoint.waitTime 1; set Point1 Transform.localPosition 0,5,0; add Point2 WayPoint; "
                    + "set Point2 WayPoint.waitTime 1; set Point2 Transform.localPosition 10,5,0; set Point2 Transform.localEulerAngles 0,90,0; "
                    + "add Mover CameraMovement_new; set Mover CameraMovement_new.points Point1 Point2; set Mover CameraMovement_new.CarCamera CarCam; "
                    + "wait 1.5; show CarCam; set Mover CameraMovement_new.callFunction true; wait 2.4; show CarCam; wait 1");
                Assert.DoesNotContain("[Exception]", output);
                GameRun.InOrder(output, "TestCam active=True", "[CameraPath] TestPath started", "[CameraPath] SitPath started", "lerpFactor=0.1",
                    "MovePlayer=True", "JamJoystick=True", "CameraPivot active=True tag=CameraPivot position=(0.0, 0.0, 0.0) rotation=(-0.0, 90.0, 0.0)",
                    "CarCam active=True tag=Untagged position=(0.0, 0.0, 0.0)",
                    "CarCam active=True tag=Untagged position=(10.0, 5.0, 0.0) rotation=(-0.0, 90.0, 0.0)");
                // The output before the TestCam show must not hold the TestPath start, so during
                // the first 2 seconds the path stays still.
                Assert.DoesNotContain("TestPath started", output.Substring(0, output.IndexOf("TestCam active=")));
            }
        }

        [Fact]
        public void FollowAndLookCameras_FollowThePlayerAndTheMouse_TheShakeKeepsItsDepthAndSettles_TheJetFliesItsPath()
        {
            using (var run = new GameRun())
            {
                string output = run.Play("GhostTownEscape", "add FollowCam follow_new; set FollowCam follow_new.target player_character; add LookCam CameraLookAt; "
                    + "set LookCam Transform.position 0,10,-10; set LookCam CameraLookAt.target player_character; set LookCam CameraLookAt.startLookAt true; "
                    + "add LookAround MouseLook; add Turret SimpleSmoothMouseLook; add Shaker CameraShake; set Shaker CameraShake.camTransform Shaker; "
                    + "set Shaker GameObject.active false; set Shaker Transform.position 0,0,-10; set Shaker GameObject.active true; "
                    + "set PlayerPosition Transform.position 10,0,0; wait 1; show \"Main Camera\"; show FollowCam; show LookCam; "
                    + "set Shaker CameraShake.shake 1; axis \"Mouse X\" 1; wait 0.5; axis \"Mouse X\" 0; show LookAround; show Turret; show Shaker; "
                    + "click 100 100; wait 1; show Shaker; list");
                Assert.DoesNotContain("[Exception]", output);
                // LookCam's rotation (35.3, 45.0) is the view from (0, 10, -10) along direction
                // (1, -1, 1), for example toward (10, 0, 0): yaw atan(10/10) = 45 degrees, pitch
                // atan(10/14.14) ≈ 35.3 degrees, 14.14 being the flat distance √(10² + 10²).
                GameRun.InOrder(output, "Main Camera active=True tag=MainCamera position=(7.", "FollowCam active=True tag=Untagged position=(7.", ", 2.0, -9.",
                    "LookCam active=True tag=Untagged position=(0.0, 10.0, -10.0) rotation=(35.3, 45.0, 0.0)",
                    "LookAround active=True tag=Untagged position=(0.0, 0.0, 0.0) rotation=(-0.0, 225.0, 0.0)", "Turret active=True", "rotation=(-0.0, 78.0",
                    "Shaker active=True", "Shaker active=True tag=Untagged position=(0.0, 0.0, -10.0)", "bulletPrefab(Clone): Bullet");
                // Regex.Match takes the first Shaker line, the one printed after half a second of
                // shaking: it must be off (0, 0, -10) yet still end in z -10, while the later line
                // must read (0, 0, -10) again.
                Assert.DoesNotContain("position=(0.0, 0.0, -10.0)", Regex.Match(output, "Shaker active=[^\n]*").Value);
                Assert.Contains(", -10.0) rotation", Regex.Match(output, "Shaker active=[^\n]*").Value);

                // In the Effects scene F22 must be at z 6 after 1 second and at z 30 after 6, 24
                // units further along z.
                string jet = run.Play("Effects", "wait 1; show F22; wait 5; show F22");
                GameRun.InOrder(jet, "F22 active=True tag=Untagged position=(0.0, 0.0, 6.0)", "F22 active=True tag=Untagged position=(0.0, 0.0, 30.0)");
            }
        }

        [Fact]
        public void LevelCinematics_ConversationTypesAndWalksOn_CameraAlarmSetsGuardsChasing_WalkStopsAfterItsSteps()
        {
            using (var run = new GameRun())
            {
                // TalkDoor starts with all constraints frozen; the text is shown 2 and 6 seconds
                // after StartConversation, and Walker, aimed at (0, 0, 10), is sent playWalkSound
                // eight times before its last show.
                string output = run.Play("GhostTownEscape", "add TalkDoor#LockedDoor Rigidbody; set TalkDoor Rigidbody.constraints FreezeAll; "
                    + "add TalkJoystick CNJoystick; add Talk conversationscript AnimateTweenUsingPositionArray; set Talk conversationscript.Joystick TalkJoystick; "
                    + "set Talk conversationscript.Message Hello; wait 0.1; send Talk StartConversation; wait 2; show textmesh; show TalkJoystick; wait 4; show textmesh; "
                    + "send Talk ResumeGame; show TalkDoor; wait 2.1; show PlayerPosition; show TalkJoystick; "
                    + "add Guard#EnemyTank AIController EnemiesType EnemyPetrol NavMeshAgent Animator AudioSource AttackAnimationEventReciever; "
                    + "add Runner PlayerEscapeCinematic AudioSource SphereCollider; wait 0.1; touch Runner #CCTVLight; show Guard; "
                    + "add WalkTarget; set WalkTarget Transform.position 0,0,10; set WalkTarget Transform.eulerAngles 0,90,0; "
                    + "add Walker PlayerMovement NavMeshAgent Animator AudioSource; set Walker PlayerMovement.target WalkTarget; wait 1; show Walker; "
                    + "send Walker playWalkSound; send Walker playWalkSound; send Walker playWalkSound; send Walker playWalkSound; send Walker playWalkSound; "
                    + "send Walker playWalkSound; send Walker playWalkSound; send Walker playWalkSound; wait 0.1; show Walker");
                Assert.DoesNotContain("[Exception]", output);
                // The fragment "  CNJoystick\n" matches the component line with nothing after its
                // name, unlike "CNJoystick (disabled)", so after ResumeGame the joystick must be
                // on again; Walker must stop, its NavMeshAgent off, only after the eight steps.
                GameRun.InOrder(output, "text=\"H", "CNJoystick (disabled)", "text=\"Hello\"", "constraints=None",
                    "PlayerPosition active=True tag=PlayerPosition position=(140.0, 0.0, 0.0)", "TalkJoystick active=True", "  CNJoystick\n",
                    "runThreshold=50", "Walker active=True tag=Untagged position=(0.0, 0.0, 3.", "DoWalk=True",
                    "NavMeshAgent (disabled)", "DoWalk=False");
            }
        }
    }
}
