/*
 * Shows a full-screen cheat-sheet picture chosen by the game's language, and closes the screen as
 * soon as any menu entry is selected. It uses the CraftScreen base with the title "blank" and the
 * shared SoundManager, which it also ticks on every update.
 */
#region Using Statements
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;


using NanoSquad;
using NanoSquad.SoundManager;


#endregion

namespace GameStateManagement
{
    class CheatSheetScreen : CraftScreen
    {
        #region Initialization

        /// <summary>
        /// The same SoundManager instance is handed to the base constructor and kept here so Update
        /// can tick it.
        /// </summary>
        SoundManager soundManager;
        public CheatSheetScreen(SoundManager soundManager)
            : base("blank", soundManager)
        {
            this.soundManager = soundManager;
        }



        #endregion
        #region Update and Draw

        /// <summary>
        /// Updates the sound manager and the screen.
        /// </summary>

        public override void Update(GameTime gameTime,
                                        bool otherScreenHasFocus,
                                        bool coveredByOtherScreen)
        {
            
            soundManager.Update();

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }
        /// <summary>
        /// Draws the cheat sheet in the current language.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;     
            // In a regular C# string each doubled backslash is one character, so this asset name
            // holds two backslashes.
            String filename = "Menu\\\\CheatSheet";
            if (NanoSquad.GameData.language == "ar")
            {
                // Only the language code "ar" selects the Arabic image; every other language gets
                // the default one.
                filename += "Ar";
            }
            Texture2D instructions = ScreenManager.Game.Content.Load<Texture2D>(filename);

            spriteBatch.Begin();
              spriteBatch.Draw(instructions, Vector2.Zero, null, Color.White, 0f, Vector2.Zero, 1, SpriteEffects.None, 0f);
            spriteBatch.End();

            base.Draw(gameTime);
        }
        #endregion



        protected override void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            // Ignores which entry was chosen, so any selection leaves the screen.
            ExitScreen();
        }


    }
}
