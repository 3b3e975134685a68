/*
 * Loads sound effects into a static dictionary keyed by name and plays them by key, letting an
 * effect overlap itself through numbered copies. Program constructs one SoundManager at start-up;
 * its field initializers create the Sound objects, and the constructor then registers them.
 * PlayRequestedSound is static and works from that dictionary afterwards, lowering the volume for
 * each copy already playing. The isSoundEnabled flag is static, so the instance property and
 * static callers share it.
 */
using Otter;
using System.Collections.Generic;

namespace AnimalHerderer.Utility
{
    public class SoundManager
    {
        /// <summary>
        /// Field initializers run before this body, so all Sound fields exist when LoadSounds adds
        /// them. The dictionary is static and Dictionary.Add throws on a repeated key, so a second
        /// SoundManager throws an ArgumentException here.
        /// </summary>
        public SoundManager()
        {
            LoadSounds();
        }

        /// <summary>
        /// Shared between calls; each lookup overwrites it, and a missing key leaves it null.
        /// </summary>
        private static Sound locatedSound;

        private Sound _open = new Sound(Assets.SFX_OPEN, false);
        private Sound _openTwo = new Sound(Assets.SFX_OPEN2, false);
        private Sound _openThree = new Sound(Assets.SFX_OPEN3, false);
        private Sound _close = new Sound(Assets.SFX_CLOSE, false);
        /// <summary>
        /// Four Sound objects over one file give the keys _blip, _blip1, _blip2 and _blip3, the
        /// only chain of copies PlayRequestedSound can walk among the keys LoadSounds registers.
        /// </summary>
        private Sound _blip = new Sound(Assets.SFX_BLIP, false);
        private Sound _blip1 = new Sound(Assets.SFX_BLIP, false);
        private Sound _blip2 = new Sound(Assets.SFX_BLIP, false);
        private Sound _blip3 = new Sound(Assets.SFX_BLIP, false);
        private Sound _tone = new Sound(Assets.SFX_TONE, false);
        private Sound _breathing1 = new Sound(Assets.SFX_BREATHING1, false);
        private Sound _dropNRollObject = new Sound(Assets.SFX_DROPNROLLOBJECT, false);
        private Sound _glassHit = new Sound(Assets.SFX_GLASSHIT, false);
        private Sound _glassTap = new Sound(Assets.SFX_GLASSTAP, false);
        private Sound _glassTap2 = new Sound(Assets.SFX_GLASSTAP2, false);
        private Sound _menuHover = new Sound(Assets.SFX_MENUHOVER, false);
        private Sound _panPing = new Sound(Assets.SFX_PANPING, false);
        private Sound _rollObject = new Sound(Assets.SFX_ROLLOBJECT, false);
        private Sound _rollObject2 = new Sound(Assets.SFX_ROLLOBJECT2, false);
        private Sound _softSplash = new Sound(Assets.SFX_SOFTSPLASH, false);
        private Sound _softSplash2 = new Sound(Assets.SFX_SOFTSPLASH2, false);
        private Sound _softTap = new Sound(Assets.SFX_SOFTTAP, false);
        private Sound _softTap2 = new Sound(Assets.SFX_SOFTTAP2, false);
        private Sound _softTap3 = new Sound(Assets.SFX_SOFTTAP3, false);
        private Sound _spoonPing = new Sound(Assets.SFX_SPOONPING, false);
        private Sound _thump = new Sound(Assets.SFX_THUMP, false);
        private Sound _tinHit = new Sound(Assets.SFX_TINHIT, false);
        private Sound _tinHit2 = new Sound(Assets.SFX_TINHIT2, false);
        private Sound _wahlalalup = new Sound(Assets.SFX_WAHLALALUP, false);
        private Sound _weirdSwitch = new Sound(Assets.SFX_WEIRDSWITCH, false);
        private Sound _welcome = new Sound(Assets.SFX_WELCOME, false);
        private Sound _bounceDrop = new Sound(Assets.SFX_BOUNCEDROP, false);
        private Sound _bounceDrop2 = new Sound(Assets.SFX_BOUNCEDROP2, false);
        private Sound _bounceDrop3 = new Sound(Assets.SFX_BOUNCEDROP3, false);
        private Sound _bounceDrop4 = new Sound(Assets.SFX_BOUNCEDROP4, false);
        private Sound _bounceDrop5 = new Sound(Assets.SFX_BOUNCEDROP5, false);
        private Sound _bounceDrop6 = new Sound(Assets.SFX_BOUNCEDROP6, false);
        private Sound _bump = new Sound(Assets.SFX_BUMP, false);
        private Sound _bump2 = new Sound(Assets.SFX_BUMP2, false);
        private Sound _bump3 = new Sound(Assets.SFX_BUMP3, false);
        private Sound _bump4 = new Sound(Assets.SFX_BUMP4, false);
        private Sound _bump5 = new Sound(Assets.SFX_BUMP5, false);
        private Sound _bump6 = new Sound(Assets.SFX_BUMP6, false);
        private Sound _buttonClick = new Sound(Assets.SFX_BUTTONCLICK, false);


