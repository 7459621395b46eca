/*
 * Draws a score meter at the top centre of the screen: a circle, an image and a glow layer, with
 * the score shown as a percentage beneath them. Update clamps Score to MaxScore, derives the layer
 * opacity from the score, and pulses the glow and image scale once the meter is full. Draw only
 * reads the values Update sets, so Update must run for the meter to reflect a new Score.
 */
using NanoSquad.SpriteManager;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using NanoSquad.SoundManager;
using GameStateManagement;
using Microsoft.Xna.Framework.GamerServices;

namespace NanoSquad.GameScreens
{
   public class QuadHUD: Sprite
    {
       public Texture2D Circle, QuadImage, QuadGlow;
       /// <summary>
       /// Kept at 0 while the meter is below full. When full, it bounces between about 0.2 and
       /// 0.98.
       /// </summary>
       public float glowOpacity ;
       public bool glowIncrease;
       public int Score, MaxScore;
       public SpriteFont font;

       public QuadHUD(Texture2D Circle,Texture2D QuadImage,Texture2D QuadGlow,SpriteFont font)
            : base(Circle)
        {
            this.Circle = Circle;
            this.QuadImage = QuadImage;
            this.QuadGlow = QuadGlow;
            position = new Vector2(SystemSetting.WIDTH_RES / 2, 75);
            this.font = font;
            MaxScore = 100;
            glowOpacity = 1;
           
        }

       public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
       {

           // The circle uses a fixed scale of 1, so only the image and glow layers pulse.
           spriteBatch.Draw(Circle,position,null,Color.White*opacity,
               rotation,center,1*vectorScale,spriteEffect,0);
           spriteBatch.Draw(QuadImage, position, null, Color.White * opacity,
               rotation, center, scale*vectorScale, spriteEffect, 0);
           spriteBatch.Draw(QuadGlow, position, null, Color.White*glowOpacity,
               rotation, center, scale*vectorScale, spriteEffect, 0);


            // Integer percentage: Score 37 with MaxScore 100 gives 3700 / 100 = "37%", and with
            // MaxScore 200 it gives 3700 / 200 = "18%".
            string msg = (Score*100 / MaxScore).ToString() + "%";
            // Four black copies offset one pixel in each direction form an outline around the
            // white text drawn last.
            spriteBatch.DrawString(font, msg, position + new Vector2(1, 25), Color.Black * 0.6f,
                0, font.MeasureString(msg) / 2, 0.75f, 0, 1);
            spriteBatch.DrawString(font, msg, position + new Vector2(-1, 25), Color.Black * 0.6f,
                0, font.MeasureString(msg) / 2, 0.75f, 0, 1);
            spriteBatch.DrawString(font, msg, position + new Vector2(0, 26), Color.Black * 0.6f,
                0, font.MeasureString(msg) / 2, 0.75f, 0, 1);
            spriteBatch.DrawString(font, msg, position + new Vector2(0, 24), Color.Black * 0.6f,
                0, font.MeasureString(msg) / 2, 0.75f, 0, 1);
            spriteBatch.DrawString(font, msg, position + new Vector2(0, 25), Color.White * 1f,
                0, font.MeasureString(msg) / 2, 0.75f, 0, 1);
       }

       public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
       {
           // The bounds are rebuilt each step from the current position and the circle texture's
           // size.
           rectangle = new Rectangle((int)position.X, (int)position.Y, Circle.Width, Circle.Height);

           // Clamping first keeps the opacity value at most 100 + 100 × 1.55 = 255 for the default
           // MaxScore, so the byte cast does not wrap; Score 50, for example, gives 177 / 255,
           // about 0.69.
           if (Score > MaxScore)
               Score = MaxScore;

           // Maps 0..100 to 100..255 of 255: 0 gives 0.39, 100 gives full opacity.
           opacity=(byte)(100+Score*1.55f) / 255f;

           // While full, the glow moves 0.02 per step and the image scale moves 0.005 the opposite
           // way. Coming from 0 with glowIncrease false, the first step gives -0.02, which is
           // below 0.2, so the direction flips to increasing.
           if (Score >= MaxScore)
           {
               if (glowIncrease == true)
               {
                   glowOpacity += 0.02f;
                   scale -= 0.005f;
                   if (glowOpacity >= 0.98)
                       glowIncrease = false;
               }
               else if (glowIncrease ==false)
               {
                   glowOpacity -= 0.02f;
                   scale += 0.005f;
                   if (glowOpacity <= 0.2f)
                       glowIncrease = true ;
               }
           }
           else
           {
               // Dropping below full hides the glow at once. glowIncrease keeps its last value for
               // the next time the meter fills.
               glowOpacity = 0;
           }

           if (Score > MaxScore)
               Score = 0;
       }

        /// <summary>
        /// Returns a new meter sharing the same textures and font. Score, MaxScore and glow state
        /// start fresh rather than being copied.
        /// </summary>
        public override Sprite Clone()
        {
            return new QuadHUD(Circle, QuadImage, QuadGlow, font);
        }
    }
}
