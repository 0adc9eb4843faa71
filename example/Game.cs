using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    // What Unity does for the game: loads the kernel scene, then the first scene, runs the player
    // loop and turns typed commands into frames, input and events.
    public class Game
    {
        public const string KernelScene = "PRallyKernelScene";
        public static string FirstScene = Scenes.Menu;

        public Game(string dataDir, TextWriter output, string firstScene = null)
        {
            firstScene = firstScene ?? FirstScene;
            Host.Reset();
            Host.Out = output;
            Directory.CreateDirectory(dataDir);
            Application.persistentDataPath = Path.GetFullPath(dataDir);
            Scenes.Register(firstScene);
            SceneManager.LoadNow(KernelScene, LoadSceneMode.Single);
            SceneManager.LoadNow(firstScene, LoadSceneMode.Additive);
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(firstScene));
            Host.Frames(64); // a second, as a splash screen: the views bind and the first menu opens
        }

        public bool Quit { get { return Host.QuitRequested; } }

        public void Run(string line)
        {
            var words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            Host.Out.WriteLine("> " + line.Trim());
            try { Commands.Run(words); }
            catch (Exception e) { Host.Out.WriteLine("error: " + (e.InnerException ?? e).Message); }
        }
    }
}
