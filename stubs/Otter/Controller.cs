using System.Collections.Generic;

// Stand-in for the Otter engine (headless, see README.md): a session's named buttons.
namespace Otter
{
    public class Controller
    {
        Dictionary<string, Button> buttons = new Dictionary<string, Button>();

        /// <summary>
        /// The button of that name, made on first use.
        /// </summary>
        public Button Button(string name)
        {
            if (!buttons.TryGetValue(name, out var button))
            {
                buttons[name] = button = new Button();
            }
            return button;
        }
    }
}
