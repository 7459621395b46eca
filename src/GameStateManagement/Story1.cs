/*
 * Builds the opening story sequence as 36 StoryEntry items, each pairing a line of Stage1 text
 * with a speaker name, which is empty where no speaker is given. Entries are added in the order
 * they are meant to appear. Only the last entry gets a Selected handler here, and that handler
 * loads the gameplay screen through LoadingScreen once the story is finished.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using NanoSquad;
using Text = NanoSquad.Text;

using NanoSquad.SoundManager;
#endregion

namespace GameStateManagement
{
    /// <summary>
    /// The story sequence shown before the first stage.
    /// </summary>
    class Story1 : StoryScreen
    {
        #region Initialization
        /// <summary>
        /// Constructor fills in the story contents.
        /// </summary>
        public Story1(SoundManager soundManager)
            : base("Story1", soundManager)
        {
            // Create our story entries.
            StoryEntry stage1String1 = new StoryEntry(Text.Stage1.String01, "");
            // Entries keep the order in which they are added to StoryEntries, so inserting or
            // moving a line here changes the story's order. The first five entries carry no
            // speaker.
            StoryEntries.Add(stage1String1);

            StoryEntry stage1String2 = new StoryEntry(Text.Stage1.String02, "");
            StoryEntries.Add(stage1String2);

            StoryEntry stage1String3 = new StoryEntry(Text.Stage1.String03, "");
            StoryEntries.Add(stage1String3);

            StoryEntry stage1String4 = new StoryEntry(Text.Stage1.String04, "");
            StoryEntries.Add(stage1String4);

            StoryEntry stage1String5 = new StoryEntry(Text.Stage1.String05, "");
            StoryEntries.Add(stage1String5);

            // The sixth entry is the first one tagged with a speaker, Omran.
            StoryEntry stage1String6 = new StoryEntry(Text.Stage1.String06, "Omran");
            StoryEntries.Add(stage1String6);

            StoryEntry stage1String7 = new StoryEntry(Text.Stage1.String07, "");
            StoryEntries.Add(stage1String7);

            StoryEntry stage1String8 = new StoryEntry(Text.Stage1.String08, "");
            StoryEntries.Add(stage1String8);

            StoryEntry stage1String9 = new StoryEntry(Text.Stage1.String09, "");
            StoryEntries.Add(stage1String9);

            // Entries ten to fifteen alternate between two speakers: Fentelor speaks entries 10,
            // 12 and 14, and Selnetec speaks 11, 13 and 15.
            StoryEntry stage1String10 = new StoryEntry(Text.Stage1.String10, "Fentelor");
            StoryEntries.Add(stage1String10);


            
            StoryEntry stage1String11 = new StoryEntry(Text.Stage1.String11, "Selnetec");
            StoryEntries.Add(stage1String11);

            StoryEntry stage1String12 = new StoryEntry(Text.Stage1.String12, "Fentelor");
            StoryEntries.Add(stage1String12);

            StoryEntry stage1String13 = new StoryEntry(Text.Stage1.String13, "Selnetec");
            StoryEntries.Add(stage1String13);

            StoryEntry stage1String14 = new StoryEntry(Text.Stage1.String14, "Fentelor");
            StoryEntries.Add(stage1String14);

            StoryEntry stage1String15 = new StoryEntry(Text.Stage1.String15, "Selnetec");
            StoryEntries.Add(stage1String15);





            // From entry sixteen onward, every entry passes an empty speaker name.
            StoryEntry stage1String16 = new StoryEntry(Text.Stage1.String16, "");
            StoryEntries.Add(stage1String16);

            StoryEntry stage1String17 = new StoryEntry(Text.Stage1.String17, "");
            StoryEntries.Add(stage1String17);

            StoryEntry stage1String18 = new StoryEntry(Text.Stage1.String18, "");
            StoryEntries.Add(stage1String18);

            StoryEntry stage1String19 = new StoryEntry(Text.Stage1.String19, "");
            StoryEntries.Add(stage1String19);





            // Entries 20 to 36 follow with no speaker; the blank gaps between groups do not affect
            // their order.
            StoryEntry stage1String20 = new StoryEntry(Text.Stage1.String20, "");
            StoryEntries.Add(stage1String20);

            StoryEntry stage1String21 = new StoryEntry(Text.Stage1.String21, "");
            StoryEntries.Add(stage1String21);

            StoryEntry stage1String22 = new StoryEntry(Text.Stage1.String22, "");
            StoryEntries.Add(stage1String22);

            StoryEntry stage1String23 = new StoryEntry(Text.Stage1.String23, "");
            StoryEntries.Add(stage1String23);

            StoryEntry stage1String24 = new StoryEntry(Text.Stage1.String24, "");
            StoryEntries.Add(stage1String24);

            StoryEntry stage1String25 = new StoryEntry(Text.Stage1.String25, "");
            StoryEntries.Add(stage1String25);




            StoryEntry stage1String26 = new StoryEntry(Text.Stage1.String26, "");
            StoryEntries.Add(stage1String26);





            StoryEntry stage1String27 = new StoryEntry(Text.Stage1.String27, "");
            StoryEntries.Add(stage1String27);

            StoryEntry stage1String28 = new StoryEntry(Text.Stage1.String28, "");
            StoryEntries.Add(stage1String28);

            StoryEntry stage1String29 = new StoryEntry(Text.Stage1.String29, "");
            StoryEntries.Add(stage1String29);

            StoryEntry stage1String30 = new StoryEntry(Text.Stage1.String30, "");
            StoryEntries.Add(stage1String30);

            StoryEntry stage1String31 = new StoryEntry(Text.Stage1.String31, "");
            StoryEntries.Add(stage1String31);

            StoryEntry stage1String32 = new StoryEntry(Text.Stage1.String32, "");
            StoryEntries.Add(stage1String32);

            StoryEntry stage1String33 = new StoryEntry(Text.Stage1.String33, "");
            StoryEntries.Add(stage1String33);

            StoryEntry stage1String34 = new StoryEntry(Text.Stage1.String34, "");
            StoryEntries.Add(stage1String34);

            StoryEntry stage1String35 = new StoryEntry(Text.Stage1.String35, "");
            StoryEntries.Add(stage1String35);

            // This is the final entry, and its Selected event is the one wired to
            // PlayGameMenuEntrySelected below. Choosing it is what leaves the story and starts
            // gameplay. Adding entries after it would move the handler off the last entry.
            StoryEntry stage1String36= new StoryEntry(Text.Stage1.String36, "");
            StoryEntries.Add(stage1String36);




            // Hook up menu event handlers.
            stage1String36.Selected += PlayGameMenuEntrySelected;
        }


        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when the last story entry is selected.
        /// </summary>
        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Upon exiting the Story sequence, navigate to Stage 1
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new GameplayScreen());
        }
        
        /// <summary>
        /// Handler for an exit confirmation: it shuts down the whole game through Game.Exit rather
        /// than just closing this screen.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }


        #endregion

    }
}
