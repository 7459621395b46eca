#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using NanoSquad.SoundManager;
using NanoSquad;

#endregion

namespace GameStateManagement
{
    /// <summary>
    /// Base class for story screens that show a sequence of text entries. The user
    /// advances through the entries, or cancels to back out of the screen.
    /// </summary>

    internal abstract class StoryScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// Index of the entry currently shown. It starts at 0.
        /// </summary>
        int selectedEntry;
        string menuTitle;
        public NanoSquad.SoundManager.SoundManager soundManager;

        #endregion

        #region Properties


        /// <summary>
        /// Gets the list of story entries, so derived classes can add
        /// or change the story contents.
        /// </summary>
        protected IList<StoryEntry> StoryEntries
        {
            get { return storyEntries; }
        }

        List<StoryEntry> storyEntries = new List<StoryEntry>();

        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public StoryScreen(string menuTitle, NanoSquad.SoundManager.SoundManager soundManager)
        {
            this.menuTitle = menuTitle;
            this.soundManager = soundManager;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }


        #endregion

        #region Handle Input


        /// <summary>
        /// Responds to user input, advancing to the next entry and accepting
        /// or cancelling the screen.
        /// </summary>
        public override void HandleInput(InputState input)
        {
           
            // For input tests we pass in our ControllingPlayer, which may
            // either be null (to accept input from any player) or a specific index.
            // If we pass a null controlling player, the InputState helper returns to
            // us which player actually provided the input. We pass that through to
            // OnSelectEntry and OnCancel, so they can tell which player triggered them.
            PlayerIndex playerIndex;
            // Select on the last entry fires its handler. Select on any other entry only advances
            // one step.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                if (selectedEntry == storyEntries.Count-1)
                    {
                    soundManager.Menu_SELECTED();
                    OnSelectEntry(selectedEntry, playerIndex);
                    }
                else
                {
                    selectedEntry++;

                    // Reached only when selectedEntry is already past the end, such as with an
                    // empty list. In that case it wraps back to 0.
                    if (selectedEntry >= storyEntries.Count)
                        selectedEntry = 0;
                    soundManager.Menu_CHANGE_SELECTION();
                }
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                soundManager.Menu_BACK();
                OnCancel(playerIndex);
            }

            else if (input.IsPauseGame(ControllingPlayer))
            {
                // Pause skips straight to the last entry and selects it without a sound. This
                // needs at least one entry, or the index is -1.
                selectedEntry = storyEntries.Count-1;
                OnSelectEntry(selectedEntry, playerIndex);
            }
        }


        /// <summary>
        /// Handler for when the user has chosen an entry.
        /// </summary>
        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            // Every caller here passes selectedEntry, so it matches entryIndex.
            storyEntries[selectedEntry].OnSelectEntry(playerIndex); 
            
        }


        /// <summary>
        /// Handler for when the user has cancelled the screen.
        /// </summary>
        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }


        /// <summary>
        /// Helper overload makes it easy to use OnCancel as an entry event handler.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }


        #endregion

        #region Update and Draw


        /// <summary>
        /// Updates the story screen.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // ControllingPlayer.Value throws when no controlling player is set, so this screen
            // needs one. Start on that pad jumps to gameplay from any entry, except in the final
            // story, which leads on to the credits instead. Only while this screen had the focus
            // last frame and still has it: not again while it fades out, nor while covered.
            if (!(this is StoryFinal) && IsActive && !otherScreenHasFocus &&
                GamePad.GetState(ControllingPlayer.Value).IsButtonDown(Buttons.Start))
            {
                LoadingScreen.Load(ScreenManager, true, ControllingPlayer, new GameplayScreen());
            }
            
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);


            // Update each nested StoryEntry object.
            for (int i = 0; i < storyEntries.Count; i++)
            {
                // No entry counts as selected while the screen is inactive.
                bool isSelected = IsActive && (i == selectedEntry);

                storyEntries[i].Update(this, isSelected, gameTime);
            }
        }


        /// <summary>
        /// Draws the Story screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            Vector2 position = new Vector2(1000, 350);

            // Make the entries slide into place during transitions, using a
            // power curve to make things look more interesting (this makes
            // the movement slow down as it nears the end).
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;

            // Draw the selected story entry.
            spriteBatch.Begin();


            //--Draw Entries Text--

            for (int i = 0; i < storyEntries.Count; i++)
            {
                StoryEntry storyEntry = storyEntries[i];

                bool isSelected = IsActive && (i == selectedEntry);

                // Only the selected entry is drawn, but Y still advances for every entry. The
                // selected entry's height therefore depends on the entries before it, plus 40
                // each.
                if(isSelected)
                    storyEntry.Draw(this, position, isSelected, gameTime);

                //Spacing between the entries
                position.Y += storyEntry.GetHeight(this)+40;
            }

            spriteBatch.End();
        }


        #endregion
    }
}
