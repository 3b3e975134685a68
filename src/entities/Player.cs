/*
 * Builds the player entity from four direction bindings in the player session data, turning each
 * into a joystick button, keyboard key or mouse button on an Axis. That axis feeds a BasicMovement
 * component that stops at SOLID grid tiles. Each frame UpdateFirst scrolls the scene camera to
 * follow the player inside the level bounds. Update then publishes position and animation to
 * Global, picks walking or standing animations from held buttons, wraps the player across level
 * edges and rebuilds the axis when Global.IsPlayerOneAxisReset is set. It also runs a four-part
 * dance chain that ends by spawning a CaptureDetector, and shows a fail animation when
 * Global.DidCaptureFail is raised.
 */
using AnimalHerderer.ui.AnimalUI;
using AnimalHerderer.Utility;
using Otter;
using System;
using System.Linq;
using System.Text;

using AnimalHerderer.entities.Controllers;

namespace AnimalHerderer.entities
{
    class Player : Entity
    {
        /// <summary>
        /// Holds every named animation registered in AddNewSprites; its CurrentAnim drives the
        /// dance chain, the fail guard and StopWalkingAnimations.
        /// </summary>
        Spritemap<string> _spriteMap;
        BasicMovement movement;
        /// <summary>
        /// A field rather than a local because Update replaces it with a fresh Axis whenever the
        /// bindings are reloaded.
        /// </summary>
        Axis _axis;
        /// <summary>
        /// Horizontal camera bias: the camera follows with the player 10 pixels left of the view
        /// centre, since CameraX = X - halfwidth + 10 leaves the player at screen x halfwidth - 10.
        /// </summary>
        float xoffset = 10;
        /// <summary>
        /// Last pressed direction, set by PressKeysForAnimation.
        /// </summary>
        bool IsL = false, IsR = false, IsU = false, IsD = false;
        /// <summary>
        /// Whether any horizontal or vertical direction is held this frame; recomputed in Update
        /// and read by StopWalkingAnimations.
        /// </summary>
        bool _hMove = true, _vMove = true;

