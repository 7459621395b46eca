using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using NanoSquad;

namespace GameStateManagement
{
    /// <summary>
    /// Helper class represents box in menu screen.
    /// </summary>
    class MenuEntryNew
    {
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public string BoxReal
        {
            get { return boxReal; }
            set { boxReal = value; }
        }
        public string BoxRoll
        {
            get { return boxRoll; }
            set { boxRoll = value; }
        }

        #region Fields

        /// <summary>
        /// As in ScoreEntry, boxReal and boxRoll are asset names. An empty boxReal means the entry
        /// has no box.
        /// </summary>
        string text;                            //the text of the box
        Texture2D box;                    //the image of the box
        string boxReal;                  //the white image of the box
        string boxRoll;                  //the orange image of the box
        float selectionFade;                //the current fade
        public event EventHandler<PlayerIndexEventArgs> Selected;

        // Event raised when this entry is selected
        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }

        #endregion



        #region Initialization

        /// <summary>
        /// Contructor for this class.
        /// </summary>
        /// <param name="BoxReal">real box texture</param>
        /// <param name="BoxRoll">roll box texture</param>
        /// <param name="englishSub">english subject</param>
        public MenuEntryNew(string BoxReal, string BoxRoll, string englishSub)
        {
            // englishSub becomes the drawn label and is measured in Draw, so it must not be null.
            this.boxReal = BoxReal;
            this.boxRoll = BoxRoll;
            this.text = englishSub;
        }

        #endregion


        #region Update and Draw

        /// <summary>
        /// Updates the menu entry.
        /// </summary>
        /// <param name="screen">the menu screen</param>
        /// <param name="isSelected">is it selected</param>
        /// <param name="gameTime">the time</param>
        public virtual void Update(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            // there is a fade effect for when you select an option
            //
            //selectionFade - current fading out
            // fadeAmount -   the amount of fade per second
            // time - in seconds
            //
            //selectionFade = selectionFade - (fadeAmount * time)
            //

            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;
            // if the option is selected
            if (isSelected)
                // then fade in up to the max available (1f)
                this.selectionFade = Math.Min(selectionFade + fadeSpeed, 1f);
            else
                // else, fade out down to the lowest available (0f)
                this.selectionFade = Math.Max(selectionFade - fadeSpeed, 0f);
        }

        /// <summary>
        /// Draws the menu entry
        /// </summary>
        /// <param name="screen">the menu screen</param>
        /// <param name="position">the position on the menu</param>
        /// <param name="isSelected">is it selected</param>
        /// <param name="gameTime">the time</param>
        public virtual void Draw(MenuScreen screen, Vector2 position, bool isSelected, GameTime gameTime)
        {
            ScreenManager screenManager = screen.ScreenManager;
            SpriteBatch spriteBatch = screenManager.SpriteBatch;
            ContentManager content = screenManager.Game.Content;
            Color color = isSelected ? Color.White : Color.White;
            // Unselected text is drawn at 40% of white; selected text is full white.
            Color colorSelecter = isSelected ? Color.White : new Color(255, 255, 255) * 0.4f;

            // pick the highlighted or the plain box texture, if there is a box
            if (boxReal != "")
            {
                box = (isSelected)
                ? content.Load<Texture2D>(boxRoll)
                : content.Load<Texture2D>(boxReal);
            }

            // A frame is always drawn, with or without a box: FrameOn when selected, FrameOff
            // otherwise.
            Texture2D selector = (isSelected)
                ? content.Load<Texture2D>("Menu/FrameOn")
                : content.Load<Texture2D>("Menu/FrameOff");

            // Add scaling to tex2D
            double time = gameTime.TotalGameTime.TotalSeconds;

            float wobble = ((float)Math.Sin(time * 6) + 1);

            // With wobble in 0..2 and selectionFade in 0..1, scale pulses between 1 and 1.04 once
            // fully selected and stays at 1 when not. Every draw divides scale by 1.2, so at rest
            // everything is drawn at about 0.833.
            float scale = 1 + wobble * 0.02f * selectionFade;

            color = new Color(color.R, color.G, color.B, screen.TransitionAlpha); // this is local to the Menu Screen, so no worries

            // font type of manager "font" (just select one)
            SpriteFont font = content.Load<SpriteFont>("Fonts/MenuFont");

            // boxCenter is the center of the text
            Vector2 boxCenter = font.MeasureString(text) / 2;

            // Set only in the box branch, and only read inside it.
            Vector2 origin;

            // Box branch: the label and frame sit left of the box. Otherwise the frame and label
            // are centred on position.
            if (boxReal != "")
            {
                // origin is the center of the box; use this for this method and rotation
                origin = new Vector2(box.Width / 2, box.Height / 2);

                // On Xbox the box image is not drawn, but its width still sets where the label and
                // frame go, so it is still loaded.
                if (!GameData.forXbox)
                {
                    spriteBatch.Draw(box, position, null, color, 0,
                                    origin, scale / 1.2f, SpriteEffects.None, 0);
                }

                // An empty label with a box shows only the box, with no frame.
                if (text != "")
                {
                    // shifts position to the left of the box
                    spriteBatch.DrawString(font, text, position + new Vector2(-box.Width * 3/4, 0),
                        colorSelecter, 0, boxCenter, scale / 1.2f, SpriteEffects.None, 0);


                    // The frame is drawn after the text at the same point, so it lies over the
                    // label.
                    spriteBatch.Draw(selector, position + new Vector2(-box.Width * 3/4, 0), null, color, 0,
                        new Vector2(selector.Width/2, selector.Height/2), scale / 1.2f, SpriteEffects.None, 0);
                }
            }
            else
            {
                // Frame first, then text, so here the label lies on top of the frame.
                spriteBatch.Draw(selector, position, null, color, 0,
                        new Vector2(selector.Width / 2, selector.Height / 2), scale / 1.2f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, text, position, colorSelecter, 0, boxCenter, scale / 1.2f, SpriteEffects.None, 0);
            }
        }

        /// <summary>
        /// Queries how much space this menu entry requires.
        /// </summary>
        /// <param name="screen">the menu screen</param>
        /// <returns>the height of the menu entry</returns>
        public virtual int GetHeight(MenuScreen screen)
        {
            // Height comes from the ScreenManager font, not the MenuFont used to draw the label.
            return screen.ScreenManager.Font.LineSpacing;
        }


        #endregion
    }
}