        public static Dictionary<string, Sound> sounds = new Dictionary<string, Sound>();
        public static bool isSoundEnabled = true;
        public bool SoundIsEnabled
        {
            get { return isSoundEnabled; }

            set { isSoundEnabled = value; }
        }

        /// <summary>
        /// Plays sound if not already playing, otherwise plays sound with appropriately adjusted volume, up to 18 overlapping plays of a sound.
        /// </summary>
        /// <param name="sound"></param>
        public static void PlayRequestedSound(string sound, float volume = 1f)
        {
            // _volume keeps the caller's request because volume itself is reassigned below; an
            // exact 1f selects the fixed table, and any other value takes the stepped path.
            _volume = volume;

            // Every exception inside is swallowed, so a failed lookup or play simply returns
            // without sound.
            try
            {
                // Trace for "_blip": at i=1 it checks _blip, and if that is playing the key
                // becomes "_blip1". At i=2 the last character is trimmed and "2" appended, so each
                // i checks copy i-1. With all four playing, i=5 looks up "_blip4", gets null,
                // IsPlaying throws, and the catch drops the request.
                for (int i = 1; i < 20; i++)
                {
                    // An unknown key, or a key with no "1" copy such as "_bump" while it plays,
                    // yields null here and ends in the catch without sound; a null key makes
                    // TryGetValue throw, caught the same way.
                    sounds.TryGetValue(sound, out locatedSound);

                    // A free copy is played only when isSoundEnabled is set; otherwise the loop
                    // keeps rechecking the same key until i reaches 20, and nothing plays.
                    if (locatedSound.IsPlaying)
                    {
                        if (i != 1)
                        {
                            // For i of 10 or more it trims by the character two from the end
                            // instead of the last; with the keys LoadSounds registers the loop has
                            // ended by i=5, so only the one-digit branch runs.
                            if (i.ToString().Length > 1)
                            {
                                sound = sound.TrimEnd(sound[sound.Length - 2]);
                            }
                            else
                            {
                                // TrimEnd strips every trailing copy of that character, so
                                // "_blip1" becomes "_blip" before the next digit is appended.
                                sound = sound.TrimEnd(sound[sound.Length - 1]);
                            }
                        }

                        sound += i.ToString();

                        sounds.TryGetValue(sound, out locatedSound);
                    }

                    else if (isSoundEnabled)
                    {
                        if (_volume == 1f)
                        {
                            // Default requests fade by copy: _blip plays at 1.0, _blip1 at 0.9,
                            // _blip2 at 0.8 and _blip3 at 0.7; the table bottoms out at 0.08 from
                            // i=12.
                            if (i == 1)
                            {
                                volume = 1f;
                            }
                            else if (i == 2)
                            {
                                volume = .9f;
                            }
                            else if (i == 3)
                            {
                                volume = .8f;
                            }
                            else if (i == 4)
                            {
                                volume = .7f;
                            }
                            else if (i == 5)
                            {
                                volume = .6f;
                            }
                            else if (i == 6)
                            {
                                volume = .5f;
                            }
                            else if (i == 7)
                            {
                                volume = .4f;
                            }
                            else if (i == 8)
                            {
                                volume = .3f;
                            }
                            else if (i == 9)
                            {
                                volume = .2f;
                            }
                            else if (i == 10)
                            {
                                volume = .1f;
                            }
                            else if (i == 11)
                            {
                                volume = .09f;
                            }
                            else if (i >= 12)
                            {
                                volume = .08f;
                            }
                        }
                        else
                        {
                            // A custom volume drops only once, because the loop breaks after
                            // playing: a request at 0.5 with _blip busy plays _blip1 at 0.48, and
                            // from i=12 the drop is 0.1.
                            if (i == 1)
                            {
                                volume = _volume;
                            }
                            else if (i >= 2 && i < 12)
                            {
                                if (volume > 0.01f)
                                {
                                    volume -= 0.02f;
                                }
                            }
                            else if (i >= 12)
                            {
                                if (volume > 0.01f)
                                {
                                    volume -= 0.1f;
                                }
                            }
                        }


                        // The volume is set on the shared Sound object just before Play, so it
                        // stays on that object until the next request that reaches it.
                        locatedSound.Volume = (volume);

                        locatedSound.Play();

                        break;
                    }
                }
            }
            catch
            {
                // Fails to play in current paradigm, game will continue and not revert to end scene.
            }
        }

