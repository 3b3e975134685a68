/*
 * A sprite entity placed at the given point on layer 1, playing frames 0 and 1, each 91 by 11
 * pixels, of its "main" animation.
 */
using Otter;
namespace AnimalHerderer.ui
{
    class GameOver : Entity
    {
        private Spritemap<string> _spriteMap;

        public GameOver(float x, float y)
        {
            X = x;
            Y = y;
            _spriteMap = new Spritemap<string>(Assets.GAMEOVER, 91, 11);
            _spriteMap.Add("main", new int[] { 0, 1 }, 10, 10);
            _spriteMap.Play("main");

            Graphic = _spriteMap;
            Layer = 1;
        }
    }
}
