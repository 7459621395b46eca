/*
 * Shows a spinner screen while one set of screens is swapped for another. Load asks every current
 * screen to exit and adds a new loading screen that holds the screens to show next. Draw watches
 * until the loading screen is active and the only screen left, then sets otherScreensAreGone. The
 * Update after that removes the loading screen and adds the held screens. While waiting, Draw
 * shows a rotating circle plus either an image or a text label, depending on the platform.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using GameStateManagement;
using Microsoft.Xna.Framework.Content;
using ArabicLocalization;
using NanoSquad;

namespace GameStateManagement
{
    internal class LoadingScreen : GameScreen
    {
        bool loadingIsSlow;
        bool otherScreensAreGone;

        private Texture2D LoadingCircle;
        private float circleRotation = 0;
        private Texture2D NowLoading;

        /// <summary>
        /// Screens to add once the old ones are gone. Null entries are skipped when they are added.
        /// </summary>
        GameScreen[] screensToLoad;

        /// <summary>
        /// Private, so instances come only through Load. Both textures are loaded here because Draw
        /// needs them from its first call, and the 0.5 s TransitionOnTime fades the screen in.
        /// </summary>
        private LoadingScreen(ScreenManager screenManager, bool loadingIsSlow,
                              GameScreen[] screensToLoad)
        {
            this.loadingIsSlow = loadingIsSlow;
            this.screensToLoad = screensToLoad;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);

            LoadingCircle = screenManager.Game.Content.Load<Texture2D>(@"Menu\LoadingCircle");
            NowLoading = screenManager.Game.Content.Load<Texture2D>(@"Menu\NowLoading2");
        }



        /// <summary>
        /// Calls ExitScreen on every screen the manager lists, then adds the loading screen for
        /// controllingPlayer. The requested screens are not added yet; they wait until Update sees
        /// the old ones gone.
        /// </summary>
        public static void Load(ScreenManager screenManager,
                                          bool loadingIsSlow, PlayerIndex? controllingPlayer,
                                          params GameScreen[] screensToLoad)
        {
            foreach (GameScreen screen in screenManager.GetScreens())
                screen.ExitScreen();


            LoadingScreen loadingScreen = new LoadingScreen(screenManager,
                                                         loadingIsSlow,
                                                         screensToLoad);

            screenManager.AddScreen(loadingScreen, controllingPlayer);
        }



        #region Update and Draw

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);


            // The flag is set in Draw, so the swap takes place on the first Update after the Draw
            // that saw this screen alone and active.
            if (otherScreensAreGone)
            {
                ScreenManager.RemoveScreen(this);
                // Each new screen receives this screen's ControllingPlayer. The loading screen is
                // removed before they are added, so it never sits among them.
                foreach (GameScreen screen in screensToLoad)
                {
                    if (screen != null)
                        ScreenManager.AddScreen(screen, ControllingPlayer);
                }

                // Once the load has finished, we use ResetElapsedTime to tell the game's
                // timing mechanism that we have just finished a very long frame, and that
                // it should not try to catch up.
                ScreenManager.Game.ResetElapsedTime();
            }

        }

        public override void Draw(GameTime gameTime)
        {
            // If we are the only active screen, that means all the previous screens
            // must have finished transitioning off. We check for this in the Draw method
            // because it is more efficient to keep polling until they have all gone,
            // than to try to do the same calculation in every Update.
            
                if (ScreenState == ScreenState.Active &&
                    ScreenManager.GetScreens().Length == 1)
                {
                    otherScreensAreGone = true;
                }
         
            // The font is fetched through the content manager on every Draw.
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Game.Content.Load<SpriteFont>(@"Fonts\MenuFont2");
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);

            Vector2 textSize = font.MeasureString("Loading");
            Vector2 textPosition = (viewportSize - textSize) / 2;

            Color color = new Color(255, 255, 255, TransitionAlpha);

            // Rotation grows 0.01 radians per Draw call rather than per second, so spin speed
            // follows the frame rate: at 60 draws per second one full turn takes about 628 calls,
            // or 10.5 seconds.
            circleRotation += 0.01f;
            
            spriteBatch.Begin();
            // Half the texture size is used as the origin, so the circle spins about its own
            // centre at the middle of the screen.
            spriteBatch.Draw(LoadingCircle,
                               new Vector2(SystemSetting.WIDTH_RES / 2, SystemSetting.HEIGHT_RES / 2), null,
                               Color.White, circleRotation,
                               new Vector2(LoadingCircle.Width / 2, LoadingCircle.Height / 2), 1f,
                               SpriteEffects.None, 0);
            // Non-Xbox builds show the loading image over the circle. Xbox builds show the text
            // label below instead; exactly one of the two is drawn.
            if (!GameData.forXbox)
            {
                spriteBatch.Draw(NowLoading,
                                  new Vector2(SystemSetting.WIDTH_RES / 2, SystemSetting.HEIGHT_RES / 2), null,
                                  Color.White, 0f,
                                  new Vector2(NowLoading.Width / 2, NowLoading.Height / 2), 1f,
                                  SpriteEffects.None, 0);
            }

            if (GameData.forXbox)
            {
                // The word is drawn at 0.65 scale, centred on the screen centre by using half its
                // measured size as the origin.
                spriteBatch.DrawString(font, "Loading",
               new Vector2(SystemSetting.WIDTH_RES / 2, SystemSetting.HEIGHT_RES / 2), Color.White, 0f,
               font.MeasureString("Loading") / 2, 0.65f, SpriteEffects.None, 0);
            }

            spriteBatch.End();
        }
        #endregion
    }
}
