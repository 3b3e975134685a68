/*
 * Holds the game's default input bindings as static tables that map action names to key-name
 * strings: one table for each of four players and one for a pause person. It also turns those
 * key-name strings into integer codes. The constructor fills every table through its Add method.
 * Callers then look up a binding such as "P2Fire" in the matching table and pass the resulting
 * string, for example "Key.Subtract", to TranslateInputKeysForInts. The tables are static, so all
 * code reading them sees the same shared bindings.
 */
using System.Collections.Generic;
using Otter;

namespace AnimalHerderer.entities.Controllers
{
  class Controllers
  {
    /// <summary>
    /// Keys are action names that carry the player prefix ("P1Up", not "Up"), so a lookup must use
    /// the prefix of the table it reads. Values are the strings TranslateInputKeysForInts matches,
    /// except for the JoystickNumber entry.
    /// </summary>
    public static Dictionary<string, string> PlayerOneKeys = new Dictionary<string, string>();
    public static Dictionary<string, string> PlayerTwoKeys = new Dictionary<string, string>();
    public static Dictionary<string, string> PlayerThreeKeys = new Dictionary<string, string>();
    public static Dictionary<string, string> PlayerFourKeys = new Dictionary<string, string>();
    public static Dictionary<string, string> PausePersonKeys = new Dictionary<string, string>();

    /// <summary>
    /// Dictionary.Add throws ArgumentException when a key is already present, and these tables are
    /// static. So this constructor can fill them only once per process: a second instance would
    /// throw on the first key unless the tables are cleared first.
    /// </summary>
    public Controllers()
    {

      // The five fill calls touch separate tables, so their order does not matter.
      AddPlayerOneKeys();
      AddPlayerTwoKeys();
      AddPlayerThreeKeys();
      AddPlayerFourKeys();
      AddPausePersonKeys();
    }

