using System.Collections;
using System.Collections.Generic;

// Stand-in for the Otter engine (headless, see README.md): steps each started routine once a
// frame; a routine that yields an IEnumerator runs that one to its end first.
namespace Otter
{
    public class Coroutine
    {
        public static Coroutine Instance = new Coroutine();
        List<Stack<IEnumerator>> routines = new List<Stack<IEnumerator>>();

        public void Start(IEnumerator routine)
        {
            var stack = new Stack<IEnumerator>();
            stack.Push(routine);
            routines.Add(stack);
        }

        public IEnumerator WaitForFrames(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                yield return 0;
            }
        }

        public void Update()
        {
            foreach (var stack in routines.ToArray())
            {
                Step(stack);
                if (stack.Count == 0)
                {
                    routines.Remove(stack);
                }
            }
        }

        static void Step(Stack<IEnumerator> stack)
        {
            while (stack.Count > 0)
            {
                var top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator inner)
                {
                    stack.Push(inner);
                    continue;
                }
                return;
            }
        }
    }
}
