using System;
using System.Collections.Generic;
using System.IO;

// Stand-in for the Otter engine (headless, see README.md): runs the scene loop one frame for each
// line of standard input, and prints the screen in words at a "screen" line and at the end.
namespace Otter
{
    public class Game
    {
        public static Game Instance;
        internal static long FrameCount;

        public string Title;
        public int Width, Height;
        public bool MouseVisible, EnableQuitButton = true;
        public int WindowX, WindowY;
        public Scene FirstScene;
        Stack<Scene> scenes = new Stack<Scene>();
        List<Action> sceneChanges = new List<Action>();
        bool closing;

        public Game(string title = "Game", int width = 640, int height = 480)
        {
            Title = title;
            Width = width;
            Height = height;
            Instance = this;
        }

        public Scene Scene { get { return scenes.Count > 0 ? scenes.Peek() : null; } }
        public float HalfWidth { get { return Width / 2f; } }
        public float HalfHeight { get { return Height / 2f; } }
        public Coroutine Coroutine { get { return Coroutine.Instance; } }

        public void SetWindow(int width, int height, bool fullscreen = false, bool vsync = false)
        {
        }

        public Session AddSession(string name)
        {
            return new Session(name);
        }

        /// <summary>
        /// The scene starts at the next frame.
        /// </summary>
        public void AddScene(Scene scene)
        {
            sceneChanges.Add(() => StartScene(scene));
        }

        /// <summary>
        /// The current scene ends at the next frame.
        /// </summary>
        public void RemoveScene()
        {
            sceneChanges.Add(() => scenes.Pop().End());
        }

        /// <summary>
        /// Ends the game after the current frame.
        /// </summary>
        public void Close()
        {
            closing = true;
        }

        void StartScene(Scene scene)
        {
            scenes.Push(scene);
            scene.UpdateLists();
            scene.Begin();
        }

        public void Start()
        {
            Start(Console.In);
        }

        /// <summary>
        /// One frame a line: the inputs held in it separated by spaces, a leading number to repeat
        /// the line, "type some words" to type text, "screen" to print the screen.
        /// </summary>
        void Start(TextReader input)
        {
            StartScene(FirstScene);
            string line;
            while (!closing && (line = input.ReadLine()) != null)
            {
                var words = new List<string>(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                if (words.Count == 1 && words[0] == "screen")
                {
                    Console.Write(Scene.Screen());
                    continue;
                }
                int repeat = 1;
                if (words.Count > 0 && int.TryParse(words[0], out repeat))
                {
                    words.RemoveAt(0);
                }
                else
                {
                    repeat = 1;
                }
                string typed = "";
                if (words.Count > 0 && words[0] == "type")
                {
                    typed = line.Substring(line.IndexOf("type") + 5);
                    words.Clear();
                }
                for (int i = 0; i < repeat && !closing; i++)
                {
                    Frame(words, typed);
                }
            }
            Console.Write(Scene.Screen());
        }

        void Frame(List<string> held, string typed)
        {
            FrameCount++;
            foreach (var change in sceneChanges.ToArray())
            {
                sceneChanges.Remove(change);
                change();
            }
            Input.BeginFrame(held, typed);
            Coroutine.Update();
            Scene.Frame();
        }
    }
}
