/*
 * Drives the pause-menu cursor. Each frame it reads the pause person's controller, moves the
 * bubble between fixed camera-relative rows, and acts on a confirm press according to which of
 * three panels is open: main, audio or controls. Choosing a control row starts WaitForKeyRoutine,
 * a coroutine that polls keyboard, mouse and joysticks until one input arrives and then hands it
 * to UpdateKeyData. UpdateKeyData saves the input to session data and, for player 1, rebinds the
 * live buttons. SetDefaults restores player 1's keyboard layout, and both rebuild the controls
 * panel afterwards.
 */
using AnimalHerderer.Utility;
using System.Collections;

using Otter;
using System;

namespace AnimalHerderer.ui.PauseMenu
{
    /// <summary>
    /// Menu cursor entity whose position is the only record of the selected option. Every branch in
    /// Update decides what to do by testing X and Y for exact equality with offsets from the scene
    /// camera. So positions must only ever be set from those same expressions against the current
    /// camera; any other value matches no row. Two mode flags choose which table of rows applies,
    /// and several fields carry state from the rebind coroutine into UpdateKeyData.
    /// </summary>
    public class PauseMenuBubble : Otter.Entity
    {
        /// <summary>
        /// Holds the single-frame animation built in the constructor; it becomes the entity's
        /// Graphic, so this spritemap is what the bubble draws.
        /// </summary>
        private Otter.Spritemap<string> _spriteMap;
        /// <summary>
        /// _isAudioOptionsActive and _isControlOptionsActive select the panel the bubble is working
        /// in, and both false means the main panel. Every transition in Update writes both flags
        /// together, so at most one of them is true at a time. Keep that pairing if a panel is
        /// added, because the confirm chain tests them in a fixed order.
        /// </summary>
        private bool _isAudioOptionsActive = false;
        private bool _isControlOptionsActive = false;
        /// <summary>
        /// _y is subtracted from every row position, so with -8 the row written as 190 sits at
        /// CameraY + 198. This shift applies both where the bubble is placed and where Update looks
        /// for it, so changing it moves every row at once and keeps them consistent. The
        /// back-to-main placement from the controls panel also uses it.
        /// </summary>
        private int _y = -8;
        /// <summary>
        /// _x is subtracted from every column position in the controls panel. The column written as
        /// 25 lands at CameraX + 15, the one written as 200 at CameraX + 190, and Done at 325 lands
        /// at CameraX + 315. The back-to-main X of CameraX + 255 is the one placement that does not
        /// subtract it.
        /// </summary>
        private int _x = 10;
        /// <summary>
        /// _column remembers which of the four control columns (1 to 4) the bubble last belonged
        /// to. Done sits at X 325, between the column positions, so the column cannot be read back
        /// from X while the bubble is there. Up and down use _column to leave Done and the defaults
        /// row into the right column.
        /// </summary>
        private int _column = 1;
        /// <summary>
        /// _key, _mouseButton and _anyJoyButton each hold the last captured input of their kind.
        /// WaitForKeyRoutine writes them and UpdateKeyData reads whichever one _controlType names.
        /// They are fields rather than locals, so two rebind routines running at the same time read
        /// and write the same values.
        /// </summary>
        private Key _key;
        /// <summary>
        /// Raw joystick code from the polling loop. Values below 100 are treated as button indexes,
        /// and 0 to 15 have names. Values of 100 or more are treated as axis codes, and 100 to 115
        /// have names. Any other value becomes the string "unknown" when translated.
        /// </summary>
        private int _anyJoyButton;
        private MouseButton _mouseButton;
        /// <summary>
        /// Ends the polling loop in WaitForKeyRoutine. The routine sets it back to false after
        /// saving, so the next rebind starts waiting again instead of finishing at once.
        /// </summary>
        private bool _keyPressed = false;
        /// <summary>
        /// One of "key", "mouse", "joystickButton" or "joystickAxis". The polling loop sets it, and
        /// UpdateKeyData uses it to choose both the saved string and the live binding. When more
        /// than one kind of input arrives in the same frame, the one checked last wins: joystick
        /// over mouse over keyboard.
        /// </summary>
        private string _controlType;
        /// <summary>
        /// Session whose saved data gets the new binding, for every player. Only the player 1 path
        /// assigns _pausePersonSession.
        /// </summary>
        private Session _playerSession;
        private Session _pausePersonSession;
        /// <summary>
        /// Key prefix for _playerSession ("P1" to "P4"); _c is the prefix for _pausePersonSession
        /// ("PP"). Saved keys are prefix plus control name, for example "P1" + "Jump" gives "P1Jump".
        /// </summary>
        private string _b;
        private string _c;
        /// <summary>
        /// Index of the joystick that produced the last captured joystick input. It is saved under
        /// the JoystickNumber entry and selects which of the four ControllerXbox360 globals
        /// receives the live binding. A keyboard or mouse input leaves it unchanged, and those
        /// input types do not save it.
        /// </summary>
        private int _joystickNumber = 0;

        
        /// <summary>
        /// Blocks a second Start rebind for player 1 while one is pending. It becomes true when the
        /// Start row is confirmed. It returns to false only through the countdown at the end of
        /// Update, which UpdateKeyData arms after it saves a binding.
        /// </summary>
        private bool _isChangingStart = false;
        /// <summary>
        /// _changeStartToFalse arms the countdown held in _changeStartTimer. UpdateKeyData sets the
        /// timer to 10, so _isChangingStart clears on the tenth Update that runs after a save
        /// rather than in the same frame.
        /// </summary>
        private bool _changeStartToFalse = false;
        private int _changeStartTimer = 0;
        /// <summary>
        /// Same arming pair as the Start countdown, but it ends in clearing the static
        /// IsChangingEscape flag. UpdateKeyData arms it with 10 after every rebind.
        /// </summary>
        private bool _changeEscapeToFalse = false;
        private int _changeEscapeTimer = 0;

        /// <summary>
        /// Static and public, so it is shared by every bubble and readable outside this class.
        /// While it is true, the PPEscape check at the top of Update does not close the menu. A
        /// PPEscape press during an Escape rebind, and for ten Updates after the save, therefore
        /// cannot also close the menu.
        /// </summary>
        public static bool IsChangingEscape = false;

        // original x and y position - we need this if we change X and Y values
        private float _originalX;
        private float _originalY;

        /// <summary>
        /// Creates the bubble that is seen beside the option your cursor is over.
        /// </summary>
        public PauseMenuBubble(float x, float y) : base()
        {
            this.X = x;
            this.Y = y;

            _originalX = x;
            _originalY = y;

            // The 16 by 16 hitbox matches one sprite cell and is tagged with the MENUBUBBLE
            // collision type.
            this.SetHitbox(16, 16, Global.Type.MENUBUBBLE); //full tile hitbox is perfect

            // The sheet is cut into 16 by 16 cells, and the "move" animation is frame 0 alone, so
            // the bubble draws as one still image. Play names the animation added on the line
            // below, so Add must stay before Play.
            _spriteMap = new Spritemap<string>(Assets.MENUBUBBLE, 16, 16);
            _spriteMap.Add("move", new int[] { 0 }, 1, 1);
            Graphic = _spriteMap;
            this._spriteMap.Play("move");
    
            // Sets the draw layer and the group the scene uses for this entity. The panels and
            // markers this class adds to the scene are separate entities with their own settings.
            this.Layer = -11;
            this.Group = 100;
        }

