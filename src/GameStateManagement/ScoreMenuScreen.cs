/*
 * Shows a list of score entries under a title image and beside a logo, sliding them in and out as
 * the screen transitions. Subclasses fill ScoreEntries. Each Update tells every entry whether it
 * is selected, and a menu-select input plays the select sound and calls OnSelectEntry, which
 * forwards to the current entry's own OnSelectEntry. OnCancel exits the screen unless a subclass
 * overrides it. Draw loads the title texture, logo and font through the content manager. When
 * GameData.forXbox is set, the title is swapped and a text caption is drawn beside it.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad;
using NanoSquad.SoundManager;

namespace GameStateManagement
{
    /// <summary>
    /// Base class for screens that show a list of score entries. Selecting
    /// activates the current entry.
    /// </summary>
    abstract class ScoreMenuScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// Index that Update, Draw and input treat as selected. A select input indexes scoreEntries
        /// here, so a subclass must add at least one entry before a select arrives, or the index is
        /// out of range.
        /// </summary>
        int selectedEntry = 0;

        protected IList<ScoreEntry> ScoreEntries
        {
            get { return scoreEntries; }
        }
        List<ScoreEntry> scoreEntries = new List<ScoreEntry>();

        readonly String menuTitle;
        Texture2D menuTitlebg;

        Texture2D logo;

        private SoundManager soundManager;

        #endregion
        /// <summary>
        /// Caption drawn beside the title when GameData.forXbox is set. It is assigned only when
        /// the title asset is the score menu and stays null otherwise.
        /// </summary>
        string alternative;

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public ScoreMenuScreen(String menuTitle, SoundManager soundManager)
        {
            this.menuTitle = menuTitle;
            this.soundManager = soundManager;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            // This check runs before the swap below, so the caption follows the title that was
            // passed in, not the replacement "Menu\\Head".
            if (menuTitle == "Menu\\score_menu")
                alternative = "Scores";

            if (GameData.forXbox)
                this.menuTitle = "Menu\\Head";
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Handles user input. A menu select activates the current entry.
        /// </summary>
        /// <param name="input"></param>
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                soundManager.Menu_SELECTED();

                OnSelectEntry(selectedEntry, playerIndex);
            }

        }

        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            scoreEntries[selectedEntry].OnSelectEntry(playerIndex);
        }

        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        /// <summary>
        /// Gives OnCancel the event-handler signature so menu entries can subscribe to it directly;
        /// it forwards the event's player index.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }

        #endregion

        #region  UPDATE

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            for (int i = 0; i < scoreEntries.Count; i++)
            {
                bool isSelected = IsActive && (i == selectedEntry);

                scoreEntries[i].Update(this, isSelected, gameTime);
            }

            soundManager.Update();
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            Vector2 position = new Vector2(800, 450);

            // Adjust the position to account for the screen's transition position.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // Squaring TransitionPosition eases the slide. At a TransitionPosition of 0.5 the
            // offset is 0.25, so entries start at X 736 while transitioning on and at X 928
            // otherwise. At 0 they sit at 800.
            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;

            // Start drawing 


            spriteBatch.Begin();
            for (int i = 0; i < scoreEntries.Count; i++)
            {
                ScoreEntry entry = scoreEntries[i];

                bool isSelected = IsActive && (i == selectedEntry);

                entry.Draw(this, position, isSelected, gameTime);

                // Entries stack downward: each one moves the next down by its own height plus a
                // 40-pixel gap.
                position.Y += entry.GetHeight(this) + 40;
            }

            menuTitlebg = ScreenManager.Game.Content.Load<Texture2D>(menuTitle);

            Vector2 titlePosition = new Vector2(1000, 150);

            // The origin is the texture's middle, so titlePosition marks the title's centre. The
            // title rises by up to 100 pixels with the transition, for example from Y 150 to 125
            // at an offset of 0.25.
            Vector2 titleOrigin2 = new Vector2(menuTitlebg.Width / 2, menuTitlebg.Height / 2);

              titlePosition.Y -= transitionOffset * 100;

              spriteBatch.Draw(menuTitlebg, titlePosition, null, Color.White, 0, titleOrigin2, 1, SpriteEffects.None, 0);


              logo = ScreenManager.Game.Content.Load<Texture2D>("Menu\\logo");

              if (GameData.forXbox)
                  logo = ScreenManager.Game.Content.Load<Texture2D>("logo5");
              SpriteFont MenuFont2 = ScreenManager.Game.Content.Load<SpriteFont>("Fonts\\MenuFont2");

              // The origin's Y is the measured text height, so the point given marks the caption's
              // bottom-left corner; the text is drawn at 65 percent size.
              if (GameData.forXbox)
                  spriteBatch.DrawString(MenuFont2, alternative, titlePosition + new Vector2(-200, 35), Color.White, 0, new Vector2(0, MenuFont2.MeasureString(alternative).Y), 0.65f, SpriteEffects.None, 0);

              Vector2 logoPosition = new Vector2(200, 150);

              Vector2 logoOrigin = new Vector2(logo.Width / 2, logo.Height / 2);

              spriteBatch.Draw(logo, logoPosition, null, Color.White, 0, logoOrigin, 1, SpriteEffects.None, 0);

              spriteBatch.End();
        }

        #endregion
    }
}
