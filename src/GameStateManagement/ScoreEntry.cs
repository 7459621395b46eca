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
    class ScoreEntry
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
        /// boxReal and boxRoll are content asset names loaded in Draw, not textures.
        /// </summary>
        string text;                            //the text of the box
        Texture2D box;                    //the image of the box
        string boxReal;                  //the white image of the box
        string boxRoll;                  //the orange image of the box
        string attackerScore;            //the attacker's score
        string attackerKills;            //the attacker's kills
        string attackerDeaths;           //the attacker's deaths
        string defenderScore;            //the defender's score
        string defenderKills;            //the defender's kills
        string defenderDeaths;           //the defender's deaths
        string speederScore;             //the speeder's score
        string speederKills;             //the speeder's kills
        string speederDeaths;            //the speeder's deaths
        string hunterScore;              //the hunter's score
        string hunterKills;              //the hunter's kills
        string hunterDeaths;             //the hunter's deaths
        float selectionFade;                //the current fade
        /// <summary>
        /// Raised through OnSelectEntry with the index of the selecting player.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Selected;

        // Event raised when this entry is selected
        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            // With no subscribers, selecting the entry does nothing.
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
        /// <param name="AttackerScore"></param>
        /// <param name="AttackerKills"></param>
        /// <param name="AttackerDeaths"></param>
        /// <param name="DefenderScore"></param>
        /// <param name="DefenderKills"></param>
        /// <param name="DefenderDeaths"></param>
        /// <param name="SpeederScore"></param>
        /// <param name="SpeederKills"></param>
        /// <param name="SpeederDeaths"></param>
        /// <param name="HunterScore"></param>
        /// <param name="HunterKills"></param>
        /// <param name="HunterDeaths"></param>
        public ScoreEntry(string BoxReal, string BoxRoll, string AttackerScore, string AttackerKills, string AttackerDeaths, string DefenderScore, string DefenderKills, string DefenderDeaths, string SpeederScore, string SpeederKills, string SpeederDeaths, string HunterScore, string HunterKills, string HunterDeaths)
        {
            // Every score, kill and death value is kept as a string and drawn as given, with no
            // parsing or formatting.
            this.boxReal = BoxReal;
            this.boxRoll = BoxRoll;
            this.attackerScore = AttackerScore;
            this.attackerKills = AttackerKills;
            this.attackerDeaths = AttackerDeaths;
            this.defenderScore = DefenderScore;
            this.defenderKills = DefenderKills;
            this.defenderDeaths = DefenderDeaths;
            this.speederScore = SpeederScore;
            this.speederKills = SpeederKills;
            this.speederDeaths = SpeederDeaths;
            this.hunterScore = HunterScore;
            this.hunterKills = HunterKills;
            this.hunterDeaths = HunterDeaths;
        }

        #endregion


        #region Update and Draw

        /// <summary>
        /// Updates the menu entry.
        /// </summary>
        /// <param name="screen">the menu screen</param>
        /// <param name="isSelected">is it selected</param>
        /// <param name="gameTime">the time</param>
        public virtual void Update(ScoreMenuScreen screen, bool isSelected, GameTime gameTime)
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
        public virtual void Draw(ScoreMenuScreen screen, Vector2 position, bool isSelected, GameTime gameTime)
        {
            // The box texture is loaded by asset name on every Draw. ContentManager caches loaded
            // assets by name, so repeat loads return the same texture.
            ScreenManager screenManager = screen.ScreenManager;
            SpriteBatch spriteBatch = screenManager.SpriteBatch;
            ContentManager content = screenManager.Game.Content;
            Color color = isSelected ? Color.White : Color.White;

            // pick the highlighted or the plain box texture
            box = (isSelected)
                ? content.Load<Texture2D>(boxRoll)
                : content.Load<Texture2D>(boxReal);

            double time = gameTime.TotalGameTime.TotalSeconds;

            // Sin(time * 6) + 1 ranges over 0..2.
            float wobble = ((float)Math.Sin(time * 6) + 1);

            // Alpha comes from the screen's transition so the entry fades in and out with it. RGB
            // stays white.
            color = new Color(color.R, color.G, color.B, screen.TransitionAlpha); // this is local to the Menu Screen, so no worries

            // font type of manager "font" (just select one)
            SpriteFont font = screenManager.Font;

            // boxCenter is the center of the box; use this for this method and rotation
            Vector2 boxCenter = new Vector2(box.Width / 2, box.Height / 2);

            // The origin is the box centre, so position marks the middle of the box, not its
            // corner.
            spriteBatch.Draw(box, position, null, color, 0,
                boxCenter, 1f, SpriteEffects.None, 0);

            // Stat text uses fixed screen coordinates, independent of position. Columns are deaths
            // at x 500, kills at 650 and score at 800. Rows step 80 px from y 320: attacker,
            // defender, speeder, hunter. Moving the box does not move the numbers.
            spriteBatch.DrawString(font, attackerScore, new Vector2(800f, 320f),
                color, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, attackerKills, new Vector2(650f, 320f),
                color, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, attackerDeaths, new Vector2(500f, 320f),
                color, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);

            spriteBatch.DrawString(font, defenderScore, new Vector2(800f, 400f),
                color, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, defenderKills, new Vector2(650f, 400f),
                color, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, defenderDeaths, new Vector2(500f, 400f),
                color, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);

            spriteBatch.DrawString(font, speederScore, new Vector2(800f, 480f),
                color, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, speederKills, new Vector2(650f, 480f),
                color, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, speederDeaths, new Vector2(500f, 480f),
                color, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);

            spriteBatch.DrawString(font, hunterScore, new Vector2(800f, 560f),
                color, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, hunterKills, new Vector2(650f, 560f),
                color, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, hunterDeaths, new Vector2(500f, 560f),
                color, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);
        }

        /// <summary>
        /// Queries how much space this menu entry requires.
        /// </summary>
        /// <param name="screen">the menu screen</param>
        /// <returns>the height of the menu entry</returns>
        public virtual int GetHeight(ScoreMenuScreen screen)
        {
            // Height is the ScreenManager font's line spacing, not the box texture's height.
            return screen.ScreenManager.Font.LineSpacing;
        }


        #endregion
    }
}
