/*
 * Builds the stage menu from saved progress. The tutorial and the first stage are always listed,
 * and each later stage appears once the one before it is completed, but stages past the second are
 * held back in trial mode. Settings, cheats and, in trial, a buy entry follow the stages. Update
 * adds what unlocks if trial mode ends while the screen is open. Choosing a stage writes
 * GameData.stage and then opens that stage's story screen, or, for the tutorial, loads gameplay
 * directly. Settings, cheats and Back each push a new screen on top.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

using NanoSquad;
using NanoSquad.Stages;
using NanoSquad.SoundManager;

namespace GameStateManagement
{
    // The stage select screen lists the unlocked stages together with
    // the settings, cheat sheet and, in trial mode, the buy option.
    class StageSelectScreen : CraftScreen
    {
        /// <summary>
        /// Kept as fields, unlike settings and cheats, so Update can look them up with Contains and
        /// Remove or Insert them later.
        /// </summary>
        CraftEntry buyGame;

        CraftEntry Stage0;
        CraftEntry Stage1;
        CraftEntry Stage2;
        CraftEntry Stage3;
        CraftEntry Stage4;
        CraftEntry Stage5;
        CraftEntry Stage6;

        #region Initialization

        public StageSelectScreen(SoundManager soundManager) : base("Menu\\stage_menu", soundManager)
        {

            // Stage0 is the tutorial. Each later StageN sets the NanoSquadStages value one below
            // its own number when chosen, so Stage1 sets Zero and Stage6 sets Five.
            Stage0 = new CraftEntry("Menu\\stage0", "Menu\\stage02", "blank");
            Stage1 = new CraftEntry("Menu\\stage1", "Menu\\stage12", "blank");
            Stage2 = new CraftEntry("Menu\\stage2", "Menu\\stage22", "blank");
            Stage3 = new CraftEntry("Menu\\stage3", "Menu\\stage32", "blank");
            Stage4 = new CraftEntry("Menu\\stage4", "Menu\\stage42", "blank");
            Stage5 = new CraftEntry("Menu\\stage5", "Menu\\stage52", "blank");
            Stage6 = new CraftEntry("Menu\\stage6", "Menu\\stage62", "blank");

            CraftEntry settingsBox = new CraftEntry("Menu\\settings", "Menu\\settings2", "blank");
            CraftEntry cheatsBox = new CraftEntry("Menu\\cheat1", "Menu\\cheat2", "blank");

            buyGame = new CraftEntry("Menu\\loadGame", "Menu\\loadGame2", "blank");

            // Hook up menu event handlers.

            Stage1.Selected += Stage1Selected;
            Stage2.Selected += Stage2Selected;
            Stage3.Selected += Stage3Selected;
            Stage4.Selected += Stage4Selected;
            Stage0.Selected += Stage0Selected;
            Stage5.Selected += Stage5Selected;
            Stage6.Selected += Stage6Selected;

            settingsBox.Selected += OptionsSelected;
            cheatsBox.Selected += CheatSheetSelected;
            buyGame.Selected += OnBuy;

            // Order in this list is the menu order. Update's Insert indices assume the stages fill
            // the first slots in this same order.
            CraftEntries.Add(Stage0);
            CraftEntries.Add(Stage1);
            if (GameData.stage1Completed)
                CraftEntries.Add(Stage2);

            // In trial mode nothing past Stage2 is listed, whatever has been completed.
            if (!Guide.IsTrialMode)
            {
                if (GameData.stage2Completed)
                    CraftEntries.Add(Stage3);
                if (GameData.stage3Completed)
                    CraftEntries.Add(Stage4);
                if (GameData.stage4Completed)
                    CraftEntries.Add(Stage5);
                if (GameData.stage5Completed)
                    CraftEntries.Add(Stage6);
            }

            // Starts the cursor on the furthest unlocked stage. For example, with stage1 and
            // stage2 completed outside trial, the list is Stage0, Stage1, Stage2, Stage3, so Count
            // is 4 and index 3 picks Stage3. With stage1 not completed, only Stage0 and Stage1
            // exist, and Count - 2 is 0, the tutorial. This runs before settings and cheats are
            // added, so Count covers stages only.
            if (GameData.stage1Completed)
                selectedEntry = CraftEntries.Count - 1;
            else
                selectedEntry = CraftEntries.Count - 2;

            CraftEntries.Add(settingsBox);
            CraftEntries.Add(cheatsBox);
            if (Guide.IsTrialMode)
                CraftEntries.Add(buyGame);

            // Zeroes rumble on all four pads, so vibration left over from gameplay stops while
            // this menu is open.
            GamePad.SetVibration(PlayerIndex.One, 0, 0);
            GamePad.SetVibration(PlayerIndex.Two, 0, 0);
            GamePad.SetVibration(PlayerIndex.Three, 0, 0);
            GamePad.SetVibration(PlayerIndex.Four, 0, 0);
        }

        #endregion


        #region Handle Input

        /// <summary>
        /// Runs every frame and handles the game leaving trial mode while this screen is open. It
        /// drops the buy entry and inserts newly allowed stages ahead of settings and cheats: as in
        /// the constructor, a stage is allowed once the stage before it is completed. The
        /// Contains checks keep an entry from being added twice.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            if (!Guide.IsTrialMode)
            {
                if (CraftEntries.Contains(buyGame))
                    CraftEntries.Remove(buyGame);

                // Each insert index equals the stage's place in unlocked order. For example, in
                // trial with stages 1 to 3 completed, the list is Stage0, Stage1, Stage2,
                // settings, cheats, buy. Once trial ends, buy is removed, Stage3 goes to index 3
                // and Stage4 to index 4, ahead of settings and cheats. The checks run lowest
                // first, so each earlier slot is filled before a later index is used.
                if (!CraftEntries.Contains(Stage1) && GameData.stage1Completed)
                    CraftEntries.Insert(1, Stage1);
                if (!CraftEntries.Contains(Stage2) && GameData.stage1Completed)
                    CraftEntries.Insert(2, Stage2);
                if (!CraftEntries.Contains(Stage3) && GameData.stage2Completed)
                    CraftEntries.Insert(3, Stage3);
                if (!CraftEntries.Contains(Stage4) && GameData.stage3Completed)
                    CraftEntries.Insert(4, Stage4);
                if (!CraftEntries.Contains(Stage5) && GameData.stage4Completed)
                    CraftEntries.Insert(5, Stage5);
                if (!CraftEntries.Contains(Stage6) && GameData.stage5Completed)
                    CraftEntries.Insert(6, Stage6);
            }

            // The list changes come first, so the base update for this frame already sees the
            // current entries.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        private void OnBuy(object sender, PlayerIndexEventArgs e)
        {
            // The marketplace opens only when the selecting player can buy the game; otherwise
            // choosing this entry does nothing.
            if (e.PlayerIndex.CanBuyGame())
                Guide.ShowMarketplace(e.PlayerIndex);
        }

        private void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new GameplayScreen());
        }

        // Stage Selection
        private void Stage1Selected(object sender, PlayerIndexEventArgs e)
        {
            // Stage1 sets NanoSquadStages.Zero and opens its story screen rather than loading
            // gameplay here.
            GameData.stage = NanoSquadStages.Zero;
            ScreenManager.AddScreen(new Story0(soundManager), e.PlayerIndex);
        }

        private void Stage0Selected(object sender, PlayerIndexEventArgs e)
        {
            // The tutorial skips any story screen and loads gameplay through LoadingScreen
            // straight away.
            GameData.stage = NanoSquadStages.Tutorial;
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new GameplayScreen());
        }

        private void Stage2Selected(object sender, PlayerIndexEventArgs e)
        {
            GameData.stage = NanoSquadStages.One;
            ScreenManager.AddScreen(new Story1(soundManager), e.PlayerIndex);
        }

        private void Stage3Selected(object sender, PlayerIndexEventArgs e)
        {
            GameData.stage = NanoSquadStages.Two;

            ScreenManager.AddScreen(new Story2(soundManager), e.PlayerIndex);
        }
        private void Stage4Selected(object sender, PlayerIndexEventArgs e)
        {
            GameData.stage = NanoSquadStages.Three;
            ScreenManager.AddScreen(new Story3(soundManager), e.PlayerIndex);
        }

        private void Stage5Selected(object sender, PlayerIndexEventArgs e)
        {
            GameData.stage = NanoSquadStages.Four;
            // Stage5 opens Story5 while Stage4 opens Story3; each handler names its own story
            // class, so the mapping is not numeric.
            ScreenManager.AddScreen(new Story5(soundManager), e.PlayerIndex);
        }

        private void Stage6Selected(object sender, PlayerIndexEventArgs e)
        {
            GameData.stage = NanoSquadStages.Five;
            // Clears the stage-six finished flag before its story starts, so the flag is false for
            // the new attempt.
            GameData.stage6finished = false;
            ScreenManager.AddScreen(new Story6(soundManager), e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the Options menu entry is selected.
        /// </summary>
        void OptionsSelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new OptionsMenuScreen(soundManager), e.PlayerIndex);
        }

        void CheatSheetSelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new CheatSheetScreen(soundManager), e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to exit" message box.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // Back pushes a new main menu on top through the screen manager. This override does
            // not exit the stage screen itself.
            ScreenManager.AddScreen(new MainMenuScreen(soundManager), playerIndex);
        }

        #endregion
    }
}
