/*
 * Builds the stage-two story screen. It passes the name Story2 and the sound manager to
 * StoryScreen, then fills StoryEntries with twenty-two entries, one per Stage2 string, in numeric
 * order. Only the last entry is wired to the Selected event. Selecting it hands a new
 * GameplayScreen to LoadingScreen, together with the player index that made the choice.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using NanoSquad.SoundManager;

namespace GameStateManagement
{
    /// <summary>
    /// Story screen shown for the second stage. Selecting the last entry
    /// starts the gameplay.
    /// </summary>
    class Story2 : StoryScreen
    {
        #region Initialization

        /// <summary>
        /// Constructor fills in the story entries.
        /// </summary>
        public Story2(SoundManager soundManager)
            : base("Story2",soundManager)
        {
            // Create our story entries.
            StoryEntry playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String01,"");
            // Each Add appends, so list position follows the string numbering from String01 to
            // String22.
            StoryEntries.Add(playGameMenuEntry);
            // The same variable is reused for every entry, and each assignment drops the reference
            // to the previous entry. Only the object it holds after the final assignment receives
            // the event handler below.
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String02, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String03, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String04, "");
            StoryEntries.Add(playGameMenuEntry);
            // Entries five through sixteen pass Hazza3 as the second argument; the first four and
            // the last six pass an empty string.
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String05, "Hazza3");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String06, "Hazza3");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String07, "Hazza3");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String08, "Hazza3");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String09, "Hazza3");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String10, "Hazza3");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String11, "Hazza3");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String12, "Hazza3");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String13, "Hazza3");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String14, "Hazza3");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String15, "Hazza3");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String16, "Hazza3");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String17, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String18, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String19, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String20, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String21, "");
            StoryEntries.Add(playGameMenuEntry);
            playGameMenuEntry = new StoryEntry(NanoSquad.Text.Stage2.String22, "");
            // String22 is the final entry added, so it is the one still held by the variable when
            // the handler is attached.
            StoryEntries.Add(playGameMenuEntry);


            // Attaching at this point binds the handler to the String22 entry alone. An entry
            // appended after it without moving this line would end the story with no handler.
            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            
        }


        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when the last story entry is selected.
        /// </summary>
        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Passes on the player index carried by the event, using the screen manager inherited
            // from StoryScreen.
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                               new GameplayScreen());
        }


        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to exit" message box.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Ends the whole game through the Game instance held by the screen manager.
            ScreenManager.Game.Exit();
        }

        #endregion
    }
}
