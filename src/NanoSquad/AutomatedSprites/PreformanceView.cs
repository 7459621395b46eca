/*
 * Shows a translucent debug panel with the number of sprites in each of the sprite manager's
 * lists, plus a frame rate. Update copies the list counts and closes each one-second window. Draw
 * renders the panel and also counts frames. The two methods share frameCounter, so the rate shown
 * is the number of Draw calls in the last completed second.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SoundManager;
using NanoSquad.SpriteManager;
using System;

namespace NanoSquad.AutomatedSprites
{
    public class PreformanceView : Score
    {
        int enemyNum;
        int enemyShotNum;
        int PlayerNum;
        int PlayerShotNum;
        int GameElementNum;
        int BackgroundElementNum;
        int ScoreNum;
        /// <summary>
        /// Draw calls counted in the last completed second. It reads 0 until the first full second
        /// has passed.
        /// </summary>
        int frameRate = 0;
        /// <summary>
        /// Draw calls so far in the current window; Update copies it into frameRate and then zeroes
        /// it.
        /// </summary>
        int frameCounter = 0;
        /// <summary>
        /// Game time gathered toward closing the current one-second window.
        /// </summary>
        TimeSpan elapsedTime = TimeSpan.Zero;
        public PreformanceView(Texture2D texture, SpriteFont font)
            : base("", texture, font)
        {
            this.font = font;
            // Anchors the panel near the bottom right, 50 pixels above the bottom edge plus its
            // own height. It is shifted left by 44 pixels plus its width plus 10, so its right
            // edge sits 54 pixels from the right side.
            position = new Vector2(SystemSetting.WIDTH_RES - 44, SystemSetting.HEIGHT_RES - texture.Height - 50) - new Vector2(texture.Width + 10, 0);
            scale = 0.5f;
        }
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            enemyNum = spriteManager.EnemySprites.Count;
            enemyShotNum = spriteManager.EnemyShots.Count;
            PlayerNum = spriteManager.PlayerSprites.Count;
            PlayerShotNum = spriteManager.PlayerShots.Count;
            GameElementNum = spriteManager.GameElements.Count;
            BackgroundElementNum = spriteManager.BackgroundElements.Count;
            ScoreNum = spriteManager.ScoreList.Count - 1;
            
            elapsedTime += gameTime.ElapsedGameTime;

            // Subtracting one second, rather than zeroing, keeps the overshoot: after 1.016 s the
            // next window starts at 0.016 s. At 60 drawn frames per second, frameRate then reads
            // 60.
            if (elapsedTime > TimeSpan.FromSeconds(1))
            {
                elapsedTime -= TimeSpan.FromSeconds(1);
                frameRate = frameCounter;
                frameCounter = 0;
            }
            

        }
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // Counted here rather than in Update, so the rate measures frames actually drawn, not
            // updates run.
            frameCounter++;
            // Background drawn at alpha 80. Labels sit at x = 10 and values at the panel width
            // minus 20, in rows 20 pixels apart from y = 30. The title uses 1.9 times the text
            // scale.
            spriteBatch.Draw(texture, position, new Color(255,255,255,80));
            spriteBatch.DrawString(font, "Preformance", position + new Vector2(10, 0), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, 1.9f * scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, "Enemy:", position + new Vector2(10, 30), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, enemyNum.ToString(), position + new Vector2(texture.Width - 20, 30), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, "Enemy Shots:", position + new Vector2(10, 50), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, enemyShotNum.ToString(), position + new Vector2(texture.Width - 20, 50), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, "Player:", position + new Vector2(10, 70), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, PlayerNum.ToString(), position + new Vector2(texture.Width - 20, 70), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, "Player Shots:", position + new Vector2(10, 90), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, PlayerShotNum.ToString(), position + new Vector2(texture.Width - 20, 90), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, "Game Element:", position + new Vector2(10, 110), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, GameElementNum.ToString(), position + new Vector2(texture.Width - 20, 110), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, "Background Element:", position + new Vector2(10, 130), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, BackgroundElementNum.ToString(), position + new Vector2(texture.Width - 20, 130), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, "Score:", position + new Vector2(10, 150), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, ScoreNum.ToString(), position + new Vector2(texture.Width - 20, 150), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, "Frame Rate:", position + new Vector2(10, 170), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, frameRate.ToString(), position + new Vector2(texture.Width - 20, 170), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            spriteBatch.DrawString(font, "Frame Counter:", position + new Vector2(10, 190), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
            // Shows the running count for the current, unfinished second, so it climbs and drops
            // back to 0 each second.
            spriteBatch.DrawString(font, frameCounter.ToString(), position + new Vector2(texture.Width - 20, 190), new Color(255, 255, 255, opacity), 0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
        }
    }
}
