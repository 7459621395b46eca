/*
 * Main menu for starting a new game, opening options, loading a save, exiting, and buying the game
 * during a trial. Picking Load Game runs a storage-device selector without blocking, and Update
 * checks its IAsyncResult once per frame. When the selector finishes, DoLoadGame reads the XML
 * save into the static GameData fields, and then the aircraft selection screen is pushed. The save
 * and load flags share the one result field, so only one selector request should be in flight at a
 * time.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;

using NanoSquad.SoundManager;
using NanoSquad;

using System;
using System.IO;
using System.Xml.Serialization;

#endregion

namespace GameStateManagement
{
    /// <summary>
    /// The main menu screen is the first thing displayed when the game starts up.
    /// </summary>
    class MainMenuScreen : MenuScreen
    {
        #region Fields

        SoundManager soundManager;
        OptionsMenuScreen optionsScreen;
        MenuEntryNew buyGame;
        /// <summary>
        /// Handle returned by BeginShowSelector; Update polls it while GameSaveRequested or
        /// GameLoadRequested is set.
        /// </summary>
        IAsyncResult result;
        object stateobj;
        
        bool GameSaveRequested;
        bool GameLoadRequested;
        bool DoOnce;
        
        StorageDevice device;

        #endregion
        #region Initialization


        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public MainMenuScreen(SoundManager soundManager) : base(@"Menu\main_menu",soundManager)
        {
            // Create our menu entries.
            this.soundManager = soundManager;

            MenuEntryNew playGameMenuEntry = new MenuEntryNew( @"Menu\newGame",@"Menu\newGame2", "New Game");
            MenuEntryNew optionsMenuEntry  = new MenuEntryNew(@"Menu\settings",@"Menu\settings2", "Options");
            MenuEntryNew exitMenuEntry     = new MenuEntryNew(@"Menu\exit",@"Menu\exit2", "Exit");
            MenuEntryNew loadGameMenuEntry = new MenuEntryNew(@"Menu\loadGame",@"Menu\loadGame2", "Load Game");
            // Buy Game reuses the Load Game textures and only its label text differs; it is held
            // in a field so Update can take it out of the menu later.
            buyGame = new MenuEntryNew(@"Menu\loadGame",@"Menu\loadGame2", "Buy Game");

            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            optionsMenuEntry.Selected += OptionsMenuEntrySelected;
            // Exit goes through OnCancel, so choosing Exit and pressing cancel both raise the same
            // confirmation box.
            exitMenuEntry.Selected += OnCancel;
            loadGameMenuEntry.Selected += OnLoadGame;
            buyGame.Selected += OnBuy;

            MenuEntries.Add(playGameMenuEntry);
            MenuEntries.Add(optionsMenuEntry);
            MenuEntries.Add(loadGameMenuEntry);
            MenuEntries.Add(exitMenuEntry);

            // Buy Game is added last, so in trial mode it sits below Exit.
            if (Guide.IsTrialMode) MenuEntries.Add(buyGame);

            DoOnce = false;
            optionsScreen = new OptionsMenuScreen(soundManager);
        }


        #endregion

        #region Update & Draw

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Once the game is no longer in trial mode, for example after a purchase, the Buy Game
            // entry is removed on the next frame.
            if (!Guide.IsTrialMode && MenuEntries.Contains(buyGame))
            {
                MenuEntries.Remove(buyGame);
            }
            // EndShowSelector is called only after IsCompleted, so it does not block the frame;
            // the flag is cleared whatever the outcome, so a cancelled selector (null device) ends
            // the request too.
            if (GameSaveRequested && result.IsCompleted)
            {

                StorageDevice device = StorageDevice.EndShowSelector(result);
                if (device != null && device.IsConnected)
                {
                    DoSaveGame(device);
                }
                GameSaveRequested = false;
            }

            if (GameLoadRequested && result.IsCompleted)
            {
                StorageDevice device = StorageDevice.EndShowSelector(result);
                if (device != null && device.IsConnected)
                {
                    DoLoadGame(device);
                    
                    // The aircraft screen opens even when DoLoadGame found no save file; in that
                    // case it starts from the data that OnLoadGame cleared.
                    GameData.clearPlayerSelection();
                    optionsScreen.SetLoadAttributes();
                    ScreenManager.AddScreen(new AircraftSelectScreen0(soundManager), ControllingPlayer);

                }
                GameLoadRequested = false;
            }
            
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen );
            
        
        }

        #endregion

        #region Handle Input


        /// <summary>
        /// Event handler for when the Play Game menu entry is selected.
        /// </summary>
        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Wipes all GameData before a fresh run, so nothing from an earlier game or load
            // carries over.
            GameData.clearAll();
            ScreenManager.AddScreen(new AircraftSelectScreen0(soundManager), e.PlayerIndex);

        }
        


        /// <summary>
        /// Event handler for when the Options menu entry is selected.
        /// </summary>
        void OptionsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The same OptionsMenuScreen instance is reused every time, so its state lasts across
            // visits and Update can call SetLoadAttributes on it after a load.
            ScreenManager.AddScreen(optionsScreen, e.PlayerIndex);
        }


        /// <summary>
        /// When the user cancels the main menu, ask if they want to exit the sample.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {

            MessageBoxScreen confirmExitMessageBox =
                new MessageBoxScreen("Are you sure you want to exit?", soundManager);

            confirmExitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmExitMessageBox, playerIndex);
        }

        void OnBuy(object sender, PlayerIndexEventArgs e)
        {
            // Show the marketplace if the player is allowed to. This is a web
            // link on Windows machines
            if (e.PlayerIndex.CanBuyGame())
                Guide.ShowMarketplace(e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to exit" message box.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }

        void OnSaveGame(object sender, PlayerIndexEventArgs e)
        {
            
            GameSaveRequested = true;
            // The selector is always started for PlayerIndex.One, not for the player who made the
            // request.
            result = StorageDevice.BeginShowSelector(PlayerIndex.One, null, null);

        }

        void OnLoadGame(object sender, PlayerIndexEventArgs e)
        {
            // Loading needs a signed-in, non-guest profile; otherwise the sign-in guide opens with
            // four panes and onlineOnly false, and no load begins.
            if(Gamer.SignedInGamers[e.PlayerIndex] == null)
            {
                Guide.ShowSignIn(4, false);

            }
            else if (Gamer.SignedInGamers[e.PlayerIndex].IsGuest)
            {

                Guide.ShowSignIn(4, false);
            }
            else
            {
                // GameData is cleared before the selector starts, so if the player cancels the
                // selector, the cleared state stays.
                GameData.clearAll();
                GameLoadRequested = true;
                result = StorageDevice.BeginShowSelector(e.PlayerIndex, null, null);
            }

        }

        /// <summary>
        /// Async callback form of the selector: it keeps the device in the field, then runs the
        /// save followed by the load.
        /// </summary>
        void GetDevice(IAsyncResult result)
        {
            device = StorageDevice.EndShowSelector(result);


            if (device != null && device.IsConnected)
            {
                DoSaveGame(device);
                DoLoadGame(device);
            }
        }
        
        static void DoSaveGame(StorageDevice device)
        {
        }

        /// <summary>
        /// Opens a container synchronously: it blocks the calling thread on the wait handle until
        /// the open finishes, then closes the handle.
        /// </summary>
        public static StorageContainer OpenContainer(StorageDevice storageDevice, string saveGameName)
        {
            // Open a storage container
            IAsyncResult result =
                storageDevice.BeginOpenContainer(saveGameName, null, null);

            // Wait for the WaitHandle to become signaled.
            result.AsyncWaitHandle.WaitOne();
            StorageContainer container = storageDevice.EndOpenContainer(result);

            // Close the wait handle.
            result.AsyncWaitHandle.Close();

            return container;
        } 

        static void DoLoadGame(StorageDevice device)
        {
            StorageContainer container = OpenContainer(device, "NanoSquad");

            string filename = "savegame.sav";


            // With no save file, the container is disposed and GameData is left as it was.
            if (!container.FileExists(filename))
            {
                container.Dispose();

                return;
            }

            Stream stream = container.OpenFile(filename, FileMode.Open, FileAccess.Read);

            XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
            // Fields are copied one by one from SaveGameData into the static GameData, so any
            // field added to the save must also be copied here.
            SaveGameData data = (SaveGameData)serializer.Deserialize(stream);
            GameData.stage = data.currentStage;
            GameData.AttackerLevel = data.AttackerLevel;
            GameData.AttackerScore = data.AttackerScore;
            GameData.AttackerEXP = data.AttackerEXP;

            GameData.DefenderLevel = data.DefenderLevel;
            GameData.DefenderScore = data.DefenderScore;
            GameData.DefenderEXP = data.DefenderEXP;

            
            GameData.SpeedLevel = data.SpeedLevel;
            GameData.SpeedScore = data.SpeedScore;
            GameData.SpeedEXP = data.SpeedEXP;

            GameData.HunterLevel = data.HunterLevel;
            GameData.HunterScore = data.HunterScore;
            GameData.HunterEXP = data.HunterEXP;

            GameData.Difficulity = data.Difficulity;
            GameData.Volume = data.Volume;
            GameData.language = data.language;

            GameData.stage1Completed = data.stage1Completed;
            GameData.stage2Completed = data.stage2Completed;
            GameData.stage3Completed = data.stage3Completed;
            GameData.stage4Completed = data.stage4Completed;
            GameData.stage5Completed = data.stage5Completed;
            GameData.stage6Completed = data.stage6Completed;

            // Only "ar" selects Arabic; any other value, including null from an older save, falls
            // back to English.
            if (GameData.language == "ar")
            {
                GameData.ChangeLanguageToArabic();
            }
            else
            {
                GameData.ChangeLanguageToEnglish();
            }

            // The stream is closed before the container is disposed, since the file belongs to
            // that container.
            stream.Close();
            container.Dispose();

        }
        #endregion
    }
}
