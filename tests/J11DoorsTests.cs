// J11: doors, locks and codes. A door opens with its key (StickManEscape, KeyAndLockPick, DoorUnlocking and the key
// count PlayerEscape keeps), its code (EnterLockerCode, passwordpanel and passwordButton), its tool and number of hits
// (DoorBreakwithHammerhit, Wallbreak, LockerBreak, DoorCut, level1doorcut), the vault (OpenVault, VaultSound); and
// the doors that move by themselves (Door, DoorUnlock, doorslidingscript, rotate_lid, keyPopup).
using System.Linq;
using Xunit;

namespace Tests
{
    public class J11DoorsTests
    {
        const string Begin = "wait 1; send BeginScreen onMissionContinuePressed; send Hud onMissionContinuePressed; ";

        static string Play(string scene, string commands)
        {
            using (var run = new GameRun())
            {
                string output = run.Play(scene, commands);
                Assert.DoesNotContain("[Exception]", output);
                return output;
            }
        }

        // The show of an object, from its line to the next object's.
        static string Shown(string output, string name, int nth = 0)
        {
            int at = -1;
            for (int i = 0; i <= nth; i++) at = output.IndexOf("\n" + name + " active=", at + 1);
            Assert.True(at >= 0, "no show of " + name + "\n" + output);
            int end = output.IndexOf(" active=", at + name.Length + 9);
            return end < 0 ? output.Substring(at) : output.Substring(at, output.LastIndexOf('\n', end) - at);
        }

        [Fact]
        public void J11_TheKeyOpensTheLockedDoor_AndTheLevelIsWon()
        {
            string output = Play("GhostTownEscape", Begin + "add Cell#LockedDoor BoxCollider Rigidbody KeyAndLockPick; set Cell BoxCollider.isTrigger true; "
                + "set Cell Rigidbody.constraints FreezeAll; touch player_character Cell; wait 0.1; show Cell; leave player_character Cell; "
                + "touch player_character #Key; touch player_character Cell; wait 0.1; show Cell; show keyButton; "
                + "send player_character DoorOpenEvent; wait 7; show Cell; show LevelWinFail");
            // without the key the door stays shut; with it (level 4) the key button shows, and its animation's end opens the door
            Assert.Contains("tag=LockedDoor", Shown(output, "Cell"));
            Assert.Contains("is_PlayerCollide=False", Shown(output, "Cell"));
            Assert.Contains("tag=Untagged", Shown(output, "Cell", 1));
            Assert.Contains("is_PlayerCollide=True", Shown(output, "Cell", 1));
            Assert.Contains("keyButton active=True", output);
            Assert.Contains("constraints=None", Shown(output, "Cell", 2));
            Assert.Contains("rotation=(-0.0, 2", Shown(output, "Cell", 2));
            GameRun.InOrder(output, "!! lvlComplete", "LevelWinFail active=True");
        }