        /// <summary>
        /// Each key is the field name with its leading underscore, and these are the strings
        /// PlayRequestedSound looks up.
        /// </summary>
        public void LoadSounds()
        {
            sounds.Add("_open", _open);
            sounds.Add("_openTwo", _openTwo);
            sounds.Add("_openThree", _openThree);
            sounds.Add("_close", _close);
            sounds.Add("_blip", _blip);
            sounds.Add("_blip1", _blip1);
            sounds.Add("_blip2", _blip2);
            sounds.Add("_blip3", _blip3);
            sounds.Add("_tone", _tone);
            sounds.Add("_breathing1", _breathing1);
            sounds.Add("_dropNRollObject", _dropNRollObject);
            sounds.Add("_glassHit", _glassHit);
            sounds.Add("_glassTap", _glassTap);
            sounds.Add("_glassTap2", _glassTap2);
            sounds.Add("_menuHover", _menuHover);
            sounds.Add("_panPing", _panPing);
            sounds.Add("_rollObject", _rollObject);
            sounds.Add("_rollObject2", _rollObject2);
            sounds.Add("_softSplash", _softSplash);
            sounds.Add("_softSplash2", _softSplash2);
            sounds.Add("_softTap", _softTap);
            sounds.Add("_softTap2", _softTap2);
            sounds.Add("_softTap3", _softTap3);
            sounds.Add("_spoonPing", _spoonPing);
            sounds.Add("_thump", _thump);
            sounds.Add("_tinHit", _tinHit);
            sounds.Add("_tinHit2", _tinHit2);
            sounds.Add("_wahlalalup", _wahlalalup);
            sounds.Add("_weirdSwitch", _weirdSwitch);
            sounds.Add("_welcome", _welcome);
            sounds.Add("_bounceDrop", _bounceDrop);
            sounds.Add("_bounceDrop2", _bounceDrop2);
            sounds.Add("_bounceDrop3", _bounceDrop3);
            sounds.Add("_bounceDrop4", _bounceDrop4);
            sounds.Add("_bounceDrop5", _bounceDrop5);
            sounds.Add("_bounceDrop6", _bounceDrop6);
            sounds.Add("_bump", _bump);
            sounds.Add("_bump2", _bump2);
            sounds.Add("_bump3", _bump3);
            sounds.Add("_bump4", _bump4);
            sounds.Add("_bump5", _bump5);
            sounds.Add("_bump6", _bump6);
            sounds.Add("_buttonClick", _buttonClick);

        }

        /// <summary>
        /// Starts at 0 and is overwritten at the start of every PlayRequestedSound call.
        /// </summary>
        private static float _volume = 0;
    }
}
