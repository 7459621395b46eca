#region Using Statements

using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using NanoSquad.SoundManager;
using NanoSquad;
#endregion

namespace GameStateManagement
{
    /// <summary>
    /// Base class for screens that contain a menu of options. The user can
    /// move up and down to select an entry, or cancel to back out of the screen.
    /// </summary>
    abstract class MenuScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// Index into menuEntries. HandleInput wraps it at both ends.
        /// </summary>
        int selectedEntry = 0;
        string menuTitle;
        byte alpha = 255;
        /// <summary>
        /// English caption drawn over the generic header texture. It stays empty for titles not
        /// mapped below.
        /// </summary>
        string alternative = "";
        Texture2D menuTitlebg;
        Texture2D logo;

        /// <summary>
        /// Keeps the constructor's title so Update can restore it when the language is Arabic on
        /// Windows.
        /// </summary>
        private string originalMenuTitle = "";
        SoundManager soundManager;
        /// <summary>
        /// The list of menuEntries in this menu.
        /// </summary>
        protected IList<MenuEntryNew> MenuEntries
        {
            get { return menuEntries; }
        }
        List<MenuEntryNew> menuEntries = new List<MenuEntryNew>();

        #endregion



        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public MenuScreen(string menuTitle, SoundManager soundManager)
        {
            this.menuTitle = menuTitle;
            originalMenuTitle = menuTitle;
            // These map known title textures to their English captions.
            if (menuTitle == @"Menu\main_menu")
            {
                alternative = "Main Menu";
            }

            if (menuTitle == @"Menu\pause_menu")
            {
                alternative = "Pause";
            }

            if (menuTitle == @"Menu\score_menu")
            {
                alternative = "Score";
            }
            if (menuTitle == @"Menu\settings_title")
            {
                alternative = "Options";
            }
            if (menuTitle == @"Menu\WantToSave")
            {
                alternative = "Save Your Progress?";
            }
            // The language-selection title always keeps its own texture. On Xbox, or in English,
            // every other title becomes Menu\Head with the caption drawn on top.
            if (menuTitle == @"Menu\LanguageSelection")
            {
                this.menuTitle = @"Menu\LanguageSelection";
            }
            else if (GameData.forXbox || GameData.language == "en")
            {
                this.menuTitle = @"Menu\Head";
            }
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
                // Wraps to the last entry. With 4 entries, up from 0 gives 3.
                selectedEntry--;

                if (selectedEntry < 0)
                    selectedEntry = menuEntries.Count - 1;

                soundManager.Menu_CHANGE_SELECTION();

            }

            // Move to the next menu entry?
            if (input.IsMenuDown(ControllingPlayer))
            {
                selectedEntry++;

                // Wraps to the first entry. With 4 entries, down from 3 gives 0.
                if (selectedEntry >= menuEntries.Count)
                    selectedEntry = 0;

                soundManager.Menu_CHANGE_SELECTION();

            }

            PlayerIndex playerIndex;

            // Accept or cancel the menu? We pass in our ControllingPlayer, which may
            // either be null (to accept input from any player) or a specific index.
            // If we pass a null controlling player, the InputState helper returns to
            // us which player actually provided the input. We pass that through to
            // OnSelectEntry and OnCancel, so they can tell which player triggered them.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // The sound plays before the handler, so it is heard even when the handler opens
                // another screen.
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
        protected virtual void OnSelectEntry( int entryIndex, PlayerIndex playerIndex)
        {
            // Uses the field selectedEntry. Called from HandleInput, entryIndex holds the same
            // value.
            menuEntries[selectedEntry].OnSelectEntry(playerIndex);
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
            // Forwards to the virtual overload, so subclass overrides apply when OnCancel is wired
            // to an entry. The main menu's Exit entry shows its confirmation this way.
            OnCancel(e.PlayerIndex);



        }


        #endregion

        #region Update and Draw


