using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using NanoSquad.SoundManager;
using NanoSquad;

namespace GameStateManagement
{
    /// <summary>
    /// This is the plane selection screen, and is the information
    /// screen implementation for the game. The user can move up and down to select either of the menu options.
    /// </summary>
    class AircraftSelectScreen1 : CraftScreen
    {
        #region Initialization

        /// <summary>
        /// Constructor 
        /// </summary>
        public AircraftSelectScreen1(SoundManager soundManager)
            : base(@"Menu\aircraft_menu1", soundManager)
        {
            // Create our menu entries.

            String languageSuffix = "";

            // For English the "E" suffix selects the description textures; every other language
            // uses the names without the suffix.
            if (GameData.language == "en")
            {
                languageSuffix = "E";
            }

            CraftEntry speederCraftEntry = new CraftEntry(@"Menu\speeder", @"Menu\speeder2", @"Menu\SpeederPlane" + languageSuffix);
            CraftEntry hunterCraftEntry = new CraftEntry(@"Menu\hunter", @"Menu\hunter2", @"Menu\HunterPlane" + languageSuffix);
            CraftEntry attackerCraftEntry = new CraftEntry(@"Menu\attacker", @"Menu\attacker2", @"Menu\attakerPlane" + languageSuffix);
            CraftEntry defenderCraftEntry = new CraftEntry(@"Menu\defender", @"Menu\defender2", @"Menu\defenderPlane" + languageSuffix);
            // Hook up menu event handlers.
            


            speederCraftEntry.Selected += SpeederSelected;
            // Each entry's Selected event is wired to its own handler.
            hunterCraftEntry.Selected += HunterSelected;
            attackerCraftEntry.Selected += AttakerSelected;
            defenderCraftEntry.Selected += DefenderSelected;


            // Add entries to the menu.
            CraftEntries.Add(defenderCraftEntry);
            // Menu order follows the order of adding: defender 0, attacker 1, hunter 2, speeder 3.
            // selectedEntry starts at 0, so defender is preselected.
            CraftEntries.Add(attackerCraftEntry);
            CraftEntries.Add(hunterCraftEntry);
            CraftEntries.Add(speederCraftEntry);
        }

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
        /// Event handler for when the plane selection menu entry is selected from the plane selection screen.
        /// </summary>
        void DefenderSelected(object sender, PlayerIndexEventArgs e)
        {
            // This choice always goes to player one, whichever pad pressed select.
            GameData.DefenderPlayerIndex = PlayerIndex.One;

            GameData.defenderSelected = true;

            // A single player goes straight to stage selection. Otherwise player two chooses next,
            // and this screen stays underneath.
            if (GameData.numberOfPlayers == 1)
            {
                ScreenManager.AddScreen(new StageSelectScreen(soundManager), PlayerIndex.One);
                return;
            }

            ScreenManager.AddScreen(new AircraftSelectScreen2(soundManager), PlayerIndex.Two);            
            
        }

        /// <summary>
        /// Event handler for when the plane selection menu entry is selected from the plane selection screen.
        /// </summary>
        void AttakerSelected(object sender, PlayerIndexEventArgs e)
        {
            GameData.AttakerPlayerIndex = PlayerIndex.One;

            GameData.attakerSelected = true;

            if (GameData.numberOfPlayers == 1)
            {
                ScreenManager.AddScreen(new StageSelectScreen(soundManager), PlayerIndex.One);
                return;
            }

            ScreenManager.AddScreen(new AircraftSelectScreen2(soundManager), PlayerIndex.Two);
        }

        /// <summary>
        /// Event handler for when the plane selection menu entry is selected from the plane selection screen.
        /// </summary>
        void HunterSelected(object sender, PlayerIndexEventArgs e)
        {
            GameData.HunterPlayerIndex = PlayerIndex.One;

            GameData.hunterSelected = true;
            if (GameData.numberOfPlayers == 1)
            {
                ScreenManager.AddScreen(new StageSelectScreen(soundManager), PlayerIndex.One);
                return;
            }

            ScreenManager.AddScreen(new AircraftSelectScreen2(soundManager), PlayerIndex.Two);
        }

        /// <summary>
        /// Event handler for when the plane selection menu entry is selected from the plane selection screen.
        /// </summary>
        void SpeederSelected(object sender, PlayerIndexEventArgs e)
        {
            GameData.SpeederPlayerIndex = PlayerIndex.One;

            GameData.speederSelected = true;

            if (GameData.numberOfPlayers == 1)
            {
                ScreenManager.AddScreen(new StageSelectScreen(soundManager), PlayerIndex.One);
                return;
            }

            ScreenManager.AddScreen(new AircraftSelectScreen2(soundManager), PlayerIndex.Two);
        }

        /// <summary>
        /// Event handler for the exit confirmation message box.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }


        #endregion

        #endregion
    }
}
