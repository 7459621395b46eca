/*
 * Shows a yes/no prompt that asks whether to save progress, and then continues to either the final
 * story or stage selection. Choosing Yes checks for a signed-in, non-guest profile and starts an
 * asynchronous storage-device selector. Update polls that selector each frame and, once it
 * completes on a connected device, writes the save and moves on. Choosing No skips saving and
 * moves on the same way. DoSaveGame copies the static GameData fields into a SaveGameData object
 * and writes it as XML to a single file in the storage container.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using ArabicLocalization;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Content;

using NanoSquad;
using NanoSquad.SoundManager;
using NanoSquad.Stages;



namespace GameStateManagement
{
    class SaveGameScreen : MenuScreen
    {
        SoundManager soundManager;

        /// <summary>
        /// Pending storage-device selector started by YesSelected; Update checks it for completion
        /// and ends it only when a request flag is set.
        /// </summary>
        IAsyncResult result;

        object stateobj;

        /// <summary>
        /// Request flags make Update end the selector exactly once; each is cleared after handling
        /// so the same result is not ended twice.
        /// </summary>
        bool GameSaveRequested;
        bool GameLoadRequested;

        /// <summary>
        /// Only GetDevice writes this field; Update declares its own local with the same name.
        /// </summary>
        StorageDevice device;

        public SaveGameScreen(SoundManager soundManager)
            : base("Menu\\WantToSave", soundManager)
        {
            // Create the menu entries.
            this.soundManager = soundManager;
            MenuEntryNew yesEntry = new MenuEntryNew("Menu\\Yes2", "Menu\\Yes1","Yes");
            
            MenuEntryNew noEntry = new MenuEntryNew("Menu\\No2", "Menu\\No1", "No");

            // Hook up menu event handlers.
            yesEntry.Selected += YesSelected;
            noEntry.Selected += NoSelected;

            // Add entries to the menu.
            MenuEntries.Add(yesEntry);
            MenuEntries.Add(noEntry);

            // Zeroes rumble on all four pads so vibration left over from gameplay stops while this
            // prompt is shown.
            GamePad.SetVibration(PlayerIndex.One, 0f, 0f);
            GamePad.SetVibration(PlayerIndex.Two, 0f, 0f);
            GamePad.SetVibration(PlayerIndex.Three, 0f, 0f);
            GamePad.SetVibration(PlayerIndex.Four, 0f, 0f);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            // ContentManager caches loaded assets, so loading these each frame returns the
            // already-loaded fonts after the first call.
            SpriteFont spriteFont = ScreenManager.Game.Content.Load<SpriteFont>(@"Fonts\ArabicFont");
            SpriteFont spriteFont2 = ScreenManager.Game.Content.Load<SpriteFont>(@"Fonts\MenuFont");
            
            String TitleText = XNAArabicSupport.CorrectArabicString("ملاحظة: ما حصلت عليه من مستوى في المرحلة سيبقى معك حتى لو خسرت المرحلة.");

            spriteBatch.Begin();
            spriteBatch.DrawString(spriteFont2, "Note: Your level will not reset, you will keep your level even if you could not complete the stage.", new Vector2(100, 530),
                              Color.White, 0, Vector2.Zero, 0.75f, SpriteEffects.None, 1);
            // The processed Arabic note sits 30 pixels above the English one and is drawn only
            // when GameData.forXbox is false.
            if (!GameData.forXbox)
            {
                spriteBatch.DrawString(spriteFont, TitleText, new Vector2(100, 500),
                                  Color.White, 0, Vector2.Zero, 0.75f, SpriteEffects.None, 1);
            }
            
            spriteBatch.End();

            base.Draw(gameTime);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Because && short-circuits, result is only read once GameSaveRequested is true, which
            // YesSelected sets right before assigning result.
            if (GameSaveRequested && result.IsCompleted)
            {
                StorageDevice device = StorageDevice.EndShowSelector(result);

                // If no device is chosen or it is disconnected, nothing is saved and the flag is
                // still cleared, so the prompt stays up and Yes can be chosen again.
                if ((device != null) && (device.IsConnected))
                {
                      DoSaveGame(device);
                      // The final story needs both stage Five and stage6finished, here and on the
                      // No path.
                      if (GameData.stage == NanoSquadStages.Five && GameData.stage6finished)
                      {
                          this.ScreenManager.AddScreen(new StoryFinal(soundManager), ControllingPlayer);
                      }
                      else
                      {
                          this.ScreenManager.AddScreen(new StageSelectScreen(soundManager), ControllingPlayer);
                      }
                    
                      // Music is stopped only after a successful save and screen change.
                      soundManager.soundPlayer.stopCat("Music");
                }

                GameSaveRequested = false;
            }

            if (GameLoadRequested && result.IsCompleted)
            {
                StorageDevice device = StorageDevice.EndShowSelector(result);

                if ((device != null) && (device.IsConnected))
                {
                    DoLoadGame(device);
                }

                GameLoadRequested = false;
            }

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        #region Handle Input

        /// <summary>
        /// Event handler for when the Yes menu entry is selected.
        /// </summary>
        void YesSelected(object sender, PlayerIndexEventArgs e)
        {

                // A missing profile or a guest cannot own save data, so the sign-in guide (four
                // panes, offline profiles allowed) is shown and no save starts.
                if ((Gamer.SignedInGamers[e.PlayerIndex] == null) ||
                    (Gamer.SignedInGamers[e.PlayerIndex].IsGuest))
                {
                    Guide.ShowSignIn(4, false);
                }
                else
                {
                        GameSaveRequested = true;
                        // Null callback and state mean nothing is notified on completion; Update
                        // detects it by polling IsCompleted.
                        result = StorageDevice.BeginShowSelector(e.PlayerIndex, null, null);
                }
                
                 

           
        }

        /// <summary>
        /// Event handler for when the No menu entry is selected.
        /// </summary>
        void NoSelected(object sender, PlayerIndexEventArgs e)
        {
            if (GameData.stage == NanoSquadStages.Five && GameData.stage6finished)
            {
                this.ScreenManager.AddScreen(new StoryFinal(soundManager), e.PlayerIndex);
            }
            else
            {
                this.ScreenManager.AddScreen(new StageSelectScreen(soundManager), e.PlayerIndex);
            }
            
            soundManager.soundPlayer.stopCat("Music");
        }

        private void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }

        /// <summary>
        /// The base cancel handling is not called, so the back button does not leave this prompt.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {

        }



        #endregion

/// <summary>
/// Ends a selector operation, keeps the chosen device in the field and, when it is connected, saves
/// and then calls DoLoadGame on it.
/// </summary>
void GetDevice(IAsyncResult result)

  {
    device = StorageDevice.EndShowSelector(result);

    if ((device != null) && (device.IsConnected))
    {
      DoSaveGame(device);
      DoLoadGame(device);
    }
  }

static void DoSaveGame(StorageDevice device)
{
    SaveGameData data = new SaveGameData();
    data.currentStage = GameData.stage;
    data.AttackerLevel = GameData.AttackerLevel;
    data.AttackerScore = GameData.AttackerScore;
    data.AttackerEXP = GameData.AttackerEXP;
    data.DefenderLevel = GameData.DefenderLevel;
    data.DefenderScore = GameData.DefenderScore;
    data.DefenderEXP = GameData.DefenderEXP;
    data.SpeedLevel = GameData.SpeedLevel;
    data.SpeedScore = GameData.SpeedScore;
    data.SpeedEXP = GameData.SpeedEXP;
    data.HunterLevel = GameData.HunterLevel;
    data.HunterScore = GameData.HunterScore;
    data.HunterEXP = GameData.HunterEXP;
    // Easy plays as Difficulity 1 with 24 lives and is saved as 0, which the load maps back to Easy.
    data.Difficulity = GameData.Difficulity2 == 24 ? 0 : GameData.Difficulity;
    data.Volume = GameData.Volume;
    data.language = GameData.language;
    data.stage1Completed = GameData.stage1Completed;
    data.stage2Completed = GameData.stage2Completed;
    data.stage3Completed = GameData.stage3Completed;
    data.stage4Completed = GameData.stage4Completed;
    data.stage5Completed = GameData.stage5Completed;
    data.stage6Completed = GameData.stage6Completed;
    
    // Any existing save file is deleted first, so the new XML replaces it instead of being written
    // over older content.
    StorageContainer container = MainMenuScreen.OpenContainer(device, "NanoSquad");

    string filename = "savegame.sav";

    if (container.FileExists(filename))
      container.DeleteFile(filename);

    Stream stream = container.CreateFile(filename);

    XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));

    serializer.Serialize(stream, data);

    // The stream is closed before the container is disposed, because disposing the container ends
    // access to its files.
    stream.Close();

    container.Dispose();
}

static void DoLoadGame(StorageDevice device)
{

}
    }
}
