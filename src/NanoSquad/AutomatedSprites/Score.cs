/*
 * Floating text sprite that drifts up one pixel per update, grows from scale 0.5 toward 1.5 and
 * fades out, queuing itself for removal once its opacity drops below zero.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using NanoSquad.SpriteManager;
using System.Xml.Serialization;
using NanoSquad.GameScreens;
namespace NanoSquad.AutomatedSprites
{
   public class Score : Sprite
    {
        public SpriteFont font;
        Random Movement;
        string message;
       public Score(string message, Texture2D texture, SpriteFont font) : base(texture)
        {
            this.font = font;
            Movement = new Random();
            velocity = new Vector2(0, -1);
            this.message = message;
            scale = .5f;
        }

        public override void Update(GameTime gameTime,SpriteManager.SpriteManager spriteManager, NanoSquad.SoundManager.SoundManager soundManager)
        {
            // Grows by 0.01 per update while below 1.5, so from 0.5 it takes about 100 updates to
            // stop growing.
            if (scale < 1.5)
                scale += .01f;
            position += velocity;
            // At 0.012 per update, a starting opacity of 1 is still 0.004 after 83 updates and
            // falls below zero on the 84th.
            opacity -= .012f;
            if(opacity < 0)
                spriteManager.ToBeRemovedSprites.Add(this);
  	         base.Update(gameTime,spriteManager,soundManager);
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // Draws the message text rather than the texture, in white scaled by opacity, with
            // origin zero so it grows from its top-left corner.
            spriteBatch.DrawString(font, message, position, new Color(255, 255, 255) * opacity, 0, Vector2.Zero, scale, SpriteEffects.None, 1f);
        }
        public override Sprite Clone()
        {
            throw new NotImplementedException();
        }
    }
}
