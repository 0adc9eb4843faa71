using System;

namespace Example
{
    // Starts the game as the Unity player would and reads one command a line (see README.md).
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = "save", scene = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--data") data = args[i + 1];
                if (args[i] == "--scene") scene = args[i + 1];
            }
            var game = new Game(data, Console.Out, scene);
            string line;
            while (!game.Quit && (line = Console.ReadLine()) != null)
                game.Run(line);
            return 0;
        }
    }
}
