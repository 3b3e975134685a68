// Stand-in for the Otter engine (headless, see README.md): a player's saved data and controller.
namespace Otter
{
    public class Session
    {
        public string Name;
        public DataSaver Data;
        public Controller Controller = new Controller();

        public Session(string name)
        {
            Name = name;
            Data = new DataSaver(name + ".sav");
        }
    }
}