        [Fact]
        public void KeysAreCounted_ADoorTakesOneAtItsLock_ThePanelGoesWithTheLast()
        {
            // a riot level 7 whose player (PlayerEscape) counts the keys; the player at the door carries one (StickManEscape)
            string output = Play("GhostTownEscape", Begin + "set Hud Constants.Selected_Level 7; set Hud Constants.SelectedGameMode RIOT; "
                + "add Partner civillanCinematics NavMeshAgent Rigidbody Animator AudioSource; add Prisoner#Fireman PlayerEscape AudioSource SphereCollider; "
                + "touch Prisoner #Key; touch Prisoner #Key; add KeyRelated DoorUnlocking AudioSource; add KeyRelated/Count TextMesh; "
                + "set KeyRelated DoorUnlocking.No_of_key KeyRelated/Count; set KeyRelated DoorUnlocking.PlayerPartner Partner; "
                + "set KeyRelated DoorUnlocking.player player_character; add Cell#LockedDoor BoxCollider keyPopup KeyAndLockPick; "
                + "set Cell BoxCollider.isTrigger true; set Cell keyPopup.Destroyable true; add Strongroom#LockedDoor BoxCollider keyPopup KeyAndLockPick; "
                + "set Strongroom BoxCollider.isTrigger true; add Exit#Level7 level7EscapePoint; add Exit/Way; set Exit/Way GameObject.active false; "
                + "set Exit level7EscapePoint.EscapePoint Exit/Way; wait 0.1; show KeyRelated/Count; send KeyRelated OpenTheDoor; wait 0.1; show KeyRelated/Count; "
                + "touch player_character #Key; touch player_character Cell; wait 0.1; send KeyRelated OpenTheDoor; wait 0.1; show KeyRelated/Count; "
                + "show Cell; show Exit/Way; show Partner; touch player_character Strongroom; wait 0.1; send KeyRelated OpenTheDoor; wait 0.1; "
                + "show KeyRelated; show Strongroom");
            // away from a lock the tap does nothing; at one it takes a key, the doors that go go, the partner moves, level 7's way out opens
            GameRun.InOrder(output, "text=\"2\"", "text=\"2\"", "text=\"1\"", "Cell active=False", "Way active=True", "ismovingPartnerLevel=True",
                "KeyRelated active=False", "Strongroom active=True");
        }

        [Fact]
        public void TheLockerCodeOpensTheLocker_AWrongOneCostsATryDownToTheLast()
        {
            string wrong = "send Keypad EnterCode 1; send Keypad EnterCode 1; send Keypad EnterCode 1; send Keypad EnterCode 1; wait 2.5; show Keypad/Tries; ";
            string output = Play("GhostTownEscape", Begin + "add Keypad EnterLockerCode; add Keypad/Digits; add Keypad/Digits/A Text; add Keypad/Digits/B Text; "
                + "add Keypad/Digits/C Text; add Keypad/Digits/D Text; add Keypad/Tries Text; add Locker Rigidbody; "
                + "set Keypad EnterLockerCode.enterCode Keypad/Digits/A Keypad/Digits/B Keypad/Digits/C Keypad/Digits/D; set Keypad EnterLockerCode.digits Keypad/Digits; "
                + "set Keypad EnterLockerCode.totalTries Keypad/Tries; set Keypad/Tries Text.text 3; set Keypad EnterLockerCode.door Locker; "
                + "set Locker Rigidbody.constraints FreezeAll; wait 0.1; send Keypad EnterCode 1; send Keypad EnterCode 1; send Keypad EnterCode 1; "
                + "send Keypad EnterCode 1; wait 0.2; show Keypad/Digits; show Keypad/Digits/A; wait 2.3; show Keypad/Tries; show Keypad/Digits/A; " + wrong + wrong
                + "show Locker; send Keypad EnterCode 1; send Keypad EnterCode 2; send Keypad EnterCode 3; send Keypad EnterCode 4; show codeEnterUI; wait 8; show Locker");
            // a wrong code blinks the digits red, then clears them and takes a try (3, 2, then 1 stays)
            GameRun.InOrder(output, "Digits active=False", "text=\"1\"", "color=RGBA(1.000, 0.000, 0.000", "Tries active=True", "text=\"2\"",
                "text=\"0\"", "color=RGBA(0.000, 1.000, 0.000", "text=\"1\"", "text=\"1\"", "constraints=FreezeAll", "codeEnterUI active=False",
                "constraints=None");
            Assert.Contains("rotation=(-0.0, 0.0, 160.0)", Shown(output, "Locker", 1));
        }

