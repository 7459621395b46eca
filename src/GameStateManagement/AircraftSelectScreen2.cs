/*
 * Runs the second player's aircraft pick. The constructor builds one entry per craft, lists only
 * the crafts still free, and wires each entry to a handler. A handler records player two as that
 * craft's pilot, marks the craft as taken in GameData, and opens the next screen. With two players
 * the next screen is stage select; with any other count it is the third player's aircraft screen.
 * Cancelling, either through the menu or through player one's Back button, clears the taken flag
 * of every craft recorded for player one.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using GameStateManagement;
using System.Xml.Serialization;
using NanoSquad;
using NanoSquad.SoundManager;

namespace GameStateManagement
{
    /// <summary>
    /// Aircraft selection screen for the second player.
    /// </summary>
    internal class AircraftSelectScreen2 : CraftScreen
    {
        /// <summary>
        /// Player one's pad state from the previous Update. The Back check compares against it so
        /// that one press fires once; before the first Update it holds the default state, in which
        /// Back reads as up.
        /// </summary>
        GamePadState previousGamePadState;

        #region Initialization

        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public AircraftSelectScreen2(SoundManager soundManager)
            : base("Menu\\aircraft_menu2", soundManager)
        {
            // Create our menu entries.
            CraftEntry speederGameMenuEntry, hunterGameMenuEntry, attakerGameMenuEntry, defenderGameMenuEntry;

            // Suffix for the info texture name: "en" turns "Menu\\SpeederPlane" into
            // "Menu\\SpeederPlaneE", and any other language keeps the bare name.
            string EN = "";

            if (GameData.language == "en")
            {
                EN = "E";
            }

            // A free craft gets distinct normal and highlight textures ("speeder", "speeder2"); a
            // taken one gets "speeder3" for both. All four entries are built in every case, so the
            // Selected handlers below can be attached without null checks.
            if (GameData.speederSelected == false)
            {
                speederGameMenuEntry = new CraftEntry("Menu\\speeder", "Menu\\speeder2", "Menu\\SpeederPlane" + EN);
            }
            else
            {
                speederGameMenuEntry = new CraftEntry("Menu\\speeder3", "Menu\\speeder3", "Menu\\SpeederPlane" + EN);
            }

            if (GameData.hunterSelected == false)
            {
                hunterGameMenuEntry = new CraftEntry("Menu\\hunter", "Menu\\hunter2", "Menu\\HunterPlane" + EN);
            }
            else
            {
                hunterGameMenuEntry = new CraftEntry("Menu\\hunter3", "Menu\\hunter3", "Menu\\HunterPlane" + EN);
            }

            if (GameData.attakerSelected == false)
            {
                attakerGameMenuEntry = new CraftEntry("Menu\\attacker", "Menu\\attacker2", "Menu\\attakerPlane" + EN);
            }
            else
            {
                attakerGameMenuEntry = new CraftEntry("Menu\\attacker3", "Menu\\attacker3", "Menu\\attakerPlane" + EN);
            }

            if (GameData.defenderSelected == false)
            {
                defenderGameMenuEntry = new CraftEntry("Menu\\defender", "Menu\\defender2", "Menu\\defenderPlane" + EN);
            }
            else
            {
                defenderGameMenuEntry = new CraftEntry("Menu\\defender3", "Menu\\defender3", "Menu\\defenderPlane" + EN);
            }
            // Only untaken crafts join the menu, in this order: defender, attacker, hunter,
            // speeder. If all four are taken, nothing is added.
            if (!NanoSquad.GameData.defenderSelected) CraftEntries.Add(defenderGameMenuEntry);
            if (!NanoSquad.GameData.attakerSelected) CraftEntries.Add(attakerGameMenuEntry);
            if (!NanoSquad.GameData.hunterSelected) CraftEntries.Add(hunterGameMenuEntry);
            if (!NanoSquad.GameData.speederSelected) CraftEntries.Add(speederGameMenuEntry);

            // Hook up menu event handlers.
            speederGameMenuEntry.Selected += SpeederSelected;
            hunterGameMenuEntry.Selected += HunterSelected;
            attakerGameMenuEntry.Selected += AttakerSelected;
            defenderGameMenuEntry.Selected += DefenderSelected;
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
        /// Event handler for when the Defender menu entry is selected.
        /// </summary>
        void DefenderSelected(object sender, PlayerIndexEventArgs e)
        {

            // The guard makes a repeated Selected on a taken craft do nothing, so the pilot index
            // and the pushed screen are set only once.
            if (!NanoSquad.GameData.defenderSelected)
            {
                NanoSquad.GameData.DefenderPlayerIndex = PlayerIndex.Two;
                NanoSquad.GameData.defenderSelected = true;

                // Exactly two players goes to stage select; any other count hands off to player
                // three's aircraft screen.
                if (NanoSquad.GameData.numberOfPlayers == 2)
                {
                    // Stage select is pushed under player one, so player one picks the stage, not
                    // player two.
                    ScreenManager.AddScreen(new StageSelectScreen(soundManager) { }, PlayerIndex.One);
                }
                else
                {
                    ScreenManager.AddScreen(new AircraftSelectScreen3(soundManager), PlayerIndex.Three);
                }
            }

            
        }

        /// <summary>
        /// Event handler for when the Attaker menu entry is selected.
        /// </summary>
        void AttakerSelected(object sender, PlayerIndexEventArgs e)
        {
            // Same steps as the defender handler, for the attacker slot: record player two, mark
            // taken, push the next screen.
            if (!NanoSquad.GameData.attakerSelected)
            {
                NanoSquad.GameData.AttakerPlayerIndex = PlayerIndex.Two;
                NanoSquad.GameData.attakerSelected = true;
                if (NanoSquad.GameData.numberOfPlayers == 2)
                {
                    ScreenManager.AddScreen(new StageSelectScreen(soundManager) { }, PlayerIndex.One);
                }
                else
                {
                    ScreenManager.AddScreen(new AircraftSelectScreen3(soundManager), PlayerIndex.Three);
                }
            }
        }

        /// <summary>
        /// Event handler for when the Hunter menu entry is selected.
        /// </summary>
        void HunterSelected(object sender, PlayerIndexEventArgs e)
        {
            // Same steps as the defender handler, for the hunter slot.
            if (!NanoSquad.GameData.hunterSelected)
            {
                NanoSquad.GameData.HunterPlayerIndex = PlayerIndex.Two;
                NanoSquad.GameData.hunterSelected = true;
                if (NanoSquad.GameData.numberOfPlayers == 2)
                {
                    ScreenManager.AddScreen(new StageSelectScreen(soundManager) { }, PlayerIndex.One);
                }
                else
                {
                    ScreenManager.AddScreen(new AircraftSelectScreen3(soundManager), PlayerIndex.Three);
                }
            }
        }

        /// <summary>
        /// Event handler for when the Speeder menu entry is selected.
        /// </summary>
        void SpeederSelected(object sender, PlayerIndexEventArgs e)
        {
            // Same steps as the defender handler, for the speeder slot.
            if (!NanoSquad.GameData.speederSelected)
            {
                NanoSquad.GameData.SpeederPlayerIndex = PlayerIndex.Two;
                NanoSquad.GameData.speederSelected = true;
                if (NanoSquad.GameData.numberOfPlayers == 2)
                {
                    ScreenManager.AddScreen(new StageSelectScreen(soundManager) { }, PlayerIndex.One);
                }
                else
                {
                    ScreenManager.AddScreen(new AircraftSelectScreen3(soundManager), PlayerIndex.Three);
                }
            }
        }

        #endregion

        #region Player response
        /// <summary>
        ///  Event handler that exits the game.
        /// </summary>
        private void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }
        #endregion

        #region OnCancel
        /// <summary>
        /// The base cancel runs first, then the flags are cleared. A craft whose stored pilot index
        /// is One is freed; crafts stored under other indices keep their flag.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            base.OnCancel(playerIndex);

            // Reset our pilot selection!
            if (NanoSquad.GameData.AttakerPlayerIndex == PlayerIndex.One)
                NanoSquad.GameData.attakerSelected = false;
            if (NanoSquad.GameData.DefenderPlayerIndex == PlayerIndex.One)
                NanoSquad.GameData.defenderSelected = false;
            if (NanoSquad.GameData.SpeederPlayerIndex == PlayerIndex.One)
                NanoSquad.GameData.speederSelected = false;
            if (NanoSquad.GameData.HunterPlayerIndex == PlayerIndex.One)
                NanoSquad.GameData.hunterSelected = false;
        }
        #endregion

        #region Update
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Back on player one's pad also cancels this screen, once per press: the previous
            // state must show the button up. Only while this screen had the focus last frame and
            // still has it, so a screen above it takes that press alone.
            if (IsActive && !otherScreenHasFocus &&
                GamePad.GetState(PlayerIndex.One).IsButtonDown(Buttons.Back) && previousGamePadState.IsButtonUp(Buttons.Back))
            {
                // Goes through the same override a menu cancel uses, so the taken flags are
                // cleared here too.
                OnCancel(PlayerIndex.One);
            }
            // Stored on every frame, even while inactive. A Back held while another screen had
            // focus therefore reads as already down and does not fire when focus returns.
            previousGamePadState = GamePad.GetState(PlayerIndex.One);

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

        }
        #endregion

	}
}
