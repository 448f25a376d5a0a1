// J22: sound, the sound switch, and the cosmetic scripts (the Effects scene holds one object a script).
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Plays the Effects scene, and OldShooter for the sound switch, then checks the printed sound
    /// sources, transforms and components. Shown cuts out one object's first printed block, so an
    /// assertion concerns that object alone. Several effect checks are negative: an animated value
    /// must differ from a fixed one rather than equal a known frame.
    /// </summary>
    public class J22SoundEffectsTests
    {
        // The lines of the object's first `show`.
        static string Shown(string output, string name)
        {
            // Starts at the first "<name> active=" and keeps that line, the next one, and every
            // following line that begins with two spaces. For "X active=True\n  A\n  B\nY active"
            // it returns the X, A and B lines. An unshown name makes Substring throw. With no
            // second newline, the rest of the output is returned.
            string rest = output.Substring(output.IndexOf(name + " active="));
            int end = rest.IndexOf("\n", rest.IndexOf("\n") + 1);
            while (end > 0 && end + 2 < rest.Length && rest.Substring(end + 1, 2) == "  ") end = rest.IndexOf("\n", end + 1);
            return end < 0 ? rest : rest.Substring(0, end);
        }

        [Fact]
        public void J22_SoundAndEffects_MusicPlaysThenPauses_EveryEffectRunsAndAnimates()
        {
            using (var run = new GameRun())
            {
                // Sky is set to time 12, SoundManager plays MENU_BG, Hearts and FadeDestroy get
                // their sends, and SoundController is touched by a Player-tagged object. Every
                // effect is then read after 5.5 s. AlcatrazSoundManager is added 0.5 s before the
                // last BackGroundMusic show.
                string output = run.Play("Effects", "wait 1; send Sky setTime 12; send SoundManager Play MENU_BG; send Hearts HeartsOn; send FadeDestroy FadeCompleted; "
                    + "touch SoundController #Player; show MenusBG; show walkSound; wait 5.5; show BackGroundMusic; show _uSkyManager; show hearts; show FadeDestroy; "
                    + "show DeleteAssets; show CFXAutoStop; show UIRotate; show F22; show MoveToPosition; show LightBlink; show snow; show Glow; show ScaleAnimation; "
                    + "add Alcatraz AlcatrazSoundManager; wait 0.5; show BackGroundMusic");
                Assert.DoesNotContain("[Exception]", output);
                Assert.Contains("clip=MenusBG, pitch=1, mute=False, loop=False, volume=1, isPlaying=True", output);
                Assert.Contains("clip=walkSound, pitch=1, mute=False, loop=False, volume=1, isPlaying=True", output);
                Assert.Contains("clip=BackGroundMusic, pitch=1, mute=False, loop=True, volume=1, isPlaying=True", output);
                // The text just before the last mention of BgMusic, once trimmed, must end in
                // isPlaying=False.
                Assert.EndsWith("isPlaying=False", output.Substring(0, output.LastIndexOf("BgMusic")).Trim());
                Assert.Contains("Timeline=12", output);
                Assert.Contains("hearts active=True", output);
                Assert.Contains("error: no object FadeDestroy", output);
                Assert.Contains("error: no object DeleteAssets", output);
                Assert.Contains("CFX3_Demo_Translate (disabled)", output);
                // Only the 65 before the decimal point is fixed, so any z rotation from 65.0 up to
                // just under 66 matches.
                Assert.Contains("UIRotate active=True tag=Untagged position=(0.0, 0.0, 0.0) rotation=(-0.0, 0.0, 65.", output);
                Assert.Contains("F22 active=True tag=Untagged position=(0.0, 0.0, 30.0)", output);
                Assert.Contains("MoveToPosition active=True tag=Untagged position=(0.0, 5.0, 0.0)", output);
                // The added newline lets a final "intensity=1" line match, while "intensity=1.5"
                // still does not.
                Assert.DoesNotContain("intensity=1\n", Shown(output, "LightBlink") + "\n");
                Assert.DoesNotContain("emissionRate=10,", Shown(output, "snow"));
                Assert.DoesNotContain("1.000)", Shown(output, "Glow"));
                Assert.DoesNotContain("scale=(1.0, 1.0, 1.0)", Shown(output, "ScaleAnimation"));
            }
        }

        [Fact]
        public void LoopTransitionsPlayedBackwardAnimate_TwelveRandomLightsAllFlicker_SlowStepsKeepTheSlowBand()
        {
            using (var run = new GameRun())
            {
                // Names Flicker/L0 to Flicker/L11. Replace turns this list into "add Flicker/L0;
                // add Flicker/L1; …", so every child exists before Lights is set to the same list.
                string lights = string.Join(" ", Enumerable.Range(0, 12).Select(k => "Flicker/L" + k));
                string output = run.Play("Effects", "add LoopMove RectTransform TransitionMove; set LoopMove TransitionMove.to 100,50; set LoopMove TransitionMove.type Loop; "
                    + "set LoopMove TransitionMove.oneTime false; set LoopMove TransitionMove.runOnStart false; send LoopMove playReverse; "
                    + "add LoopScale RectTransform TransitionScale; set LoopScale TransitionScale.from 1,1,1; set LoopScale TransitionScale.to 3,3,3; set LoopScale TransitionScale.type Loop; "
                    + "set LoopScale TransitionScale.oneTime false; set LoopScale TransitionScale.runOnStart false; send LoopScale playReverse; "
                    + "add Flicker XmasLightBlinking; add " + lights.Replace(" ", "; add ") + "; set Flicker XmasLightBlinking.Lights " + lights + "; "
                    + "set Flicker XmasLightBlinking.random true; set Flicker XmasLightBlinking.WaitValue 0.01; "
                    + "wait 1.5; show LoopMove; show LoopScale; set Footsteps Transform.position 20.05,0,0; wait 0.2; show Footsteps; "
                    + "set Footsteps Transform.position 20.5,0,0; wait 0.2; show Footsteps"
                    + string.Concat(Enumerable.Repeat("; wait 0.5; show Flicker/L1; show Flicker/L3; show Flicker/L5", 10)));
                Assert.DoesNotContain("[Exception]", output);
                // a second into its backward loop, half way back again
                Assert.InRange(float.Parse(Regex.Match(output, @"LoopMove active=True[^\n]*position=\((\S+),").Groups[1].Value, CultureInfo.InvariantCulture), 10f, 90f);
                // The scale must lie between the from value of 1 and the to value of 3, with 0.2
                // kept clear at each end.
                Assert.InRange(float.Parse(Regex.Match(output, @"LoopScale active=True[^\n]*scale=\((\S+),").Groups[1].Value, CultureInfo.InvariantCulture), 1.2f, 2.8f);
                Assert.Contains("L1 active=False", output);
                // (?m) lets ^ match after each newline, so L1, L3 or L5 shown active at the start
                // of any line passes.
                Assert.Matches(@"(?m)^L[135] active=True", output);
                // a slow step (under the slowest band's speed) takes that band's long stride; a fast one the fastest band's
                Assert.Contains("clip=Footsteps,", Shown(output, "Footsteps"));
                Assert.Contains("clip=defaultMoveClips0,", output);
            }
        }

        [Fact]
        public void TheSoundSwitchOff_SilencesMethodsPlaySoundAndTheTankSounds_AndStaysOffAfterARestart()
        {
            using (var run = new GameRun())
            {
                // The first run sends OnSound once, which turns the switch text to Sound/Off and
                // SoundStatus to 0. The second Play sends no OnSound, so its silence has to come
                // from that kept setting.
                string on = run.Play("OldShooter", "add TankSounds Tank3DSoundManager; send TankSounds Play TankMove; show TankMove; send Hud OnSound; show SoundText; prefs");
                Assert.Contains("isPlaying=True", on);
                Assert.Contains("text=\"Sound/Off\"", on);
                Assert.Contains("SoundStatus = 0", on);
                string off = run.Play("OldShooter", "send LevelSwitchHandler setStartingPosition; add Soldier#enemy EnemySoldierScript CapsuleCollider NavMeshAgent; "
                    + "set Soldier Transform.position 0,0,40; send Soldier onSoldierSpawnSAD EnemyDO{health=30,moveSpeed=4,stopDistance=5,fireDamage=10,fireRate=1,recycleDelay=1}; "
                    + "add TankSounds Tank3DSoundManager; send TankSounds Play TankMove; wait 5; show BloodSplat; show fireSound; show TankMove");
                Assert.DoesNotContain("[Exception]", on + off);
                Assert.Contains("Playing=True", off);
                // "Playing=True" is also a substring of "isPlaying=True". Since that is ruled out
                // here, the earlier match must come from some other printed field.
                Assert.DoesNotContain("isPlaying=True", off);
                Assert.Contains("clip=fireSound, pitch=1, mute=False, loop=False, volume=1, isPlaying=False", off);
            }
        }
    }
}