        /// <summary>
        /// Runs once a frame in a fixed order: the close check, one movement step, one confirm
        /// action, then the two release countdowns. Up takes precedence over down because down is
        /// an else-if. Moving comes before confirming, so a frame with both a direction and PPStart
        /// confirms at the new position. The confirm action is chosen by the mode flags as they
        /// stood when that chain began.
        /// </summary>
        public override void Update()
        {
            base.Update();
            // All menu input comes from the pause person's controller and its PP-prefixed buttons,
            // not from any player controller. The PPEscape, PPUp, PPDown and PPStart buttons read
            // here are the same ones SetDefaults and UpdateKeyData rebind for player 1.
            Controller c = Global.PausePersonSession.Controller;

            //close the pause menu
            if ((!IsChangingEscape && c.Button("PPEscape").Pressed))
            {
                // Destroy clears the X markers, releases any forced PPEscape state and removes the
                // bubble. This close is skipped while IsChangingEscape is true.
                Destroy();
            }
            
            //MOVE BUBBLE UP
            if (c.Button("PPUp").Pressed)
            {
                // Each up or down press writes the bubble's current X and Y to the console before
                // it moves.
                Console.WriteLine("X: {0}", X);
                // In the audio panel the rows are 190, 210 and 230, so pressing up on 190 wraps to
                // 230 because Y - 20 falls below the top row. Example: at CameraY + 198, 198 - 20
                // = 178 is below 198, so Y becomes CameraY + 238. The main panel works the same
                // way over rows 190 to 250.
                Console.WriteLine("Y: {0}", Y);

                //audio options, up arrow pressed
                if (_isAudioOptionsActive)
                {
                    //if you are at the top of the options list, you move to the bottom
                    if (Y - 20 < Scene.CameraY + 190 - _y)
                        Y = Scene.CameraY + 230 - _y;
                    else
                        Y -= 20;
                }
                
                //control options, up arrow pressed
                else if (_isControlOptionsActive)
                {
                    //current spot is Done
                    if (Y == Scene.CameraY + 370 - _y)
                    {
                        // From Done, up returns to the defaults row (350) in the column remembered
                        // in _column. Any _column value other than 1, 2 or 3 is treated as column
                        // 4, and each case restores X from the same column expressions the confirm
                        // chain tests.
                        if (_column == 1) //column 1
                        {
                            Y = Scene.CameraY + 350 - _y;
                            X = Scene.CameraX + 25 - _x;
                        }
                        else if (_column == 2) //column 2
                        {
                            Y = Scene.CameraY + 350 - _y;
                            X = Scene.CameraX + 200 - _x;
                        }
                        else if (_column == 3) //column 3
                        {
                            Y = Scene.CameraY + 350 - _y;
                            X = Scene.CameraX + 375 - _x;
                        }
                        else //column 4
                        {
                            Y = Scene.CameraY + 350 - _y;
                            X = Scene.CameraX + 550 - _x;
                        }
                    }

                    //current spot is 15
                    else if (Y == Scene.CameraY + 350 - _y)
                    {
                        // From the defaults row, up goes to the last binding row of the column.
                        // That is 310 (Escape) in column 1, which alone has Start and Escape rows,
                        // and 270 (Fire) in columns 2 to 4. A plain 20-pixel step would land on
                        // 330, a row no confirm branch checks.
                        if (_column == 1) //column 1
                        {
                            Y = Scene.CameraY + 310 - _y;
                            X = Scene.CameraX + 25 - _x;
                        }
                        else if (_column == 2) //column 2
                        {
                            // Columns 2 to 4 skip rows 290 to 330 in both directions. Going up
                            // they land on 270, and going down the branch below jumps from 270
                            // straight to 350, so those columns never rest on a row without an
                            // action.
                            Y = Scene.CameraY + 270 - _y;
                            X = Scene.CameraX + 200 - _x;
                        }
                        else if (_column == 3) //column 3
                        {
                            Y = Scene.CameraY + 270 - _y;
                            X = Scene.CameraX + 375 - _x;
                        }
                        else //column 4
                        {
                            Y = Scene.CameraY + 270 - _y;
                            X = Scene.CameraX + 550 - _x;
                        }
                    }

                    //you are at the top of the options list, you move to Done
                    else if (Y - 20 < Scene.CameraY + 170 - _y)
                    {
                        //determine which row we are currently in, so we can select the proper Row #1
                        if (X == Scene.CameraX + 25 - _x)
                            _column = 1;
                        else if (X == Scene.CameraX + 200 - _x)
                            _column = 2;
                        else if (X == Scene.CameraX + 375 - _x)
                            _column = 3;
                        else
                            _column = 4;
                        
                        // Done is drawn at X 325, which is between the columns. That is why the
                        // column must be kept in _column rather than read back from X.
                        Y = Scene.CameraY + 370 - _y;
                        // The column test above compares X with each column expression in turn and
                        // falls back to 4. A bubble at any unexpected X is therefore recorded as
                        // column 4 before it moves to Done.
                        X = Scene.CameraX + 325 - _x;
                    }

                    //move up one control option
                    else
                        Y -= 20;
                }

                //main options, up arrow pressed
                else
                {
                    //if you are at the top of the options list, you move to the bottom
                    if (Y - 20 < Scene.CameraY + 190 - _y)
                        Y = Scene.CameraY + 250 - _y;
                    else
                        Y -= 20;
                }
            }

            //MOVE BUBBLE DOWN
            else if (c.Button("PPDown").Pressed)
            {

                // Down mirrors up. In the audio and main panels it wraps from the bottom row (230
                // or 250) back to 190. In the controls panel it walks down a column's binding
                // rows, then to the defaults row at 350, then to Done, and from Done back to the
                // top.
                Console.WriteLine("X: {0}", X);
                Console.WriteLine("Y: {0}", Y);


                //audio options, down arrow pressed
                if (_isAudioOptionsActive)
                {
                    //if you are at the bottom of the options list, you move to the top
                    if (Y + 20 > Scene.CameraY + 230 - _y)
                        Y = Scene.CameraY + 190 - _y;
                    else
                        Y += 20;
                }
                else if (_isControlOptionsActive)
                {
                    //current spot is Done
                    if (Y == Scene.CameraY + 370 - _y)
                    {
                        //column 1
                        if (_column == 1)
                            X = Scene.CameraX + 25 - _x;
                        //column 2
                        else if (_column == 2)
                            X = Scene.CameraX + 200 - _x;
                        //column 3
                        else if (_column == 3)
                            X = Scene.CameraX + 375 - _x;
                        //column 4
                        else
                            X = Scene.CameraX + 550 - _x;
                        
                        // From Done, down restores X from _column and goes to the top binding row,
                        // 170. Together with up from 170 going to Done, this makes each column a
                        // loop through its binding rows, the defaults row and Done.
                        Y = Scene.CameraY + 170 - _y;
                    }

                    //current spot is not Done, and you are not in Row #1
                    else if (X != Scene.CameraX + 25 - _x)
                    {
                        //5 to 14
                        if (Y >= Scene.CameraY + 270 - _y && Y < Scene.CameraY + 350 - _y)
                        {
                            //column 2
                            if (X == Scene.CameraX + 200 - _x)
                                _column = 2;
                            //column 3
                            else if (X == Scene.CameraX + 375 - _x)
                                _column = 3;
                            //column 4
                            else
                                _column = 4;

                            // Example in column 2: on row 270 (Fire), Y lies in the 270-to-350
                            // range, so _column becomes 2 and Y jumps to 350, skipping the rows
                            // column 2 has no action for. Rows below 270 fall through to the plain
                            // 20-pixel step.
                            Y = Scene.CameraY + 350 - _y;
                        }

                        //0 to 4
                        else if (Y + 20 > Scene.CameraY + 350 - _y)
                        {
                            //column 2
                            if (X == Scene.CameraX + 200 - _x)
                                _column = 2;
                            //column 3
                            else if (X == Scene.CameraX + 375 - _x)
                                _column = 3;
                            //column 4
                            else
                                _column = 4;

                            // This branch is reached from the defaults row. Y = 350 fails the
                            // 270-to-350 test because the upper bound is exclusive, and 350 + 20
                            // exceeds 350, so the bubble moves to Done with _column recording the
                            // column it left.
                            Y = Scene.CameraY + 370 - _y;
                            X = Scene.CameraX + 325 - _x;
                        }
                        else
                            Y += 20;
                    }
                    //current spot is not Done, and you are in Row #1
                    else
                    {
                        //10 to 14
                        if (Y + 20 >= Scene.CameraY + 330 - _y && Y + 20 < Scene.CameraY + 350 - _y)
                        {
                            // Column 1 keeps every row from 170 to 310. Only from 310, where Y +
                            // 20 = 330 falls in the range [330, 350), does down jump to 350.
                            // Example: at 290, 290 + 20 = 310 is outside that range and not above
                            // 350, so the bubble steps to 310, the Escape row.
                            Y = Scene.CameraY + 350 - _y;
                            _column = 1;                            
                        }

                        //when on row 1, and on box 15, and you click down... move down to Done
                        else if (Y + 20 > Scene.CameraY + 350 - _y)
                        {
                            // From the defaults row of column 1, 350 + 20 = 370 is above 350, so
                            // down reaches Done. _column is set to 1 so that leaving Done in
                            // either direction returns to column 1.
                            Y = Scene.CameraY + 370 - _y;  
                            X = Scene.CameraX + 325 - _x;
                            _column = 1; //column 1   
                        }
                        else
                            Y += 20;
                    }
                }
                else
                {
                    //if you are at the bottom of the options list, you move to the top
                    if (Y + 20 > Scene.CameraY + 250 - _y)
                        Y = Scene.CameraY + 190 - _y;
                    else
                        Y += 20;
                }
            }
            
            //main Options
            if (!_isAudioOptionsActive && !_isControlOptionsActive)
            {
                // A confirm on the first main row opens the audio panel. The mode flags change
                // only at the end of this branch, and the audio and controls branches are else-if
                // alternatives of this one. So the same PPStart press cannot also act inside the
                // panel just opened; the panel responds from the next press.
                if (Y == Scene.CameraY + 190 - _y && (c.Button("PPStart").Pressed))
                {
                    // if you enter audio options, less options on the main options menu
                    PauseMenuAudioOptions.IsDestroy = false;
                    // The static IsDestroy flags are set in pairs in every place this class
                    // switches panels. The panel being shown gets false and the panel being left
                    // gets true, and this happens before the new panel entity is added.
                    PauseMenuBackground.IsDestroy = true;
                    // The audio panel is added at camera offset (100, 100), the same offset the
                    // main background uses when it is re-added. The two panels therefore take each
                    // other's place on screen.
                    Scene.Add(new PauseMenuAudioOptions(Scene.CameraX + 100, Scene.CameraY + 100));

                    // A volume of exactly 0 on entry adds a marker beside that row, so the panel
                    // shows a mute set on an earlier visit. Any other value, including a fraction,
                    // adds no marker here.
                    if (Sound.GlobalVolume == 0)
                        Scene.Add(new PauseMenuAudioX(Scene.CameraX + 451, Scene.CameraY + 190));

                    if (Music.GlobalVolume == 0)
                        Scene.Add(new PauseMenuMusicX(Scene.CameraX + 451, Scene.CameraY + 210));

                    _isAudioOptionsActive = true;
                    _isControlOptionsActive = false;
                }
                else if (Y == Scene.CameraY + 210 - _y && (c.Button("PPStart").Pressed))
                {
                    PauseMenuControlOptions.IsDestroy = false;
                    PauseMenuBackground.IsDestroy = true;
                    Scene.Add(new PauseMenuControlOptions(Scene.CameraX + 10, Scene.CameraY + 10));

                    // Only the controls panel reads X, because the main and audio checks compare Y
                    // alone. The bubble is placed on column 1, row 170, which is X = CameraX + 15
                    // and Y = CameraY + 178. That position is the first binding and matches the
                    // first column test in the confirm chain.
                    X = Scene.CameraX + 25 - _x;
                    Y = Scene.CameraY + 170 - _y;

                    _isAudioOptionsActive = false;
                    _isControlOptionsActive = true;
                }
                else if (Y == Scene.CameraY + 230 - _y && (c.Button("PPStart").Pressed))
                {
                    // The third main row forces PPEscape down instead of closing the menu
                    // directly. The close check at the top of Update reads that button, and
                    // Destroy calls ReleaseState on it so the forced state does not remain after
                    // the menu is gone.
                    c.Button("PPEscape").ForceState(true);
                }
                else if (Y == Scene.CameraY + 250 - _y && (c.Button("PPStart").Pressed))
                {
                    // The last main row closes the whole game through Global.GAME, not just this
                    // menu.
                    Global.GAME.Close();
                }
            }
            else if (_isAudioOptionsActive)
            {
                //turn on/off Sound
                if (Y == Scene.CameraY + 190 - _y && (c.Button("PPStart").Pressed))
                {
                    // Sound toggles on an exact match with 1. At 1 it becomes 0 and a marker is
                    // added. At any other value, for example 0.5, every PauseMenuAudioX that
                    // GetEntities returns is destroyed and the volume becomes 1. So a partly
                    // lowered volume is treated as off and turned fully on.
                    if (Sound.GlobalVolume == 1)
                    {
                        Scene.Add(new PauseMenuAudioX(Scene.CameraX + 457, Scene.CameraY + 200));
                        Sound.GlobalVolume = 0;
                    }
                    else
                    {
                        foreach (PauseMenuAudioX audiox in this.GetEntities<PauseMenuAudioX>())
                        {
                            audiox.Destroy();
                        }

                        Sound.GlobalVolume = 1;
                    }
                }
                //turn on/off Music
                else if (Y == Scene.CameraY + 210 - _y && (c.Button("PPStart").Pressed))
                {
                    // Music follows the same exact-1 rule as sound, using PauseMenuMusicX markers
                    // and Music.GlobalVolume. The two toggles are independent of each other.
                    if (Music.GlobalVolume == 1)
                    {
                        Scene.Add(new PauseMenuMusicX(Scene.CameraX + 457, this.Scene.CameraY + 220));
                        Music.GlobalVolume = 0;
                    }
                    else
                    {
                        foreach (PauseMenuMusicX musicx in this.GetEntities<PauseMenuMusicX>())
                        {
                            musicx.Destroy();
                        }

                        Music.GlobalVolume = 1;
                    }
                }
                //back to main options
                else if (Y == Scene.CameraY + 230 - _y && (c.Button("PPStart").Pressed))
                {
                    // Leaving the audio panel removes both kinds of marker and re-adds the main
                    // background. The bubble is not moved, so it stays on row 230, the third main
                    // row. The PPStart press was consumed by this frame's else-if chain, so that
                    // main row acts only on a later press.
                    PauseMenuBackground.IsDestroy = false;
                    PauseMenuAudioOptions.IsDestroy = true;
                    
                    //destroy AUDIOX object(s) if it/they exist.
                    foreach (PauseMenuAudioX x in this.GetEntities<PauseMenuAudioX>())
                    {
                        x.Destroy();
                    }

                    //destroy MUSICX object(s) if it/they exist.
                    foreach (PauseMenuMusicX musicx in this.GetEntities<PauseMenuMusicX>())
                    {
                        musicx.Destroy();
                    }

                    Scene.Add(new PauseMenuBackground(Scene.CameraX + 100, Scene.CameraY + 100));

                    _isAudioOptionsActive = false;
                    _isControlOptionsActive = false;                    
                }
            }
            else if (_isControlOptionsActive)
            {
                //column 1
                if (X == Scene.CameraX + 25 - _x && (c.Button("PPStart").Pressed))
                {
                    //assign Player1 Up
                    if (Y == Scene.CameraY + 170 - _y)
                    {
                        // Each binding row starts its own coroutine on the game's coroutine
                        // runner, so Update keeps running while it waits for input. The rows are
                        // the same in every column: 170 Up, 190 Down, 210 Left, 230 Right, 250
                        // Jump and 270 Fire. The number passed is the player, which equals the
                        // column.
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(1, "Up"));
                    }
                    //assign Player1 Down
                    else if (Y == Scene.CameraY + 190 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(1, "Down"));
                    }
                    //assign Player1 Left
                    else if (Y == Scene.CameraY + 210 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(1, "Left"));
                    }
                    //assign Player1 Right
                    else if (Y == Scene.CameraY + 230 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(1, "Right"));
                    }
                    //assign Player1 Jump
                    else if (Y == Scene.CameraY + 250 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(1, "Jump"));
                    }
                     //assign Player1 Fire
                    else if (Y == Scene.CameraY + 270 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(1, "Fire"));
                    }
                    //assign Player1 Start/Join
                    else if (!_isChangingStart && Y == Scene.CameraY + 290 - _y)
                    {
                        // Start is guarded. While _isChangingStart is true, a confirm on this row
                        // matches no branch and does nothing. The flag stays set until ten Updates
                        // after UpdateKeyData saves a binding.
                        _isChangingStart = true;
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(1, "Start"));
                    }
                    //assign Player1 Escape
                    else if (Y == Scene.CameraY + 310 - _y)
                    {
                        // IsChangingEscape is raised before the routine starts, so the PPEscape
                        // close check is off from this frame on. It is switched off again by the
                        // escape countdown once a binding is saved.
                        IsChangingEscape = true;
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(1, "Escape"));
                    }
                    else if (Y == Scene.CameraY + 350 - _y)
                    {
                        // The defaults row (350) calls SetDefaults with the column's player.
                        // SetDefaults rewrites bindings only for player 1; for the other players
                        // it only rebuilds the panel and plays its sound.
                        SetDefaults(1);
                    }
                }
                //column 2
                else if (X == Scene.CameraX + 200 - _x && (c.Button("PPStart").Pressed))
                {
                    // Columns 2 to 4 serve players 2 to 4 with the six movement and action rows
                    // plus defaults. Start and Escape rows exist only in column 1, so a confirm on
                    // 290 or 310 here does nothing. Navigation does not stop on those rows in
                    // these columns.
                    if (Y == Scene.CameraY + 170 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(2, "Up"));
                    }
                    else if (Y == Scene.CameraY + 190 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(2, "Down"));
                    }
                    else if (Y == Scene.CameraY + 210 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(2, "Left"));
                    }
                    else if (Y == Scene.CameraY + 230 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(2, "Right"));
                    }
                    else if (Y == Scene.CameraY + 250 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(2, "Jump"));
                    }
                    else if (Y == Scene.CameraY + 270 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(2, "Fire"));
                    }
                    else if (Y == Scene.CameraY + 350 - _y)
                    {
                        SetDefaults(2);
                    }
                }
                //column 3
                else if (X == Scene.CameraX + 375 - _x && (c.Button("PPStart").Pressed))
                {
                    if (Y == Scene.CameraY + 170 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(3, "Up"));
                    }
                    else if (Y == Scene.CameraY + 190 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(3, "Down"));
                    }
                    else if (Y == Scene.CameraY + 210 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(3, "Left"));
                    }
                    else if (Y == Scene.CameraY + 230 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(3, "Right"));
                    }
                    else if (Y == Scene.CameraY + 250 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(3, "Jump"));
                    }
                    else if (Y == Scene.CameraY + 270 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(3, "Fire"));
                    }
                    else if (Y == Scene.CameraY + 350 - _y)
                    {
                        SetDefaults(3);
                    }
                }
                //column 4
                else if (X == Scene.CameraX + 550 - _x && (c.Button("PPStart").Pressed))
                {
                    if (Y == Scene.CameraY + 170 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(4, "Up"));
                    }
                    else if (Y == Scene.CameraY + 190 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(4, "Down"));
                    }
                    else if (Y == Scene.CameraY + 210 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(4, "Left"));
                    }
                    else if (Y == Scene.CameraY + 230 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(4, "Right"));
                    }
                    else if (Y == Scene.CameraY + 250 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(4, "Jump"));
                    }
                    else if (Y == Scene.CameraY + 270 - _y)
                    {
                        Global.GAME.Coroutine.Start(WaitForKeyRoutine(4, "Fire"));
                    }
                    else if (Y == Scene.CameraY + 350 - _y)
                    {
                        SetDefaults(4);
                    }
                }

                //back to main options
                else if (Y == Scene.CameraY + 370 - _y && (c.Button("PPStart").Pressed))
                {
                    // Done returns to the main panel. In this else-if chain the column checks come
                    // first, and Done's X of CameraX + 315 matches none of them, which is how a
                    // confirm on Done reaches this branch.
                    PauseMenuBackground.IsDestroy = false;
                    PauseMenuControlOptions.IsDestroy = true;
                    Scene.Add(new PauseMenuBackground(Scene.CameraX + 100, Scene.CameraY + 100));

                    _isAudioOptionsActive = false;
                    _isControlOptionsActive = false;

                    // The bubble lands on row 230 of the main panel. X is set to CameraX + 255 but
                    // is never compared there, since main-panel checks read Y only.
                    X = (Scene.CameraX + 255);
                    Y = (Scene.CameraY + 230 - _y);
                }
            }

            //start timer until we are no longer able to change the "start" button of Player1
            if (_changeStartTimer > 0 && _changeStartToFalse == true)
            {
                // The countdown decrements only while armed, then clears once it reaches 0 or
                // below. Example: armed with 10, it reads 9 after the first Update and 0 after the
                // tenth. That same tenth Update clears _isChangingStart and disarms the countdown.
                _changeStartTimer--;
            }
            if (_changeStartTimer <= 0 && _changeStartToFalse == true)
            {
                _changeStartToFalse = false;
                _isChangingStart = false;
            }
            //start timer until we are no longer able to change the "pause" button of Player1
            if (_changeEscapeTimer > 0 && _changeEscapeToFalse == true)
            {
                _changeEscapeTimer--;
            }
            if (_changeEscapeTimer <= 0 && _changeEscapeToFalse == true)
            {
                // IsChangingEscape is cleared here even when no Escape rebind raised it, because
                // UpdateKeyData arms this countdown after every rebind. Clearing a flag that is
                // already false changes nothing.
                _changeEscapeToFalse = false;
                IsChangingEscape = false;
            }
        }

        /// <summary>
        /// Sets controls to their default value
        /// </summary>
        /// <param name="player"></param>
        private void SetDefaults(int player)
        {
            // Only player 1 has defaults here. Each control is written twice: as P1<name> in the
            // player session and as PP<name> in the pause person session. Player 1 and the pause
            // menu therefore share one layout, and the menu's own buttons move with player 1's.
            if (player == 1)
            {
                // Both sessions are fetched into fields, and Import is called on each before any
                // SetData. This is the same sequence UpdateKeyData uses.
                _playerSession = Global.PlayerSession;
                _pausePersonSession = Global.PausePersonSession;

                //for the next two lines, clear the fake import object, then load it with your current controls.
                _pausePersonSession.Data.Import("", true);
                _playerSession.Data.Import("", true);

                // Saved values are strings made of "Key." and the key name, while the live
                // bindings further down use the Key values themselves. The saved list and the live
                // list must name the same key for each control, or the stored layout and the
                // running controls will differ.
                _playerSession.Data.SetData("P1Up", "Key.W");
                _pausePersonSession.Data.SetData("PPUp", "Key.W");
                _playerSession.Data.SetData("P1Down", "Key.S");
                _pausePersonSession.Data.SetData("PPDown", "Key.S");
                _playerSession.Data.SetData("P1Left", "Key.A");
                _pausePersonSession.Data.SetData("PPLeft", "Key.A");
                _playerSession.Data.SetData("P1Right", "Key.D");
                _pausePersonSession.Data.SetData("PPRight", "Key.D");
                _playerSession.Data.SetData("P1Fire", "Key.Z");
                _pausePersonSession.Data.SetData("PPFire", "Key.Z");
                _playerSession.Data.SetData("P1Jump", "Key.X");
                _pausePersonSession.Data.SetData("PPJump", "Key.X");
                _playerSession.Data.SetData("P1Start", "Key.Return");
                _pausePersonSession.Data.SetData("PPStart", "Key.Return");
                _playerSession.Data.SetData("P1Mute", "Key.M");
                _pausePersonSession.Data.SetData("PPMute", "Key.M");
                _playerSession.Data.SetData("P1Testing", "Key.R");
                _pausePersonSession.Data.SetData("PPTesting", "Key.R");
                _playerSession.Data.SetData("P1Testing2", "Key.Q");
                _pausePersonSession.Data.SetData("PPTesting2", "Key.Q");
                _playerSession.Data.SetData("P1Escape", "Key.Escape");
                _pausePersonSession.Data.SetData("PPEscape", "Key.Escape");
                // JoystickNumber is reset to 0 along with the keys, replacing any joystick index
                // saved by an earlier joystick rebind.
                _playerSession.Data.SetData("P1JoystickNumber", "0");
                _pausePersonSession.Data.SetData("PPJoystickNumber", "0");
                
                // Export runs once per session after every SetData call, so both stores receive
                // the whole default set in one step.
                _playerSession.Data.Export();
                _pausePersonSession.Data.Export();

                // In the live bindings, each button is cleared before its key is added. AddKey
                // adds to whatever the button already holds, so without Clear a previous rebind
                // would still trigger the control alongside the default.
                Global.PlayerSession.Controller.Button("P1Up").Clear();
                Global.PlayerSession.Controller.Button("P1Up").AddKey(Key.W);
                Global.PausePersonSession.Controller.Button("PPUp").Clear();
                Global.PausePersonSession.Controller.Button("PPUp").AddKey(Key.W);
                Global.PlayerSession.Controller.Button("P1Down").Clear();
                Global.PlayerSession.Controller.Button("P1Down").AddKey(Key.S);
                Global.PausePersonSession.Controller.Button("PPDown").Clear();
                Global.PausePersonSession.Controller.Button("PPDown").AddKey(Key.S);
                Global.PlayerSession.Controller.Button("P1Left").Clear();
                Global.PlayerSession.Controller.Button("P1Left").AddKey(Key.A);
                Global.PausePersonSession.Controller.Button("PPLeft").Clear();
                Global.PausePersonSession.Controller.Button("PPLeft").AddKey(Key.A);
                Global.PlayerSession.Controller.Button("P1Right").Clear();
                Global.PlayerSession.Controller.Button("P1Right").AddKey(Key.D);
                Global.PausePersonSession.Controller.Button("PPRight").Clear();
                Global.PausePersonSession.Controller.Button("PPRight").AddKey(Key.D);
                Global.PlayerSession.Controller.Button("P1Fire").Clear();
                Global.PlayerSession.Controller.Button("P1Fire").AddKey(Key.Z);
                Global.PausePersonSession.Controller.Button("PPFire").Clear();
                Global.PausePersonSession.Controller.Button("PPFire").AddKey(Key.Z);
                Global.PlayerSession.Controller.Button("P1Jump").Clear();
                Global.PlayerSession.Controller.Button("P1Jump").AddKey(Key.X);
                Global.PausePersonSession.Controller.Button("PPJump").Clear();
                Global.PausePersonSession.Controller.Button("PPJump").AddKey(Key.X);
                Global.PlayerSession.Controller.Button("P1Start").Clear();
                Global.PlayerSession.Controller.Button("P1Start").AddKey(Key.Return);
                Global.PausePersonSession.Controller.Button("PPStart").Clear();
                Global.PausePersonSession.Controller.Button("PPStart").AddKey(Key.Return);
                // Mute, Testing and Testing2 have no rows in the controls panel, but they are
                // still restored here for both sessions, in saved data and in the live buttons.
                Global.PlayerSession.Controller.Button("P1Mute").Clear();
                Global.PlayerSession.Controller.Button("P1Mute").AddKey(Key.M);
                Global.PausePersonSession.Controller.Button("PPMute").Clear();
                Global.PausePersonSession.Controller.Button("PPMute").AddKey(Key.M);
                Global.PlayerSession.Controller.Button("P1Testing").Clear();
                Global.PlayerSession.Controller.Button("P1Testing").AddKey(Key.R);
                Global.PausePersonSession.Controller.Button("PPTesting").Clear();
                Global.PausePersonSession.Controller.Button("PPTesting").AddKey(Key.R);
                Global.PlayerSession.Controller.Button("P1Testing2").Clear();
                Global.PlayerSession.Controller.Button("P1Testing2").AddKey(Key.Q);
                Global.PausePersonSession.Controller.Button("PPTesting2").Clear();
                Global.PausePersonSession.Controller.Button("PPTesting2").AddKey(Key.Q);
                Global.PlayerSession.Controller.Button("P1Escape").Clear();
                Global.PlayerSession.Controller.Button("P1Escape").AddKey(Key.Escape);
                Global.PausePersonSession.Controller.Button("PPEscape").Clear();
                Global.PausePersonSession.Controller.Button("PPEscape").AddKey(Key.Escape);
                // The player rebuilds its walking axis from the saved defaults.
                Global.IsPlayerOneAxisReset = true;
                 
            }
            
            // This rebuild runs for every player number, including 2 to 4, where nothing above
            // ran. The old PauseMenuControlOptions entities are destroyed, the IsDestroy flags are
            // set, and a fresh panel is added at offset (10, 10).
            foreach (PauseMenuControlOptions controloptions in this.GetEntities<PauseMenuControlOptions>())
            {
                controloptions.Destroy();
            }
            PauseMenuControlOptions.IsDestroy = false;
            PauseMenuBackground.IsDestroy = true;
            //refresh the Control Options window to display the new action-to-button Player controls
            Scene.Add(new PauseMenuControlOptions(Scene.CameraX + 10, Scene.CameraY + 10));
            // A sound is requested by name through SoundManager once the panel has been rebuilt.
            SoundManager.PlayRequestedSound("_badPassword", 1f);
        }

        /// <summary>
        /// Static coroutine that yields one 150-frame wait from the shared Coroutine instance and
        /// then finishes.
        /// </summary>
        public static IEnumerator Wait(Input input)
        {
            yield return Coroutine.Instance.WaitForFrames(150);
        }

        /// <summary>
        /// Determines if the user has pressed a key. If not, continue yielding.
        /// </summary>
        /// <param name="player"></param>
        /// <param name="controlToUpdate"></param>
        /// <returns></returns>
        private IEnumerator WaitForKeyRoutine(int player, string controlToUpdate)
        {
            // Before waiting, the routine clears the captured key and sets each connected
            // joystick's last-button slot to -1, the value the loop treats as no input. It also
            // sets the mouse button to Any. These resets keep values left by an earlier rebind
            // from being taken as new input.
            _key = (Key)(-1);
            //reset button back to -1
            for (int i = 0; i < Input.JoysticksConnected; i++)
            {
                Input.LastButton[i] = -1;
            }
            
            _mouseButton = MouseButton.Any;
            // The prompt entity is added before the wait. After UpdateKeyData, the routine
            // destroys the first PressKeyMessage the scene returns.
            Scene.Add(new PressKeyMessage(player, controlToUpdate));
            // The five-frame wait comes after the resets, so the PPStart press that started this
            // routine is no longer a fresh key press when polling begins. Without the wait, a
            // keyboard confirm could be captured as the new binding.
            yield return Coroutine.Instance.WaitForFrames(5);

            // Polls once per frame, through yield return 0, until some source sets _keyPressed.
            // There is no timeout, so the routine and its prompt stay until an input arrives.
            while (!_keyPressed)
            {
                if (Input.KeyPressed(Key.Any))
                {
                    // The Any check only reports that some key went down this frame; Input.LastKey
                    // supplies which key it was.
                    _key = Input.LastKey;
                    _keyPressed = true;
                    _controlType = "key";
                }

                // The mouse is checked after the keyboard. If both arrive in one frame,
                // _controlType ends as "mouse" while _key still holds the key.
                if (Input.MouseButtonPressed(MouseButton.Any))
                {
                    _mouseButton = Input.LastMouseButton;
                    _keyPressed = true;
                    _controlType = "mouse";
                }

                // Joysticks are checked last and in index order. A joystick input therefore
                // overrides keyboard or mouse input from the same frame, and a higher-numbered
                // joystick overrides a lower one.
                for (var i = 0; i < Input.JoysticksConnected; i++)
                {
                    if (Input.LastButton[i] != -1)
                    {
                        // Codes below 100 are stored as buttons and codes of 100 or more as axes.
                        // These two ranges are what the two GetProper methods translate. Example:
                        // 3 becomes "JoyButtonY" and 106 becomes "JoyAxis6".
                        if (Input.LastButton[i] < 100)
                        {
                            //its a joy button
                            _anyJoyButton = Input.LastButton[i];
                            _keyPressed = true;
                            _controlType = "joystickButton";
                            _joystickNumber = i;
                            Input.LastButton[i] = -1;
                        }

                        if (Input.LastButton[i] >= 100)
                        {
                            //its a joy axis
                            _anyJoyButton = Input.LastButton[i];
                            _keyPressed = true;
                            _controlType = "joystickAxis";
                            _joystickNumber = i;
                            Input.LastButton[i] = -1;
                        }
                    }
                    // Every slot is reset on each pass, whether or not it was read. The next pass
                    // therefore sees only a joystick input reported since this one.
                    Input.LastButton[i] = -1;
                }                
                

                yield return 0;
            }

            // Saving happens before the prompt is removed, and _keyPressed is cleared last so that
            // the next routine begins its loop waiting.
            UpdateKeyData(player, controlToUpdate);
            Scene.GetEntity<PressKeyMessage>().Destroy();
            _keyPressed = false;
        }

        /// <summary>
        /// Updates the new key state to be stored in memory and then writen to
        /// the .sav file.
        /// </summary>
        /// <param name="player">Represents player instance. 
        /// 1 = Player1.</param>
        /// <param name="controlToUpdate"></param>
        private void UpdateKeyData(int player, string controlToUpdate)
        {
            // Every player's binding is saved in the player session under that player's prefix.
            _playerSession = Global.PlayerSession;
            // Example: player 3 and "Jump" save only under "P3Jump" in the player session. Player
            // 1 and "Jump" save under "P1Jump" there and under "PPJump" in the pause person
            // session.
            _b = "P" + player;
            // _c and _pausePersonSession are set only on the player 1 path, and every later use of
            // them is also inside a player == 1 test. For other players they keep whatever the
            // last player 1 call left and are not read.
            if (player == 1)
            {
                _pausePersonSession = Global.PausePersonSession;
                _c = "PP";                
                _pausePersonSession.Data.Import("", true);
            }

            _playerSession.Data.Import("", true);

            // A joystick input saves two entries: the translated name, and the joystick index
            // under JoystickNumber. A code with no name is saved as "unknown".
            if (_controlType == "joystickButton")
            {
                _playerSession.Data.SetData(_b + controlToUpdate, GetProperJoystickButtonValue());
                _playerSession.Data.SetData(_b + "JoystickNumber", _joystickNumber);
                if (player == 1)
                {
                    _pausePersonSession.Data.SetData(_c + controlToUpdate, GetProperJoystickButtonValue());
                    _pausePersonSession.Data.SetData(_c + "JoystickNumber", _joystickNumber);
                }
            }

            if (_controlType == "joystickAxis")
            {
                _playerSession.Data.SetData(_b + controlToUpdate, GetProperJoystickAxisValue());
                _playerSession.Data.SetData(_b + "JoystickNumber", _joystickNumber);
                if (player == 1)
                {
                    _pausePersonSession.Data.SetData(_c + controlToUpdate, GetProperJoystickAxisValue());
                    _pausePersonSession.Data.SetData(_c + "JoystickNumber", _joystickNumber);
                }
            }

            // A key saves as "Key." followed by the enum name, the same form SetDefaults writes,
            // for example "Key.W". A mouse button saves as "MouseButton." followed by its name.
            if (_controlType == "key")
            {
                _playerSession.Data.SetData(_b + controlToUpdate, "Key." + _key);
                if (player == 1)
                {
                    _pausePersonSession.Data.SetData(_c + controlToUpdate, "Key." + _key);
                }                
            }

            if (_controlType == "mouse")
            {
                _playerSession.Data.SetData(_b + controlToUpdate, "MouseButton." + _mouseButton);
                if (player == 1)
                {
                    _pausePersonSession.Data.SetData(_c + controlToUpdate, "MouseButton." + _mouseButton);
                }
            }

            // Export runs after all SetData calls for each session; the pause person session is
            // exported only for player 1.
            _playerSession.Data.Export();
            if (player == 1)
            {
                _pausePersonSession.Data.Export();
            }
            
            // From here on, only player 1 gets live bindings. Each block clears the P1 and PP
            // buttons and adds the new input, so the change takes effect at once. For players 2 to
            // 4, the saved data above is the only change this method makes.
            string properButton;

            if (_controlType == "joystickButton" && player == 1)
            {
                properButton  = GetProperJoystickButtonValue();
                Session sessionP1 = Global.PlayerSession;
                Session sessionPP = Global.PausePersonSession;

                // The joystick index selects one of four ControllerXbox360 globals, each created
                // on first use with that same index, so every path reuses one controller object
                // per joystick. Indexes above 3 match no branch and get no live binding, although
                // the index was still saved.
                if (_joystickNumber == 0)
                {
                    if (Global.xBoxController == null)
                        Global.xBoxController = new ControllerXbox360(0);

                    switch (properButton)
                    {
                        // Button names map to controller members one to one, in the order
                        // GetProperJoystickButtonValue produces them: A, B, X, Y, LB, RB, Back,
                        // Start, the two stick clicks, then Button10 to Button15. A name with no
                        // case, such as "unknown", leaves both live buttons as they were.
                        case "JoyButtonA":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.A);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.A);
                            break;
                        case "JoyButtonB":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.B);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.B);
                            break;
                        case "JoyButtonX":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.X);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.X);
                            break;
                        case "JoyButtonY":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.Y);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.Y);
                            break;
                        case "JoyButtonLB":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.LB);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.LB);
                            break;
                        case "JoyButtonRB":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.RB);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.RB);
                            break;
                        case "JoyButtonBack":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.Back);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.Back);
                            break;
                        case "JoyButtonStart":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.Start);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.Start);
                            break;
                        case "JoyButtonLSC":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.LeftStickClick);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.LeftStickClick);
                            break;
                        case "JoyButtonRSC":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.RightStickClick);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.RightStickClick);
                            break;
                        case "JoyButton10":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.Button10);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.Button10);
                            break;
                        case "JoyButton11":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.Button11);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.Button11);
                            break;
                        case "JoyButton12":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.Button12);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.Button12);
                            break;
                        case "JoyButton13":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.Button13);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.Button13);
                            break;
                        case "JoyButton14":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.Button14);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.Button14);
                            break;
                        case "JoyButton15":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.Button15);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.Button15);
                            break;
                    }
                } //joystick #0
                else if (_joystickNumber == 1)
                {
                    if (Global.xBoxController2 == null)
                        Global.xBoxController2 = new ControllerXbox360(1);
                    
                    // Same name-to-member mapping as for the first joystick, applied to the second
                    // controller global, created with index 1.
                    switch (properButton)
                    {
                        case "JoyButtonA":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.A);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.A);
                            break;
                        case "JoyButtonB":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.B);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.B);
                            break;
                        case "JoyButtonX":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.X);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.X);
                            break;
                        case "JoyButtonY":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.Y);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.Y);
                            break;
                        case "JoyButtonLB":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.LB);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.LB);
                            break;
                        case "JoyButtonRB":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.RB);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.RB);
                            break;
                        case "JoyButtonBack":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.Back);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.Back);
                            break;
                        case "JoyButtonStart":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.Start);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.Start);
                            break;
                        case "JoyButtonLSC":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.LeftStickClick);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.LeftStickClick);
                            break;
                        case "JoyButtonRSC":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.RightStickClick);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.RightStickClick);
                            break;
                        case "JoyButton10":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.Button10);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.Button10);
                            break;
                        case "JoyButton11":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.Button11);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.Button11);
                            break;
                        case "JoyButton12":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.Button12);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.Button12);
                            break;
                        case "JoyButton13":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.Button13);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.Button13);
                            break;
                        case "JoyButton14":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.Button14);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.Button14);
                            break;
                        case "JoyButton15":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.Button15);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.Button15);
                            break;
                    }
                }
                else if (_joystickNumber == 2)
                {
                    if (Global.xBoxController3 == null)
                        Global.xBoxController3 = new ControllerXbox360(2);

                    // Same mapping again, applied to the third controller global, created with
                    // index 2.
                    switch (properButton)
                    {
                        case "JoyButtonA":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.A);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.A);
                            break;
                        case "JoyButtonB":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.B);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.B);
                            break;
                        case "JoyButtonX":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.X);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.X);
                            break;
                        case "JoyButtonY":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.Y);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.Y);
                            break;
                        case "JoyButtonLB":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.LB);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.LB);
                            break;
                        case "JoyButtonRB":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.RB);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.RB);
                            break;
                        case "JoyButtonBack":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.Back);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.Back);
                            break;
                        case "JoyButtonStart":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.Start);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.Start);
                            break;
                        case "JoyButtonLSC":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.LeftStickClick);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.LeftStickClick);
                            break;
                        case "JoyButtonRSC":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.RightStickClick);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.RightStickClick);
                            break;
                        case "JoyButton10":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.Button10);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.Button10);
                            break;
                        case "JoyButton11":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.Button11);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.Button11);
                            break;
                        case "JoyButton12":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.Button12);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.Button12);
                            break;
                        case "JoyButton13":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.Button13);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.Button13);
                            break;
                        case "JoyButton14":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.Button14);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.Button14);
                            break;
                        case "JoyButton15":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.Button15);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.Button15);
                            break;
                    }
                }
                else if (_joystickNumber == 3)
                {
                    if (Global.xBoxController4 == null)
                        Global.xBoxController4 = new ControllerXbox360(3);

                    // Same mapping for the fourth controller global, created with index 3, the
                    // highest index any branch here handles.
                    switch (properButton)
                    {
                        case "JoyButtonA":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.A);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.A);
                            break;
                        case "JoyButtonB":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.B);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.B);
                            break;
                        case "JoyButtonX":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.X);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.X);
                            break;
                        case "JoyButtonY":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.Y);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.Y);
                            break;
                        case "JoyButtonLB":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.LB);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.LB);
                            break;
                        case "JoyButtonRB":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.RB);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.RB);
                            break;
                        case "JoyButtonBack":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.Back);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.Back);
                            break;
                        case "JoyButtonStart":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.Start);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.Start);
                            break;
                        case "JoyButtonLSC":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.LeftStickClick);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.LeftStickClick);
                            break;
                        case "JoyButtonRSC":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.RightStickClick);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.RightStickClick);
                            break;
                        case "JoyButton10":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.Button10);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.Button10);
                            break;
                        case "JoyButton11":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.Button11);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.Button11);
                            break;
                        case "JoyButton12":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.Button12);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.Button12);
                            break;
                        case "JoyButton13":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.Button13);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.Button13);
                            break;
                        case "JoyButton14":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.Button14);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.Button14);
                            break;
                        case "JoyButton15":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.Button15);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.Button15);
                            break;
                    }
                }

                // Set after any player 1 rebind, as SetDefaults does.
                Global.IsPlayerOneAxisReset = true;
                
            }

            // Axis input follows the same pattern as joystick buttons. Each axis name binds one
            // direction of a stick, a trigger or the hat as a button on the P1 and PP controls.
            if (_controlType == "joystickAxis" && player == 1)
            {
                properButton = GetProperJoystickAxisValue();
                Session sessionP1 = Global.PlayerSession;
                Session sessionPP = Global.PausePersonSession;

                if (_joystickNumber == 0)
                {
                    if (Global.xBoxController == null)
                        Global.xBoxController = new ControllerXbox360(0);

                    switch (properButton)
                    {
                        // JoyAxis0 to 3 map to the right stick's right, left, down and up
                        // directions. 4 and 5 map to LT and RT, and 6 to 9 to the left stick's
                        // right, left, down and up. 10 and 11 map to Vlt and Vrt, and 12 to 15 to
                        // the POV right, left, down and up. Example: code 108 gives "JoyAxis8",
                        // which binds LSDown.
                        case "JoyAxis0":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.RSRight);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.RSRight);
                            break;
                        case "JoyAxis1":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.RSLeft);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.RSLeft);
                            break;
                        case "JoyAxis2":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.RSDown);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.RSDown);
                            break;
                        case "JoyAxis3":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.RSUp);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.RSUp);
                            break;
                        case "JoyAxis4":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.LT);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.LT);
                            break;
                        case "JoyAxis5":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.RT);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.RT);
                            break;
                        case "JoyAxis6":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.LSRight);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.LSRight);
                            break;
                        case "JoyAxis7":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.LSLeft);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.LSLeft);
                            break;
                        case "JoyAxis8":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.LSDown);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.LSDown);
                            break;
                        case "JoyAxis9":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.LSUp);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.LSUp);
                            break;
                        case "JoyAxis10":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.Vlt);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.Vlt);
                            break;
                        case "JoyAxis11":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.Vrt);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.Vrt);
                            break;
                        case "JoyAxis12":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.PovRight);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.PovRight);
                            break;
                        case "JoyAxis13":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.PovLeft);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.PovLeft);
                            break;
                        case "JoyAxis14":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.PovDown);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.PovDown);
                            break;
                        case "JoyAxis15":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController.PovUp);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController.PovUp);
                            break;
                    }
                } // joystick #0
                else if (_joystickNumber == 1)
                {
                    if (Global.xBoxController2 == null)
                        Global.xBoxController2 = new ControllerXbox360(1);

                    // Same axis mapping, applied to the second controller global.
                    switch (properButton)
                    {
                        case "JoyAxis0":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.RSRight);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.RSRight);
                            break;
                        case "JoyAxis1":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.RSLeft);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.RSLeft);

                            break;
                        case "JoyAxis2":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.RSDown);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.RSDown);
                            break;
                        case "JoyAxis3":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.RSUp);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.RSUp);
                            break;
                        case "JoyAxis4":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.LT);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.LT);
                            break;
                        case "JoyAxis5":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.RT);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.RT);
                            break;
                        case "JoyAxis6":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.LSRight);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.LSRight);
                            break;
                        case "JoyAxis7":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.LSLeft);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.LSLeft);
                            break;
                        case "JoyAxis8":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.LSDown);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.LSDown);
                            break;
                        case "JoyAxis9":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.LSUp);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.LSUp);
                            break;
                        case "JoyAxis10":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.Vlt);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.Vlt);
                            break;
                        case "JoyAxis11":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.Vrt);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.Vrt);
                            break;
                        case "JoyAxis12":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.PovRight);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.PovRight);
                            break;
                        case "JoyAxis13":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.PovLeft);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.PovLeft);
                            break;
                        case "JoyAxis14":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.PovDown);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.PovDown);
                            break;
                        case "JoyAxis15":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController2.PovUp);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController2.PovUp);
                            break;
                    }
                }
                else if (_joystickNumber == 2)
                {
                    if (Global.xBoxController3 == null)
                        Global.xBoxController3 = new ControllerXbox360(2);

                    // Same axis mapping, applied to the third controller global.
                    switch (properButton)
                    {
                        case "JoyAxis0":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.RSRight);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.RSRight);
                            break;
                        case "JoyAxis1":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.RSLeft);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.RSLeft);
                            break;
                        case "JoyAxis2":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.RSDown);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.RSDown);
                            break;
                        case "JoyAxis3":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.RSUp);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.RSUp);
                            break;
                        case "JoyAxis4":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.LT);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.LT);
                            break;
                        case "JoyAxis5":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.RT);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.RT);
                            break;
                        case "JoyAxis6":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.LSRight);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.LSRight);
                            break;
                        case "JoyAxis7":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.LSLeft);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.LSLeft);
                            break;
                        case "JoyAxis8":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.LSDown);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.LSDown);
                            break;
                        case "JoyAxis9":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.LSUp);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.LSUp);
                            break;
                        case "JoyAxis10":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.Vlt);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.Vlt);
                            break;
                        case "JoyAxis11":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.Vrt);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.Vrt);
                            break;
                        case "JoyAxis12":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.PovRight);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.PovRight);
                            break;
                        case "JoyAxis13":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.PovLeft);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.PovLeft);
                            break;
                        case "JoyAxis14":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.PovDown);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.PovDown);
                            break;
                        case "JoyAxis15":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController3.PovUp);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController3.PovUp);
                            break;
                    }
                }
                else if (_joystickNumber == 3)
                {
                    if (Global.xBoxController4 == null)
                        Global.xBoxController4 = new ControllerXbox360(3);

                    // Same axis mapping, applied to the fourth controller global.
                    switch (properButton)
                    {
                        case "JoyAxis0":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.RSRight);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.RSRight);
                            break;
                        case "JoyAxis1":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.RSLeft);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.RSLeft);
                            break;
                        case "JoyAxis2":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.RSDown);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.RSDown);
                            break;
                        case "JoyAxis3":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.RSUp);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.RSUp);
                            break;
                        case "JoyAxis4":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.LT);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.LT);
                            break;
                        case "JoyAxis5":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.RT);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.RT);
                            break;
                        case "JoyAxis6":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.LSRight);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.LSRight);
                            break;
                        case "JoyAxis7":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.LSLeft);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.LSLeft);
                            break;
                        case "JoyAxis8":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.LSDown);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.LSDown);
                            break;
                        case "JoyAxis9":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.LSUp);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.LSUp);
                            break;
                        case "JoyAxis10":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.Vlt);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.Vlt);
                            break;
                        case "JoyAxis11":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.Vrt);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.Vrt);
                            break;
                        case "JoyAxis12":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.PovRight);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.PovRight);
                            break;
                        case "JoyAxis13":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.PovLeft);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.PovLeft);
                            break;
                        case "JoyAxis14":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.PovDown);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.PovDown);
                            break;
                        case "JoyAxis15":
                            sessionP1.Controller.Button(_b + controlToUpdate).Clear();
                            sessionP1.Controller.Button(_b + controlToUpdate).AddButton(Global.xBoxController4.PovUp);
                            sessionPP.Controller.Button(_c + controlToUpdate).Clear();
                            sessionPP.Controller.Button(_c + controlToUpdate).AddButton(Global.xBoxController4.PovUp);
                            break;
                    }
                }

                Global.IsPlayerOneAxisReset = true;
            }

            // Key and mouse inputs need no lookup: the captured value is bound directly, after
            // Clear removes what the button held.
            if (_controlType == "key" && player == 1)
            {
                Global.PlayerSession.Controller.Button(_b + controlToUpdate).Clear();
                Global.PlayerSession.Controller.Button(_b + controlToUpdate).AddKey(_key);
                Global.PausePersonSession.Controller.Button(_c + controlToUpdate).Clear();
                Global.PausePersonSession.Controller.Button(_c + controlToUpdate).AddKey(_key);
                Global.IsPlayerOneAxisReset = true;
            }

            if (_controlType == "mouse" && player == 1)
            {
                Global.PlayerSession.Controller.Button(_b + controlToUpdate).Clear();
                Global.PlayerSession.Controller.Button(_b + controlToUpdate).AddMouseButton(_mouseButton);
                Global.PausePersonSession.Controller.Button(_c + controlToUpdate).Clear();
                Global.PausePersonSession.Controller.Button(_c + controlToUpdate).AddMouseButton(_mouseButton);
                Global.IsPlayerOneAxisReset = true;
            }

            // The panel is rebuilt for every player and every input type, so the on-screen list
            // changes as soon as a rebind is saved.
            foreach (PauseMenuControlOptions controloptions in this.GetEntities<PauseMenuControlOptions>())
            {
                controloptions.Destroy();
            }

            PauseMenuControlOptions.IsDestroy = false;
            PauseMenuBackground.IsDestroy = true;
            //refresh the Control Options window to display the new action-to-button Player controls
            Scene.Add(new PauseMenuControlOptions(Scene.CameraX + 10, Scene.CameraY + 10));
            // Both countdowns are armed after every rebind, not only after Start or Escape
            // rebinds. With 10 frames each, the Start guard and the Escape close block, if they
            // were raised, lift about ten Updates after the save. Until then, a confirm on the
            // Start row and a PPEscape close are ignored.
            _changeStartToFalse = true;
            _changeStartTimer = 10;
            _changeEscapeToFalse = true;
            _changeEscapeTimer = 10;
            
            // A sound is requested by name once the panel has been rebuilt and the countdowns
            // armed.
            SoundManager.PlayRequestedSound("_openTwo", 1f);
        }

        /// <summary>
        /// Pass back the joystick button user selected we allow as a control. 
        /// </summary>
        /// <returns></returns>
        private string GetProperJoystickButtonValue()
        {
            // Maps codes 0 to 15 to the names UpdateKeyData saves and matches. 0 to 9 follow the
            // controller's face, shoulder, Back, Start and stick-click buttons, and 10 to 15 keep
            // their numbers. Any other code, including a negative one, returns "unknown", which is
            // then saved as it is.
            if (_anyJoyButton == 0)
                return "JoyButtonA";
            else if (_anyJoyButton == 1)
                return "JoyButtonB";
            else if (_anyJoyButton == 2)
                return "JoyButtonX";
            else if (_anyJoyButton == 3)
                return "JoyButtonY";
            else if (_anyJoyButton == 4)
                return "JoyButtonLB";
            else if (_anyJoyButton == 5)
                return "JoyButtonRB";
            else if (_anyJoyButton == 6)
                return "JoyButtonBack";
            else if (_anyJoyButton == 7)
                return "JoyButtonStart";
            else if (_anyJoyButton == 8)
                return "JoyButtonLSC";
            else if (_anyJoyButton == 9)
                return "JoyButtonRSC";
            else if (_anyJoyButton == 10)
                return "JoyButton10";
            else if (_anyJoyButton == 11)
                return "JoyButton11";
            else if (_anyJoyButton == 12)
                return "JoyButton12";
            else if (_anyJoyButton == 13)
                return "JoyButton13";
            else if (_anyJoyButton == 14)
                return "JoyButton14";
            else if (_anyJoyButton == 15)
                return "JoyButton15";
            else
                return "unknown";
        }

        /// <summary>
        /// Pass back the joystick axis user selected we allow as a control. 
        /// </summary>
        /// <returns></returns>
        private string GetProperJoystickAxisValue()
        {
            // Axis codes 100 to 115 map to JoyAxis0 to JoyAxis15, the name number being the code
            // minus 100. Example: 110 gives "JoyAxis10". Codes outside that range give "unknown".
            if (_anyJoyButton == 100)
                return "JoyAxis0";
            else if (_anyJoyButton == 101)
                return "JoyAxis1";
            else if (_anyJoyButton == 102)
                return "JoyAxis2";
            else if (_anyJoyButton == 103)
                return "JoyAxis3";
            else if (_anyJoyButton == 104)
                return "JoyAxis4";
            else if (_anyJoyButton == 105)
                return "JoyAxis5";
            else if (_anyJoyButton == 106)
                return "JoyAxis6";
            else if (_anyJoyButton == 107)
                return "JoyAxis7";
            else if (_anyJoyButton == 108)
                return "JoyAxis8";
            else if (_anyJoyButton == 109)
                return "JoyAxis9";
            else if (_anyJoyButton == 110)
                return "JoyAxis10";
            else if (_anyJoyButton == 111)
                return "JoyAxis11";
            else if (_anyJoyButton == 112)
                return "JoyAxis12";
            else if (_anyJoyButton == 113)
                return "JoyAxis13";
            else if (_anyJoyButton == 114)
                return "JoyAxis14";
            else if (_anyJoyButton == 115)
                return "JoyAxis15";
            else
                return "unknown";
        }

        /// <summary>
        /// Destroy all additional menu assets we created for the few menu options we offer.
        /// </summary>
        public void Destroy()
        {
            //destroy AUDIOX object(s) if it/they exist.
            foreach (PauseMenuAudioX x in this.GetEntities<PauseMenuAudioX>())
            {
                // The markers are separate entities, and RemoveSelf removes only this one, so they
                // are destroyed first.
                x.Destroy();
            }

            //destroy MUSICX object(s) if it/they exist.
            foreach (PauseMenuMusicX musicx in this.GetEntities<PauseMenuMusicX>())
            {
                musicx.Destroy();
            }

            // Releases any state the third main row forced on PPEscape, so the pause person's
            // escape button reads normally after the menu is gone.
            Global.PausePersonSession.Controller.Button("PPEscape").ReleaseState();
            RemoveSelf();
        }

        public override void Render()
        {
            // Adds nothing to the base rendering; the entity draws the spritemap set as its
            // Graphic in the constructor.
            base.Render();
        }
    }
}
