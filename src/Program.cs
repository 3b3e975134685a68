using AnimalHerderer.scenes.Levels;
using AnimalHerderer.Utility;
using Otter;
namespace AnimalHerderer
{
    class Program
    {
        static void Main(string[] args)
        {
            // The game renders at 720 by 480 and the window is 1440 by 960, so every pixel is
            // drawn at double size.
            Global.GAME = new Game("Animal Herderer", Global.I_MW, Global.I_MH);
            Global.GAME.MouseVisible = true;
            Global.GAME.SetWindow(Global.MW, Global.MH, false, false);
            Global.GAME.WindowX = 420;
            Global.GAME.WindowY = 10;
            Global.GAME.EnableQuitButton = false;

            Global.PlayerSession = Global.GAME.AddSession("Player"); // Add player session

            Global.PausePersonSession = Global.GAME.AddSession("PausePerson"); // Add pause person session

            new AnimalHerderer.entities.Controllers.Controllers();

            //Import our userdata in case there is incoming data.
            Global.PlayerSession.Data.Import("", true);

            //Import our userdata in case there is incoming data.
            Global.PausePersonSession.Data.Import("", true);

            // Controller setup runs between the import and the export, so the exported data
            // contains the bindings it sets.
            AnimalHerderer.entities.Controllers.SetControllerInputs.SetController(Global.PlayerSession, Global.PausePersonSession);

            Global.PlayerSession.Data.Export("");

            Global.PausePersonSession.Data.Export("");

            // Creating this fills the static sound dictionary; PlayRequestedSound finds nothing
            // until this has run.
            new SoundManager();

            //Set our game to start at the first level.
            Global.GAME.FirstScene = new LevelOne();
            Global.GAME.Start();
        }
    }
}
