/*
 * Extension coroutines that hold a Button or Axis in a forced state for a number of frames and
 * then release it, to simulate input.
 */
using Otter;
using System.Collections;

namespace AnimalHerderer
{
    public static class RenririaButtonFrames
    {
        /// <summary>
        /// As iterators these do nothing until a coroutine runner enumerates them, and the release
        /// runs only after WaitForFrames completes.
        /// </summary>
        public static IEnumerator Press(this Button button, int frames)
        {
            button.ForceState(true);
            yield return Coroutine.Instance.WaitForFrames(frames);
            button.ReleaseState();
        }

        public static IEnumerator PressX(this Axis axis, float amount, int frames)
        {
            axis.ForceStateX(amount);
            yield return Coroutine.Instance.WaitForFrames(frames);
            axis.ReleaseState();
        }

        public static IEnumerator PressY(this Axis axis, float amount, int frames)
        {
            axis.ForceStateY(amount);
            yield return Coroutine.Instance.WaitForFrames(frames);
            axis.ReleaseState();
        }

        public static IEnumerator Press(this Axis axis, float x, float y, int frames)
        {
            axis.ForceState(x, y);
            yield return Coroutine.Instance.WaitForFrames(frames);
            axis.ReleaseState();
        }
    }
}
