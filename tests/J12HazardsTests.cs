// J12: hazards. Lasers blink (DoneLaserBlinking) and hurt only while on; the hurdles a level definition places
// (spike_tiles, pendulum_oscilation, dragon_head, TileMovement, drop_tiles, fire_collision) move and hurt; lava
// (lavaActivatn) wakes on its level; CCTV lights raise the alarm and a sniper's search light kills (StickManEscape,
// PlayerEscape).
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class J12HazardsTests
    {
        /// <summary>
        /// Script prefix for tests that play GhostTownEscape directly: after a one-second wait it
        /// sends onMissionContinuePressed to both BeginScreen and Hud. Only then do the test's own
        /// commands run.
        /// </summary>
        const string Begin = "wait 1; send BeginScreen onMissionContinuePressed; send Hud onMissionContinuePressed; ";

        // From the menu's Play: the level's definition gets its hurdles while the level loads.
        static string FromMenu(string hurdles)
        {
            // The hurdle commands go between startLevel and the four-second wait. This means they
            // are set on the level definition while it loads, before the mission screens are
            // dismissed. Placed after the continue presses, they would reach the definition too
            // late to place anything.
            return "wait 2; send MainMenuManager startLevel; " + hurdles + "wait 4; send BeginScreen onMissionContinuePressed; send Hud onMissionContinuePressed; ";
        }

        /// <summary>
        /// Turns space-separated key=value pairs into set commands on one hurdle entry. For
        /// example, Hurdle(0, "prefabID=1 Damage_cost=10") gives "set Lvl4
        /// StickManSpawnDef.hurdle_positions.0.prefabID 1; set Lvl4
        /// StickManSpawnDef.hurdle_positions.0.Damage_cost 10; ". Every '=' in a pair becomes a
        /// space. A double space in fields yields an empty pair, and so a set command with no key.
        /// </summary>
        static string Hurdle(int i, string fields)
        {
            string set = "";
            foreach (string pair in fields.Split(' ')) set += "set Lvl4 StickManSpawnDef.hurdle_positions." + i + "." + pair.Replace("=", " ") + "; ";
            return set;
        }

        /// <summary>
        /// Disposes the run when the script ends. The test fails at once if the output holds the
        /// "[Exception]" marker, before any assertion about the game itself.
        /// </summary>
        static string Play(string scene, string commands)
        {
            using (var run = new GameRun())
            {
                string output = run.Play(scene, commands);
                Assert.DoesNotContain("[Exception]", output);
                return output;
            }
        }

        // The health of each show of the player (or of another object with a HealthController), in order.
        static string[] Health(string output, string name = "player_character")
        {
            // Splitting on a newline, the name and " active=" leaves one piece per show; [1..]
            // drops the text before the first show. In each piece the lazy match takes the first
            // health= that follows "HealthController: " after a space or comma. A show without a
            // match adds an empty string rather than being skipped. The list therefore keeps one
            // entry per show, in script order.
            var found = new System.Collections.Generic.List<string>();
            foreach (string show in output.Split("\n" + name + " active=")[1..])
                found.Add(Regex.Match(show, @"HealthController: .*?[ ,]health=([0-9.]+)").Groups[1].Value);
            return found.ToArray();
        }

        [Fact]
        public void J12_LasersBlinkAndHurtOnlyWhileOn_TheLevelsSpikesRiseAndHurt()
        {
            // The spike prefab (1) costs 10 and takes a second up and a second down. The laser
            // blinks one second on, one second off. The player is touched by the spike, then by
            // the laser twice, 0.6 s and 1.6 s after that. The first laser touch falls while it is
            // dark, the second while it is lit.
            string output = Play("Menu", FromMenu(Hurdle(0, "prefabID=1 Damage_cost=10 Twean_value_up=1 spike_up_time=1 spike_down_time=1"))
                + "add Laser#LaserFence DoneLaserBlinking MeshRenderer BoxCollider Light; set Laser BoxCollider.isTrigger true; set Laser DoneLaserBlinking.onTime 1; "
                + "set Laser DoneLaserBlinking.offTime 1; set Laser Transform.position 10,0,0; show SpikeTiles(Clone); wait 0.5; show SpikeTiles(Clone); "
                + "touch player_character SpikeTiles(Clone); show player_character; wait 0.6; show Laser; touch player_character Laser; show player_character; "
                + "wait 1; show Laser; touch player_character Laser; wait 4; show player_character; show LevelWinFail");
            // The two spike shows, half a second apart, read y 0.7 then y 0.2. The laser's
            // renderer and trigger read off at the first show and on at the second. The on-laser
            // touch leads to Mission4:Fail and the fail screen.
            GameRun.InOrder(output, "SpikeTiles(Clone) active=True tag=Untagged position=(0.0, 0.7, 0.0)", "SpikeTiles(Clone) active=True tag=Untagged position=(0.0, 0.2, 0.0)",
                "MeshRenderer: enabled=False", "enabled=False, isTrigger=True", "MeshRenderer: enabled=True", "enabled=True, isTrigger=True",
                "NewDesignEvent Mission4:Fail", "LevelWinFail active=True");
            // The player is shown three times: 90 after the spike's 10, still 90 after the dark
            // laser, and 0 four seconds after the lit one.
            Assert.Equal(new[] { "90", "90", "0" }, Health(output));
        }

        [Fact]
        public void TheDefinitionsHurdles_SwingFloatDropBurnAndFlame_AndHurtOnlyWhileOn()
        {
            string output = Play("Menu", FromMenu(Hurdle(0, "prefabID=2 spikes_ball_angle=30 spikes_ball_speed=2 Damage_cost=20")
                + Hurdle(1, "prefabID=5 is_floating_tile=true Tile_movement=4 floating_speed=1") + Hurdle(2, "prefabID=7 tile_drop_time=1 tile_destroy_time=2")
                + Hurdle(3, "prefabID=0 Damage_cost=7 fire_emmission_rate=2") + Hurdle(4, "prefabID=3 flame_out_time=1 flame_in_time=3 Damage_cost=5"))
                + "wait 0.5; show SpikeBall(Clone); show MovingTile(Clone); wait 1; show SpikeBall(Clone); show MovingTile(Clone); "
                + "touch player_character SpikeBall(Clone); touch player_character DropTile(Clone); touch player_character FireHurdle(Clone); wait 0.5; "
                + "leave player_character FireHurdle(Clone); touch player_character FireHurdle(Clone); wait 2.1; leave player_character FireHurdle(Clone); wait 3; "
                + "show player_character; list; touch FireHurdle(Clone) #waterSpray; wait 0.5; leave FireHurdle(Clone) #waterSpray; touch FireHurdle(Clone) #waterSpray; "
                + "wait 1.2; show FireHurdle(Clone); wait 3; list; show DragonHead(Clone)/flame; touch player_character DragonHead(Clone); show player_character; "
                + "wait 3; show player_character");
            // the spike ball swings on its axis, the tile floats along its axis
            GameRun.InOrder(output, "SpikeBall(Clone) active=True tag=Untagged position=(0.0, 0.0, 0.0) rotation=(-0.0, 0.0, 14.4)",
                "MovingTile(Clone) active=True tag=Untagged position=(0.0, 0.0, 0.1)", "rotation=(-0.0, 0.0, 17.9)", "position=(0.0, 0.0, 1.4)");
            // the ball hurts 20, the fire 7 at once, 7 on coming back and 7 two seconds on, then nothing once left
            string[] lists = output.Split("\nscene ");
            // lists[1] is the first list, taken some seven seconds after the drop tile was
            // touched. That is past its one-second drop and two-second destroy times, so the tile
            // is gone. The fire hurdle has not been sprayed yet and is still there.
            Assert.DoesNotContain("DropTile(Clone)", lists[1]);
            Assert.Contains("FireHurdle(Clone)", lists[1]);
            // water spray lowers the fire (10) by 2 at once and each second, coming back included, then puts it out
            Assert.Contains("emissionRate=4,", output);
            // lists[2] comes three seconds after that show, by which time the sprayed fire is gone
            // from the scene.
            Assert.DoesNotContain("FireHurdle(Clone)", lists[2]);
            // the dragon between flames hurts nothing; its next flame hurts the player inside
            Assert.Contains("flame active=False", output);
            // 59 = 100 − 20 − 3 × 7 after the ball and the fire. The touch while the dragon's
            // flame is off leaves 59. Three seconds on, its 5 lands: 54.
            Assert.Equal(new[] { "59", "59", "54" }, Health(output));
        }

        [Fact]
        public void CCTVRaisesTheAlarmAndSetsTheGuardsChasing_TheCardPassesLasers_TheSearchLightKills()
        {
            // The guard's AIController is switched off, so only what the CCTV touch sets is seen
            // in its shows. The prisoner takes the laser card, waits 1.1 s and is sent ResumeGame
            // before crossing the beam. The beam's onTime of 60 keeps it lit for the whole run
            // unless something else turns it off.
            string output = Play("GhostTownEscape", Begin + "add Guard#EnemyTank AIController AttackAnimationEventReciever HealthController NavMeshAgent Animator CapsuleCollider; "
                + "set Guard AIController.enabled false; set Guard Transform.position 0,0,30; wait 0.1; show Guard; touch player_character #CCTVLight; show Guard; show alarm_sound2; "
                + "add Partner civillanCinematics NavMeshAgent Rigidbody Animator AudioSource; "
                + "add Prisoner#Fireman PlayerEscape AudioSource SphereCollider HealthController Animator AttackAnimationEventReciever Controller3DExample; "
                + "add Beam#LaserFence DoneLaserBlinking MeshRenderer BoxCollider Light; set Beam BoxCollider.isTrigger true; set Beam DoneLaserBlinking.onTime 60; "
                + "set Beam Transform.position 0,0,10; wait 0.1; touch Prisoner #LaserCard; wait 1.1; send Prisoner ResumeGame; touch Prisoner Beam; show Beam; "
                + "leave Prisoner Beam; show Beam; touch Prisoner #CCTVLight; touch Prisoner #SniperLight; wait 4; show Prisoner; show LevelWinFail");
            // Before the CCTV touch the guard reads isNeedToChase=False and runThreshold=4. After
            // it, the guard reads True and 50, and alarm_sound2 is active and playing.
            GameRun.InOrder(output, "Guard active=", "isNeedToChase=False", "runThreshold=4", "Guard active=", "isNeedToChase=True", "runThreshold=50",
                "alarm_sound2 active=True", "isPlaying=True");
            // with the card a laser goes dark while crossed, and comes back after
            GameRun.InOrder(output, "Beam active=True", "DoneLaserBlinking (disabled)", "MeshRenderer: enabled=False", "Light (disabled)",
                "Beam active=True", "DoneLaserBlinking: onTime=60", "MeshRenderer: enabled=True", "Light: color=");
            // After the card and the beam, the prisoner touches the CCTV light and then the sniper
            // light. The fail must follow the CCTV collision.
            GameRun.InOrder(output, "Collide with CCTVLight", "NewDesignEvent Mission4:Fail", "LevelWinFail active=True");
            // The prisoner is shown once, four seconds after the sniper light, at health 0.
            Assert.Equal(new[] { "0" }, Health(output, "Prisoner"));
        }

        [Fact]
        public void LavaWakesOnItsLevel_TheMustDieLevelsLaserStaysOnNearThePlayer_ThenGoesForGood()
        {
            // Two lava objects start with their colliders off, one set to level 4 and one to level
            // 5. Only the one matching the level being played should switch its collider on. The
            // beam blinks one second on and one off. A second beam is added after the first has
            // hit the player, and a prefs dump ends the script.
            string output = Play("GhostTownEscape", Begin + "add Lava lavaActivatn BoxCollider; set Lava lavaActivatn.level 4; set Lava BoxCollider.enabled false; "
                + "add Magma lavaActivatn BoxCollider; set Magma lavaActivatn.level 5; set Magma BoxCollider.enabled false; "
                + "add Beam#LaserFence DoneLaserBlinking MeshRenderer BoxCollider Light; set Beam BoxCollider.isTrigger true; set Beam DoneLaserBlinking.onTime 1; "
                + "set Beam DoneLaserBlinking.offTime 1; wait 1.2; show Lava; show Magma; wait 1; show Beam; wait 1; show Beam; "
                + "touch player_character Beam; show player_character; add Beam2#LaserFence DoneLaserBlinking MeshRenderer BoxCollider Light; wait 0.2; show Beam2; prefs");
            // Each search starts at that object's first show and runs to the end of the output.
            // Later shows are included, but no later object here has a non-trigger collider
            // reading enabled=True.
            Assert.Contains("enabled=True, isTrigger=False", output.Substring(output.IndexOf("\nLava active=")));
            Assert.Contains("enabled=False, isTrigger=False", output.Substring(output.IndexOf("\nMagma active=")));
            // level 4 near the player: the beam stays on, seen, and it kills; a beam near him after that goes
            GameRun.InOrder(output, "Beam active=True", "MeshRenderer: enabled=True", "enabled=True, isTrigger=True",
                "Beam active=True", "MeshRenderer: enabled=True", "enabled=True, isTrigger=True", "Beam2 active=False", "MustDie = 1");
            Assert.Equal(new[] { "0" }, Health(output));
        }
    }
}
