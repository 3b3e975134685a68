/*
 * Scrolling chat log drawn as one Text pinned to the camera. Entries come from Log calls and from
 * the static textFromInput, which TextInput sets when a message is sent; each new value is logged
 * under the player's name. While TextInput.isChatOpen is set, the text stays visible and can be
 * scrolled with PageUp/PageDown or the mouse wheel. Once chat closes, a 200-update countdown hides
 * the text and removes its UIBoxMain frame. UpdateConsoleText rebuilds the visible window from
 * logIndex whenever the log or the scroll position changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Otter;

namespace AnimalHerderer.ui.ChatBox
{
    public class TextDisplayBox : Entity
    {
        /// <summary>
        /// Each entry is one line, and the list is capped at logBufferSize entries.
        /// </summary>
        private List<string> log = new List<string>();
        private Text textEntered = new Text(16);
        private Text textCommandsBuffered = new Text(12);

        /// <summary>
        /// Index of the first visible entry; UpdateConsoleText keeps it between 0 and log.Count -
        /// maxLines.
        /// </summary>
        private int logIndex = 0;
        private int textAreaHeight = 0;
        private int maxLines = 0;
        private int logBufferSize = 10000;
        private int paddingMax = 10;
        private int padding = 10;
        private int maxChars = 15;
        /// <summary>
        /// Counts down while chat is closed and is reset to fadeOutTimerMax while it is open.
        /// </summary>
        private int fadeOutTimer;
        private List<string> nameTags = new List<string>() { "", "?????" };
        public static string textFromInput = "";
        private string _previousTextEntered = "";
        private int fadeOutTimerMax = 200;

        public TextDisplayBox(float x, float y) : base(x, y)
        {
            Layer = -1000;
            textEntered.Shadow = 1;
            textEntered.ShadowColor = Color.White;
            textEntered.FontSize = 10;
            textEntered.Color = Color.Random;
            AddGraphic(textEntered);

            //sets the width and height of the box
            int chatWidth = 330;
            int chatHeight = 160;

            // 160 is below the 400 lower bound, so the scale sits at 0.67 and padding becomes
            // (int)6.7 = 6.
            float consoleTextScale = Util.ScaleClamp(chatHeight, 400, 800, 0.67f, 1);
            padding = (int)Util.Clamp(paddingMax * consoleTextScale, paddingMax * 0.25f, paddingMax);

            textAreaHeight = chatHeight - padding * 3 - (int)textEntered.LineSpacing;
            maxLines = textAreaHeight / (int)textEntered.LineSpacing;

            // Glyphs are taken as 0.6 of the font size wide, so (330 - 12) / 6 gives 53 characters
            // per line.
            maxChars = (int)((chatWidth - padding * 2) / (textEntered.FontSize * 0.6));

            textEntered.Y = padding;
            textEntered.X = padding;

            Log("CommandCenter", "Chat Initialized!");
            Log("CommandCenter", "Read all the things!");
            Log("-------------------------------------");

            fadeOutTimer = fadeOutTimerMax;

            new UIBoxMain(0, 0, 44, 250, 8, 226, Color.Black);
            new UIBoxMain(0, 0, 42, 248, 9, 227, Color.Orange);
            new UIBoxMain(0, 0, 40, 246, 10, 228, Color.Black);
        }

        /// <summary>
        /// DrawMainChatbox adds entities through Scene, so the frame is drawn on the first update
        /// rather than in the constructor.
        /// </summary>
        private bool isFirstUpdate = true;

        public override void Update()
        {
            base.Update();

            // Follows the camera each update so the box keeps the same place on screen.
            X = Scene.CameraX + 5;
            Y = Scene.CameraY + 290;
            if (isFirstUpdate)
            {
                isFirstUpdate = false;
                DrawMainChatbox();
            }

            if (TextInput.isChatOpen)
            {
                if (fadeOutTimer != fadeOutTimerMax)
                {
                    fadeOutTimer = fadeOutTimerMax;
                }

                if (textEntered.Alpha < 1)
                {
                    textEntered.Alpha = 1;
                }

                // Each press moves one line, and holding Shift also moves a full page of maxLines.
                if (Input.KeyPressed(Key.PageUp))
                {
                    logIndex -= 1;
                    if (Input.KeyDown(Key.LShift) || Input.KeyDown(Key.RShift))
                    {
                        logIndex -= maxLines;
                    }

                    UpdateConsoleText();
                }

                if (Input.KeyPressed(Key.PageDown))
                {
                    logIndex += 1;
                    if (Input.KeyDown(Key.LShift) || Input.KeyDown(Key.RShift))
                    {
                        logIndex += maxLines;
                    }

                    UpdateConsoleText();
                }

                if (Input.MouseWheelDelta == 1)
                {
                    logIndex -= 1;
                    UpdateConsoleText();
                }
                else if (Input.MouseWheelDelta == -1)
                {
                    logIndex += 1;
                    UpdateConsoleText();
                }

                Util.Max(log.Count - maxLines, 0);

                DrawMainChatbox();
            }
            else if (fadeOutTimer > 0)
            {
                fadeOutTimer--;
            }

            // Because the text is compared with the last value seen, sending the same text twice
            // in a row adds no second entry.
            if (textFromInput != _previousTextEntered)
            {
                _previousTextEntered = textFromInput;
                Log(Global.PlayerName, textFromInput);
            }

            // At zero the text is hidden and every UIBoxMain is destroyed; reopening chat restores
            // the alpha and redraws the frame.
            if (fadeOutTimer <= 0)
            {
                textEntered.Alpha = 0;
                foreach (var e in GetEntities<UIBoxMain>())
                {
                    e.Destroy();
                }
            }
        }

        public void DrawMainChatbox()
        {
            // Three stacked rectangles, each 2 px smaller and 1 px further in, give a 1 px black
            // edge, a 1 px orange edge and then a black fill.
            Scene.Add(new UIBoxMain(0, 0, 126, 355, 7, 294, Color.Black));
            Scene.Add(new UIBoxMain(0, 0, 124, 353, 8, 295, Color.Orange));
            Scene.Add(new UIBoxMain(0, 0, 122, 351, 9, 296, Color.Black));
        }

        /// <summary>
        /// Shows up to maxLines entries starting at logIndex. For example, 25 entries with maxLines
        /// 8 give an offset of 17, so logIndex is clamped to 0..17, and a value of 17 shows entries
        /// 17 to 24. With fewer entries than maxLines the offset is 0, and the i &lt; log.Count
        /// check stops at the last entry.
        /// </summary>
        public void UpdateConsoleText()
        {
            textEntered.String = "";
            int offset = (int)Util.Max(log.Count - maxLines, 0);
            logIndex = (int)Util.Clamp(logIndex, 0, offset);
            var slicedLogIndex = (int)Util.Clamp(logIndex, 0, offset);
            for (int i = 0; i < maxLines; i++)
            {
                if (i < log.Count)
                {
                    textEntered.String += log[i + slicedLogIndex] + "\n";
                }
            }
        }

        public void Log(string tag, object str, bool timestamp = true)
        {
            char[] separator = { '\n' };
            // Multi-line text is split, and each line is logged as its own entry with the same tag
            // through a recursive call.
            if (str.ToString().Contains('\n'))
            {
                string[] entries = str.ToString().Split(separator);
                foreach (string entry in entries)
                {
                    Log(tag, entry, timestamp);
                }
            }
            else
            {
                // When the view sits at the bottom, it moves down one so the new entry stays in
                // view.
                if (logIndex == log.Count - maxLines)
                { logIndex += 1; }
                // Once the buffer is full the oldest entry is dropped, so the log never holds more
                // than 10000.
                if (log.Count == logBufferSize)
                {
                    log.RemoveAt(0);
                }
                if (tag != "")
                {
                    str = $"{tag} | " + str;
                }

                log.Add(str.ToString());
                UpdateConsoleText();
            }
        }

        /// <summary>
        /// Entries logged this way get no "tag | " prefix.
        /// </summary>
        public void Log(object str, bool timestamp = true)
        {
            Log("", str, timestamp);
        }
    }
}
