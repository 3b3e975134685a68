/*
 * Runs the game for tests in two ways. Play starts the built game as a child process, writes the
 * given lines to its input and returns everything it printed. PlayScene runs one scene inside the
 * test process instead, on the static Global state. The constructor copies the repository's assets
 * into a new temporary folder. Play uses that folder as its working directory, and Saved reads a
 * session's .sav file back from it.
 */
using System.Diagnostics;
using AnimalHerderer.entities.Controllers;
using AnimalHerderer.Utility;
using Otter;

namespace AnimalHerderer.Tests
{
    /// <summary>
    /// Runs the built game as its start command does: in a folder of its own holding the assets,
    /// one frame for each input line; returns what it printed.
    /// </summary>
    public class GameRun
    {
        /// <summary>
        /// Every GameRun gets its own temporary folder, so saves from one test cannot reach
        /// another. Repeated Play calls on the same instance share the folder, which lets a later
        /// start read what an earlier one saved.
        /// </summary>
        public string Folder = Directory.CreateTempSubdirectory("animalherderer").FullName;

        public GameRun()
        {
            string assets = Path.Combine(RepositoryRoot(), "assets");
            foreach (var file in Directory.GetFiles(assets, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(Folder, "assets", Path.GetRelativePath(assets, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
        }

        static string RepositoryRoot()
        {
            var folder = new DirectoryInfo(AppContext.BaseDirectory);
            // Walks up from the test binaries until it reaches the folder that holds assets.
            while (!Directory.Exists(Path.Combine(folder.FullName, "assets")))
            {
                folder = folder.Parent;
            }
            return folder.FullName;
        }

        public string Play(params string[] lines)
        {
            var start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location)
            {
                WorkingDirectory = Folder,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using var game = Process.Start(start);
            // Both output streams are read concurrently before any input is written, so a full
            // pipe cannot stall the game while the test is still writing to it.
            var output = game.StandardOutput.ReadToEndAsync();
            var errors = game.StandardError.ReadToEndAsync();
            game.StandardInput.Write(string.Join("\n", lines) + "\n");
            // Closing the input stream ends the lines the game reads; the test then waits for the
            // game to exit.
            game.StandardInput.Close();
            game.WaitForExit();
            // A nonzero exit fails the test, with the game's error output as the message.
            Assert.True(game.ExitCode == 0, errors.Result);
            return output.Result;
        }

        public string Saved(string session)
        {
            return File.ReadAllText(Path.Combine(Folder, session + ".sav"));
        }

        /// <summary>
        /// Static, so the one-time setup happens once per test process and is shared by every
        /// in-process test.
        /// </summary>
        static bool started;

        /// <summary>
        /// Runs a scene in this test process, on the game and sessions that Program.Main sets up
        /// (made once, in a folder with the assets); returns what it printed.
        /// </summary>
        public static string PlayScene(Func<Scene> scene, params string[] lines)
        {
            if (!started)
            {
                started = true;
                // Makes the copied asset folder the current directory, so the game's relative
                // "assets/..." paths and its .sav files resolve there.
                Directory.SetCurrentDirectory(new GameRun().Folder);
                Global.GAME = new Game("Animal Herderer", Global.I_MW, Global.I_MH);
                Global.PlayerSession = Global.GAME.AddSession("Player");
                Global.PausePersonSession = Global.GAME.AddSession("PausePerson");
                new Controllers();
                SetControllerInputs.SetController(Global.PlayerSession, Global.PausePersonSession);
                new SoundManager();
            }
            // Each call gets a fresh Game. The sessions, controllers and sound manager from the
            // first setup stay in place.
            Global.GAME = new Game("Animal Herderer", Global.I_MW, Global.I_MH);
            Global.GAME.FirstScene = scene();
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
            Global.GAME.Start();
            // Sends console output back to the real standard output once the game returns;
            // Console.In is left as the used-up reader.
            Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
            return output.ToString();
        }
    }
}