        public static int IsJoystickAxisActive = -1;
        public static bool RefreshAxisButtons = false;
        /// <summary>
        /// True from the P1Testing press until the last dance part finishes.
        /// </summary>
        bool isDancing = false;
        public Player(float x, float y) : base(0, 0)
        {
            movement = new BasicMovement(400, 400, 400);
            _axis = new Axis();
            X = x;
            Y = y;
            SetHitbox(13, 20, Global.Type.PLAYER); 
            // The 13 by 20 hitbox is shifted inside the 50 by 50 sprite frame, so it spans x 19 to
            // 32 and y 13 to 33 relative to the entity.
            Collider.X = 19;
            Collider.Y = 13;
            // Movement reads its input from this axis; the calls below store each Add call's
            // return value back into movement.Axis.
            movement.Axis = _axis; // this is now the vaue of it

            // Each binding string names its device by containing Joy, Key or Mouse, and
            // Controllers.TranslateInputKeysForInts turns it into the integer that is cast to the
            // matching Otter type.
            var _up = Global.PlayerSession.Data.GetString("P1Up");
            var _right = Global.PlayerSession.Data.GetString("P1Right");
            var _down = Global.PlayerSession.Data.GetString("P1Down");
            var _left = Global.PlayerSession.Data.GetString("P1Left");

            // Joy is tested before Key and Mouse, so a string containing several picks the
            // joystick, and a string containing none adds no binding for that direction. int.Parse
            // throws if P1JoystickNumber is not an integer.
            if (_right.Contains("Joy"))
            {
                movement.Axis = _axis.AddButton((Controllers.Controllers.TranslateInputKeysForInts(_right)), Direction.Right, 
                    
                    int.Parse(Global.PlayerSession.Data.GetString("P1JoystickNumber")));
            }
            else if (_right.Contains("Key"))
            {
                movement.Axis = _axis.AddKey( (Otter.Key)(Controllers.Controllers.TranslateInputKeysForInts(_right)), Direction.Right);

            }
            else if (_right.Contains("Mouse"))
            {
                movement.Axis = _axis.AddMouseButton((Otter.MouseButton)(Controllers.Controllers.TranslateInputKeysForInts(_right)), Direction.Right);

            }

            // Left, down and up follow the same three-way test, so each direction gets at most one
            // binding.
            if (_left.Contains("Joy"))
            {
                movement.Axis = _axis.AddButton(Controllers.Controllers.TranslateInputKeysForInts(_left), Direction.Left,

                    int.Parse(Global.PlayerSession.Data.GetString("P1JoystickNumber")));
            }
            else if (_left.Contains("Key"))
            {
                movement.Axis = _axis.AddKey((Otter.Key)Controllers.Controllers.TranslateInputKeysForInts(_left), Direction.Left);

            }
            else if (_left.Contains("Mouse"))
            {
                movement.Axis = _axis.AddMouseButton((Otter.MouseButton)Controllers.Controllers.TranslateInputKeysForInts(_left), Direction.Left);

            }

            if (_down.Contains("Joy"))
            {
                movement.Axis = _axis.AddButton(Controllers.Controllers.TranslateInputKeysForInts(_down), Direction.Down,

                    int.Parse(Global.PlayerSession.Data.GetString("P1JoystickNumber")));
            }
            else if (_down.Contains("Key"))
            {
                movement.Axis = _axis.AddKey((Otter.Key)Controllers.Controllers.TranslateInputKeysForInts(_down), Direction.Down);

            }
            else if (_down.Contains("Mouse"))
            {
                movement.Axis = _axis.AddMouseButton((Otter.MouseButton)Controllers.Controllers.TranslateInputKeysForInts(_down), Direction.Down);

            }

            if (_up.Contains("Joy"))
            {
                movement.Axis = _axis.AddButton(Controllers.Controllers.TranslateInputKeysForInts(_up), Direction.Up,

                    int.Parse(Global.PlayerSession.Data.GetString("P1JoystickNumber")));
            }
            else if (_up.Contains("Key"))
            {
                movement.Axis = _axis.AddKey((Otter.Key)Controllers.Controllers.TranslateInputKeysForInts(_up), Direction.Up);

            }
            else if (_up.Contains("Mouse"))
            {
                movement.Axis = _axis.AddMouseButton((Otter.MouseButton)Controllers.Controllers.TranslateInputKeysForInts(_up), Direction.Up);
            }

            movement.SpeedScale = 300;
            // Movement stops at grid tiles labelled SOLID, the walls built from "Layer 1".
            movement.AddCollision((int)Global.Type.SOLID);
            // Collision checks use the offset hitbox set above rather than the full sprite frame.
            movement.Collider = Collider;
            // Both components are attached only after all four bindings are on the axis.
            AddComponents(_axis, movement);
            // The player sheet is cut into 50 by 50 cells; the numbers in AddNewSprites index
            // those cells.
            _spriteMap = new Spritemap<string>(Assets.PLAYER, 50, 50);

            // Registers the named animations that Update and the helper methods play by name.
            AddNewSprites();
            Graphic = _spriteMap;
        }
        /// <summary>
        /// Scrolls the camera to follow the player, clamping it to the level size taken from
        /// Global.MW and Global.MH.
        /// </summary>
        public override void UpdateFirst()
        {
            base.UpdateFirst();
            float lvwidth = Global.MW;
            float lvheight = Global.MH;

            var halfwidth = Scene.HalfWidth;
            var halfheight = Scene.HalfHeight;

            // Example with halfwidth 320 and a level 1280 wide: X 500 gives CameraX 190, which
            // puts the player at screen x 310. Any X of 950 or more falls to the else branch.
            if (X > halfwidth - xoffset && X < lvwidth - halfwidth - xoffset)
            {
                Scene.CameraX = X - halfwidth + xoffset;
            }
            else
            { 
                // Near the left edge the camera pins to 0; near the right edge it pins to lvwidth
                // minus the full view width, 640 in the example above. Any X past the first
                // range's upper end also passes the second test, because halfwidth exceeds
                // xoffset.
                if (X <= halfwidth - xoffset)
                {
                    Scene.CameraX = 0;
                }
               else if (X >= (lvwidth - (halfwidth * 2)))
                {
                    Scene.CameraX = (lvwidth - (halfwidth * 2));
                }
            }

            // Vertical follow clamps the same way without an offset, so the player sits at the
            // vertical centre; the returns only end the method, since nothing follows.
            if (Y > halfheight && Y < lvheight - halfheight)
            {
                Scene.CameraY = Y - halfheight;
                return;
            }
            else
            {
                if(Y <= halfheight)
                {
                    Scene.CameraY = 0;
                    return;
                }
                else if (Y >= (lvheight - (halfheight * 2)))
                {
                    Scene.CameraY = (lvheight - (halfheight * 2));
                    return;
                }
            }
        }

