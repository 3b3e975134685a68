// Stand-in for the Otter engine (headless, see README.md): the buttons and axis directions of one
// pad, in the order the game's rebinding code numbers them (buttons 0 to 15, axes 0 to 15).
namespace Otter
{
    public class ControllerXbox360 : Controller
    {
        public Button A, B, X, Y, LB, RB, Back, Start, LeftStickClick, RightStickClick;
        public Button Button10, Button11, Button12, Button13, Button14, Button15;
        public Button RSRight, RSLeft, RSDown, RSUp, LT, RT, LSRight, LSLeft, LSDown, LSUp;
        public Button Vlt, Vrt, PovRight, PovLeft, PovDown, PovUp;

        public ControllerXbox360(int joystick)
        {
            string[] order =
            {
                "A", "B", "X", "Y", "LB", "RB", "Back", "Start", "LeftStickClick", "RightStickClick",
                "Button10", "Button11", "Button12", "Button13", "Button14", "Button15",
                "RSRight", "RSLeft", "RSDown", "RSUp", "LT", "RT", "LSRight", "LSLeft", "LSDown", "LSUp",
                "Vlt", "Vrt", "PovRight", "PovLeft", "PovDown", "PovUp"
            };
            for (int n = 0; n < order.Length; n++)
            {
                // The first 16 are pad buttons 0 to 15, the rest axes 0 to 15 (numbered from 100).
                typeof(ControllerXbox360).GetField(order[n]).SetValue(this, new Button().AddButton(n < 16 ? n : 100 + n - 16, joystick));
            }
        }
    }
}