        /// <summary>
        /// Updates the menu.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Update each nested MenuEntry object.
            for (int i = 0; i < menuEntries.Count; i++)
            {
                // An entry is shown selected only while this screen is active, so a covered menu
                // shows no highlight.
                bool isSelected = IsActive && (i == selectedEntry);

                menuEntries[i].Update(this, isSelected, gameTime);
            }

            // The title is re-chosen every frame, so a language change made elsewhere takes effect
            // without rebuilding the screen.
            if (menuTitle == @"Menu\LanguageSelection")
            {
                menuTitle = @"Menu\LanguageSelection";
            }
            else if (GameData.forXbox || GameData.language == "en")
            {
                menuTitle = @"Menu\Head";
            }
            else
            {
                menuTitle = originalMenuTitle;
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

            // Top-left of the first entry. Later entries stack downward from here.
            Vector2 position = new Vector2(950, 320);

            // Make the menu slide into place during transitions, using a
            // power curve to make things look more interesting (this makes
            // the movement slow down as it nears the end).
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // Entries slide in from up to 256 px to the left and slide out up to 512 px to the
            // right. At TransitionPosition 0.5 the offset is 0.25, which is 64 px when coming on.
            if (ScreenState == ScreenState.TransitionOn)
            {
                position.X -= transitionOffset * 256;
            }
            else
            {
                position.X += transitionOffset * 512;
            }

            // Start batch.
            spriteBatch.Begin();

            // Draw each menu entry in turn.
            for (int i = 0; i < menuEntries.Count; i++)
            {
                MenuEntryNew menuEntry = menuEntries[i];

                bool isSelected = IsActive && (i == selectedEntry);

                // Each next entry goes the entry's height plus 40 px lower.
                menuEntry.Draw(this, position, isSelected, gameTime);

                // increment position
                position.Y += menuEntry.GetHeight(this) + 40;
            }

            // Loaded in every Draw. ContentManager returns the cached texture after the first
            // load, and the title can change per frame.
            menuTitlebg = ScreenManager.Game.Content.Load<Texture2D>(menuTitle);
           
            
            SpriteFont menufont = ScreenManager.Game.Content.Load<SpriteFont>(@"Fonts\MenuFont2");
            Vector2 menutitle_position = new Vector2(1000, 150);
            Vector2 textPosition = font.MeasureString(menuTitle) / 2;
            
            
            
            // The origin is the texture centre, so the title's middle lands at (1000, 150).
            Vector2 titleCenter = new Vector2(menuTitlebg.Width / 2, menuTitlebg.Height / 2);
            
            Color color = Color.White;


            // The title and the logo rise by up to 300 px during transitions.
            menutitle_position.Y -= transitionOffset * 300;

            spriteBatch.Draw(menuTitlebg, menutitle_position, null,
                 Color.White,
                 0f, titleCenter, 1f, SpriteEffects.None, 0);

            if (GameData.forXbox || GameData.language == "en")
            {
                // The caption sits 200 px left of the title centre at 65% scale. Its origin is the
                // text's bottom, so its lower edge lands 35 px below the title centre.
                spriteBatch.DrawString(menufont, alternative, new Vector2(menutitle_position.X - 200, menutitle_position.Y + 35),
                Color.White, 0, new Vector2(0, menufont.MeasureString(alternative).Y), 0.65f, SpriteEffects.None, 0);

            }
            
            

            
            
            // logo5 is used on Xbox or in English, logo4 for Arabic on Windows. It is chosen per
            // frame like the title.
            if (GameData.forXbox || GameData.language == "en")
            {

                logo = ScreenManager.Game.Content.Load<Texture2D>(@"logo5");
            }
            else
            {
                logo = ScreenManager.Game.Content.Load<Texture2D>(@"logo4");
            }
            
            Vector2 logoPosition = new Vector2(200, 150);

            Vector2 logoCenter = new Vector2(logo.Width / 2,logo.Height/2);
            
            logoPosition.Y -= transitionOffset * 300;

             

            spriteBatch.Draw(logo, logoPosition,null,
                     Color.White,
                     0f, logoCenter, 1f, SpriteEffects.None, 0);
             

            
            spriteBatch.End();
        }
        #endregion
    }
}
