/*
 * Builds the stage 5 story as a fixed list of text entries for the StoryScreen base, which shows
 * one entry at a time and moves to the next on each select press. The constructor adds 27 entries
 * in order, String01 through String27, each with an empty second argument. It wires a handler only
 * to the final entry. StoryScreen forwards a selection to an entry only at the last index, so that
 * handler is what starts gameplay once the player has read to the end or pressed pause to skip
 * there.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using NanoSquad.SoundManager;
using NanoSquad;
#endregion

namespace GameStateManagement
{
    /// <summary>
    /// The story screen shown before stage 5.
    /// </summary>
    internal class Story5 : StoryScreen
    {
        #region Initialization


        /// <summary>
        /// Constructor fills in the story contents.
        /// </summary>
        public Story5(NanoSquad.SoundManager.SoundManager soundManager)
            : base("Story5", soundManager)
        {
            // Create our story entries.
            StoryEntry playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String01,"");
            // Adding order is display order: the base screen starts on index 0 and each select
            // press advances by one, so String01 is shown first and String27 last.
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String02, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String03, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String04, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String05, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String06, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String07, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String08, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String09, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String10, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String11, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String12, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String13, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String14, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String15, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String16, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String17, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String18, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String19, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String20, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String21, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String22, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String23, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String24, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String25, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String26, "");
            StoryEntries.Add(playGameMenuEntry);
            // After this assignment the reused variable holds the 27th entry, which is the one the
            // subscription below attaches to.
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage5.String27, "");
            StoryEntries.Add(playGameMenuEntry);
            // Only the last entry gets the Selected handler, and StoryScreen only forwards a
            // selection when the selected index equals Count - 1. This line must therefore stay
            // after the final Add: appending more entries below it would leave the handler on an
            // entry that is never the one forwarded.
            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;

        }


        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when the last story entry is selected.
        /// </summary>
        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Loads a fresh GameplayScreen through the loading screen, passing the index of the
            // pad that made the selection so that player controls the new screen. The base
            // Update's Start-button shortcut takes the same route using ControllingPlayer.
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new GameplayScreen());
        }


        /// <summary>
        /// Event handler for when the exit is confirmed.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Ends the whole game through the Game object the screen manager holds, not just this
            // screen.
            ScreenManager.Game.Exit();
        }
    }
    #endregion
}
