// J08: the player's movement and actions (Controller3DExample on the CN Controls axes, jump, the camera pivot, climbing through
// EnableClimbButton/AttackAnimationEventReciever/LadderCentre/DetectClimbPlayer, PushObjects, Disassamble_Sink,
// SneakMode, TrySelection).
using Xunit;

namespace Tests
{
    public class J08MovementTests
    {
        /// <summary>
        /// Waits two seconds, sends onMissionContinuePressed to BeginScreen, then waits half a
        /// second more, so every test's own commands start only after that press.
        /// </summary>
        const string Start = "wait 2; send BeginScreen onMissionContinuePressed; wait 0.5; ";

        /// <summary>
        /// Each test's run is disposed by the using block once its output is read. Any
        /// "[Exception]" line in the output fails the test, whatever else it asserts.
        /// </summary>
        static string Play(string commands)
        {
            using (var run = new GameRun())
            {
                string output = run.Play("GhostTownEscape", Start + commands);
                Assert.DoesNotContain("[Exception]", output);
                return output;
            }
        }

        [Fact]
        public void J08_JoystickTurnsThePlayerToWalkAndRun_ReleasedHeStands_JumpJumps()
        {
            // Horizontal alone at 1 should face the player to yaw 90. Both axes at 1 should give
            // 45, the angle between them. With both axes back at 0, the same show should read
            // Translate=0 along with Jump=True.
            string output = Play("axis Horizontal 1; wait 0.5; show player_character; axis Vertical 1; wait 0.5; show player_character; "
                + "axis Horizontal 0; axis Vertical 0; wait 0.5; send player_character OnJump; show player_character");
            // The trailing "\n  CharacterController" ties this rotation to the show whose next
            // line is the CharacterController, and not to some other object's 90 degrees.
            Assert.Contains("rotation=(-0.0, 90.0, 0.0) scale=(1.0, 1.0, 1.0)\n  CharacterController", output);
            Assert.Contains("parameterValues=\"fire=False, State=0, Translate=5.9\"", output);
            Assert.Contains("rotation=(-0.0, 45.0, 0.0)", output);
            Assert.Contains("parameterValues=\"fire=False, State=1, Translate=5.9\"", output);
            Assert.Contains("parameterValues=\"fire=False, State=0, Translate=0, Jump=True\"", output);
        }

        [Fact]
        public void TheJoystickGoesTheCamerasWay_AndAJammedJoystickIsIgnored()
        {
            // With the camera at yaw 180, Vertical 1 should turn the player to 180. Once
            // JamJoystick is set, Horizontal 1 should leave him at 180 with Translate=0.
            string output = Play("set \"Main Camera\" Transform.eulerAngles 0,180,0; axis Vertical 1; wait 0.5; show player_character; "
                + "set player_character Controller3DExample.JamJoystick true; axis Vertical 0; axis Horizontal 1; wait 0.5; show player_character");
            // `turned` is the first show of player_character and `jammed` the second, so the
            // substring between them holds only the show from before the jam.
            int turned = output.IndexOf("player_character active="), jammed = output.IndexOf("player_character active=", turned + 1);
            Assert.Contains("rotation=(0.0, 180.0, 0.0)", output.Substring(turned, jammed - turned));
            Assert.Contains("rotation=(0.0, 180.0, 0.0)", output.Substring(jammed));
            Assert.Contains("Translate=0", output.Substring(jammed));
        }

        [Fact]
        public void TheJoysticksOffsetTurnHoldsThroughAnAttack_AndTheCameraTurnedBehindThePlayerIsLetGoThere()
        {
            // The offset of 30 plus the joystick's 90 gives the expected 120. After
            // MoveCamBehindPlayer and 8 seconds the pivot's yaw is only required to start with
            // 119.
            string output = Play("set player_character Controller3DExample.joyStickOffset 30; axis Horizontal 1; wait 0.5; send player_character OnKickAtackStart; "
                + "wait 0.3; show player_character; wait 0.3; show player_character; send player_character MoveCamBehindPlayer; wait 8; show CameraPivot; "
                + "set CameraPivot Transform.eulerAngles 0,10,0; wait 1; show CameraPivot");
            // the kick stops the joystick's updates; the player keeps facing the joystick's way plus the offset
            string[] shows = output.Split("player_character active=True");
            Assert.Contains("isAttacking=True", shows[1]);
            Assert.Contains("rotation=(-0.0, 120.0, 0.0)", shows[1]);
            Assert.Contains("rotation=(-0.0, 120.0, 0.0)", shows[2]);
            // the pivot turns to 120 degrees, then another turn of it stays
            GameRun.InOrder(output, "CameraPivot active=True tag=CameraPivot position=(0.0, 0.0, 0.0) rotation=(-0.0, 119",
                "CameraPivot active=True tag=CameraPivot position=(0.0, 0.0, 0.0) rotation=(-0.0, 10.0, 0.0)");
        }

