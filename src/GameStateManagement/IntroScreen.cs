/*
 * Shows a splash logo that fades in, holds, and fades out, then hands control to the next screen.
 * The constructor plays the "encounter" sound and switches GameData to English. Update steps alpha
 * once per call after a short stall, and Draw tints the logo by that alpha. When the fade-out
 * ends, Update adds MainMenuScreen if GameData.forXbox is set and LanguageSelectionScreen
 * otherwise, then removes itself from the ScreenManager.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using NanoSquad;
using NanoSquad.SoundManager;
using NanoSquad.Text;

namespace GameStateManagement
{
    class IntroScreen : GameScreen
    {

        SoundManager soundManager;
        string intro;
        SpriteFont font;
        /// <summary>
        /// Logo opacity from 0 to 1; Draw multiplies the white tint by it, so 0 is invisible and 1
        /// is fully drawn.
        /// </summary>
        float alpha;
        float alpha2;
        bool logoactive;
        bool increase = true;
        /// <summary>
        /// Updates to wait before the fade moves: 10 at start, then reset to 120 once the logo is
        /// fully visible. While it is above 0 the fade branches are skipped.
        /// </summary>
        int stall = 10;
        public IntroScreen(SoundManager soundManager)
        {
            this.soundManager = soundManager;
            intro = ArabicLocalization.XNAArabicSupport.CorrectArabicString(Menus.MakingOf);
            soundManager.PlaySound("encounter");
            alpha = 0;
            alpha2 = 0;
            GameData.ChangeLanguageToEnglish();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            if (stall <= 0)
            {
                // Fade-in adds 0.02 per update, so it takes about 50 updates to go from 0 to 1
                // after the first 10-update stall.
                if (!logoactive && increase && alpha < 1)
                {
                    alpha += 0.02f;
                    if (alpha >= 1)
                    {
                        // Clearing increase sends later updates to the fade-out branch, which
                        // starts after the 120-update hold.
                        increase = false;
                        stall = 120;
                    }
                }
                else if (!logoactive && !increase)
                {
                    alpha -= 0.02f;
                    // Once alpha reaches 0 the next screen is added first, and only then is this
                    // screen removed.
                    if (alpha <= 0)
                    {
                        
                        
                            if (GameData.forXbox)
                            ScreenManager.AddScreen(new MainMenuScreen(soundManager), null);
                            else
                            ScreenManager.AddScreen(new LanguageSelectionScreen(soundManager), null);
                        
                    
                        
                        ScreenManager.RemoveScreen(this);
                    }
                }
            }
            else
            {
                stall--;
            }
            // The sound manager is updated on every call, including during stalls.
            soundManager.Update();
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        public override void Draw(GameTime gameTime)
        {
            // ContentManager caches loaded assets, so calling Load on every frame returns the same
            // instance rather than reading the file again.
            Texture2D logo = ScreenManager.Game.Content.Load<Texture2D>("logo6");
            if (GameData.forXbox)
                 logo = ScreenManager.Game.Content.Load<Texture2D>("logo5");
            ScreenManager.Game.Content.Load<SpriteFont>(@"Fonts\ArabicFont");
ScreenManager.Game.Content.Load<SpriteFont>(@"Fonts\MenuFont");
            ScreenManager.Game.Content.Load<SpriteFont>(@"Fonts\MenuFont2");
            ScreenManager.SpriteBatch.Begin();
            // The origin is the logo's centre, so the Vector2 given is where its centre lands:
            // (600, 400) on Xbox and (640, 300) otherwise.
            if (GameData.forXbox)
            ScreenManager.SpriteBatch.Draw(logo, new Vector2(600, 400), new Rectangle(0, 0, logo.Width, logo.Height), new Color(255, 255, 255) * alpha, 0, new Vector2(logo.Width, logo.Height) / 2, 1f, SpriteEffects.None, 0.99f);
            else
            ScreenManager.SpriteBatch.Draw(logo, new Vector2(640, 300), new Rectangle(0, 0, logo.Width, logo.Height), new Color(255, 255, 255) * alpha, 0, new Vector2(logo.Width, logo.Height) / 2, 1f, SpriteEffects.None, 0.99f);
            ArabicLocalization.XNAArabicSupport.CorrectArabicString("ملاحظة: للمتعة القصوى، من الأفضل أن تلعب بأربعة لاعبين.");
            ScreenManager.SpriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