        [Fact]
        public void TheComputerAsksTheLevelsPassword_AWrongOneShowsWrong_TheRightOneTurnsTheLasersOffAndWins()
        {
            string keys = string.Concat("1234".Select(d => "add Terminal/" + d + " passwordButton; set Terminal/" + d + " passwordButton.Password Terminal/Typed; "));
            string press = "send Terminal/1 OnNumberPressed; send Terminal/2 OnNumberPressed; send Terminal/3 OnNumberPressed; send Terminal/4 OnNumberPressed; ";
            string output = Play("Menu", "wait 2; send MainMenuManager startLevel; set Lvl4 StickManSpawnDef.password 1234; wait 4; "
                + "send BeginScreen onMissionContinuePressed; send Hud onMissionContinuePressed; "
                + "add Partner civillanCinematics NavMeshAgent Rigidbody Animator AudioSource; add Prisoner#Fireman PlayerEscape AudioSource SphereCollider; "
                + "add Computer#ComputerRoom BoxCollider; set Computer BoxCollider.isTrigger true; add Fence#LaserFence BoxCollider; "
                + "add Terminal passwordpanel AnimateTweenUsingPositionArray; add Terminal/Typed TextMesh; add Terminal/Right TextMesh; add Terminal/Wrong TextMesh; "
                + "set Terminal passwordpanel.Password Terminal/Typed; set Terminal passwordpanel.Correct Terminal/Right; set Terminal passwordpanel.Wrong Terminal/Wrong; "
                + "set Terminal/Right GameObject.active false; set Terminal/Wrong GameObject.active false; set Prisoner PlayerEscape.PasswordPanel Terminal; " + keys
                + "wait 0.1; touch Prisoner Computer; wait 2.5; send Terminal/4 OnNumberPressed; " + press + "show Terminal/Typed; send Terminal CheckPassword; "
                + "show Terminal/Wrong; wait 0.6; show Terminal/Wrong; show Fence; send Terminal OnBackPressed; send Terminal OnBackPressed; "
                + "send Terminal OnBackPressed; send Terminal OnBackPressed; " + press + "send Terminal CheckPassword; show Terminal/Right; show Fence; "
                + "show Computer; wait 5; show LevelWinFail");
            // four keys at most; the wrong code shows Wrong for half a second; the right one frees the lasers and the terminal
            GameRun.InOrder(output, "text=\"4123\"", "Wrong active=True", "Wrong active=False", "Fence active=True", "Right active=True",
                "Fence active=False", "enabled=False, isTrigger=True", "NewDesignEvent Mission4:Success", "LevelWinFail active=True");
        }

