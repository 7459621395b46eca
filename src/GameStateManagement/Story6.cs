/*
 * Builds a story screen of sixteen text entries and starts gameplay when the final one is
 * selected. Each entry takes its text from the Stage6 strings in order, String01 through String16,
 * with an empty second argument. Only the last entry created is wired to a handler, which runs the
 * loading screen into a new GameplayScreen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using NanoSquad;
using NanoSquad.SoundManager;

namespace GameStateManagement
{
    internal class Story6 : StoryScreen
    {
        public Story6(SoundManager soundManager)
            : base("Story5", soundManager)
        {

            // One variable is reused for every entry, so after the list is built it refers to the
            // String16 entry only.
            StoryEntry StoryGameMenuEntry;

            // Entries are appended in string order, and that order is the order they hold in
            // StoryEntries.
            StoryGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage6.String01, "");
            this.StoryEntries.Add(StoryGameMenuEntry);

            StoryGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage6.String02, "");
            this.StoryEntries.Add(StoryGameMenuEntry);

            StoryGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage6.String03, "");
            this.StoryEntries.Add(StoryGameMenuEntry);

            StoryGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage6.String04, "");
            this.StoryEntries.Add(StoryGameMenuEntry);

            StoryGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage6.String05, "");
            this.StoryEntries.Add(StoryGameMenuEntry);

            StoryGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage6.String06, "");
            this.StoryEntries.Add(StoryGameMenuEntry);

            StoryGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage6.String07, "");
            this.StoryEntries.Add(StoryGameMenuEntry);

            StoryGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage6.String08, "");
            this.StoryEntries.Add(StoryGameMenuEntry);

            StoryGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage6.String09, "");
            this.StoryEntries.Add(StoryGameMenuEntry);

            StoryGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage6.String10, "");
            this.StoryEntries.Add(StoryGameMenuEntry);

            StoryGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage6.String11, "");
            this.StoryEntries.Add(StoryGameMenuEntry);

            StoryGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage6.String12, "");
            this.StoryEntries.Add(StoryGameMenuEntry);

            StoryGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage6.String13, "");
            this.StoryEntries.Add(StoryGameMenuEntry);

            StoryGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage6.String14, "");
            this.StoryEntries.Add(StoryGameMenuEntry);

            StoryGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage6.String15, "");
            this.StoryEntries.Add(StoryGameMenuEntry);

            StoryGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage6.String16, "");
            this.StoryEntries.Add(StoryGameMenuEntry);


            // Only the String16 entry is subscribed; selecting any earlier entry raises no handler
            // in this class.
            StoryGameMenuEntry.Selected += PlayGameMenuEntrySelected;
        }

        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The PlayerIndex carried by the event is passed through, so the player who made the
            // selection becomes the controlling player for loading.
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                               new GameplayScreen());
        }

        /// <summary>
        /// Closes the whole game through the ScreenManager's Game.
        /// </summary>
        private void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }
    }
}
