#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;

using NanoSquad.SoundManager;
using NanoSquad;

using System.Xml.Serialization;

#endregion

namespace GameStateManagement
{
    /// <summary>
    /// First menu offered. It chooses the game language, then opens the main menu.
    /// </summary>
    class LanguageSelectionScreen : MenuScreen
    {
        #region Fields

        SoundManager soundManager;

        #endregion
        #region Initialization


        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public LanguageSelectionScreen(SoundManager soundManager) : base(@"Menu\LanguageSelection", soundManager)
        {
            // Create our menu entries.

            this.soundManager = soundManager;

            // Both entries have empty text and show only their two textures.
            MenuEntryNew playArabic = new MenuEntryNew(@"Menu\Arabic1", @"Menu\Arabic2", "");
            MenuEntryNew playEnglish = new MenuEntryNew(@"Menu\English1", @"Menu\English2", "");

            playArabic.Selected += ArabicSelected;
            playEnglish.Selected += EnglishSelected;

            MenuEntries.Add(playArabic);
            MenuEntries.Add(playEnglish);

        }


        #endregion
        /// <summary>
        /// Pass-through overrides with no extra behaviour.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// Event handler for when the Arabic entry is selected.
        /// </summary>
        
        void ArabicSelected(object sender, PlayerIndexEventArgs e)
        {
            // The language is set before MainMenuScreen is built, because its constructor reads
            // GameData.language to pick the title.
            GameData.ChangeLanguageToArabic();
            // This screen is not exited, so it stays beneath the main menu.
            ScreenManager.AddScreen(new MainMenuScreen(soundManager), e.PlayerIndex);
        }

        void EnglishSelected(object sender, PlayerIndexEventArgs e)
        {
            GameData.ChangeLanguageToEnglish();
            ScreenManager.AddScreen(new MainMenuScreen(soundManager), e.PlayerIndex);
        }
        /// <summary>
        /// Cancelling the language selection does nothing.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
        }


        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to exit" message box.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }
    }
}