    /// <summary>
    /// Maps a key-name string to an integer by exact, case-sensitive match, and the numbering
    /// follows the order of the cases within each family. The families reuse the same numbers:
    /// mouse buttons take 0 to 5, keyboard keys -1 to 101, joystick buttons 0 to 15, joystick axes
    /// 100 to 115, and "Key.Any" 1000. The returned int therefore identifies an input only when the
    /// caller already knows the string's family. For example, "Key.W" gives 22, "MouseButton.Left"
    /// and "JoyButtonA" both give 0, and "Key.Pause" and "JoyAxis0" both give 100.
    /// </summary>
    public static int TranslateInputKeysForInts(string key)
    {
      switch (key)
      {
        case "MouseButton.Left":
          return 0;
        case "MouseButton.Right":
          return 1;
        case "MouseButton.Middle":
          return 2;
        case "MouseButton.XButton1":
          return 3;
        case "MouseButton.XButton2":
          return 4;
        case "MouseButton.ButtonCount":
          return 5;

        // Key.Unknown returns the same -1 as the default case, so a caller cannot tell an unknown
        // key from an unmatched string such as "key.w" or "W".
        case "Key.Unknown":
          return -1;
        case "Key.A":
          return 0;
        case "Key.B":
          return 1;
        case "Key.C":
          return 2;
        case "Key.D":
          return 3;
        case "Key.E":
          return 4;
        case "Key.F":
          return 5;
        case "Key.G":
          return 6;
        case "Key.H":
          return 7;
        case "Key.I":
          return 8;
        case "Key.J":
          return 9;
        case "Key.K":
          return 10;
        case "Key.L":
          return 11;
        case "Key.M":
          return 12;
        case "Key.N":
          return 13;
        case "Key.O":
          return 14;
        case "Key.P":
          return 15;
        case "Key.Q":
          return 16;
        case "Key.R":
          return 17;
        case "Key.S":
          return 18;
        case "Key.T":
          return 19;
        case "Key.U":
          return 20;
        case "Key.V":
          return 21;
        case "Key.W":
          return 22;
        case "Key.X":
          return 23;
        case "Key.Y":
          return 24;
        case "Key.Z":
          return 25;
        case "Key.Num0":
          return 26;
        case "Key.Num1":
          return 27;
        case "Key.Num2":
          return 28;
        case "Key.Num3":
          return 29;
        case "Key.Num4":
          return 30;
        case "Key.Num5":
          return 31;
        case "Key.Num6":
          return 32;
        case "Key.Num7":
          return 33;
        case "Key.Num8":
          return 34;
        case "Key.Num9":
          return 35;
        case "Key.Escape":
          return 36;
        case "Key.LControl":
          return 37;
        case "Key.LShift":
          return 38;
        case "Key.LAlt":
          return 39;
        case "Key.LSystem":
          return 40;
        case "Key.RControl":
          return 41;
        case "Key.RShift":
          return 42;
        case "Key.RAlt":
          return 43;
        case "Key.RSystem":
          return 44;
        case "Key.Menu":
          return 45;
        case "Key.LBracket":
          return 46;
        case "Key.RBracket":
          return 47;
        case "Key.SemiColon":
          return 48;
        case "Key.Comma":
          return 49;
        case "Key.Period":
          return 50;
        case "Key.Quote":
          return 51;
        case "Key.Slash":
          return 52;
        case "Key.BackSlash":
          return 53;
        case "Key.Tilde":
          return 54;
        case "Key.Equal":
          return 55;
        case "Key.Dash":
          return 56;
        case "Key.Space":
          return 57;
        case "Key.Return":
          return 58;
        case "Key.Back":
          return 59;
        case "Key.Tab":
          return 60;
        case "Key.PageUp":
          return 61;
        case "Key.PageDown":
          return 62;
        case "Key.End":
          return 63;
        case "Key.Home":
          return 64;
        case "Key.Insert":
          return 65;
        case "Key.Delete":
          return 66;
        case "Key.Add":
          return 67;
        case "Key.Subtract":
          return 68;
        case "Key.Multiply":
          return 69;
        case "Key.Divide":
          return 70;
        case "Key.Left":
          return 71;
        case "Key.Right":
          return 72;
        case "Key.Up":
          return 73;
        case "Key.Down":
          return 74;
        case "Key.Numpad0":
          return 75;
        case "Key.Numpad1":
          return 76;
        case "Key.Numpad2":
          return 77;
        case "Key.Numpad3":
          return 78;
        case "Key.Numpad4":
          return 79;
        case "Key.Numpad5":
          return 80;
        case "Key.Numpad6":
          return 81;
        case "Key.Numpad7":
          return 82;
        case "Key.Numpad8":
          return 83;
        case "Key.Numpad9":
          return 84;
        case "Key.F1":
          return 85;
        case "Key.F2":
          return 86;
        case "Key.F3":
          return 87;
        case "Key.F4":
          return 88;
        case "Key.F5":
          return 89;
        case "Key.F6":
          return 90;
        case "Key.F7":
          return 91;
        case "Key.F8":
          return 92;
        case "Key.F9":
          return 93;
        case "Key.F10":
          return 94;
        case "Key.F11":
          return 95;
        case "Key.F12":
          return 96;
        case "Key.F13":
          return 97;
        case "Key.F14":
          return 98;
        case "Key.F15":
          return 99;
        case "Key.Pause":
          return 100;
        case "Key.KeyCount":
          return 101;

        // Joystick names carry no "Key." or "MouseButton." prefix. Buttons count up from 0, and
        // axes are offset to start at 100.
        case "JoyButtonA":
          return 0;
        case "JoyButtonB":
          return 1;
        case "JoyButtonX":
          return 2;
        case "JoyButtonY":
          return 3;
        case "JoyButtonLB":
          return 4;
        case "JoyButtonRB":
          return 5;
        case "JoyButtonBack":
          return 6;
        case "JoyButtonStart":
          return 7;
        case "JoyButtonLSC":
          return 8;
        case "JoyButtonRSC":
          return 9;
        case "JoyButton10":
          return 10;
        case "JoyButton11":
          return 11;
        case "JoyButton12":
          return 12;
        case "JoyButton13":
          return 13;
        case "JoyButton14":
          return 14;
        case "JoyButton15":
          return 15;
        case "JoyAxis0":
          return 100;
        case "JoyAxis1":
          return 101;
        case "JoyAxis2":
          return 102;
        case "JoyAxis3":
          return 103;
        case "JoyAxis4":
          return 104;
        case "JoyAxis5":
          return 105;
        case "JoyAxis6":
          return 106;
        case "JoyAxis7":
          return 107;
        case "JoyAxis8":
          return 108;
        case "JoyAxis9":
          return 109;
        case "JoyAxis10":
          return 110;
        case "JoyAxis11":
          return 111;
        case "JoyAxis12":
          return 112;
        case "JoyAxis13":
          return 113;
        case "JoyAxis14":
          return 114;
        case "JoyAxis15":
          return 115;
        // Key.Any sits at 1000, outside every other range used here.
        case "Key.Any":
          return 1000;

        // Any other string, including a null reference, lands here and gives -1.
        default:
          return -1;
      }
    }
    /// <summary>
    /// Player One gets the full set of actions, including start, mute, escape and two testing
    /// bindings, which the other three players lack.
    /// </summary>
    public static void AddPlayerOneKeys()
    {
      PlayerOneKeys.Add("P1Up", "Key.W");
      PlayerOneKeys.Add("P1Down", "Key.S");
      PlayerOneKeys.Add("P1Left", "Key.A");
      PlayerOneKeys.Add("P1Right", "Key.D");
      PlayerOneKeys.Add("P1Fire", "Key.Z");
      PlayerOneKeys.Add("P1Jump", "Key.X");
      PlayerOneKeys.Add("P1Start", "Key.Return");
      PlayerOneKeys.Add("P1Mute", "Key.M");
      PlayerOneKeys.Add("P1Testing", "Key.R");
      PlayerOneKeys.Add("P1Testing2", "Key.Q");
      PlayerOneKeys.Add("P1Escape", "Key.Escape");
      // The joystick index is stored as a digit string, not a key name. Passed to
      // TranslateInputKeysForInts it would fall to the default and give -1, so it has to be parsed
      // as an integer instead.
      PlayerOneKeys.Add("P1JoystickNumber", "0");
    }
    /// <summary>
    /// Players two to four each bind only six actions plus a joystick index. The indices run 0
    /// through 3 from Player One to Player Four.
    /// </summary>
    public static void AddPlayerTwoKeys()
    {
      // Player 2
      PlayerTwoKeys.Add("P2Up", "Key.Numpad5");
      PlayerTwoKeys.Add("P2Down", "Key.Numpad2");
      PlayerTwoKeys.Add("P2Left", "Key.Numpad1");
      PlayerTwoKeys.Add("P2Right", "Key.Numpad3");
      PlayerTwoKeys.Add("P2Fire", "Key.Subtract"); // Its '-'
      PlayerTwoKeys.Add("P2Jump", "Key.Multiply"); // Its '*'
      PlayerTwoKeys.Add("P2JoystickNumber", "1");
    }
    public static void AddPlayerThreeKeys()
    {
      // Player 3
      PlayerThreeKeys.Add("P3Up", "Key.Up");
      PlayerThreeKeys.Add("P3Down", "Key.Down");
      PlayerThreeKeys.Add("P3Left", "Key.Left");
      PlayerThreeKeys.Add("P3Right", "Key.Right");
      PlayerThreeKeys.Add("P3Fire", "Key.Slash"); // Its '?'
      PlayerThreeKeys.Add("P3Jump", "Key.RShift");
      PlayerThreeKeys.Add("P3JoystickNumber", "2");
    }
    /// <summary>
    /// G, V, B, N, comma and period are bound by no other player table, so Player Four's keys never
    /// overlap another player's.
    /// </summary>
    public static void AddPlayerFourKeys()
    {
      //Player 4
      PlayerFourKeys.Add("P4Up", "Key.G");
      PlayerFourKeys.Add("P4Down", "Key.B");
      PlayerFourKeys.Add("P4Left", "Key.V");
      PlayerFourKeys.Add("P4Right", "Key.N");
      PlayerFourKeys.Add("P4Fire", "Key.Comma"); // Its ','
      PlayerFourKeys.Add("P4Jump", "Key.Period"); // Its '.'
      PlayerFourKeys.Add("P4JoystickNumber", "3");
    }
    /// <summary>
    /// The pause person's table repeats Player One's bindings and joystick index 0 under "PP"
    /// names, so both tables name the same keys.
    /// </summary>
    public static void AddPausePersonKeys()
    {
      PausePersonKeys.Add("PPUp", "Key.W");
      PausePersonKeys.Add("PPDown", "Key.S");
      PausePersonKeys.Add("PPLeft", "Key.A");
      PausePersonKeys.Add("PPRight", "Key.D");
      PausePersonKeys.Add("PPFire", "Key.Z");
      PausePersonKeys.Add("PPJump", "Key.X");
      PausePersonKeys.Add("PPStart", "Key.Return");
      PausePersonKeys.Add("PPMute", "Key.M");
      PausePersonKeys.Add("PPTesting", "Key.R");
      PausePersonKeys.Add("PPTesting2", "Key.Q");
      PausePersonKeys.Add("PPEscape", "Key.Escape");
      PausePersonKeys.Add("PPJoystickNumber", "0");
    }
  }
}
