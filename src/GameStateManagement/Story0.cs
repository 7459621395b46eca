/*
 * Builds a story screen whose content is a fixed, ordered list of text entries taken from the
 * Stage0 text resources, String01 through String54. Each entry pairs a text with a second string
 * that is empty for most entries and holds a name for a few. The base StoryScreen receives the
 * label "Story1" and the sound manager and owns the StoryEntries list, so showing and advancing
 * the entries happens there. Only the final entry is wired to a handler, and choosing it passes
 * control to a loading screen that starts gameplay.
 */
using NanoSquad.Stages;

namespace GameStateManagement
{
    class Story0 : StoryScreen
    {
        /// <summary>
        /// All 54 entries are appended here, so the list is complete before the screen is shown.
        /// Entries keep the order in which they are added, so reordering these pairs reorders the
        /// story.
        /// </summary>
        public Story0(NanoSquad.SoundManager.SoundManager soundManager)
            : base("Story1", soundManager)
        {
            // One local variable is reassigned for every entry. Each Add stores its own reference
            // in the list, so reusing the variable leaves earlier entries untouched.
            StoryEntry entry = new StoryEntry(NanoSquad.Text.Stage0.String01, "");
            StoryEntries.Add(entry);

            entry = new StoryEntry(NanoSquad.Text.Stage0.String02, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String03, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String04, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String05, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String06, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String07, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String08, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String09, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String10, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String11, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String12, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String13, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String14, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String15, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String16, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String17, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String18, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String19, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String20, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String21, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String22, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String23, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String24, "");
            StoryEntries.Add(entry);
            // Six entries carry a non-empty second argument: String25, 27, 28, 30, 33 and 50.
            // Every other entry passes an empty string.
            entry = new StoryEntry(NanoSquad.Text.Stage0.String25, "Ahmad");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String26, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String27, "Salah");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String28, "Salah");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String29, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String30, "Yasser");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String31, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String32, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String33, "Husam");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String34, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String35, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String36, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String37, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String38, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String39, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String40, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String41, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String42, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String43, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String44, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String45, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String46, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String47, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String48, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String49, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String50, "Nasser");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String51, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String52, "");
            StoryEntries.Add(entry);
            entry = new StoryEntry(NanoSquad.Text.Stage0.String53, "");
            StoryEntries.Add(entry);
            // This is the last entry added. The handler below is attached through the same reused
            // variable, so only String54 responds to selection. Adding entries after this point,
            // or moving the hookup earlier, would change which entry starts the game.
            entry = new StoryEntry(NanoSquad.Text.Stage0.String54, "");
            StoryEntries.Add(entry);
            // Hook up menu event handlers.
            entry.Selected += PlayGameMenuEntrySelected;
        }

        /// <summary>
        /// Runs when the last story entry is selected. It forwards the index of the player who made
        /// the selection to the loading screen.
        /// </summary>
        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // A new GameplayScreen is created on each selection and handed to LoadingScreen.Load,
            // together with the screen manager and the flag true.
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                               new GameplayScreen());
        }
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }
    }
}
