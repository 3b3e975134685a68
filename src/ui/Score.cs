using System.Collections.Generic;
using Otter;

namespace AnimalHerderer.ui
{
    /// <summary>
    /// Shows Global.Score in white Numbers digits, 8 pixels apart from x spX at y 14 on the screen,
    /// one digit entity for each digit the score has had.
    /// </summary>
    class Score : Entity
    {
        private int _startingPositionX;
        private int _startingPositionY = 14;
        private List<Numbers> _digits = new List<Numbers>();
        private long _holdingNumber;

        public Score(int spX)
        {
            _startingPositionX = spX;
        }

        public override void Added()
        {
            // The digits go into the scene the counter was added to.
            base.Added();

            WriteScore();
        }

        public override void Update()
        {
            base.Update();

            // Digits are rewritten only when the score changes.
            if (_holdingNumber != Global.Score)
            {
                WriteScore();
            }
        }

        /// <summary>
        /// Writes each digit of the score into its place, adding places as the score grows and
        /// blanking those it no longer needs.
        /// </summary>
        private void WriteScore()
        {
            string score = Global.Score.ToString();

            for (int i = _digits.Count; i < score.Length; i++)
            {
                _digits.Add(Scene.Add(new Numbers(_startingPositionX + i * 8, _startingPositionY, "", Color.White)));
            }

            for (int i = 0; i < _digits.Count; i++)
            {
                if (i < score.Length)
                {
                    _digits[i].c = score.Substring(i, 1);
                }
                else
                {
                    _digits[i].c = "";
                }
            }

            _holdingNumber = Global.Score;
        }
    }
}
