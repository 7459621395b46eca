using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using NanoSquad;
using NanoSquad.SoundManager;


namespace GameStateManagement
{
    /// <summary>
    /// Base class for screens that contain a menu of options. The user can
    /// move up and down to select an entry, or cancel to back out of the screen.
    /// </summary>
    abstract class CraftScreen : GameScreen
    {
        #region Fields

        // stores the craft entries
        // this allows us to have multiple screens with different content
        List<CraftEntry> craftEntries = new List<CraftEntry>();

        // keeps track of the selected plane
        public int selectedEntry = 0;

        // holds the title of the selection screen
        private string menuTitle;
        /// <summary>
        /// This stays empty except for the stage menu. It is only drawn in the English or Xbox
        /// layout.
        /// </summary>
        private string alternative = "";
        private string originalMenuTitle = "";

        // holds the title graphics for the plane selection screen
        Texture2D menuTitlebg;

        //holds the logo
        Texture2D logo;

        //sound manager
        public SoundManager soundManager;

        #endregion

        #region Properties


        /// <summary>
        /// Gets the list of menu entries, so derived classes can add
        /// or change the menu contents.
        /// </summary>
        protected IList<CraftEntry> CraftEntries
        {
            get { return craftEntries; }
        }


        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public CraftScreen(string menuTitle, SoundManager soundManager)
        {
            this.menuTitle = menuTitle;
            // The original title is kept so that Update can restore it when the English or Xbox
            // condition no longer holds.
            originalMenuTitle = menuTitle;
            this.soundManager = soundManager;
            if(menuTitle == "Menu\\stage_menu")
                alternative = "Stages";

            // In the English or Xbox layout, every title except "blank" uses the shared Menu\Head
            // texture, with the alternative text drawn over it.
            if (GameData.forXbox || GameData.language == "en")
            {
                if (menuTitle != "blank")
                    this.menuTitle = @"Menu\Head";
            }

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            
        }

        #endregion

        #region Handle Input


        /// <summary>
        /// Responds to user input, changing the selected entry and accepting
        /// or cancelling the menu.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // Move to the previous menu entry?
            if (input.IsMenuUp(ControllingPlayer))
            {
                selectedEntry--;

                // Moving up from the first entry wraps to the last.
                if (selectedEntry < 0)
                    selectedEntry = craftEntries.Count - 1;

                soundManager.Menu_CHANGE_SELECTION();
            }

            // Move to the next menu entry?
            if (input.IsMenuDown(ControllingPlayer))
            {
                selectedEntry++;

                // Moving down from the last entry wraps to the first.
                if (selectedEntry >= craftEntries.Count)
                    selectedEntry = 0;

                soundManager.Menu_CHANGE_SELECTION();
            }

            // Accept or cancel the menu? We pass in our ControllingPlayer, which may
            // either be null (to accept input from any player) or a specific index.
            // If we pass a null controlling player, the InputState helper returns to
            // us which player actually provided the input. We pass that through to
            // OnSelectEntry and OnCancel, so they can tell which player triggered them.
            PlayerIndex playerIndex;

            // Select is checked first, so cancel is ignored in a frame where both are pressed.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                soundManager.Menu_SELECTED();
                OnSelectEntry(selectedEntry, playerIndex);
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                soundManager.Menu_BACK();
                OnCancel(playerIndex);
            }
        }


        /// <summary>
        /// Handler for when the user has chosen a menu entry.
        /// </summary>
        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            // This uses the selectedEntry field, which is the same value HandleInput passes as
            // entryIndex.
            CraftEntries[selectedEntry].OnSelectEntry(playerIndex);
        }


        /// <summary>
        /// Handler for when the user has cancelled the menu.
        /// </summary>
        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }


        /// <summary>
        /// Helper overload makes it easy to use OnCancel as a MenuEntry event handler.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            // This overload matches the Selected event signature so it can be used directly as a
            // handler.
            OnCancel(e.PlayerIndex);
        }


        #endregion

        #region Update and Draw


        /// <summary>
        /// Allows the screen the chance to position the menu entries. By default
        /// all menu entries are lined up in a vertical list, but derived classes can
        /// do more exotic things instead.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            for (int i = 0; i < craftEntries.Count; i++)
            {
                // No entry is highlighted while the screen is covered or inactive.
                bool isSelected = IsActive && (i == selectedEntry);

                craftEntries[i].Update(this, isSelected, gameTime);
            }

            // The title is re-evaluated every frame, so a language change takes effect without
            // reopening the screen.
            if (GameData.forXbox || GameData.language == "en")
            {
                if (menuTitle != "blank")
                    menuTitle = @"Menu\Head";
            }
            else
            {
                menuTitle = originalMenuTitle;
            }
            soundManager.Update();
        }


        /// <summary>
        /// Draws the plane selection screen
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            Vector2 position = new Vector2(1000f, 320);

            // Make the craft slide into place during transitions, using a
            // power curve to make things look more interesting (this makes
            // the movement slow down as it nears the end).
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // At TransitionPosition 0.5 the offset is 0.25, so entries sit 64 px left of their
            // place when coming on, or 128 px right when going off.
            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;

            // Draw each menu entry in turn.
            spriteBatch.Begin();


            for (int i = 0; i < craftEntries.Count; i++)
            {
                CraftEntry craftEntry = craftEntries[i];

                bool isSelected = IsActive && (i == selectedEntry);

                craftEntry.Draw(this, position, isSelected, gameTime);

                // Entries stack downward with a 40 px gap.
                position.Y += craftEntry.GetHeight(this) + 40;
                // After the fifth entry (i == 4), a second column starts at x 650, y 320.
                if (i == 4)
                {
                    position = new Vector2(650f, 320);
                }
            }

            // This load runs every frame. ContentManager caches assets by name, so later calls
            // return the already loaded texture.
            menuTitlebg = ScreenManager.Game.Content.Load<Texture2D>(
                                                     menuTitle);

            SpriteFont GameFont2 = ScreenManager.Game.Content.Load<SpriteFont>(
                                                     @"Fonts\MenuFont2");

            Vector2 menuTitlePosition = new Vector2(1000f, 150f);
            Vector2 menuTitleMidpoint = font.MeasureString(menuTitle) / 2;
            // The texture's origin is its centre, so menuTitlePosition is where the title is
            // centred.
            Vector2 menuTitleOrigin = new Vector2(menuTitlebg.Width / 2, menuTitlebg.Height / 2);

            Color color = Color.White;

            // During transitions the title moves up by as much as 100 px.
            menuTitlePosition.Y -= transitionOffset * 100;

            spriteBatch.Draw(menuTitlebg, menuTitlePosition, null, Color.White,
                        0f, menuTitleOrigin, 1f, SpriteEffects.None, 0);

            if (GameData.forXbox || GameData.language == "en")
            {
                // The text is drawn at 0.65 scale, with its origin at its bottom edge.
                spriteBatch.DrawString(GameFont2, alternative,
                    menuTitlePosition + new Vector2(-200, 35), Color.White, 0,
                    new Vector2(0, GameFont2.MeasureString(alternative).Y), .65f, SpriteEffects.None, 0);
            }

            spriteBatch.End();
        }

        #endregion
    }
}
