/*
 * Chat input line pinned near the bottom of the camera view. Return toggles focus. Focus sets the
 * static isChatOpen that TextDisplayBox reads and draws a UIBox frame. While focused, each update
 * copies Otter's Input.KeyString, limits and wraps it, and shows it with a blinking cursor.
 * Unfocus trims the text, hands it to TextDisplayBox through its static textFromInput, records it
 * in the history that Up and Down browse, and removes the frame.
 */
using System.Collections.Generic;
using Otter;
using AnimalHerderer.Utility;

namespace AnimalHerderer.ui.ChatBox
{
    public class TextInput : Entity
    {
        /// <summary>
        /// These sounds are static, so all instances share the same three.
        /// </summary>
        static Sound chatOpen = new Sound(Assets.SFX_THUMP);
        static Sound chatClose = new Sound(Assets.SFX_MENUHOVER);
        static Sound chatMessage = new Sound(Assets.SFX_CHATMESSAGE);

        public bool HasFocus = false;
        public static bool isChatOpen = false;
        private const int REC_W = 800;
        private const int REC_H = 40;

        public Text Text = new Text(16);
        public Image ImageBox = Image.CreateRectangle(REC_W, REC_H);
        public int CharacterLimit = 110;
        public string InputString = "";

        private int inputHistoryIndex = 0;
        List<string> inputHistory = new List<string>();

        /// <summary>
        /// Lines hold 40 characters, and each later break point adds the 2 characters of the "\r\n"
        /// already inserted before it: 40 + 2 + 40 = 82 and 82 + 2 + 40 = 124.
        /// </summary>
        private const int ENDOFLINEONE = 40;
        private const int ENDOFLINETWO = 82;
        private const int ENDOFLINETHREE = 124;

        public TextInput(float x, float y) : base(x, y)
        {
            Layer = -1000;
            Text.Shadow = 1;
            Text.ShadowColor = Color.White;
            Text.FontSize = 10;
            Text.Color = Color.Random;
            AddGraphic(Text);
        }

        public override void Update()
        {
            base.Update();

            //If the chat input goes off screen, change this.
            X = Scene.CameraX + 12;
            Y = Scene.CameraY + 430;
            if (HasFocus)
            {
                if (Input.KeyPressed(Key.Up))
                {
                    LoadPreviousInput();
                }
                else if (Input.KeyPressed(Key.Down))
                {
                    LoadNextInput();
                }

                if (Input.KeyPressed(Key.Any))
                {
                    SoundManager.PlayRequestedSound("_softTap3", 1);
                }

                // The text is rebuilt from the raw key string every update, so the line breaks
                // added below never pile up.
                InputString = Input.KeyString;
                // Writing the cut string back to Input.KeyString keeps further typing from growing
                // it past the limit.
                if (InputString.Length > CharacterLimit)
                {
                    InputString = InputString.Substring(0, CharacterLimit);
                    Input.KeyString = InputString;
                }

                if (InputString.Length >= ENDOFLINETHREE)
                {
                    string inputString = InputString.Substring(0, ENDOFLINEONE) + "\r\n" + InputString.Substring(ENDOFLINEONE);
                    string inputString2 = inputString.Substring(0, ENDOFLINETWO) + "\r\n" + inputString.Substring(ENDOFLINETWO);
                    InputString = inputString2.Substring(0, ENDOFLINETHREE) + "\r\n" + inputString2.Substring(ENDOFLINETHREE);
                }
                else if (InputString.Length >= ENDOFLINETWO)
                {
                    // For example, 90 characters get a break after 40, making 92, then another at
                    // 82, giving lines of 40, 40 and 10.
                    string inputString = InputString.Substring(0, ENDOFLINEONE) + "\r\n" + InputString.Substring(ENDOFLINEONE);
                    InputString = inputString.Substring(0, ENDOFLINETWO) + "\r\n" + inputString.Substring(ENDOFLINETWO);
                }
                else if (InputString.Length >= ENDOFLINEONE)
                {
                    InputString = InputString.Substring(0, ENDOFLINEONE) + "\r\n" + InputString.Substring(ENDOFLINEONE);
                }

                if (InputString.Length < CharacterLimit)
                {
                    // The cursor shows for 15 updates out of every 30.
                    if (Timer % 30 >= 15)
                    {
                        Text.String = InputString + '|';
                    }
                    else
                    {
                        Text.String = InputString;
                    }
                }
                else
                {
                    Text.String = InputString;
                }

            }
            else
            {
                Text.String = InputString;
            }

            // Return opens chat when it is closed and sends the message when it is open.
            if (Input.KeyPressed(Key.Return))
            {
                if (!HasFocus)
                {
                    Focus();
                }
                else if (HasFocus)
                {
                    Unfocus();
                }
            }
        }

        public void Focus()
        {
            HasFocus = true;
            TextInput.isChatOpen = true;
            chatOpen.Play();
            // Seeds the key string with the current text so typing resumes where it left off.
            Input.KeyString = InputString;
            Scene.Add(new UIBox(0, 0, 44, 250, 8, 426, Color.Black));
            Scene.Add(new UIBox(0, 0, 42, 248, 9, 427, Color.Orange));
            Scene.Add(new UIBox(0, 0, 40, 246, 10, 428, Color.Black));
            
        }

        public void Unfocus()
        {
            HasFocus = false;
            TextInput.isChatOpen = false;
            chatClose.Play();

            // Trim only affects the ends, so any "\r\n" wrap breaks remain; TextDisplayBox.Log
            // splits on '\n', so a wrapped message becomes several entries.
            InputString = InputString.Trim();

            TextDisplayBox.textFromInput = InputString;

            UpdateInputHistory(InputString);

            // Clears the shown text, and Focus copies this empty string into the key string the
            // next time chat opens.
            InputString = "";

            // Only UIBox entities are removed, so the log's UIBoxMain frame is left alone.
            foreach (var e in GetEntities<UIBox>())
            {
                e.Destroy();
            }
        }

        /// <summary>
        /// A message equal to the last one is skipped. The index is then set one past the end, so
        /// the first Up loads the newest entry.
        /// </summary>
        public void UpdateInputHistory(string str)
        {
            if (inputHistory.Count > 0)
            {
                if (inputHistory[inputHistory.Count - 1] != str)
                {
                    inputHistory.Add(str);
                }
            }
            else
            {
                inputHistory.Add(str);
            }
            inputHistoryIndex = inputHistory.Count;
        }

        /// <summary>
        /// For example, with history [a, b] and index 2, Up gives b, a second Up gives a, and
        /// further Up presses stay on a. An empty history does nothing.
        /// </summary>
        public void LoadPreviousInput()
        {
            if (inputHistory.Count == 0) { return; }
            inputHistoryIndex -= 1;
            inputHistoryIndex = (int)Util.Clamp(inputHistoryIndex, 0, inputHistory.Count - 1);
            Input.KeyString = inputHistory[inputHistoryIndex];
        }

        /// <summary>
        /// Clamped the same way, so pressing Down past the newest entry keeps loading it.
        /// </summary>
        public void LoadNextInput()
        {
            if (inputHistory.Count == 0) { return; }
            inputHistoryIndex += 1;
            inputHistoryIndex = (int)Util.Clamp(inputHistoryIndex, 0, inputHistory.Count - 1);
            Input.KeyString = inputHistory[inputHistoryIndex];
        }
    }
}
