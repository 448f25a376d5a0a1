// Runs the host as a player does: a scene, then commands; each run in its own process with its own save folder.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    public sealed class GameRun : IDisposable
    {
        public readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        readonly string host;

        // paid: the test-only start tests/PaidHost, whose billing accepts payments.
        public GameRun(bool paid = false) { host = paid ? Path.Combine("tests", "PaidHost", "bin", "{0}", "{1}", "PaidHost.dll") : Path.Combine("host", "bin", "{0}", "{1}", "Host.dll"); }

        string HostDll
        {
            get
            {
                string dir = AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
                string config = Path.GetFileName(Path.GetDirectoryName(dir));
                return Path.GetFullPath(Path.Combine(dir, "..", "..", "..", "..", string.Format(host, config, Path.GetFileName(dir))));
            }
        }

        // The host's output for `host SCENE -c "commands"`, with this run's save folder.
        public string Play(string scene, string commands)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
            start.ArgumentList.Add(HostDll);
            start.ArgumentList.Add(scene);
            start.ArgumentList.Add("-c");
            start.ArgumentList.Add(commands);
            start.Environment["GAME_SAVE_DIR"] = SaveDir;
            using (Process p = Process.Start(start))
            {
                var error = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output + error.Result;
            }
        }

        // A save to start from, as PlayerPrefs keeps it: "Key=Value", a float when the value has a point.
        public void Save(params string[] prefs)
        {
            Directory.CreateDirectory(SaveDir);
            File.WriteAllLines(Path.Combine(SaveDir, "PlayerPrefs.txt"), prefs.Select(p => p.Split('=')).Select(p => (p[1].Contains('.') ? "f\t" : "i\t") + p[0] + "\t" + p[1]));
        }

        // The parts are in the output in this order.
        public static void InOrder(string output, params string[] parts)
        {
            int at = 0;
            foreach (string part in parts)
            {
                int found = output.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(found >= 0, "expected next: " + part + "\n" + output);
                at = found + part.Length;
            }
        }

        public void Dispose() { if (Directory.Exists(SaveDir)) Directory.Delete(SaveDir, true); }
    }
}
