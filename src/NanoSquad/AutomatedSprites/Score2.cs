/*
 * Shows a text message that drifts upward, fades out, then asks the sprite manager to drop it.
 * Each Update moves it by velocity and lowers opacity, and Draw renders the string centred on its
 * position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using System;

namespace NanoSquad.AutomatedSprites
{
    public class Score2 : Score
    {
        public SpriteFont font;
        Random Movement;
        string message;

        public Score2(string message, Texture2D texture, SpriteFont font)
            : base(message, texture, font)
        {
            this.font = font;
            Movement = new Random();

            velocity = new Vector2(0, -1);
            this.message = message;
            opacity = 1f;
            scale = 1f;
        }
        
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Velocity is set once to (0, -1), so the text rises one unit per update whatever the
            // elapsed time.
            this.position += velocity;
            opacity -= 0.002f;
            // Starting at 1, opacity drops below zero after about 500 updates; removal is queued
            // in ToBeRemovedSprites, not done here.
            if (opacity < 0.0f) spriteManager.ToBeRemovedSprites.Add(this);
        }
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // Half the measured text size as origin centres the string on position, and white
            // times opacity fades it.
            spriteBatch.DrawString(font, message, position, new Color(255, 255, 255) * opacity, 0, font.MeasureString(message) / 2f, scale, SpriteEffects.None, 1);
        }
    }
}
