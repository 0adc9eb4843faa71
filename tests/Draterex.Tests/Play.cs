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

        // Loads a scene beside the menu, as a scene change would, and runs a frame.
        public string Enter(string scene)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(scene, UnityEngine.SceneManagement.LoadSceneMode.Additive);
            return Run("frames 2");
        }

        public void Dispose()
        {
            if (ownsData && Directory.Exists(Data)) Directory.Delete(Data, true);
        }
    }
}
