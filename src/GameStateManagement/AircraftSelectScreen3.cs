/*
 * Third step of the aircraft choice, where player three picks one of the crafts that earlier
 * players have not taken. The constructor reads the shared taken flags in NanoSquad.GameData and
 * lists only the free crafts. Each craft handler records PlayerIndex.Three as that craft's owner
 * and marks it taken. It then opens either the stage select screen, when there are three players,
 * or player four's select screen. Backing out clears the flags of crafts owned by player two, and
 * these GameData flags are the only state this screen shares with the other select screens.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;



namespace GameStateManagement
{
    class AircraftSelectScreen3 : CraftScreen
    {

        /// <summary>
        /// Player one's pad state from the previous Update, kept so that holding Back triggers
        /// OnCancel once rather than on every frame.
        /// </summary>
        GamePadState previousGamePadState;

        public AircraftSelectScreen3(NanoSquad.SoundManager.SoundManager soundManager)
            : base("Menu\\aircraft_menu3",soundManager)
        {

            CraftEntry speeder, hunter, attaker, defender;
            // Appended to the third texture name of each entry; it becomes "E" only when the game
            // language is "en" and otherwise adds nothing.
            string languageSuffix = "";

            if (NanoSquad.GameData.language == "en")
            {
                languageSuffix = "E";
            }

            if (NanoSquad.GameData.speederSelected == false)
            {
                speeder = new CraftEntry("Menu\\speeder", "Menu\\speeder2", "Menu\\SpeederPlane" + languageSuffix);
            }
            else
            {
                speeder = new CraftEntry("Menu\\speeder3", "Menu\\speeder3", "Menu\\SpeederPlane" + languageSuffix);
            }

            if (NanoSquad.GameData.hunterSelected == false)
            {
                hunter = new CraftEntry("Menu\\hunter", "Menu\\hunter2", "Menu\\HunterPlane" + languageSuffix);
            }
            else
            {
                hunter = new CraftEntry("Menu\\hunter3", "Menu\\hunter3", "Menu\\HunterPlane" + languageSuffix);
            }

            if (NanoSquad.GameData.attakerSelected == false)
            {
                attaker = new CraftEntry("Menu\\attacker", "Menu\\attacker2", "Menu\\attakerPlane" + languageSuffix);
            }
            else
            {
                attaker = new CraftEntry("Menu\\attacker3", "Menu\\attacker3", "Menu\\attakerPlane" + languageSuffix);
            }

            if (NanoSquad.GameData.defenderSelected == false)
            {
                defender = new CraftEntry("Menu\\defender", "Menu\\defender2", "Menu\\defenderPlane" + languageSuffix);
            }
            else
            {
                defender = new CraftEntry("Menu\\defender3", "Menu\\defender3", "Menu\\defenderPlane" + languageSuffix);
            }

            // Each entry raises its own handler when it is chosen from the menu.
            speeder.Selected += SpeederSelected;
            hunter.Selected += HunterSelected;
            attaker.Selected += AttakerSelected;
            defender.Selected += DefenderSelected;

            // Only crafts that are still free are listed, always in the order defender, attacker,
            // hunter, speeder; for example, with the hunter taken the menu shows defender,
            // attacker, speeder.
            if (NanoSquad.GameData.defenderSelected == false)
            {
                CraftEntries.Add(defender);
            }
            if (NanoSquad.GameData.attakerSelected == false)
            {
                CraftEntries.Add(attaker);
            }
            if (NanoSquad.GameData.hunterSelected == false)
            {
                CraftEntries.Add(hunter);
            }
            if (NanoSquad.GameData.speederSelected == false)
            {
                CraftEntries.Add(speeder);
            }
              

        }

        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                               new GameplayScreen());
        }
        /// <summary>
        /// Records player three as the defender's pilot and moves on; because the flag is set on
        /// the first press, a repeated press finds it true and cannot push a second screen.
        /// </summary>
        void DefenderSelected(object sender, PlayerIndexEventArgs e)
        {
            if (NanoSquad.GameData.defenderSelected == false)
            {
                NanoSquad.GameData.DefenderPlayerIndex = PlayerIndex.Three;
                NanoSquad.GameData.defenderSelected = true;

                // With exactly three players nobody is left to choose, so the stage select opens
                // under player one; any other player count goes on to player four's screen.
                if (NanoSquad.GameData.numberOfPlayers == 3)
                {
                    ScreenManager.AddScreen(new StageSelectScreen(soundManager), PlayerIndex.One);
                }
                else
                {

                    ScreenManager.AddScreen(new AircraftSelectScreen4(soundManager), PlayerIndex.Four);
                }

            }


        }

        /// <summary>
        /// Same steps as DefenderSelected, applied to the attacker's flag and owner index.
        /// </summary>
        void AttakerSelected(object sender, PlayerIndexEventArgs e)
        {
            if (NanoSquad.GameData.attakerSelected == false)
            {
                NanoSquad.GameData.AttakerPlayerIndex = PlayerIndex.Three;
                NanoSquad.GameData.attakerSelected = true;
                if (NanoSquad.GameData.numberOfPlayers == 3)
                {
                    ScreenManager.AddScreen(new StageSelectScreen(soundManager), PlayerIndex.One);
                }
                else
                {
                    ScreenManager.AddScreen(new AircraftSelectScreen4(soundManager), PlayerIndex.Four);
                }

            }

        }

        /// <summary>
        /// Same steps as DefenderSelected, applied to the hunter's flag and owner index.
        /// </summary>
        void HunterSelected(object sender, PlayerIndexEventArgs e)
        {
            if (NanoSquad.GameData.hunterSelected == false)
            {
                NanoSquad.GameData.HunterPlayerIndex = PlayerIndex.Three;
                NanoSquad.GameData.hunterSelected = true;
                if (NanoSquad.GameData.numberOfPlayers == 3)
                {
                    ScreenManager.AddScreen(new StageSelectScreen(soundManager), PlayerIndex.One);
                }
                else
                {
                    ScreenManager.AddScreen(new AircraftSelectScreen4(soundManager), PlayerIndex.Four);
                }

            }
        }

        /// <summary>
        /// Same steps as DefenderSelected, applied to the speeder's flag and owner index.
        /// </summary>
        void SpeederSelected(object sender, PlayerIndexEventArgs e)
        {
            if (NanoSquad.GameData.speederSelected == false)
            {
                NanoSquad.GameData.SpeederPlayerIndex = PlayerIndex.Three;
                NanoSquad.GameData.speederSelected = true;
                if (NanoSquad.GameData.numberOfPlayers == 3)
                {
                    ScreenManager.AddScreen(new StageSelectScreen(soundManager), PlayerIndex.One);
                }
                else
                {
                    ScreenManager.AddScreen(new AircraftSelectScreen4(soundManager), PlayerIndex.Four);
                }

            }
        }

        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }

        /// <summary>
        /// After the base cancel handling, undoes player two's pick by clearing the taken flag of
        /// every craft whose recorded owner is PlayerIndex.Two, which frees that craft again. Each
        /// check is independent, and only the flags change, so the owner index fields keep their
        /// old values.
        /// </summary>
        protected override void OnCancel(Microsoft.Xna.Framework.PlayerIndex playerIndex)
        {
            base.OnCancel(playerIndex);
            if (NanoSquad.GameData.AttakerPlayerIndex == PlayerIndex.Two)
            {
                NanoSquad.GameData.attakerSelected = false;
            }
            if (NanoSquad.GameData.DefenderPlayerIndex == PlayerIndex.Two)
            {
                NanoSquad.GameData.defenderSelected = false;
            }
            if (NanoSquad.GameData.HunterPlayerIndex == PlayerIndex.Two)
            {
                NanoSquad.GameData.hunterSelected = false;
            }
            if (NanoSquad.GameData.SpeederPlayerIndex == PlayerIndex.Two)
            {
                NanoSquad.GameData.speederSelected = false;
            }
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Only player one's Back is watched here, edge-detected against previousGamePadState, and only while
            // this screen had the focus last frame and still has it.
            if (IsActive && !otherScreenHasFocus &&
                GamePad.GetState(PlayerIndex.One).IsButtonDown(Buttons.Back) && previousGamePadState.IsButtonUp(Buttons.Back))
            {
                OnCancel(PlayerIndex.One);
            }
            // Stored on every frame, even while the screen is inactive, so that a Back button
            // still held when focus returns is not read as a fresh press.
            previousGamePadState = GamePad.GetState(PlayerIndex.One);

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }
    }
}
