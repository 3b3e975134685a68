using Otter;

namespace AnimalHerderer.ui
{
    /// <summary>
    /// The game's title image, drawn at the position it is given.
    /// </summary>
    class Title : Entity
    {
        public Title(float x, float y) : base(x, y)
        {
            Graphic = new Image(Assets.TITLE);
        }
    }
}
