/*
 * Builds the fourth player's aircraft menu from the static selection flags in GameData, listing
 * only aircraft that no earlier player has claimed. Picking an entry records PlayerIndex.Four as
 * that aircraft's owner and sets its flag, so later screens leave the aircraft out. It then pushes
 * the stage select screen. Update adds a second way back: a fresh press of Back on pad one calls
 * OnCancel, which runs the base cancel handling and then clears selection flags by stored owner
 * index. Image names depend on GameData.language, so the language must be set before this screen
 * is constructed.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using NanoSquad.SoundManager;
#endregion

namespace GameStateManagement
{
    /// <summary>
    /// Aircraft selection screen for the fourth player.
    /// </summary>
    class AircraftSelectScreen4 : CraftScreen
    {
        #region Initialization

        /// <summary>
        /// Pad one's state from the previous Update, compared with the current state so that only a
        /// fresh Back press cancels. It starts as the default value, with every button up.
        /// </summary>
        GamePadState previousGamePadState;


        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public AircraftSelectScreen4(SoundManager soundManager)
            :
                base("Menu\\aircraft_menu4", soundManager)//menu caption
        {
            // Create our menu entries.
            CraftEntry defenderCraftEntry, attackerCraftEntry, speederCraftEntry, hunterCraftEntry;

            // Suffix added to each description image name: "E" for English and empty for any other
            // language. With "en", the speeder text name ends in "SpeederPlaneE".
            string languageSuffix = "";
            if (NanoSquad.GameData.language == "en")
            {
                languageSuffix = "E";
            }
            // A free aircraft gets distinct normal and highlighted images. A claimed one uses the
            // "3" variant for both, and its text image is the same either way.
            if (!NanoSquad.GameData.speederSelected)
            {
                speederCraftEntry = new CraftEntry("Menu\\speeder", "Menu\\speeder2", "Menu\\SpeederPlane" + languageSuffix);
            }
            else
            {
                speederCraftEntry = new CraftEntry("Menu\\speeder3", "Menu\\speeder3","Menu\\SpeederPlane" + languageSuffix);
            }

            if (!NanoSquad.GameData.hunterSelected)
            {

                hunterCraftEntry = new CraftEntry("Menu\\hunter", "Menu\\hunter2", "Menu\\HunterPlane" + languageSuffix);
            }
            else
            {
                hunterCraftEntry = new CraftEntry("Menu\\hunter3", "Menu\\hunter3","Menu\\HunterPlane"+languageSuffix);
            }

            if (!NanoSquad.GameData.attakerSelected)
            {
                attackerCraftEntry = new CraftEntry("Menu\\attacker", "Menu\\attacker2", "Menu\\attakerPlane"+languageSuffix);
            }
            else
            {
                attackerCraftEntry = new CraftEntry("Menu\\attacker3", "Menu\\attacker3", "Menu\\attakerPlane"+languageSuffix);
            }

            if (!NanoSquad.GameData.defenderSelected)
            {
                
            defenderCraftEntry = new CraftEntry("Menu\\defender", "Menu\\defender2", "Menu\\defenderPlane" + languageSuffix);
            }
            else
            {
                defenderCraftEntry = new CraftEntry("Menu\\defender3", "Menu\\defender3","Menu\\defenderPlane"+languageSuffix);
            }

            //selecting player
            speederCraftEntry.Selected += SpeederSelected;
            hunterCraftEntry.Selected += HunterSelected;
            attackerCraftEntry.Selected += AttakerSelected;
            defenderCraftEntry.Selected += DefenderSelected;
            // Add entries to the menu.
            if (!NanoSquad.GameData.defenderSelected)
            {
                // Menu order is defender, attacker, hunter, speeder, skipping claimed aircraft. If
                // all four are taken, this screen adds no entries to CraftEntries.
                CraftEntries.Add(defenderCraftEntry);
            }

            if (!NanoSquad.GameData.attakerSelected)
            {
                CraftEntries.Add(attackerCraftEntry);
            }

            if (!NanoSquad.GameData.hunterSelected)
            {
                CraftEntries.Add(hunterCraftEntry);
            }

            if (!NanoSquad.GameData.speederSelected)
            {
                CraftEntries.Add(speederCraftEntry);
            }
        }


        #endregion

        #region Handle Input
        
        /// <summary>
        /// Event handler for when the Play Game menu entry is selected.
        /// </summary>
        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                               new GameplayScreen());
        }

        /// <summary>
        /// Claims the defender for the fourth player. Because of the flag check, a repeat selection
        /// does nothing: the owner index is not overwritten and no second stage select screen is
        /// pushed. Stage select is added under PlayerIndex.One, not the pad that made the choice.
        /// </summary>
        void DefenderSelected(object sender, PlayerIndexEventArgs e)
        {
            if (!NanoSquad.GameData.defenderSelected)
            {
                NanoSquad.GameData.DefenderPlayerIndex = PlayerIndex.Four;
                NanoSquad.GameData.defenderSelected = true;
                this.ScreenManager.AddScreen(new StageSelectScreen(soundManager), PlayerIndex.One);
            }
        }

        /// <summary>
        /// Same steps as DefenderSelected, writing AttakerPlayerIndex and attakerSelected.
        /// </summary>
        void AttakerSelected(object sender, PlayerIndexEventArgs e)
        {
            if (!NanoSquad.GameData.attakerSelected)
            {
                NanoSquad.GameData.AttakerPlayerIndex = PlayerIndex.Four;
                NanoSquad.GameData.attakerSelected = true;
                this.ScreenManager.AddScreen(new StageSelectScreen(soundManager), PlayerIndex.One);
            }
        }

        /// <summary>
        /// Same steps for the hunter's index and flag.
        /// </summary>
        void HunterSelected(object sender, PlayerIndexEventArgs e)
        {
            if (!NanoSquad.GameData.hunterSelected)
            {
                NanoSquad.GameData.HunterPlayerIndex = PlayerIndex.Four;
                NanoSquad.GameData.hunterSelected = true;
                this.ScreenManager.AddScreen(new StageSelectScreen(soundManager), PlayerIndex.One);
            }
        }

        /// <summary>
        /// Same steps for the speeder's index and flag.
        /// </summary>
        void SpeederSelected(object sender, PlayerIndexEventArgs e)
        {
            if (!NanoSquad.GameData.speederSelected)
            {
                NanoSquad.GameData.SpeederPlayerIndex = PlayerIndex.Four;
                NanoSquad.GameData.speederSelected = true;
                this.ScreenManager.AddScreen(new StageSelectScreen(soundManager), PlayerIndex.One);
            }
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
            base.OnCancel(playerIndex);
            if (NanoSquad.GameData.AttakerPlayerIndex == PlayerIndex.Three)
            {
                NanoSquad.GameData.attakerSelected = false;
            }
            if (NanoSquad.GameData.DefenderPlayerIndex == PlayerIndex.Three)
            {
                NanoSquad.GameData.defenderSelected = false;
            }
            if (NanoSquad.GameData.SpeederPlayerIndex == PlayerIndex.Three)
            {
                NanoSquad.GameData.speederSelected = false;
            }
            if (NanoSquad.GameData.HunterPlayerIndex == PlayerIndex.Three)
            {
                NanoSquad.GameData.hunterSelected = false;
            }
        }

        #endregion


        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Back on pad one counts only on the frame it goes from up to down; holding it does
            // not cancel again. Only while this screen had the focus last frame and still has it,
            // so stage select above it takes that press alone.
            if (IsActive && !otherScreenHasFocus &&
                GamePad.GetState(PlayerIndex.One).IsButtonDown(Buttons.Back) &&
                this.previousGamePadState.IsButtonUp(Buttons.Back))
            {
                OnCancel(PlayerIndex.One);
            }

            // Stored after the check on every frame, including frames without focus. A Back held
            // while stage select is on top is therefore already seen as down when focus returns,
            // and does not cancel.
            previousGamePadState = GamePad.GetState(PlayerIndex.One);
            // The base update runs after any cancel made this frame.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

    }
}
