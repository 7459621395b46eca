using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

using NanoSquad;
using NanoSquad.SoundManager;

namespace GameStateManagement
{
    // The pause menu comes up over the top of the game,
    // giving the player options to resume or quit.
    class PauseMenuScreen : MenuScreen
    {
        #region Initialization
        /// <summary>
        /// Static, so the text is shared by every pause screen. It is drawn at (100, 600) and is
        /// empty by default.
        /// </summary>
        public static string info = "";

        SoundManager soundManager;
        public PauseMenuScreen(SoundManager soundManager) : base("Menu\\pause_menu", soundManager)
        {
            this.soundManager = soundManager;

            // As a popup, the gameplay screen underneath keeps being drawn.
            IsPopup = true;

            // Create our menu entries.
            MenuEntryNew resumeGameMenuEntry = new MenuEntryNew("Menu\\resume", "Menu\\resume2", "Resume");
            MenuEntryNew quitGameMenuEntry = new MenuEntryNew("Menu\\exit", "Menu\\exit2", "Quit");

            // Hook up menu event handlers.
            resumeGameMenuEntry.Selected += OnCancel;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            // Add entries to the menu.
            MenuEntries.Add(resumeGameMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);

            // Stops rumble on all four pads while the game is paused.
            GamePad.SetVibration(PlayerIndex.One, 0, 0);
            GamePad.SetVibration(PlayerIndex.Two, 0, 0);
            GamePad.SetVibration(PlayerIndex.Three, 0, 0);
            GamePad.SetVibration(PlayerIndex.Four, 0, 0);
        }

        private void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            MessageBoxScreen confirmQuitMessageBox = new MessageBoxScreen("Are you sure you want to quit this game?", soundManager);

            confirmQuitMessageBox.Accepted += ConfirmQuitMessageBoxAccepted;

            // The confirmation box listens to the same player who controls the pause menu.
            ScreenManager.AddScreen(confirmQuitMessageBox, ControllingPlayer);

        }

        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Loads the background and main menu through the loading screen with no controlling
            // player. Then it stops the Music sound category.
            LoadingScreen.Load(ScreenManager, false, null, new BackgroundScreen(), new MainMenuScreen(soundManager));
            soundManager.soundPlayer.stopCat("Music");
        }
        #endregion

        #region Draw


        /// <summary>
        /// Draws the pause menu screen. This darkens down the gameplay screen
        /// that is underneath us, and then chains to the base MenuScreen.Draw.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Darkens the game underneath to at most two thirds black, scaled by the transition.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.DrawString(ScreenManager.MenuFont, info, new Vector2(100, 600), Color.White);
            ScreenManager.SpriteBatch.End();


            base.Draw(gameTime);
        }

        #endregion
    }
}