        public override void Update()
        {
            base.Update();

            // Animation and state choices read named buttons on the player session controller,
            // while actual motion comes from the axis bindings.
            var cn = Global.PlayerSession.Controller;

            // Published each frame so code outside this entity can read the player's position and
            // current animation through Global.
            Global.PlayerX = X; Global.PlayerY = Y;

            Global.PlayerCurrentAnim = _spriteMap.CurrentAnim;

            // Checked before the fail guard, so in this method starting the dance is the only
            // input that can replace the fail animation.
            if (cn.Button("P1Testing").Pressed)
            {
                ChangeAnimTo("danceTwirlPart1");
                isDancing = true;
            }

            // While fail is current, walking animations, screen wrapping and axis rebinding are
            // all skipped.
            if (_spriteMap.CurrentAnim != "fail")
            {
                PressKeysForAnimation(cn, "walkLeft", "walkRight", "walkUp", "walkDown");
                // _hMove and _vMove are true while either button of their pair is held; when both
                // are false, StopWalkingAnimations swaps walks for stands.
                if (cn.Button("P1Left").Down)
                {
                    _hMove = true;
                }
                else if (cn.Button("P1Right").Down)
                {
                    _hMove = true;
                }
                else
                {
                    _hMove = false; //you know these get reset with this?
                }

                if (cn.Button("P1Up").Down)
                {
                    _vMove = true;
                }
                else if (cn.Button("P1Down").Down)
                {
                    _vMove = true;
                }
                else
                {
                    _vMove = false;
                }

                StopWalkingAnimations();

                // Wraps the player across level edges. If Global.MW were 4320, X of -25 jumps to
                // 4311 and X above 4311 jumps to -24, so the player re-enters from the opposite
                // side; Y wraps the same way with Global.MH.
                int offset = 24;
                //seems to work well!
                if (X < -offset)
                {
                    X = Global.MW - 9;
                }
                else if (X > Global.MW - 9)
                {
                    X = -offset;
                }


                if (Y < -offset)
                {
                    Y = Global.MH - 9;
                }
                else if (Y > Global.MH - 9)
                {
                    Y = -offset;
                }


                // One-shot rebuild: the flag is cleared first, the old axis component is removed,
                // and a new empty axis receives the current bindings under the same Joy, Key and
                // Mouse rules as the constructor.
                if (Global.IsPlayerOneAxisReset)
                {
                    Global.IsPlayerOneAxisReset = false; //do it once!

                    var _up = Global.PlayerSession.Data.GetString("P1Up");
                    var _right = Global.PlayerSession.Data.GetString("P1Right");
                    var _down = Global.PlayerSession.Data.GetString("P1Down");
                    var _left = Global.PlayerSession.Data.GetString("P1Left");
                    RemoveComponent(_axis);
                    _axis = new Axis();
                    movement.Axis = _axis;

                    if (_right.Contains("Joy"))
                    {
                        movement.Axis = _axis.AddButton((Controllers.Controllers.TranslateInputKeysForInts(_right)), Direction.Right,

                            int.Parse(Global.PlayerSession.Data.GetString("P1JoystickNumber")));
                    }
                    else if (_right.Contains("Key"))
                    {
                        movement.Axis = _axis.AddKey((Otter.Key)(Controllers.Controllers.TranslateInputKeysForInts(_right)), Direction.Right);

                    }
                    else if (_right.Contains("Mouse"))
                    {
                        movement.Axis = _axis.AddMouseButton((Otter.MouseButton)(Controllers.Controllers.TranslateInputKeysForInts(_right)), Direction.Right);

                    }

                    if (_left.Contains("Joy"))
                    {
                        movement.Axis = _axis.AddButton(Controllers.Controllers.TranslateInputKeysForInts(_left), Direction.Left,

                            int.Parse(Global.PlayerSession.Data.GetString("P1JoystickNumber")));
                    }
                    else if (_left.Contains("Key"))
                    {
                        movement.Axis = _axis.AddKey((Otter.Key)Controllers.Controllers.TranslateInputKeysForInts(_left), Direction.Left);

                    }
                    else if (_left.Contains("Mouse"))
                    {
                        movement.Axis = _axis.AddMouseButton((Otter.MouseButton)Controllers.Controllers.TranslateInputKeysForInts(_left), Direction.Left);

                    }

                    if (_down.Contains("Joy"))
                    {
                        movement.Axis = _axis.AddButton(Controllers.Controllers.TranslateInputKeysForInts(_down), Direction.Down,

                            int.Parse(Global.PlayerSession.Data.GetString("P1JoystickNumber")));
                    }
                    else if (_down.Contains("Key"))
                    {
                        movement.Axis = _axis.AddKey((Otter.Key)Controllers.Controllers.TranslateInputKeysForInts(_down), Direction.Down);

                    }
                    else if (_down.Contains("Mouse"))
                    {
                        movement.Axis = _axis.AddMouseButton((Otter.MouseButton)Controllers.Controllers.TranslateInputKeysForInts(_down), Direction.Down);

                    }

                    if (_up.Contains("Joy"))
                    {
                        movement.Axis = _axis.AddButton(Controllers.Controllers.TranslateInputKeysForInts(_up), Direction.Up,

                            int.Parse(Global.PlayerSession.Data.GetString("P1JoystickNumber")));
                    }
                    else if (_up.Contains("Key"))
                    {
                        movement.Axis = _axis.AddKey((Otter.Key)Controllers.Controllers.TranslateInputKeysForInts(_up), Direction.Up);

                    }
                    else if (_up.Contains("Mouse"))
                    {
                        movement.Axis = _axis.AddMouseButton((Otter.MouseButton)Controllers.Controllers.TranslateInputKeysForInts(_up), Direction.Up);
                    }

                    // The new axis is added as a component after movement, whereas the constructor
                    // added it before.
                    AddComponent(_axis);
                }
            }

            // Each dance part hands off on its last frame: index 3 of four, 6 of seven, 3 of four
            // and 2 of three. ChangeAnimTo plays the next part from its start, so the later checks
            // in this block do not fire in the same frame.
            if (isDancing)
            {
                if (_spriteMap.CurrentAnim == "danceTwirlPart1" && _spriteMap.CurrentFrameIndex == 3)
                {
                    System.Console.WriteLine("1");

                    ChangeAnimTo("danceSplitsPart2");
                }
                if (_spriteMap.CurrentAnim == "danceSplitsPart2" && _spriteMap.CurrentFrameIndex == 6)
                {
                    System.Console.WriteLine("2");

                    ChangeAnimTo("danceJumpPart3");
                }
                if (_spriteMap.CurrentAnim == "danceJumpPart3" && _spriteMap.CurrentFrameIndex == 3)
                {
                    System.Console.WriteLine("3");

                    ChangeAnimTo("danceLandPart4");
                }
                // The capture check spawns where the player stands. danceFinished holds a single
                // frame, and clearing isDancing stops the chain.
                if (_spriteMap.CurrentAnim == "danceLandPart4" && _spriteMap.CurrentFrameIndex == 2)
                {
                    System.Console.WriteLine("you've completed the dance routine!");
                    System.Console.WriteLine("todo: add ring that expands outward with really neat sound effect! well if you actually captured one, that goes on the animal check itslef lol");

                    //check if you were hit or not.
                    Scene.Add(new CaptureDetector(X, Y));


                    ChangeAnimTo("danceFinished");
                    isDancing = false;
                }
            }

            // The flag is consumed and cleared at once, so each failure plays the fail animation
            // and bump sound a single time.
            if (Global.DidCaptureFail)
            {
                Global.DidCaptureFail = false;
                System.Console.WriteLine("failed to capture");
                ChangeAnimTo("fail");
                SoundManager.PlayRequestedSound("_bump");
            }
        }