        [Fact]
        public void ToolsBreakTheirDoors_AfterTheirNumberOfHits()
        {
            string output = Play("GhostTownEscape", Begin + "add WoodDoor#HammerDoor DoorBreakwithHammerhit Animator Rigidbody BoxCollider; "
                + "set WoodDoor BoxCollider.isTrigger true; set WoodDoor DoorBreakwithHammerhit.HitCount 2; set WoodDoor Rigidbody.constraints FreezeAll; "
                + "add Pane#GlassDoor DoorBreakwithHammerhit Rigidbody BoxCollider; add Pane/Crack1; add Pane/Crack2; set Pane/Crack1 GameObject.active false; "
                + "set Pane/Crack2 GameObject.active false; set Pane DoorBreakwithHammerhit.CrackedEffect1 Pane/Crack1; set Pane DoorBreakwithHammerhit.CrackedEffect2 Pane/Crack2; "
                + "set Pane BoxCollider.isTrigger true; set Pane DoorBreakwithHammerhit.HitCount 3; "
                + "add Swing#Hammer BoxCollider; add Bar#Rod BoxCollider; add Blade#File BoxCollider; add Wall Wallbreak Rigidbody BoxCollider; "
                + "set Wall Rigidbody.isKinematic true; add Safe LockerBreak Rigidbody BoxCollider; add Gems; set Gems GameObject.active false; set Safe LockerBreak.gems Gems; "
                + "add Bars DoorCut Rigidbody BoxCollider HingeJoint; set Bars Rigidbody.constraints FreezeAll; add Grill level1doorcut Rigidbody BoxCollider HingeJoint; wait 0.1; "
                + "touch WoodDoor #HammerProp; show WoodDoor; touch WoodDoor #HammerProp; show WoodDoor; "
                + "touch Pane #HammerProp; show Pane/Crack1; touch Pane #HammerProp; show Pane/Crack2; show Pane; touch Pane #HammerProp; show Pane; "
                + "touch Wall Swing; touch Wall Bar; touch Wall Swing; show Wall; touch Wall Swing; show Wall; "
                + "touch Safe Swing; touch Safe Bar; touch Safe Swing; touch Safe Swing; touch Safe Blade; list; touch Safe Swing; touch Safe Blade; touch Safe Bar; wait 0.1; list; "
                + "touch Bars Blade; show Bars; wait 2.1; show Bars; touch Bars Blade; wait 2.1; touch Bars Blade; touch Grill Blade; wait 2.1; "
                + "show Grill; show Blade; set Hud Constants.InDoorCollider true; send player_character OnFile; show player_character");
            // the hammer door: a hit, then open; the glass: cracks at two and one hits left, then gone
            Assert.Contains("parameterValues=\"\"", Shown(output, "WoodDoor"));
            Assert.Contains("constraints=FreezeAll", Shown(output, "WoodDoor"));
            Assert.Contains("parameterValues=\"OpenDoor=True\"", Shown(output, "WoodDoor", 1));
            Assert.Contains("enabled=False, isTrigger=True", Shown(output, "WoodDoor", 1));
            GameRun.InOrder(output, "Crack1 active=True", "Crack2 active=True", "Pane active=True", "Pane active=False");
            // the wall gives after three hammer or rod hits, at the next blow
            Assert.Contains("isKinematic=True", Shown(output, "Wall"));
            Assert.Contains("Wallbreak (disabled)", Shown(output, "Wall", 1));
            Assert.Contains("isKinematic=False", Shown(output, "Wall", 1));
            // the safe: a file doesn't count, five hammer or rod hits, then the next blow spills the gems, once
            string[] lists = output.Split("\nscene GhostTownEscape");
            Assert.DoesNotContain("Gems(Clone)", lists[1]);
            Assert.Single(lists[2].Split("\nGems(Clone):")[1..]);
            // the file cuts the hinge; the bars are freed two seconds later, the grill's file is used up
            Assert.Contains("HingeJoint", Shown(output, "Bars"));
            Assert.DoesNotContain("HingeJoint", Shown(output, "Bars", 1));
            Assert.Contains("constraints=None", Shown(output, "Bars", 1));
            Assert.DoesNotContain("HingeJoint", Shown(output, "Grill"));
            Assert.Contains("Blade active=False", output);
            // each door took one of the level's three file cuts, however often the file touched it: one is left
            Assert.Contains("File=True", Shown(output, "player_character"));
        }

        [Fact]
        public void TheVaultOpensOnItsAnimation_TheBankVaultAlsoStartsTheTimerAndTheAlarm()
        {
            string vault = "add {0} OpenVault VaultSound BoxCollider; add {0}/Door; set {0} OpenVault.vault {0}/Door; set {0} OpenVault.CAM \"Main Camera\"; "
                + "set {0} OpenVault.playerAnimator player_character; add {0}/Timer; set {0}/Timer GameObject.active false; set {0} OpenVault.timer {0}/Timer; "
                + "wait 0.1; touch player_character {0}; ";
            string output = Play("GhostTownEscape", Begin + string.Format(vault, "Casino") + "show player_character; wait 4.1; show vaultAnimator; "
                + "send Casino OpenDoorEvent; send Casino play_valut_sound; wait 11.5; show Casino/Door; show Casino/Timer; show player_character; list; "
                + "set Hud Constants.Selected_Level 700; " + string.Format(vault, "Bank") + "wait 4.1; send Bank OpenDoorEvent; wait 11.5; show Bank/Timer; show timerText");
            // the player's touch jams the joystick and plays his part; the vault's animation opens the door and frees him
            Assert.Contains("openVault=True", Shown(output, "player_character"));
            Assert.Contains("JamJoystick=True", Shown(output, "player_character"));
            Assert.Contains("open=True", Shown(output, "vaultAnimator"));
            Assert.Contains("rotation=(-0.0, 0.0, 99.9)", Shown(output, "Door"));
            Assert.Contains("Timer active=False", output);
            Assert.Contains("JamJoystick=False", Shown(output, "player_character", 1));
            Assert.Contains("\nHammerEffect(Clone):", output);
            GameRun.InOrder(output, "Timer active=True", "timerText active=True", "text=\"03:00\"");
        }

