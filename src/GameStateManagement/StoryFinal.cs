/*
 * Builds the closing story from the LastScene text, with one StoryEntry per line in the order of
 * the lines array. Once the final entry is selected, the player moves on to the credits menu,
 * which is loaded as a CreditMenuScreen through LoadingScreen.
 */
using Microsoft.Xna.Framework;
using NanoSquad.SoundManager;
using NanoSquad.Text;


namespace GameStateManagement
{
    /// <summary>
    /// The closing story sequence, which leads to the credits.
    /// </summary>
    internal class StoryFinal : StoryScreen
    {
        public StoryFinal(SoundManager soundManager)
            : base("Story5", soundManager)
        {
            string[] lines =
            {
                LastScene.String01, LastScene.String02, LastScene.String03, LastScene.String04,
                LastScene.String05, LastScene.String06, LastScene.String07, LastScene.String08,
                LastScene.String09, LastScene.String10, LastScene.String11, LastScene.String12,
                LastScene.String13, LastScene.String14, LastScene.String15, LastScene.String16,
                LastScene.String17, LastScene.String18, LastScene.String19
            };

            // Add one story entry per line of the last scene.
            StoryEntry entry = null;
            // After the loop, entry refers to the last line's entry. Because the array is never
            // empty, it is not null when the handler is attached below, and no earlier entry gets
            // a Selected handler.
            foreach (string line in lines)
            {
                entry = new StoryEntry(line, "");
                StoryEntries.Add(entry);
            }

            // The last entry moves on to the credits.
            entry.Selected += PlayGameMenuEntrySelected;
        }

        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new CreditMenuScreen(soundManager));
        }

        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }
    }
}
