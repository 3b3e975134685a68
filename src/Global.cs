/*
 * Holds program-wide mutable state as static fields: the Otter Game and its sessions, screen and
 * map sizes, the shared camera, player and fox tuning values, score, pause and screen-shake flags,
 * and the entity type tags. Program fills GAME and the sessions at start-up, and Shared and Camera
 * read the sizes and player position each frame. Shared.ShakeScreen owns the shake counters, and
 * ColorChanger keeps its flash phase in two static fields, so every caller shares one timer.
 */
using System;
using Otter;
using AnimalHerderer.entities;
using AnimalHerderer.Utility;
using AnimalHerderer.scenes;

class Global
{
    public static Game GAME = null;
    public static Player player = null;
    public static PausePerson pausePerson = null;

    //Sessions
    public static Session PlayerSession;
    public static Session PausePersonSession;
    public static ControllerXbox360 xBoxController;
    public static ControllerXbox360 xBoxController2;
    public static ControllerXbox360 xBoxController3;
    public static ControllerXbox360 xBoxController4;
    public static Session LBD1;

    //Sizes
    public const int I_MW = 720;
    public const int I_MH = 480;
    /// <summary>
    /// The window is opened at MW by MH, twice the game resolution, and the same values bound the
    /// camera as the map size, so the map is 1440 by 960.
    /// </summary>
    public const int MW = I_MW * 2; //Map Width
    public const int MH = I_MH * 2; //Map Height

    public const int GRID_WIDTH = 16;
    public const int GRID_HEIGHT = 16;

    //Camera
    public static AnimalHerderer.Utility.Camera cam = new Camera(0, 0);

    // HighScores
    public static string PlayerOneHighScoreName = "";
    public static string PlayerOneOldHighScoreName = "";
    public static bool PlayerOneHighScoreSet = false;
    public static bool PlayerOneHighScoreIsSet = false;

    //Changeable Variables
    public static float PlayerX = 0;
    public static float PlayerY = 0;
    public static float PlayerSpeed = 0.30f;
    public static int PlayerLives = 0;
    public static int PlayerExtraLifeThreshold = 30000;
    public static int PlayerHealth = 50000;
    public static string PlayerCurrentAnim = "";
    public static string PlayerName = "Wanderfield";
    public static bool DidCaptureFail = false;

    public static long Score = 0;
    public static float FoxSpeed = 0.03f;
    public static Otter.Speed FFoxSpeed = new Speed(.30f);

    public static bool IsPlayerOneAxisReset = false;

    public static bool IsGamePaused = false;
    public static bool IsScreenShake = false;
    public static int ShakeBurstsDone = 0;
    public static int CameraTimer = 3;
    /// <summary>
    /// ShakeScreen handles the values 1 to 4, one per diagonal, and draws a new value the same way
    /// after each burst.
    /// </summary>
    public static int ShakeDirection = Rand.Int(1, 5);

    //types
    public enum Type
    {
        PLAYER,
        SOLID,
        NUMBERS,
        MENUBUBBLE,
        PASSWORDLETTERS,
        CURSOR,
        CURSOR2,
        CURSOR3,
        CURSOR4,
        ROWSCANNER,    // Scans and selects rows of letters during password entry
        ROWSCANNER2,
        ROWSCANNER3,
        ROWSCANNER4,
        LETTERSELECTOR,// highlights individual letters during password entry 
        LETTERSELECTOR2,
        LETTERSELECTOR3,
        LETTERSELECTOR4,
        PAUSEMENUNUMBERS,
        PRESSKEYNUMBERS,
        SMALLNUMBERS,
        FOX,
        FFOX,
        CAPTUREDETECTOR
    }


    // music
    public static Otter.Music music;


    private static bool _isColor = false;
    private static int _colorChanger = 3;

    /// <summary>
    /// Each colour holds for rateOfChange calls: with 3, calls 1 to 3 show _secondColor while the
    /// counter runs 3 to 0, call 4 toggles, resets to 3 and shows _firstColor through call 6, and
    /// so on. With 0 the colour flips on every call. Two entities calling it in one frame each
    /// advance the same counter.
    /// </summary>
    public static void ColorChanger(Entity _flash, Color _firstColor, Color _secondColor, int rateOfChange = 3)
    {
        if (_colorChanger <= 0)
        {
            if (_isColor)
            {
                _isColor = false;
            }
            else
            {
                _isColor = true;
            }
            _colorChanger = rateOfChange;
        }

        if (_isColor)
        {
            _flash.Graphic.Color = _firstColor;
        }
        else
        {
            _flash.Graphic.Color = _secondColor;
        }
        if (_colorChanger > 0)
        {
            _colorChanger--;
        }
    }
}
