// The start: the host program that plays the Unity player's part. Commands come one a line from the file named on
// the command line, else from standard input when that is not a terminal; with none, it shows the first scene.
using System;
using System.Collections.Generic;
using System.IO;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var lines = new List<string>();
            if (args.Length > 0) lines.AddRange(File.ReadAllLines(args[0]));
            else if (Console.IsInputRedirected)
                for (string line; (line = Console.ReadLine()) != null;) lines.Add(line);

            var host = new GameHost().Start();
            if (lines.Count == 0)
            {
                host.Wait(2);
                host.PrintScreen();
                return 0;
            }
            foreach (string line in lines)
            {
                host.Run(line);
                if (host.Quit) break;
            }
            return 0;
        }
    }
}
