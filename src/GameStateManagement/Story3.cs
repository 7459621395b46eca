/*
 * Builds the third story screen as a fixed sequence of 47 story entries and chains it to the next
 * screen. The constructor fills the inherited StoryEntries list in order with the Stage3 texts
 * String01 through String47, each paired with an empty second string. The last entry is the only
 * one this class wires to a handler. Selecting it pushes a new Story4 onto the screen manager,
 * handing on the same sound manager and the player index that made the selection.
 */
using Microsoft.Xna.Framework;
using NanoSquad.Text;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;

namespace GameStateManagement
{
    /// <summary>
    /// Passes the screen name "Story3" and the sound manager to StoryScreen; the entries below are
    /// added only after the base constructor has run, so they go into the list it set up.
    /// </summary>
    class Story3 : StoryScreen
    {

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public Story3(SoundManager soundManager)
            : base("Story3",soundManager)
        {

            // Each entry is built from one Stage3 text plus an empty second argument, and is
            // appended at the end of StoryEntries, so list order follows the String01..String47
            // numbering.
            StoryEntry entry = new StoryEntry(NanoSquad.Text.Stage3.String01, "");
            StoryEntries.Add(entry);

            // The one local variable is reused for every entry; each instance is stored in the
            // list before the variable is reassigned, so earlier entries are not changed by later
            // assignments.
            entry = new StoryEntry(NanoSquad.Text.Stage3.String02, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String03, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String04, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String05, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String06, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String07, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String08, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String09, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String10, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String11, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String12, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String13, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String14, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String15, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String16, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String17, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String18, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String19, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String20, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String21, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String22, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String23, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String24, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String25, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String26, "");
            StoryEntries.Add(entry);

            // Adding, removing or reordering entries in this sequence changes the list order
            // directly, because the list has no other sorting or indexing here.
            entry = new StoryEntry(NanoSquad.Text.Stage3.String27, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String28, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String29, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String30, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String31, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String32, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String33, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String34, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String35, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String36, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String37, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String38, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String39, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String40, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String41, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String42, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String43, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String44, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String45, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String46, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage3.String47, "");
            // This last assignment leaves entry pointing at the String47 entry after the sequence
            // ends, which the handler hookup below relies on.
            StoryEntries.Add(entry);




            // Only the final entry gets a Selected handler in this constructor; the other 46
            // entries get none here, so only String47 leads on to the next screen.
            entry.Selected += PlayGameMenuEntrySelected;
        }


        #endregion


        #region Handle Input


        /// <summary>
        /// Event handler for when the Play Game menu entry is selected.
        /// </summary>
        void PlayGameMenuEntrySelected(object sender,
                                                     PlayerIndexEventArgs e)
        {
            // Story4 gets the same soundManager and the selecting player's index; this method does
            // not remove Story3 itself from the screen manager.
            ScreenManager.AddScreen(new Story4(soundManager), e.PlayerIndex);
        }


        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to quit" message box. This uses the loading screen to
        /// transition from the game back to the main menu screen.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender,
                                                              PlayerIndexEventArgs e)
        {
            // Calls Exit on the hosting Game, which ends the whole game rather than switching
            // screens.
            ScreenManager.Game.Exit();
        }
        #endregion
    }
}