        [Fact]
        public void TheClimbZoneShowsTheButton_ClimbTakesThePipe_UpClimbs_ClimbAgainLetsGo_TheHandEndsALadder()
        {
            // The pipe sits at 1,0,1, and once on it the player is expected at 1.5,0,1. The
            // ladder's hand touches check that LadderTop alone gives no ClimbOnLadderEnd, while
            // touching LadderMid, leaving LadderTop and touching it again does.
            string output = Play("add Pipe#Pipe; add Pipe/Grip; set Pipe Transform.position 1,0,1; add PipeZone EnableClimbButton SphereCollider; "
                + "set PipeZone SphereCollider.isTrigger true; set PipeZone EnableClimbButton.HudButton Hud/HudItems/ClimbButton; "
                + "touch player_character PipeZone; show ClimbButton; send Hud Climbing; axis Vertical 1; wait 0.5; show player_character; "
                + "send Hud Climbing; wait 1; show player_character; add LadderMid LadderCentre SphereCollider; add LadderTop DetectClimbPlayer SphereCollider; "
                + "set LadderTop DetectClimbPlayer.is_ladder true; set LadderTop DetectClimbPlayer.anim player_character; "
                + "touch PlayerHand LadderTop; wait 0.1; show player_character; touch PlayerHand LadderMid; leave PlayerHand LadderTop; touch PlayerHand LadderTop; wait 0.1; show player_character");
            Assert.Contains("ClimbButton active=True", output);
            // Splitting on the header leaves shows[0] as everything before the first show, so
            // shows[1] through shows[4] are the four player shows in order.
            string[] shows = output.Split("player_character active=True");
            Assert.Contains("position=(1.5, 0.0, 1.0)", shows[1]);
            Assert.Contains("EnablePipeMovement=True, MoveWithPipes=6", shows[1]);
            Assert.Contains("NavMeshAgent (disabled)", shows[1]);
            Assert.Contains("EnablePipeMovement=False, MoveWithPipes=0", shows[2]);
            // A component line ending in a colon stands for an enabled NavMeshAgent, as opposed to
            // the "(disabled)" form in shows[1].
            Assert.Contains("  NavMeshAgent:", shows[2]);
            Assert.DoesNotContain("ClimbOnLadderEnd", shows[3]);
            Assert.Contains("ClimbOnLadderEnd=True", shows[4]);
        }

        [Fact]
        public void PushFreesTheCrateForTwoSeconds_PullTakesTheSinkApart()
        {
            // The crate is shown 0.2 seconds after the push, while freed, and again 2.5 seconds
            // later, after the two-second release. The sink is shown 1.2 seconds after the pull,
            // at BrokenSink's position 3,1,0, and again 2.2 seconds later.
            string output = Play("add Crate PushObjects Rigidbody BoxCollider; set Crate BoxCollider.isTrigger true; touch player_character Crate; "
                + "send player_character OnPush; wait 0.2; show Crate; wait 2.5; show Crate; add BrokenSink#BrokenSink; set BrokenSink Transform.position 3,1,0; "
                + "add Sink Disassamble_Sink Rigidbody BoxCollider; set Sink BoxCollider.isTrigger true; touch player_character Sink; wait 0.1; "
                + "send player_character OnPull; wait 1.2; show Sink; wait 2.2; show Sink; show player_character");
            string[] crate = output.Split("Crate active=True");
            Assert.Contains("constraints=116", crate[1]);
            Assert.Contains("isTrigger=False", crate[1]);
            // The second crate show must be back to FreezeAll with its trigger on, undoing the
            // first show's constraints and isTrigger=False.
            Assert.Contains("constraints=FreezeAll", crate[2]);
            Assert.Contains("isTrigger=True", crate[2]);
            string[] sink = output.Split("Sink active=True");
            Assert.Contains("position=(3.0, 1.0, 0.0)", sink[1]);
            Assert.Contains("isTrigger=False", sink[2]);
            Assert.Contains("is_sink_in_hand=False", output);
        }

        [Fact]
        public void SneakMutesTheFeet_SneakAgainGivesTheirSoundBack()
        {
            // The foot volume is set to 0.5 first, so restoring it is distinguishable from a
            // default. "volume=0," with its comma cannot match 0.5.
            string output = Play("set rightFootAudio AudioSource.volume 0.5; send player_character ModeChange; show rightFootAudio; show player_character; "
                + "send player_character ModeChange; show rightFootAudio; show player_character");
            string[] shows = output.Split("rightFootAudio active=True");
            Assert.Contains("volume=0,", shows[1]);
            Assert.Contains("ifSneakMode=True", shows[1]);
            Assert.Contains("SneakMode=1", shows[1]);
            Assert.Contains("volume=0.5,", shows[2]);
            Assert.Contains("ifSneakMode=False", shows[2]);
        }

        [Fact]
        public void TheToolTrayShowsTheChosenToolAndItsButton()
        {
            // After the rod selection, the file selection shows the Cutter on the player, turns
            // the player's Rod off and sets EquipedText. The expected text contains a real
            // newline.
            string output = Play("send ToolTray OnRodSelection; wait 1.5; show ToolTray/Rod; show ToolTray/Attack; show player_character/Rod; show RodIcon; show Pointer; "
                + "send ToolTray OnFileSelection; show player_character/Cutter; show player_character/Rod; show EquipedText");
            Assert.Contains("Rod active=True", output);
            Assert.Contains("Attack active=False", output);
            Assert.Contains("RodIcon active=True", output);
            Assert.Contains("Pointer active=True tag=Untagged position=(172.3", output);
            Assert.Contains("Cutter active=True", output);
            Assert.Contains("Rod active=False", output);
            Assert.Contains("text=\"You can cut the fence \n with the cutter\"", output);
        }
    }
}
