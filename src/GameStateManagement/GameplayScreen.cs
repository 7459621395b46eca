/*
 * Runs one stage of play. LoadContent builds a SpriteManager from the game and takes its sound
 * manager; Update advances that manager only while the screen is active, and Draw clears to black
 * and hands it the shared SpriteBatch. Every frame, Update also checks whether the boss is dead.
 * If so, it writes each aircraft's state back to GameData, stops vibration on all four gamepads,
 * asks every screen to exit, and adds a background plus either a score screen or a save screen.
 * HandleInput opens the pause menu when a player asks to pause or when a gamepad that was recorded
 * as connected is unplugged.
 */
#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using NanoSquad;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.GameElements;
using NanoSquad.ControlledSprites;
using NanoSquad.Stages;

#endregion

namespace GameStateManagement
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    class GameplayScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// Created in LoadContent and unloaded in UnloadContent, so assets loaded through it last
        /// only as long as this screen.
        /// </summary>
        ContentManager content;
        SpriteFont gameFont;
        GraphicsDeviceManager graphics;
        public SpriteBatch spriteBatch;
        SpriteManager spriteManager;
        SoundManager soundManager;
        /// <summary>
        /// Holds the trial-mode value seen on the previous HandleInput call, so a switch from trial
        /// to full mode can be detected.
        /// </summary>
        bool wasTrialMode = false;
        Random random = new Random();

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public GameplayScreen()
        {
          
            // The 1.5 second fade-in is three times longer than the 0.5 second fade-out, and
            // longer than the 0.5 seconds the craft menus use.
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }


        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            // The null check creates the manager only once, so a repeated LoadContent call reuses
            // the existing ContentManager.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            ((GameStateManagementGame)ScreenManager.Game).spriteBatch = ScreenManager.SpriteBatch;
            // The SpriteManager holds the play state that Update and Draw drive. It is built after
            // the game's spriteBatch field has been pointed at the screen manager's batch.
            spriteManager = new SpriteManager((GameStateManagementGame)ScreenManager.Game);
            // The same sound manager is passed to the pause, score and save screens opened from
            // this screen.
            soundManager = spriteManager.soundManager;

            gameFont = content.Load<SpriteFont>("gamefont");
            
            // Tells the game loop to ignore the time spent loading, so the first gameplay Update
            // does not try to catch up on it.
            ScreenManager.Game.ResetElapsedTime();

            // The sprite manager's font is loaded through this screen's content manager, so
            // UnloadContent releases it too.
            spriteManager.font = content.Load<SpriteFont>("GameFont");

            // Player sprites load their content only after the sprite manager that holds them has
            // been built.
            foreach (Sprite ship in spriteManager.PlayerSprites)
                ship.LoadContent();
                
        }


        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            // Releases every asset loaded through this screen's ContentManager, including both
            // fonts loaded in LoadContent.
            content.Unload();
        }

        #endregion

        #region Update and Draw


        /// <summary>
        /// Updates the state of the game. This method checks the GameScreen.IsActive
        /// property, so the game will stop updating when the pause menu is active,
        /// or if you tab away to a different application.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // This check sits outside the IsActive test, so a boss death ends the stage even while
            // the screen is paused or covered.
            if (spriteManager.BossIsDead)
            {
                // The four named aircraft save their state first. The loops below then save each
                // aircraft in the live and dead lists.
                spriteManager.attcker.SetToGameData();
                spriteManager.defender.SetToGameData();
                spriteManager.speed.SetToGameData();
                spriteManager.hunter.SetToGameData();


                // All four pads are set to zero vibration, so any rumble started during play stops
                // when the stage ends.
                GamePad.SetVibration(PlayerIndex.One, 0f, 0f);
                GamePad.SetVibration(PlayerIndex.Two, 0f, 0f);
                GamePad.SetVibration(PlayerIndex.Three, 0f, 0f);
                GamePad.SetVibration(PlayerIndex.Four, 0f, 0f);

                // A merged aircraft does not save itself; its parts save instead, two for
                // DuoMergeAircraft and four for QuadAircraft. Any other PlayerAircraft calls
                // SetToGameData on itself.
                foreach (PlayerAircraft ship in spriteManager.PlayerSprites)
                {
                    if (!(ship is DuoMergeAircraft) && !(ship is QuadAircraft))
                        ship.SetToGameData();

                    if ((ship is DuoMergeAircraft))
                    {
                        ((DuoMergeAircraft)ship).a.SetToGameData();
                        ((DuoMergeAircraft)ship).b.SetToGameData();
                    }
                    
                    if ((ship is QuadAircraft))
                    {
                        ((QuadAircraft)ship).a.SetToGameData();
                        ((QuadAircraft)ship).b.SetToGameData();
                        ((QuadAircraft)ship).c.SetToGameData();
                        ((QuadAircraft)ship).d.SetToGameData();
                    }
                }
                
                // Aircraft in the dead list follow the same rule, so their state is written to
                // GameData as well.
                foreach (PlayerAircraft ship in spriteManager.DeadPlayerAircraft)
                {
                    if (!(ship is DuoMergeAircraft) && !(ship is QuadAircraft))
                        ship.SetToGameData();

                    if ((ship is DuoMergeAircraft))
                    {
                        ((DuoMergeAircraft)ship).a.SetToGameData();
                        ((DuoMergeAircraft)ship).b.SetToGameData();
                    }

                    if ((ship is QuadAircraft))
                    {
                        ((QuadAircraft)ship).a.SetToGameData();
                        ((QuadAircraft)ship).b.SetToGameData();
                        ((QuadAircraft)ship).c.SetToGameData();
                        ((QuadAircraft)ship).d.SetToGameData();
                    }
                }

                // Every current screen is asked to exit, this one included. The screens added
                // after this loop are not part of it.
                foreach (GameScreen screen in ScreenManager.GetScreens())
                    screen.ExitScreen();
                ScreenManager.AddScreen(new BackgroundScreen(), ControllingPlayer);

                // When goToStageSelection is false, the current stage is marked complete and the
                // score screen opens. When it is true, the save screen opens and no completion
                // flag is set.
                if (!spriteManager.goToStageSelection)
                {
                    // The stage values count from zero and the flags count from one. For example,
                    // NanoSquadStages.Two sets stage3Completed.
                    if (GameData.stage == NanoSquadStages.Zero)
                        GameData.stage1Completed = true;
                    else if (GameData.stage == NanoSquadStages.One)
                        GameData.stage2Completed = true;
                    else if (GameData.stage == NanoSquadStages.Two)
                        GameData.stage3Completed = true;
                    else if (GameData.stage == NanoSquadStages.Three)
                        GameData.stage4Completed = true;
                    else if (GameData.stage == NanoSquadStages.Four)
                        GameData.stage5Completed = true;
                    else if (GameData.stage == NanoSquadStages.Five)
                    {
                        // The last stage sets stage6finished as well as its completion flag.
                        GameData.stage6Completed = true;
                        GameData.stage6finished = true;
                    }


                    // Deaths and kills are passed in attacker, defender, hunter, speeder order,
                    // taken from the four named aircraft.
                    ScreenManager.AddScreen(new ScoreScreen(soundManager, spriteManager.attcker.NumberOfDeaths, spriteManager.attcker.NumberOfKills,
                        spriteManager.defender.NumberOfDeaths, spriteManager.defender.NumberOfKills, spriteManager.hunter.NumberOfDeaths,
                        spriteManager.hunter.NumberOfKills, spriteManager.speed.NumberOfDeaths, spriteManager.speed.NumberOfKills),
                        ControllingPlayer);
                }
                else
                {
                    ScreenManager.AddScreen(new SaveGameScreen(soundManager), ControllingPlayer);
                }
            }

            // The sprite manager only advances while the screen is active, so play freezes under
            // the pause menu.
            if (IsActive)
            {
                spriteManager.Update(gameTime);
            }
            
        }


        /// <summary>
        /// Lets the game respond to player input. Unlike the Update method,
        /// this will only be called when the gameplay screen is active.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // Read once per call and saved into wasTrialMode at the end of the call.
            bool currentTrialMode = Guide.IsTrialMode;

            // If trial mode has been turned off, reset the gamepad connection state
            if (!wasTrialMode == currentTrialMode && currentTrialMode == false)
            {
                // This runs only when wasTrialMode is true and the current value is false, that
                // is, on the switch from trial to full mode. Clearing all four flags means no pad
                // counts as previously connected, so the disconnect check cannot fire on that
                // call.
                input.GamePadWasConnected[0] = false;
                input.GamePadWasConnected[1] = false;
                input.GamePadWasConnected[2] = false;
                input.GamePadWasConnected[3] = false;
            }
                    
            if (input == null)
                throw new ArgumentNullException("input");

            // Look up inputs for each player.
            for (int i = 0; i < InputState.MaxInputs; i++)
            {
                // Each player index below InputState.MaxInputs is checked in order, starting with
                // player one.
                KeyboardState keyboardState = input.CurrentKeyboardStates[i];
                GamePadState gamePadState = input.CurrentGamePadStates[i];

                // Only a pad recorded as connected can count as disconnected. For example,
                // unplugging pad 2 while GamePadWasConnected[1] is true makes this true at i = 1.
                bool gamepadDisconnected = !gamePadState.IsConnected && input.GamePadWasConnected[i];
                bool gamePaused = input.IsPauseGame((PlayerIndex)i);

                // The game pauses either if the user presses the pause button, or if
                // they unplug the active gamepad. This requires us to keep track of
                // whether a gamepad was ever plugged in, because we don't want to pause
                // on PC if they are playing with a keyboard and have no gamepad at all!
                if (gamePaused || gamepadDisconnected)
                {
                    // When a pause press and a disconnect happen together, the disconnect message
                    // is the one shown.
                    if (gamepadDisconnected == true)
                    {
                        // The message uses i + 1, so index 1 reads "Gamepad 2 is disconnected."
                        PauseMenuScreen.info = "Gamepad " + (i + 1) + " is disconnected.";
                    }
                    else
                    {
                        // Clearing the text stops a message left over from an earlier disconnect
                        // appearing on a normal pause.
                        PauseMenuScreen.info = "";
                    }

                    // Save connection state in input object
                    input.GamePadWasConnected[0] = GamePad.GetState(PlayerIndex.One).IsConnected;
                    input.GamePadWasConnected[1] = GamePad.GetState(PlayerIndex.Two).IsConnected;
                    input.GamePadWasConnected[2] = GamePad.GetState(PlayerIndex.Three).IsConnected;
                    input.GamePadWasConnected[3] = GamePad.GetState(PlayerIndex.Four).IsConnected;

                    // The pause menu gets this screen's controlling player, not the index i that
                    // caused the pause.
                    ScreenManager.AddScreen(new PauseMenuScreen(soundManager), ControllingPlayer);
                    ScreenManager.FadeBackBufferToBlack(80);
                    soundManager.MenuSound_CHIMES();
                    // Stopping the scan here means only one pause menu opens, even if several
                    // players pause in the same frame.
                    break;
                }
            }

            // Saved after the loop so the next call can compare against it.
            wasTrialMode = currentTrialMode;

        }


        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // This game has a black background.
            ScreenManager.GraphicsDevice.Clear
                (ClearOptions.Target, Color.Black, 0, 0);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            // All of the sprite manager's drawing shares a single Begin/End pair with default
            // settings.
            spriteBatch.Begin();

            spriteManager.Draw(spriteBatch, gameTime);

            spriteBatch.End();


            // Called after End, so the base draw runs outside this batch.
            base.Draw(gameTime);
        }

        #endregion
    }
}
