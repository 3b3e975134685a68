/*
 * Gathers the relative paths of the images, the tiled level map and the sound effects the game
 * loads, as compile-time string constants. Graphics classes such as GameOver pass a path straight
 * to an Otter Spritemap. SoundManager builds Sound objects from the sound paths at start-up and
 * registers each one under its own key. Being const, each value is copied into the code that uses
 * it, so a changed path must still match the file on disk.
 */
namespace AnimalHerderer
{
    class Assets
    {
        // Base
        public const string WIN_IMAGE = "assets/gfx/menus/WinImage.png";
        public const string TITLE_IMAGE = "assets/gfx/menus/TitleScreen.png";
        public const string PLAYER = "assets/gfx/Player/Player.png";
        public const string FOX = "assets/gfx/Animals/Fox.png";
        public const string TITLE = "assets/gfx/ui/title.png";
        public const string NUMBERS = "assets/gfx/ui/WhiteNumbers.png";
        public const string SMALLNUMBERS = "assets/gfx/ui/SmallWhiteNumbers.png";
        public const string MENUBUBBLE = "assets/gfx/ui/menububble.png";
        public const string GAMEOVER = "assets/gfx/ui/GameOver.png";
        public const string CONVERSIONRING = "assets/gfx/player/failedRing.png";

        /// <summary>
        /// LEVELONE names a Tiled .tmx map, an XML layout format, while TILES is a separate image
        /// file.
        /// </summary>
        public const string LEVELONE = "assets/gfx/maps/LevelOne.tmx";
        public const string TILES = "assets/gfx/maps/Tiles.png";

        // Sound
        public const string SFX_BLIP = "assets/sfx/blip.ogg";
        /// <summary>
        /// Of the sound paths, SoundManager loads SFX_BLIP above into four separate Sound objects,
        /// _blip to _blip3, so up to four blips can sound at once; every other sound it loads gets
        /// a single object.
        /// </summary>
        public const string SFX_CLOSE = "assets/sfx/Close.ogg";
        public const string SFX_OPEN2 = "assets/sfx/jumpOrOpen.ogg";
        public const string SFX_OPEN3 = "assets/sfx/jumpOrOpen2.ogg";
        public const string SFX_OPEN = "assets/sfx/open.ogg";
        public const string SFX_TONE = "assets/sfx/singleTone.ogg";

        public const string SFX_CHATCLOSE = "assets/sfx/chatClose.ogg";
        public const string SFX_CHATMESSAGE = "assets/sfx/chatMessage.ogg";
        public const string SFX_CHATOPEN = "assets/sfx/chatOpen.ogg";

        /// <summary>
        /// The constant's name and the file it points to differ; code refers to it only as
        /// SFX_BREATHING1, and SoundManager registers it under the key "_breathing1".
        /// </summary>
        public const string SFX_BREATHING1 = "assets/sfx/waterStart.ogg";

        public const string SFX_DROPNROLLOBJECT = "assets/sfx/dropnrollobject.ogg";

        public const string SFX_GLASSHIT = "assets/sfx/GlassHit.ogg";
        public const string SFX_GLASSTAP = "assets/sfx/GlassTap.ogg";
        public const string SFX_GLASSTAP2 = "assets/sfx/glassTap2.ogg";

        public const string SFX_MENUHOVER = "assets/sfx/MenuHover.ogg";
        public const string SFX_PANPING = "assets/sfx/panPing.ogg";

        public const string SFX_ROLLOBJECT = "assets/sfx/rollObject.ogg";
        public const string SFX_ROLLOBJECT2 = "assets/sfx/rollObject2.ogg";

        public const string SFX_SOFTSPLASH = "assets/sfx/SoftSplash.ogg";
        public const string SFX_SOFTSPLASH2 = "assets/sfx/softSplash2.ogg";

        public const string SFX_SOFTTAP = "assets/sfx/softTap.ogg";
        public const string SFX_SOFTTAP2 = "assets/sfx/softTap2.ogg";
        public const string SFX_SOFTTAP3 = "assets/sfx/softTap3.ogg";

        public const string SFX_SPOONPING = "assets/sfx/SpoonPing.ogg";
        public const string SFX_THUMP = "assets/sfx/Thump.ogg";

        public const string SFX_TINHIT = "assets/sfx/TinHit.ogg";
        public const string SFX_TINHIT2 = "assets/sfx/TinHit2.ogg";

        public const string SFX_WAHLALALUP = "assets/sfx/WahLaLaLup.ogg";
        public const string SFX_WEIRDSWITCH = "assets/sfx/WeirdSwitch.ogg";

        public const string SFX_WELCOME = "assets/sfx/welcome.ogg";

        /// <summary>
        /// The numbered BOUNCEDROP and BUMP paths are distinct files with their own dictionary
        /// keys, not copies of one file, and PlayRequestedSound's overlap search does not step from
        /// one to the next.
        /// </summary>
        public const string SFX_BOUNCEDROP = "assets/sfx/BounceDrop.ogg";
        public const string SFX_BOUNCEDROP2 = "assets/sfx/BounceDrop2.ogg";
        public const string SFX_BOUNCEDROP3 = "assets/sfx/BounceDrop3.ogg";
        public const string SFX_BOUNCEDROP4 = "assets/sfx/BounceDrop4.ogg";
        public const string SFX_BOUNCEDROP5 = "assets/sfx/BounceDrop5.ogg";
        public const string SFX_BOUNCEDROP6 = "assets/sfx/BounceDrop6.ogg";

        public const string SFX_BUMP = "assets/sfx/Bump.ogg";
        public const string SFX_BUMP2 = "assets/sfx/Bump2.ogg";
        public const string SFX_BUMP3 = "assets/sfx/Bump3.ogg";
        public const string SFX_BUMP4 = "assets/sfx/Bump4.ogg";
        public const string SFX_BUMP5 = "assets/sfx/Bump5.ogg";
        public const string SFX_BUMP6 = "assets/sfx/Bump6.ogg";

        public const string SFX_BUTTONCLICK = "assets/sfx/buttonClick.ogg";
    }
}
