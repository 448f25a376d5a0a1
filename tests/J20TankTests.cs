// J20 Tank: the selected tank with its upgrades drives and turns its turret from each control scheme, fires at its
// rate, lays mines and calls air strikes; the level ends won or lost.
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Plays the Tank3D scene under GameRun and checks the text it prints. Each test opens a
    /// GameRun, may seed saved key=value entries with Save, then hands Play a semicolon-separated
    /// script of waits, input, sends, sets and shows, and asserts on the returned text.
    /// Assert.Contains only proves that a value was printed somewhere in the run, not which show
    /// printed it. Most tests also require that no "[Exception]" line appears.
    /// </summary>
    public class J20TankTests
    {
        const string Scene = "Tank3D";


        /// <summary>
        /// Counts the lines that begin with start. For "Mine: a\nBomb: b\nMine: c" and "Mine:" it
        /// returns 2. An indented line does not count, because StartsWith checks from the first
        /// character.
        /// </summary>
        static int Lines(string output, string start) { return output.Split('\n').Count(l => l.StartsWith(start)); }

        [Fact]
        public void TheTankDrivesTurnsFiresAndWinsTheLevel()
        {
            using (var run = new GameRun())
            {
                // Saved before Play, like the other test here that waits for WinTitle.
                run.Save("HasRatedUs=1");
                // Vertical is held at 1 for 0.2 s before the front-left wheel is read, then
                // released. The click at x 900 dragged to 1100 is a purely horizontal drag for the
                // turret. Three EnemyDied sends and a 3 s wait come before WinTitle is read.
                string output = run.Play(Scene, "wait 0.5; show Tank1; axis Vertical 1; wait 0.2; show Tank1/LeftFront; axis Vertical 0; click 900 400; drag 1100 400; "
                    + "show Tank1/Turret; send HUDCamera fireButton; show reloadBar; send Level EnemyDied; send Level EnemyDied; send Level EnemyDied; wait 3; show WinTitle");
                Assert.Contains("Tank1 active=True", output);
                // The trailing comma ends the number, so 5100 or 510.5 would not pass.
                Assert.Contains("motorTorque=510,", output);
                Assert.Contains("rotation=(-0.0, 0.3, 0.0)", output);
                Assert.Contains("fillAmount=0", output);
                Assert.Contains("NewProgressionEvent Complete Castle:MissionComplete", output);
                Assert.Contains("WinTitle active=True", output);
                Assert.DoesNotContain("[Exception]", output);
            }
        }

        [Fact]
        public void TheSelectedTankAndTheUpgradeBarsTakeItsSavedStats()
        {
            using (var run = new GameRun())
            {
                run.Save("SelectedGun=2", "AirGunStability1=180.0", "AirGunZoom1=2.0", "AirGunCapacity1=30.0");
                // Builds a stats panel by hand. Stats gets a StatsPanel, and its child
                // Stats/Turret gets a filler bar and a TextMesh whose text 120 becomes the bar's
                // value. The child is wired in as both the bar's valueText and the panel's
                // attributeStatsFiller. updateFillerScales is sent 0.1 s later, and the final show
                // prints the range and value.
                string output = run.Play(Scene, "wait 0.2; show Tank1; show Tank2; show HUDCamera; add Stats StatsPanel; add Stats/Turret TankUpgradesFillerBar TextMesh; "
                    + "set Stats/Turret TankUpgradesFillerBar.valueText Stats/Turret; set Stats/Turret TextMesh.text 120; set Stats StatsPanel.attributeStatsFiller Stats/Turret; "
                    + "wait 0.1; send Stats updateFillerScales; show Stats/Turret");
                Assert.Contains("Tank1 active=False", output);
                Assert.Contains("Tank2 active=True", output);
                Assert.Contains("health=180,", output);
                Assert.Contains("forwardTorque=530,", output);
                Assert.Contains("rateOfFire=2", output);
                Assert.Contains("min=75, max=165, value=120", output);
                Assert.DoesNotContain("[Exception]", output);
            }
        }

        [Fact]
        public void EachControlSchemeTheSwitchPicksDrivesTheTank()
        {
            using (var run = new GameRun())
            {
                // Each ControlSwitch OnClick moves to the next scheme. Two joysticks come first,
                // with Move pushed along +x and Aim along -x at force 40. Touch follows, with a
                // 100 px upward drag. Then comes a step checked only by SingleJoystick being
                // active. Last is keyboard, with LeftArrow pressed. Each scheme's wheels are read
                // after its input.
                string output = run.Play(Scene, "wait 0.5; send ControlSwitch OnClick; set DoubleJoystick/Move UMJDemo_Joystick.JSK_TouchForce 40; "
                    + "set DoubleJoystick/Move UMJDemo_Joystick.JSK_Direction 70,0; set DoubleJoystick/Aim UMJDemo_Joystick.JSK_TouchForce 40; "
                    + "set DoubleJoystick/Aim UMJDemo_Joystick.JSK_Direction -40,0; wait 1; show controlName; show Tank1/LeftFront; show Tank1/RightFront; show Tank1/Turret; "
                    + "send ControlSwitch OnClick; wait 0.1; click 300 300; drag 300 200; wait 0.03; show controlName; show Tank1/LeftMiddle; "
                    + "send ControlSwitch OnClick; show SingleJoystick; send ControlSwitch OnClick; wait 0.1; key LeftArrow; wait 0.03; show controlName; show Tank1/LeftBack; show Tank1/RightBack");
                Assert.Contains("text=\"Control: 2 Joysticks\"", output);
                Assert.Contains("motorTorque=535.5,", output);
                Assert.Contains("motorTorque=-510,", output);
                Assert.Contains("rotation=(0.0, 345.0, 0.0)", output);
                Assert.Contains("text=\"Control: Touch\"", output);
                Assert.Contains("motorTorque=-340,", output);
                Assert.Contains("SingleJoystick active=True", output);
                Assert.Contains("text=\"Control: Keyboard\"", output);
                Assert.Contains("motorTorque=589.05,", output);
                Assert.DoesNotContain("[Exception]", output);
            }
        }

        [Fact]
        public void FireAndGuidedFireReArmAtTheirRates()
        {
            using (var run = new GameRun())
            {
                string output = run.Play(Scene, "wait 0.5; send HUDCamera fireButton; wait 0.5; send HUDCamera fireButton; show reloadBar; wait 1.1; show reloadBar; "
                    + "send HUDCamera fireGuidedButton; show reloadBar; show Tank1; wait 2; send HUDCamera fireGuidedButton; show reloadBar; show Tank1");
                // Collects every printed fillAmount in output order. The number is parsed from
                // after the first '=' on its line. InvariantCulture keeps '.' as the decimal
                // separator whatever the machine's locale.
                float[] bars = output.Split('\n').Where(l => l.Contains("fillAmount="))
                    .Select(l => float.Parse(l.Substring(l.IndexOf('=') + 1), CultureInfo.InvariantCulture)).ToArray();
                // Half a second after the first shot, the bar must be above 0.3. The later values
                // are full after 1.1 s more, empty after the first guided shot, and full again two
                // seconds later.
                Assert.True(bars[0] > 0.3f);
                Assert.Equal(new[] { 1f, 0f, 1f }, bars.Skip(1));
                // From the two shows of Tank1: the first guided press must start its sound, and
                // the second, 2 s later, must not.
                string[] launches = output.Split('\n').Where(l => l.Contains("AudioSource: clip=Tank1")).ToArray();
                Assert.Contains("isPlaying=True", launches[0]);
                Assert.Contains("isPlaying=False", launches[1]);
            }
        }

        [Fact]
        public void MinesFillTheirFreeSlotsAndTheAirStrikeDropsItsBombs()
        {
            using (var run = new GameRun())
            {
                string output = run.Play(Scene, "wait 0.2; send Mines deployMines; send Mines deployMines; wait 0.1; list; set AirStrike AirStrikeScript.SPEED 90; send AirStrike launchStrike; wait 1.2; list; wait 5; show Jet");
                // Splits at each list's Main Camera line. lists[1] is the first list, up to the
                // second split point, and lists[2] runs from the second list to the end of the
                // output.
                string[] lists = output.Split("Main Camera #MainCamera");
                Assert.Equal(15, Lines(lists[1], "Mine: MineItemScript"));
                Assert.Equal(10, Lines(lists[2], "Bomb(Clone): AirStrikeBomb"));
                Assert.Contains("Jet active=False", output);
                Assert.DoesNotContain("[Exception]", output);
            }
        }

        [Fact]
        public void TheLevelCountsTaggedEnemiesAndIsLostWhenThePlayerDies()
        {
            using (var run = new GameRun())
            {
                run.Save("HasRatedUs=1");
                // Two EnemyTank-tagged objects are added before the first wait. One EnemyDied
                // leaves the level undecided, and the second wins it.
                string output = run.Play(Scene, "add Enemy1#EnemyTank; add Enemy2#EnemyTank; wait 0.2; send Level EnemyDied; wait 0.1; show LevelWinFail; send Level EnemyDied; wait 3; show WinTitle");
                Assert.Contains("LevelWinFail active=False", output);
                Assert.Contains("WinTitle active=True", output);
                // A second Play on the same GameRun, with nothing saved this time.
                output = run.Play(Scene, "wait 0.2; send Level PlayerDied; wait 2; show LoseTitle; show WinTitle");
                Assert.Contains("NewProgressionEvent Fail Castle:MissionFail", output);
                Assert.Contains("LoseTitle active=True", output);
                Assert.Contains("WinTitle active=False", output);
                Assert.DoesNotContain("[Exception]", output);
            }
        }
    }
}
