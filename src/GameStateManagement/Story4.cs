/*
 * Story sequence shown before stage 4: it fills the StoryScreen base with the stage 4 story lines
 * in order, and confirming the final line loads the gameplay screen.
 */
#region Using Statements

using Microsoft.Xna.Framework;

using NanoSquad;
using Text = NanoSquad.Text;
using NanoSquad.SoundManager;
#endregion

namespace GameStateManagement
{
    class Story4 : StoryScreen
    {


        #region Initialization

        public Story4(SoundManager soundManager) : base("Story4",soundManager)
        {

            // Create our menu entries.
            StoryEntry StoryEntry = new StoryEntry(Text.Stage4.String01,""); StoryEntries.Add(StoryEntry);
            // One StoryEntry variable is reused for each line, so after the constructor it refers
            // to the last entry, String26; the 26 entries are shown in the order they are added.
            StoryEntry = new StoryEntry(Text.Stage4.String02, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String03, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String04, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String05, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String06, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String07, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String08, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String09, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String10, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String11, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String12, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String13, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String14, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String15, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String16, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String17, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String18, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String19, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String20, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String21, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String22, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String23, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String24, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String25, ""); StoryEntries.Add(StoryEntry);
            StoryEntry = new StoryEntry(Text.Stage4.String26, ""); StoryEntries.Add(StoryEntry);
            

            // Only that final entry gets a Selected handler, so only confirming the last line of
            // the story moves on to gameplay.
            StoryEntry.Selected += PlayGameMenuEntrySelected;

        }


        #endregion

        #region Handle Input


        /// <summary>
        /// Event handler for when the Play Game menu entry is selected.
        /// </summary>
        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Passes true to LoadingScreen.Load and the triggering player as the controlling
            // player, replacing the story with a new GameplayScreen.
            LoadingScreen.Load(ScreenManager, true, new PlayerIndex?(e.PlayerIndex),
                                                new GameplayScreen());
            
        }


        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to exit" message box.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Closes the whole game through ScreenManager.Game.Exit().
            ScreenManager.Game.Exit();
        }

        #endregion
    }
}
