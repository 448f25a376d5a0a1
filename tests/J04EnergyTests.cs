// J04 energy: playing uses energy, too little opens the energy screen, energy refills with game time and closed time,
// by cash, and not by the unpaid offer.
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class J04EnergyTests
    {
        [Fact]
        public void PlayingUsesEnergyAndBothBarsShowIt()
        {
            using (var run = new GameRun())
            {
                // With no save, energy starts full. OnPlayNew spends a tenth, 1 to 0.9, shown as
                // fillAmount 0.90 on the 2D bar and value 9.0 on the 3D bar. The 1.5 s wait gives
                // startLevel time to run.
                string output = run.Play("Menu", "send MainMenuManager OnPlayNew; wait 0.1; show EnergyBar; show EnergyBar3D; prefs; wait 1.5");
                Assert.Contains("EnergyValue = 0.9", output);
                Assert.Contains("fillAmount=0.90", output);
                Assert.Contains("value=9.0", output);
                Assert.Contains("!! startLevel", output);
                Assert.DoesNotContain("[Exception]", output);
            }
        }

        [Fact]
        public void TooLittleEnergyOpensTheEnergyScreenAndTheUnpaidOfferRefillsNothing()
        {
            using (var run = new GameRun())
            {
                // 0.05 is less than the tenth a level costs, so no level starts. The unpaid offer
                // is logged as not paid and the bar keeps 0.05.
                run.Save("EnergyValue=0.05");
                string output = run.Play("Menu", "send MainMenuManager OnPlayNew; wait 1.5; show GetMoreEnergy; show Minutes; send GetMoreEnergy OnEnergyRefillPressed; wait 1; show EnergyBar");
                Assert.Contains("GetMoreEnergy active=True tag=Untagged position=(0.0, 0.0, 0.0)", output);
                // 570 s left of the ten minutes a full refill takes
                Assert.Contains("text=\"10\"", output);
                Assert.DoesNotContain("!! startLevel", output);
                Assert.Contains("[GoogleIAB] purchase of sdeeg.energy not paid", output);
                Assert.Contains("fillAmount=0.05", output);
            }
        }

        [Fact]
        public void CashRefillFillsTheEnergyAndTakesItsPrice()
        {
            using (var run = new GameRun())
            {
                // The cash refill raises 0.5 to 1 and takes 23 from the default 1950 cash, leaving
                // 1927; gold is not written.
                run.Save("EnergyValue=0.5");
                string output = run.Play("Menu", "send MainMenu3D OnEnergyRefillPressed; wait 0.1; prefs");
                Assert.Contains("EnergyValue = 1", output);
                Assert.Contains("SERVER_CASH_AMOUNT = 1927", output);
                Assert.DoesNotContain("SERVER_GOLD_AMOUNT", output);
            }
        }

        [Fact]
        public void EnergyRefillsOverTheTimeTheGameWasClosedAndWithGameTime()
        {
            using (var run = new GameRun())
            {
                // This Play spends 0.1 and quits, which saves GameCloseTime in ticks for the
                // rewrite below.
                run.Play("Menu", "send MainMenuManager OnPlayNew; quit");
                string save = Path.Combine(run.SaveDir, "PlayerPrefs.txt");
                // closed for half a minute (a twentieth of the energy): the close time moves 30 s back
                File.WriteAllText(save, Regex.Replace(File.ReadAllText(save), @"(GameCloseTime\t)(\d+)", m => m.Groups[1].Value + (long.Parse(m.Groups[2].Value) - 30 * TimeSpan.TicksPerSecond)));
                // The 30 closed seconds add a twentieth, 0.9 to 0.95, and the 30 s wait adds
                // another to reach 1. The pattern needs a comma right after the 1, so a value such
                // as 1.05 fails.
                string output = run.Play("Menu", "show EnergyBar; wait 30; show EnergyBar");
                Assert.Matches(@"fillAmount=0\.95[\s\S]*fillAmount=1,", output);
            }
        }
    }
}
