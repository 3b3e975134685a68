using System.Collections.Generic;
using Otter;

namespace AnimalHerderer.entities.Controllers
{
    /// <summary>
    /// Fills the sessions' data with their bindings, the saved ones or else the defaults, and binds
    /// the sessions' controller buttons to them.
    /// </summary>
    static class SetControllerInputs
    {
        public static void SetController(Session playerSession, Session pausePersonSession)
        {
            SetKeys(playerSession, Controllers.PlayerOneKeys, "P1JoystickNumber");
            SetKeys(pausePersonSession, Controllers.PausePersonKeys, "PPJoystickNumber");
        }

        private static void SetKeys(Session session, Dictionary<string, string> defaults, string joystickNumber)
        {
            // A binding saved in an earlier run is kept; every entry is stored before binding, so
            // the joystick number is there for the pad bindings.
            foreach (var entry in defaults)
            {
                if (session.Data.GetStringOrDefault(entry.Key) == "")
                {
                    session.Data.SetData(entry.Key, entry.Value);
                }
            }

            // Picked by substring in the order Player uses: "Joy", then "Key", then "Mouse". The
            // joystick numbers match none of them, and a name that translates to -1 binds nothing.
            foreach (string name in defaults.Keys)
            {
                string value = session.Data.GetString(name);
                int code = Controllers.TranslateInputKeysForInts(value);

                if (code < 0)
                {
                    continue;
                }

                if (value.Contains("Joy"))
                {
                    session.Controller.Button(name).AddButton(code, int.Parse(session.Data.GetString(joystickNumber)));
                }
                else if (value.Contains("Key"))
                {
                    session.Controller.Button(name).AddKey((Key)code);
                }
                else if (value.Contains("Mouse"))
                {
                    session.Controller.Button(name).AddMouseButton((MouseButton)code);
                }
            }
        }
    }
}