        [Fact]
        public void DoorsThatMoveByThemselves_AGuardsBump_TheirLevel_ThePlayersDistanceAndStep_AndTheKeyHint()
        {
            string output = Play("GhostTownEscape", Begin + "add Gate Door Rigidbody BoxCollider; set Gate Rigidbody.constraints FreezeAll; "
                + "add Guard#EnemyTank BoxCollider HealthController; add Cell DoorUnlock Rigidbody BoxCollider; set Cell BoxCollider.isTrigger true; "
                + "set Cell DoorUnlock.levels 3 4; add Cage DoorUnlock Rigidbody BoxCollider; set Cage BoxCollider.isTrigger true; set Cage DoorUnlock.levels 3; "
                + "add Slide doorslidingscript; set Slide Transform.position 0,0,10; add Bin rotate_lid BoxCollider; add Bin/Lid; set Bin rotate_lid.pivot Bin/Lid; "
                + "set Bin rotate_lid.angle 90; set Bin rotate_lid.time 1; set Bin BoxCollider.isTrigger true; add Hint#LockedDoor keyPopup BoxCollider; "
                + "add Hint/Note TextMesh; add Hint/Icon; add Hint/Hand; set Hint keyPopup.keymsg Hint/Note; set Hint keyPopup.keyicon Hint/Icon; "
                + "set Hint keyPopup.HandAnim Hint/Hand; set Hint/Note GameObject.active false; set Hint/Hand GameObject.active false; set Hint keyPopup.msgLevel 4; "
                + "set Hint keyPopup.msg \"Find the key\"; set Hint BoxCollider.isTrigger true; wait 0.1; show Gate; touch Gate Guard; show Gate; "
                + "touch player_character Bin; wait 1.2; show Bin/Lid; leave player_character Bin; wait 1.2; show Bin/Lid; show Cell; show Cage; show Slide; "
                + "touch player_character Hint; show Hint/Note; show Hint/Hand; wait 5.1; show Hint/Note");
            // a guard's bump frees the gate
            Assert.Contains("constraints=FreezeAll", Shown(output, "Gate"));
            Assert.Contains("constraints=None", Shown(output, "Gate", 1));
            // the lid opens as the player steps in and shuts as he leaves
            GameRun.InOrder(output, "Lid active=True tag=Untagged position=(0.0, 0.0, 0.0) rotation=(-0.0, 90.0, 0.0)",
                "Lid active=True tag=Untagged position=(0.0, 0.0, 0.0) rotation=(-0.0, 0.0, 0.0)");
            // on its own level (one of its list) the cell door is held shut; elsewhere its triggers go
            Assert.Contains("constraints=FreezeAll", Shown(output, "Cell"));
            Assert.Contains("enabled=True, isTrigger=True", Shown(output, "Cell"));
            Assert.Contains("enabled=False, isTrigger=True", Shown(output, "Cage"));
            // the sliding door, the player far away, rises
            Assert.Contains("Slide active=True tag=Untagged position=(0.0, 1.0, 10.0)", output);
            // the key hint shows on its level for five seconds
            GameRun.InOrder(output, "Note active=True", "text=\"Find the key\"", "Hand active=True", "Note active=False");
        }
    }
}
