/*
 * Shows Global.PlayerLives as up to three green digits. Added places three Numbers entities 8
 * pixels apart, hundreds leftmost, and Update rewrites their characters only when PlayerLives
 * differs from holdingNumber, the last value shown. Units, Tens and Hundreds choose which slots
 * are filled and which character of the number string each slot takes.
 */
using Otter;

namespace AnimalHerderer.ui
{
    class Lives : Entity
    {


        public Lives(int spX)
        {
            startingPositionX = spX;
        }

        public override void Added()
        {
            base.Added();

            // Add number to scene 
            Global.GAME.Scene.Add(place_units = new Numbers(startingPositionX + 112, startingPositionY, "0", Color.Green));
            // Tens and hundreds start blank and units shows "0"; holdingNumber starts at 0, so
            // while lives stay at zero Update never rewrites them and this text remains.
            Global.GAME.Scene.Add(place_tens = new Numbers(startingPositionX + 104, startingPositionY, " ", Color.Green));
            Global.GAME.Scene.Add(place_hundreds = new Numbers(startingPositionX + 96, startingPositionY, " ", Color.Green));
        }

        public override void Update()
        {
            base.Update();

            // Only this entity follows the camera; the digit entities stay where Added placed them
            // and are not moved here.
            X = Scene.CameraX + startingPositionX;
            Y = Scene.CameraY + startingPositionY;

            if (holdingNumber != Global.PlayerLives)
            {
                // Example: 12 has length 2, so Tens maps units to "2" and tens to "1" and blanks
                // hundreds; a later 5 fills units only and clears the other two. A negative value
                // counts its sign, so -3 shows "-" in tens.
                size = Global.PlayerLives.ToString().Length;

                if (size == 1)
                {
                    Units();
                }
                if (size == 2)
                {
                    Tens();
                }
                if (size == 3)
                {
                    Hundreds();
                }

                if (isUnit == true)
                {
                    place_units.c = Global.PlayerLives.ToString().Substring(unitsStart, 1);
                }
                else
                {
                    place_units.c = "";
                }
                if (isTens == true)
                {
                    place_tens.c = Global.PlayerLives.ToString().Substring(tensStart, 1);
                }
                else
                {
                    place_tens.c = "";
                }
                if (isHundreds == true)
                {
                    place_hundreds.c = Global.PlayerLives.ToString().Substring(hunStart, 1);
                }
                else
                {
                    place_hundreds.c = "";
                }

                holdingNumber = Global.PlayerLives;
            }

        }

        public void Units()
        {
            isUnit = true;
            unitsStart = 0;

            isTens = false;

            isHundreds = false;
        }
        public void Tens()
        {
            isUnit = true;
            unitsStart = 1;

            isTens = true;
            tensStart = 0;

            isHundreds = false;
        }
        public void Hundreds()
        {
            isUnit = true;
            unitsStart = 2;

            isTens = true;
            tensStart = 1;

            isHundreds = true;

            hunStart = 0;
        }

        public Numbers place_units;
        public Numbers place_tens;
        public Numbers place_hundreds;
        public long holdingNumber;
        public int size;
        public bool isUnit;
        public bool isTens;
        public bool isHundreds;
        int unitsStart;
        int tensStart;
        int hunStart;

        // Def Backup Values for early tapout
        int startingPositionX = -100;
        /// <summary>
        /// startingPositionX is always replaced by the constructor, while this Y default is the
        /// only row the digits use.
        /// </summary>
        int startingPositionY = 462;
    }
}