        /// <summary>
        /// Chooses a walking animation from button edges. A new press picks its direction in the
        /// order Left, Right, Up, Down, and a release falls back to another direction still held.
        /// Left and up set FlippedX, right and down clear it. Each group is an else-if chain, so at
        /// most one press and one release are handled per frame.
        /// </summary>
        public void PressKeysForAnimation(Controller cn, string l, string r, string u, string d)
        {
            if (cn.Button("P1Left").Pressed)
            {
                Shared.ChangeAnimTo(l, _spriteMap);
                _spriteMap.FlippedX = true;
                IsL = true;
                IsR = false;
                IsU = false;
                IsD = false;
            }
            else if (cn.Button("P1Right").Pressed)
            {
                Shared.ChangeAnimTo(r, _spriteMap);
                

                _spriteMap.FlippedX = false;

                IsL = false;
                IsR = true;
                IsU = false;
                IsD = false;
            }
            else if (cn.Button("P1Up").Pressed)
            {
                Shared.ChangeAnimTo(u, _spriteMap);
                _spriteMap.FlippedX = true;

                IsL = false;
                IsR = false;
                IsU = true;
                IsD = false;
            }
            else if (cn.Button("P1Down").Pressed)
            {
                Shared.ChangeAnimTo(d,_spriteMap);
                _spriteMap.FlippedX = false;
                IsL = false;
                IsR = false;
                IsU = false;
                IsD = true;
            }

            // Each release case checks the remaining directions in its own order. For example,
            // releasing Left while Up and Right are both held switches to the up animation,
            // because Up is tested first.
            if (cn.Button("P1Left").Released)
            {
                if (cn.Button("P1Up").Down)
                {
                    Shared.ChangeAnimTo(u,_spriteMap);
                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("P1Down").Down)
                {
                    Shared.ChangeAnimTo(d, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("P1Right").Down)
                {
                    Shared.ChangeAnimTo(r, _spriteMap);

                    _spriteMap.FlippedX = false;
                }

            }
            else if (cn.Button("P1Right").Released)
            {
                if (cn.Button("P1Up").Down)
                {
                    Shared.ChangeAnimTo(u, _spriteMap);

                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("P1Down").Down)
                {
                    Shared.ChangeAnimTo(d, _spriteMap);

                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("P1Left").Down)
                {
                    Shared.ChangeAnimTo(l, _spriteMap);

                    _spriteMap.FlippedX = true;
                }
            }
            else if (cn.Button("P1Up").Released)
            {
                if (cn.Button("P1Right").Down)
                {
                    Shared.ChangeAnimTo(r, _spriteMap);

                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("P1Left").Down)
                {
                    Shared.ChangeAnimTo(l, _spriteMap);

                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("P1Down").Down)
                {
                    Shared.ChangeAnimTo(d, _spriteMap);

                    _spriteMap.FlippedX = false;
                }

            }
            else if (cn.Button("P1Down").Released)
            {
                if (cn.Button("P1Right").Down)
                {
                    Shared.ChangeAnimTo(r, _spriteMap);

                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("P1Left").Down)
                {
                    Shared.ChangeAnimTo(l, _spriteMap);

                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("P1Up").Down)
                {
                    Shared.ChangeAnimTo(u,_spriteMap);

                    _spriteMap.FlippedX = true;
                }
            }

        }
        /// <summary>
        /// Acts only when no direction is held. It swaps a walking animation for the matching
        /// standing one, or walkShoot for shoot, and leaves any other animation, such as a dance
        /// part or fail, unchanged.
        /// </summary>
        public void StopWalkingAnimations()
        {
            if (!_hMove && !_vMove)
            {

                switch (_spriteMap.CurrentAnim)
                {
                    case "walkLeft":
                        _spriteMap.Play("standLeft", true);
                        _spriteMap.FlippedX = true; 
                        break;
                    case "walkRight":
                        _spriteMap.Play("standRight", true);

                        _spriteMap.FlippedX = false;
                        break;
                    case "walkUp":
                        _spriteMap.Play("standUp", true);

                        _spriteMap.FlippedX = true;
                        break;
                    case "walkDown":
                        _spriteMap.Play("standDown", true);

                        _spriteMap.FlippedX = false;
                        break;
                    case "walkShootLeft":
                        _spriteMap.Play("shootLeft", true);
                        _spriteMap.FlippedX = true;
                        break;
                    case "walkShootRight":
                        _spriteMap.Play("shootRight", true);

                        _spriteMap.FlippedX = false;
                        break;
                    case "walkShootUp":
                        _spriteMap.Play("shootUp", true);

                        _spriteMap.FlippedX = false;
                        break;
                    case "walkShootDown":
                        _spriteMap.Play("shootDown", true);

                        _spriteMap.FlippedX = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Skips Play when the animation is already current, so calling this every frame does not
        /// restart it from its first frame.
        /// </summary>
        public void ChangeAnimTo(string desiredAnimation)
        {
            if (_spriteMap.CurrentAnim != desiredAnimation)
            {
                _spriteMap.Play(desiredAnimation, true);
            }
        }

        public void AddNewSprites()
        {
            // Each entry gives a name, sheet frame indices and frame delays; howFast of 3 is the
            // walking delay, and the stand animations reuse walk frame 0.
            float howFast = 3f;
            _spriteMap.Add("standRight", new int[]{0}, new float[] { howFast, howFast });
            _spriteMap.Add("standLeft", new int[] { 0 }, new float[] { howFast, howFast });
            _spriteMap.Add("standUp", new int[] { 0 }, new float[] { howFast, howFast });
            _spriteMap.Add("standDown", new int[] { 0 }, new float[] { howFast, howFast });

            _spriteMap.Add("walkRight", new int[] { 0, 1 }, new float[] { howFast, howFast });
            _spriteMap.Add("walkLeft", new int[] {0, 1}, new float[] { howFast, howFast });
            _spriteMap.Add("walkUp", new int[] { 0, 1 }, new float[] { howFast, howFast });
            _spriteMap.Add("walkDown", new int[] {0, 1}, new float[] { howFast, howFast });

            _spriteMap.Add("jumpRight", new int[] { 3 }, new float[] { howFast, howFast });
            _spriteMap.Add("jumpLeft", new int[] { 2 }, new float[] { howFast, howFast });
            _spriteMap.Add("fallRight", new int[] { 7, 8 }, new float[] { howFast, howFast });
            _spriteMap.Add("fallLeft", new int[] { 18, 19 }, new float[] { howFast, howFast });

            // Dance parts use longer delays than walking, and their frame counts fix the
            // last-frame indices that Update waits for before moving to the next part.
            _spriteMap.Add("danceTwirlPart1", new int[] { 2, 3, 4, 5 }, new float[] { 20f, 20f });
            _spriteMap.Add("danceSplitsPart2", new int[] { 6, 7, 8, 9, 10, 11, 12, }, new float[] { 15f, 15f });
            _spriteMap.Add("danceJumpPart3", new int[] { 13, 14, 15, 16 }, new float[] { 10f, 10f });
            _spriteMap.Add("danceLandPart4", new int[] { 17, 18, 19 }, new float[] { 25f, 25f });
            _spriteMap.Add("danceFinished", new int[] { 19 }, new float[] { howFast, howFast });
            
            _spriteMap.Add("deathRight", new int[] { 10, 11, 12, 13, 10, 11, 12, 13, 25, 26 }, new float[] { 10f, 10f });
            _spriteMap.Add("deathLeft", new int[] {21, 22, 23, 24, 21, 22, 23, 24, 25, 26 }, new float[] { 10f, 10f });

            // fail alternates sheet frames 27 and 28 seven times.
            _spriteMap.Add("fail", new int[] { 27, 28, 27, 28, 27, 28, 27, 28,27, 28, 27, 28, 27, 28 }, new float[] { 10f, 10f });
        }

        public override void Render()
        {
            base.Render();
        }
        /// <summary>
        /// Removes the entity from its scene; nothing else is released here.
        /// </summary>
        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
