// The start: a console program that plays the engine's part for the game's scripts. It builds a scene,
// runs its first frame, then takes commands, one a line, from standard input or from `-c "cmd; cmd"`.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Host
{
    static class Program
    {
        static int Main(string[] args)
        {
            string scene = "Menu", script = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-c" && i + 1 < args.Length) script = args[++i];
                else scene = args[i];
            }
            Console.OutputEncoding = new UTF8Encoding(false);
            Scenes.Install();
            Engine.LoadScene(scene);
            Engine.Step();
            var commands = new Commands();
            foreach (string line in script != null ? script.Split(';') : ReadInput())
            {
                if (line.Trim().Length == 0) continue;
                commands.Run(line.Trim());
                if (Engine.QuitRequested) break;
            }
            if (!Engine.QuitRequested) Engine.Quit();
            return 0;
        }

        static IEnumerable<string> ReadInput()
        {
            string line;
            while ((line = Console.ReadLine()) != null) yield return line;
        }
    }
}
