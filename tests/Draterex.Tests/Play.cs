using System;
using System.IO;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Draterex.Tests
{
    // Starts the example's game on a fresh data folder and types commands into it, as a player.
    public sealed class Play : IDisposable
    {
        readonly StringWriter output = new StringWriter();
        readonly bool ownsData;
        public readonly string Data;
        public readonly Game Game;

        public Play(string data = null, string scene = null)
        {
            ownsData = data == null;
            Data = data ?? Path.Combine(Path.GetTempPath(), "draterex-" + Guid.NewGuid().ToString("N"));
            Game = new Game(Data, output, scene);
        }

        public string Run(params string[] lines)
        {
            int start = output.GetStringBuilder().Length;
            foreach (var line in lines) Game.Run(line);
            return output.ToString().Substring(start);
        }

        public string Log { get { return output.ToString(); } }

        // From the start through the main menu's race pop-up and its scene button into the race,
        // whose pre-race menu opens.
        public string ToRace()
        {
            return Run("click Menu/Main/Buttons/Race", "frames 60", "click Menu/Confirm/Go", "frames 90");
        }

        // Into the race, then its start button: the cars and the girl are spawned, the intro's
        // pan-zoom runs and the race is on.
        public string StartRace()
        {
            return ToRace() + Run("click Race/PreRace/Start", "frames 320");
        }

        public void Dispose()
        {
            if (ownsData && Directory.Exists(Data)) Directory.Delete(Data, true);
        }
    }
}
