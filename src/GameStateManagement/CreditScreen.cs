#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;

using NanoSquad;
using NanoSquad.SoundManager;
#endregion

namespace GameStateManagement
{
    /// <summary>
    /// Base class for screens that contain a menu of options. The user can
    /// move up and down to select an entry, or cancel to back out of the screen.
    /// </summary>
    abstract class CreditScreen : GameScreen
    {


        #region Fields

        /// <summary>
        /// Index into creditEntries of the highlighted entry. Up and down wrap it around both ends
        /// of the list.
        /// </summary>
        int selectedEntry = 0;
        string menuTitle;
        List<CreditEntry> creditEntries = new List<CreditEntry>();
        Texture2D menuTitlebg;
        Texture2D logo;
        public SoundManager soundManager;


        #endregion

        #region Properties


        /// <summary>
        /// Gets the list of menu entries, so derived classes can add
        /// or change the menu contents.
        /// </summary>
        protected IList<CreditEntry> CreditEntries
        {
            get { return creditEntries; }
        }


        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public CreditScreen(string menuTitle, SoundManager soundManager)
        {
            this.menuTitle = menuTitle;
            this.soundManager = soundManager;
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

                if (selectedEntry < 0)
                    selectedEntry = creditEntries.Count - 1;
                soundManager.Menu_CHANGE_SELECTION();
            }

            // Move to the next menu entry?
            if (input.IsMenuDown(ControllingPlayer))
            {
                selectedEntry++;

                if (selectedEntry >= creditEntries.Count)
                    selectedEntry = 0;
                soundManager.Menu_CHANGE_SELECTION();
            }

            // Accept or cancel the menu?
            PlayerIndex playerIndex;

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
            // The selected index field is used here, not the entryIndex argument, so overrides
            // that pass a different index still act on the highlighted entry.
            creditEntries[selectedEntry].OnSelectEntry(playerIndex);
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
            OnCancel(e.PlayerIndex);
        }


        #endregion

        #region Update and Draw

        //Updates the screen.
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                        bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Update each nested MenuEntry object.
            for (int i = 0; i < creditEntries.Count; i++)
            {
                bool isSelected = IsActive && (i == selectedEntry);
                creditEntries[i].Update(this, isSelected, gameTime);
            }
            soundManager.Update();
        }


        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // The entries start at a fixed screen position, so the layout assumes one back-buffer
            // size.
            Vector2 position = new Vector2(1000, 320);

            // Make the menu slide into place during transitions, using a
            // power curve to make things look more interesting (this makes
            // the movement slow down as it nears the end).
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // Coming in, the entries slide from the left by up to 256 pixels. Going out, they
            // slide to the right by up to 512 pixels.
            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;



            spriteBatch.Begin();
            // Draw each menu entry in turn.
            for (int i = 0; i < creditEntries.Count; i++)
            {
                CreditEntry menuEntry = creditEntries[i];

                bool isSelected = IsActive && (i == selectedEntry);

                menuEntry.Draw(this, position, isSelected, gameTime);

                // Every entry moves the next one down by its own height plus a 40-pixel gap.
                position.Y += menuEntry.GetHeight(this)+ 40;
            }




            spriteBatch.End();
        }



        #endregion
    }
}
