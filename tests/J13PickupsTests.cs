// J13: pickups and level objectives. Bonus pickups (Bonus, BonusPickup, FruitEnergy) credit cash, health, time and
// energy; StickManEscape and PlayerEscape take checkpoints, hints, keys, cards, bombs and gas; each level's objective
// runs to its end (BasketThrow, StealStudentMobile, GiftMachine, ConverBeltGift, DropGifts, MoveCustomerOutFromStore,
// GirlFriendFlower, Communicator, civillanCinematics, DonkeyBuyer, follow_player, shoutScript, tunnelpassgae, FloorOnOff,
// ObjectsOffOn), and those whose code says so complete the level.
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class J13PickupsTests
    {
        /// <summary>
        /// Script prefix for every test in this class: after one second it sends
        /// onMissionContinuePressed to BeginScreen and Hud. The Play helper puts it before the
        /// test's own commands.
        /// </summary>
        const string Begin = "wait 1; send BeginScreen onMissionContinuePressed; send Hud onMissionContinuePressed; ";
        // the riot player of a key, card or partner level (PlayerEscape), his partner first: she is his wife
        const string Prisoner = "add Partner civillanCinematics NavMeshAgent Rigidbody Animator AudioSource CapsuleCollider; "
            + "add Prisoner#Fireman PlayerEscape AudioSource SphereCollider; add Prisoner/Said TextMesh; set Prisoner PlayerEscape.EquipedText Prisoner/Said; ";

        /// <summary>
        /// Any save entries given are written with run.Save before the scene plays, in the form
        /// "SERVER_CASH_AMOUNT=40". With none, the run starts from whatever save GameRun provides.
        /// Every test here plays GhostTownEscape with the Begin prefix. The run fails if the output
        /// holds "[Exception]".
        /// </summary>
        static string Play(string commands, params string[] save)
        {
            using (var run = new GameRun())
            {
                if (save.Length > 0) run.Save(save);
                string output = run.Play("GhostTownEscape", Begin + commands);
                Assert.DoesNotContain("[Exception]", output);
                return output;
            }
        }

        /// <summary>
        /// A name may carry a tag after '#'. The add command keeps it, while the set commands
        /// address the object by the part before '#'. For example, Pickup("Coin#CashBonus", "CASH",
        /// 50) adds Coin tagged CashBonus with Bonus, FruitEnergy and a trigger SphereCollider,
        /// bonusType CASH and value 50.
        /// </summary>
        static string Pickup(string name, string type, int value)
        {
            string path = name.Split('#')[0];
            return "add " + name + " Bonus FruitEnergy SphereCollider; set " + path + " SphereCollider.isTrigger true; set " + path + " Bonus.bonusType " + type
                + "; set " + path + " Bonus.value " + value + "; ";
        }

        /// <summary>
        /// Same split-and-match as the hazards tests, fixed to player_character. There is one entry
        /// per show, and it is empty when a show has no health match.
        /// </summary>
        static string[] Health(string output)
        {
            var found = new System.Collections.Generic.List<string>();
            foreach (string show in output.Split("\nplayer_character active=")[1..])
                found.Add(Regex.Match(show, @"HealthController: .*?[ ,]health=([0-9.]+)").Groups[1].Value);
            return found.ToArray();
        }

        [Fact]
        public void J13_PickupsCreditCashHealthTimeAndEnergy_TheEscapeCheckpointWinsAndSavesTheCash()
        {
            // Health starts at 60. The coin's FruitEnergy of 10 gives 70, and the medkit's 15
            // gives 85. The timer is read 2.1 s after ShowTimer and again after the clock pickup.
            // The escape checkpoint is touched last, and the prefs are dumped four seconds later.
            string output = Play(Pickup("Coin#CashBonus", "CASH", 50) + "set Coin FruitEnergy.energyValue 10; " + Pickup("Medkit", "HEALTH", 15) + Pickup("Clock", "TIME", 30)
                + "set player_character HealthController.health 60; send player_character ShowTimer; wait 2.1; show timerText; "
                + "touch player_character Coin; wait 1; show player_character; show txtCash; touch player_character Medkit; show player_character; "
                + "touch player_character Clock; wait 1.5; show timerText; list; touch player_character EscapeCheckPoint; wait 4; prefs");
            // the coin's energy and the medkit heal; the clock adds half a minute; the cash lands in the save at the end
            Assert.Equal(new[] { "70", "85" }, Health(output));
            // 02:58 is read before any pickup. After the clock's 30, only the "03:2" prefix is
            // checked, so the exact seconds left are not pinned down.
            GameRun.InOrder(output, "text=\"02:58\"", "txtCash active=", "text=\"50\"", "text=\"03:2");
            // The last list is the one after all three pickups. A tagged object is listed as name,
            // space, #tag; an untagged one as name and a colon. The patterns below match each form
            // at the start of a line.
            string list = output.Substring(output.LastIndexOf("\nscene "));
            Assert.DoesNotContain("\nCoin #CashBonus", list);
            Assert.DoesNotContain("\nMedkit:", list);
            Assert.DoesNotContain("\nClock:", list);
            // The checkpoint completes the level, logs Mission4:Success, and leaves a cash entry
            // of 2000 in the prefs.
            GameRun.InOrder(output, "!! lvlComplete", "NewDesignEvent Mission4:Success", "SERVER_CASH_AMOUNT = 2000");
        }

        [Fact]
        public void HintsHealAndCount_TheLastObjectFinishesTheGame()
        {
            // Both notes are tagged Hint with trigger colliders, and the player starts at 90.
            // Touching the object tagged GameComplete ends the script's play. The prefs and the
            // fail-or-win screen are read three seconds later.
            string output = Play("set player_character HealthController.health 90; add Note1#Hint HintDesc SphereCollider; set Note1 SphereCollider.isTrigger true; "
                + "add Note2#Hint HintDesc SphereCollider; set Note2 SphereCollider.isTrigger true; wait 0.1; "
                + "touch player_character Note1; show player_character; touch player_character Note2; show player_character; show HintSerializer; show Note1; "
                + "touch player_character #GameComplete; wait 3; prefs; show LevelWinFail");
            // each hint heals 5 up to full, is logged as a checkpoint and moves on to the next
            Assert.Equal(new[] { "95", "100" }, Health(output));
            // Each hint logs its own numbered checkpoint, and the serializer counts 2. The first
            // note is inactive after being taken. The finish writes EscapeLevel = 15 to the prefs
            // and shows LevelWinFail.
            GameRun.InOrder(output, "NewDesignEvent Mission4:CheckPoint1", "NewDesignEvent Mission4:CheckPoint2", "currentHintnumber=2", "Note1 active=False",
                "!! lvlComplete", "EscapeLevel = 15", "LevelWinFail active=True");
        }

        [Fact]
        public void TheRiotPlayerTakesHintsCardsBombsGasAndTheKeyCheckpoint_HisPartnerAtTheExitWins()
        {
            // The three pickup icons are switched off first, so their later active=True shows can
            // only come from the pickups. After the hint, after the three pickups, and after the
            // key checkpoint, the script waits 1.1 s and sends ResumeGame before going on.
            string output = Play(Prisoner + "set CardIcon GameObject.active false; set Gernadeicon GameObject.active false; set GasCylinderIcon GameObject.active false; "
                + "add Note#Hint HintDesc SphereCollider; set Note SphereCollider.isTrigger true; set Note HintDesc.desc \"Find the card\"; "
                + "add Exit#EscapeCheckPoint SphereCollider MeshRenderer; set Exit SphereCollider.isTrigger true; wait 0.1; "
                + "touch Prisoner Note; show Prisoner/Said; show HintSerializer; wait 1.1; send Prisoner ResumeGame; "
                + "touch Prisoner #LaserCard; touch Prisoner #TimeBomb; touch Prisoner #GasCylinder; show CardIcon; show Gernadeicon; show GasCylinderIcon; "
                + "wait 1.1; send Prisoner ResumeGame; touch Prisoner #initialCheckPoint; show Prisoner/Said; wait 1.1; send Prisoner ResumeGame; prefs; "
                + "touch Prisoner Exit; wait 3; show Exit; show LevelWinFail");
            // The hint text appears in the prisoner's TextMesh and the hint count reaches 1. The
            // icons light up, and the key checkpoint shows its message and writes FirstTimeKey =
            // 1. Touching the exit succeeds, hides the exit's renderer and shows LevelWinFail.
            GameRun.InOrder(output, "text=\"Find the card\"", "currentHintnumber=1", "CardIcon active=True", "Gernadeicon active=True",
                "GasCylinderIcon active=True", "text=\"Great! You have found the Key.", "FirstTimeKey = 1",
                "NewDesignEvent Mission4:Success", "MeshRenderer: enabled=False", "LevelWinFail active=True");
        }

        [Fact]
        public void ThePartnerFollowsWhenToldAndTakesHits_TheCheckpointWinsAndSendsHerToSafety()
        {
            // The partner starts at z 10 with 2 health and no health bar, targeting the player and
            // with SafeHouse at z −20 as her safe area. One second after EnableFollowing she has
            // moved to z 6.5. Two weapon hits take her to 0. Three seconds after the checkpoint
            // she is at z −10.5, on her way to the safe house.
            string output = Play("add Partner civillanCinematics NavMeshAgent Rigidbody Animator AudioSource CapsuleCollider; set Partner civillanCinematics.self Partner; "
                + "set Partner civillanCinematics.anim Partner; set Partner civillanCinematics.target player_character; add SafeHouse; set SafeHouse Transform.position 0,0,-20; "
                + "set Partner civillanCinematics.safeArea SafeHouse; set Partner civillanCinematics.health 2; set Partner Transform.position 0,0,10; "
                + "set Partner civillanCinematics.healthBar none; wait 1; show Partner; send Partner EnableFollowing; wait 1; show Partner; wait 3; "
                + "touch Partner #EnemyWeapon; touch Partner #EnemyWeapon; show Partner; touch Partner EscapeCheckPoint; wait 3; show Partner; show LevelWinFail");
            GameRun.InOrder(output, "Partner active=True tag=Untagged position=(0.0, 0.0, 10.0)", "health=2", "startedFollowing=False",
                "Partner active=True tag=Untagged position=(0.0, 0.0, 6.5)", "startedFollowing=True", "State=1", "health=0", "GotHit=True",
                "NewDesignEvent Mission4:Success", "Partner active=True tag=Untagged position=(0.0, 0.0, -10.5)", "LevelWinFail active=True");
        }

        [Fact]
        public void AHitOnTheWoundedPartnerEndsTheGame()
        {
            // With 1 health, the first hit takes her to 0 but does not end the game; the second
            // hit does. Only the second hit puts her in State=2 and brings the fail screen six
            // seconds later.
            string output = Play("add Partner civillanCinematics NavMeshAgent Rigidbody Animator AudioSource CapsuleCollider; set Partner civillanCinematics.anim Partner; "
                + "set Partner civillanCinematics.self Partner; set Partner civillanCinematics.target player_character; set Partner Transform.position 0,0,10; "
                + "set Partner civillanCinematics.health 1; send Partner EnableFollowing; wait 0.1; touch Partner #EnemyWeapon; show Partner; wait 1; show LevelWinFail; "
                + "touch Partner #EnemyWeapon; show Partner; wait 6; show Partner; show LevelWinFail");
            // LevelWinFail must still be inactive after the first hit and wait. State=2 and the
            // fail screen follow only after the second.
            GameRun.InOrder(output, "health=0", "LevelWinFail active=False", "State=2", "LevelWinFail active=True");
            // following, she falls where the last hit found her and lies there
            string[] shows = output.Split("\nPartner active=");
            // shows[2] is her show right after the second hit, and shows[3] is six seconds later.
            // Comparing the text up to " rotation" compares only the position line.
            Assert.Equal(shows[2].Substring(0, shows[2].IndexOf(" rotation")), shows[3].Substring(0, shows[3].IndexOf(" rotation")));
            Assert.Contains("State=2", shows[3]);
        }

        [Fact]
        public void TheBasketGoesOnThePrincipalsHead_HeWalksOffBlind_AndTheMobileIsStolen()
        {
            // Level 5 is selected on the Hud's Constants. The basket is picked up and moved into
            // the player's hand, then the player touches the headmaster and SetBasketOnPrinciple
            // is sent. The office at z 20 is his target. A list after each step shows where the
            // basket sits, and the phone pickup is checked last.
            string output = Play("set Hud Constants.Selected_Level 5; add WasteBasket#basket BoxCollider; set WasteBasket BoxCollider.isTrigger true; "
                + "add Headmaster#principle PrincipleBasketOnHead NavMeshAgent Animator BoxCollider AudioSource; set Headmaster BoxCollider.isTrigger true; "
                + "set Headmaster Transform.position 0,0,5; add Headmaster/Head; add Headmaster/Head/BasketPos; set Headmaster PrincipleBasketOnHead.parent Headmaster/Head; "
                + "set Headmaster PrincipleBasketOnHead.anim Headmaster; set Headmaster PrincipleBasketOnHead.helpSFX Headmaster; add Office; set Office Transform.position 0,0,20; "
                + "set player_character BasketThrow.principleTarget Office; set player_character BasketThrow.playerHand PlayerHand; add PlayerHand/basketPos; "
                + "add Phone#mobile SphereCollider; set Phone SphereCollider.isTrigger true; wait 0.1; touch player_character WasteBasket; "
                + "send player_character PlayerHandStillAnim; send player_character ChangeBasketParent; wait 0.6; list; touch player_character Headmaster; show player_character; "
                + "send player_character SetBasketOnPrinciple; wait 3; list; show Headmaster; touch player_character Phone; wait 0.1; show playerMobile; list");
            // lists[1] follows the hand change, lists[2] follows SetBasketOnPrinciple plus three
            // seconds, and lists[3] follows the phone touch.
            string[] lists = output.Split("\nscene ");
            // picked up, the basket sits in the player's hand; at the principal he stops and puts it on his head
            Assert.Contains("    PlayerHand #PlayerHand: SphereCollider\n      basketPos: \n      WasteBasket #basket", lists[1]);
            Assert.Contains("JamJoystick=True", output);
            // The basket now sits under Head, beside BasketPos.
            Assert.Contains("Headmaster #principle: PrincipleBasketOnHead, NavMeshAgent, Animator, BoxCollider, AudioSource\n  Head: \n    BasketPos: \n    WasteBasket #basket", lists[2]);
            // Three seconds after the basket lands, he is at z 15.5, walking toward the office at
            // 20 with blindWalk on. The phone touch makes playerMobile active.
            GameRun.InOrder(output, "Headmaster active=True tag=principle position=(0.0, 0.0, 15.5)", "destination=(0.0, 0.0, 20.0)", "blindWalk=True",
                "playerMobile active=True");
            // The phone, tagged mobile, is gone from the last list.
            Assert.DoesNotContain("\nPhone #mobile", lists[3]);
        }

        [Fact]
        public void TheGiftMachineLeverRunsTheBelt_TheDroppedGiftLetsTheCustomerOut()
        {
            // The machine's dest is LeverSpot at z 4, its lever is Lever, and its belt is Belt.
            // The belt carries Parcel from z 10 toward BeltEnd at z 20. In the second half,
            // touching Counter shows its present and sends Customer out. The doorway's collider
            // starts off, so any enabled=True on it comes from the customer.
            string output = Play("add Lever; add LeverSpot; set LeverSpot Transform.position 0,0,4; add Belt ConverBeltGift MeshRenderer; add Parcel; "
                + "set Parcel Transform.position 0,0,10; add BeltEnd; set BeltEnd Transform.position 0,0,20; set Belt ConverBeltGift.defaultGifts Parcel; "
                + "set Belt ConverBeltGift.giftTarget BeltEnd; set Belt ConverBeltGift.rend Belt; add GiftMachine GiftMachine BoxCollider; "
                + "set GiftMachine BoxCollider.isTrigger true; set GiftMachine GiftMachine.dest LeverSpot; set GiftMachine GiftMachine.lever Lever; "
                + "set GiftMachine GiftMachine.converBelt Belt; wait 0.1; touch player_character GiftMachine; wait 4; show Lever; show Parcel; show player_character; "
                + "add Counter DropGifts BoxCollider; add Counter/Present; set Counter/Present GameObject.active false; set Counter DropGifts.gift Counter/Present; "
                + "add customerPos; set customerPos Transform.position 0,0,6; add Customer MoveCustomerOutFromStore NavMeshAgent Animator; add Doorway BoxCollider; "
                + "set Doorway BoxCollider.enabled false; set Customer MoveCustomerOutFromStore.targetCollider Doorway; set Customer MoveCustomerOutFromStore.agent Customer; "
                + "set Customer MoveCustomerOutFromStore.animator Customer; wait 0.1; touch player_character Counter; wait 1.2; show Counter/Present; show stolenGoods; "
                + "wait 3; show Customer; show Doorway");
            // the player is walked to the lever and pulls it; the lever tilts and the belt carries the parcel on
            GameRun.InOrder(output, "Lever active=True tag=Untagged position=(0.0, 0.0, 0.0) rotation=(-0.0, 0.0, 349.1)",
                "Parcel active=True tag=Untagged position=(0.0, 0.0, 10.3)", "player_character active=True tag=Fireman position=(0.0, 0.0, 4.0)", "LeverPull=False");
            // the stolen goods swapped for the gift, the customer wheels out and opens the way
            GameRun.InOrder(output, "Present active=True", "stolenGoods active=False", "Customer active=True tag=Untagged position=(0.0, 0.0, 6.0)",
                "walkWithTrolley=True, idle=True", "Doorway active=True", "enabled=True");
        }

        [Fact]
        public void TheFlowerTakesThePlayerToTheHostel_TheProposalAlertsTheGuards_HeCarriesTheGirl()
        {
            string output = Play("set Hud Constants.Selected_Level 9; add Rose#flower BoxCollider; set Rose BoxCollider.isTrigger true; add Posy; "
                + "set player_character GirlFriendFlower.flowerObj Posy; add Hostel; set Hostel Transform.position 0,0,50; set player_character GirlFriendFlower.playerRePos Hostel; "
                + "add Guard#EnemyTank AIController AttackAnimationEventReciever HealthController NavMeshAgent Animator CapsuleCollider; set Guard AIController.enabled false; "
                + "wait 0.1; touch player_character Rose; show Rose; send player_character PickFlower; wait 4; show player_character; "
                + "add Girl#girlFriend BoxCollider Animator NavMeshAgent Communicator; set Girl BoxCollider.isTrigger true; set Girl Transform.position 0,0,52; "
                + "set Girl Communicator.PosRotSiz 0,1,0 0,90,0; wait 0.1; touch player_character Girl; send player_character GirlFriendReaction; wait 2; show Posy; "
                + "show Guard; send Girl PickMeUP; send Girl MakeMeChild; show Girl; list");
            // Touching the rose turns its collider off, and PickFlower moves the player to the
            // hostel at z 50. The girl, added at z 52, shows at (0, 1, 50) with rotation 90 about
            // y. That is the player's position plus the first PosRotSiz vector, with the second as
            // rotation. After PickMeUP and MakeMeChild, her NavMeshAgent is off and she is listed
            // under Chest.
            GameRun.InOrder(output, "Rose active=True", "enabled=False", "player_character active=True tag=Fireman position=(0.0, 0.0, 50.0)",
                "flowerPickUp=True", "Posy active=False", "Guard active=True", "runThreshold=30", "Girl active=True tag=girlFriend position=(0.0, 1.0, 50.0) rotation=(-0.0, 90.0, 0.0)",
                "proposeGirl=True", "NavMeshAgent (disabled)", "    Chest: Chest\n      Girl #girlFriend");
        }

        [Fact]
        public void TheDonkeyBuyerComesAndGoes_AKidFollowsAndCoughs_TheBribeSendsTheGuardAway_TunnelAndFloors()
        {
            // Level 100 is selected. The buyer starts at z 16, t1 is the stall at z 10 and t2 the
            // road at z −5. Setting MOVE_BUYER on PantDonkey sets him walking. The kid follows
            // with no target set, and the bribe's position is the post at (5, 0, 10). The tunnel,
            // floor and steps switches are touched in one go, and the darkness is read again
            // eleven seconds later.
            string output = Play("set Hud Constants.Selected_Level 100; add Buyer#donkeyBuyer NavMeshAgent Animator; set Buyer Transform.position 0,0,16; add Stall; "
                + "set Stall Transform.position 0,0,10; add Road; set Road Transform.position 0,0,-5; add Market DonkeyBuyer; set Market DonkeyBuyer.t1 Stall; "
                + "set Market DonkeyBuyer.t2 Road; wait 2.1; set Market PantDonkey.MOVE_BUYER true; wait 2.1; show Buyer; wait 9; show Buyer; "
                + "add Kid follow_player NavMeshAgent Animator CapsuleCollider; set Kid follow_player.is_follow_player true; set Kid follow_player.target none; "
                + "set Kid follow_player.agent Kid; set Kid Transform.position 0,0,10; wait 3; show Kid; touch Kid #Smoke; wait 2.1; show Kid; "
                + "add Soldier#EnemyTank EnemyPetrol MoveToIdlePosition NavMeshAgent AIController Animator HealthController AttackAnimationEventReciever; "
                + "set Soldier MoveToIdlePosition.enabled false; set Soldier AIController.enabled false; set Soldier Transform.position 0,0,10; add Beat; "
                + "set Beat Transform.position 0,0,30; set Soldier EnemyPetrol.points Beat; add Post; set Post Transform.position 5,0,10; add Bribe shoutScript; "
                + "set Bribe shoutScript.Position Post; wait 1.5; send Bribe OnShoutPressed; wait 3; show Soldier; show Bribe; prefs; "
                + "add Tunnel tunnelpassgae BoxCollider; set Tunnel BoxCollider.isTrigger true; set Tunnel tunnelpassgae.end_position_offset 0,0,30; add Tunnel/Dark; "
                + "set Tunnel/Dark GameObject.active false; set Tunnel tunnelpassgae.fadeIn Tunnel/Dark; add Up FloorOnOff BoxCollider; set Up BoxCollider.isTrigger true; "
                + "add Floor2; set Floor2 GameObject.active false; set Up FloorOnOff.objects_turnOnOff Floor2; set Up FloorOnOff.turnOn true; "
                + "add Steps ObjectsOffOn BoxCollider; set Steps BoxCollider.isTrigger true; add Stair1; set Stair1 GameObject.active false; add Rubble; "
                + "set Steps ObjectsOffOn.onSteps Stair1; set Steps ObjectsOffOn.offSteps Rubble; wait 0.1; touch player_character Tunnel; show PlayerPosition; "
                + "show Tunnel/Dark; wait 0.5; show player_character; touch player_character Up; touch player_character Steps; show Floor2; show Stair1; show Rubble; "
                + "wait 11; show Tunnel/Dark");
            // the buyer walks to the stall and waves, then walks on down the road and stops there
            GameRun.InOrder(output, "Buyer active=True tag=donkeyBuyer position=(0.0, 0.0, 10.0)", "waving=True", "Buyer active=True tag=donkeyBuyer position=(0.0, 0.0, -5.0)",
                "parameterValues=\"is_walking=False, waving=True\"");
            // the kid walks up to the player and stops near him; in smoke it coughs
            GameRun.InOrder(output, "Kid active=True tag=Untagged position=(0.0, 0.0, 4.1)", "is_walking=True", "Kid active=True tag=Untagged position=(0.0, 0.0, 0.7)",
                "is_walking=False, isCoughing=True");
            // the bribe pays 50 and sends the guard off his beat to his post
            GameRun.InOrder(output, "Soldier active=True", "EnemyPetrol (disabled)", "MoveToIdlePosition", "destination=(5.0, 0.0, 10.0)", "AIController (disabled)",
                "Bribe active=False", "SERVER_CASH_AMOUNT = 1900");
            // the tunnel takes the player 30 on in the dark; the floors and steps switch
            GameRun.InOrder(output, "PlayerPosition active=True tag=PlayerPosition position=(0.0, 0.0, 30.0)", "Dark active=True",
                "player_character active=True tag=Fireman position=(0.0, 0.0, 30.0)", "Floor2 active=True", "Stair1 active=True", "Rubble active=False", "Dark active=False");
        }

        [Fact]
        public void ABribeTooDearForTheCashShowsTheMessageAndPaysNothing()
        {
            // The save starts with 40 cash. The bribe's BribeText child starts inactive and should
            // light up on the shout, then hide again within 2.1 s. The prefs must still read 40
            // afterwards.
            string output = Play("add Bribe shoutScript; add Bribe/Poor; set Bribe/Poor GameObject.active false; set Bribe shoutScript.BribeText Bribe/Poor; wait 0.1; "
                + "send Bribe OnShoutPressed; show Bribe/Poor; wait 2.1; show Bribe/Poor; prefs", "SERVER_CASH_AMOUNT=40");
            GameRun.InOrder(output, "Poor active=True", "Poor active=False", "SERVER_CASH_AMOUNT = 40");
        }
    }
}
