/*
 * Builds a credits screen whose single entry, when selected, swaps the credits for the main menu.
 * The constructor stops the "Music" sound category and plays "encounter" before the entry is
 * added.
 */
using Microsoft.Xna.Framework;
using NanoSquad.GameElements;

namespace GameStateManagement
{
    internal class CreditMenuScreen : CreditScreen
    {

        public CreditMenuScreen(NanoSquad.SoundManager.SoundManager soundManager)
            : base("Menu\\cridet", soundManager)
        {
            CreditEntry Entry = new CreditEntry("Menu\\cridet");
            soundManager.soundPlayer.stopCat("Music");
            soundManager.PlaySound("encounter");
            // Hook up menu event handlers.
            Entry.Selected += EntrySelected;
            CreditEntries.Add(Entry);
        }
        void EntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Background is added first, so the main menu draws over it; the credits then leave.
            ScreenManager.AddScreen(new BackgroundScreen(), null);
            ScreenManager.AddScreen(new MainMenuScreen(soundManager), null);
            ExitScreen();
        }
        /// <summary>
        /// Left empty so the cancel input does not close the credits; selecting the entry is the
        /// only way out shown here.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
        }
        private void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }
    }
}
