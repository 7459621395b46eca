/*
 * Defines an enemy element with 400,000 health and one small triangular hitbox. Its Update and
 * Draw add nothing and pass straight to Enemy.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.ControlledSprites;
using NanoSquad.AutomatedSprites;

namespace NanoSquad.GameElements
{   
    /// <summary>
    /// This is enemy core element.
    /// </summary>
    public class ShieldCore: Enemy
    {
        #region Constructor
        public ShieldCore(Texture2D texture): base(texture)
        {
            this.texture = texture;
            
            // Vector2 is for three corners of enemy boundary triangles
            Vector2[] relativeTri;
            Vector2[] absoluteTri;

            // Only current health is set here; scale 1 draws the texture at its own size.
            HealthPoints = 400000;
            scale = 1f;


            #region Collision Bounding

            // Triangle relative to the sprite: a 44 px edge at x=10 and a point at x=-15 on the
            // centre line.
            relativeTri = new Vector2[]
            {
                new Vector2( 10, 22),
                new Vector2( 10,-22),
                new Vector2(-15, 00),
            };

            // All-zero corners, added at the same index as relativeTri so the parallel lists stay
            // paired.
            absoluteTri = new Vector2[]
            {
                Vector2.Zero,
                Vector2.Zero,
                Vector2.Zero
            };

            listOfRelativeTriangles.Add(relativeTri);
            listOfTriangles.Add(absoluteTri);
            #endregion
            
        }
        #endregion

        /// <summary>
        /// Overrides with no extra behaviour; any core-specific logic would go around the base
        /// call.
        /// </summary>
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager,
            NanoSquad.SoundManager.SoundManager soundManager)
        {
            base.Update(gameTime, spriteManager, soundManager);
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            base.Draw(spriteBatch,gameTime);
        }

    }//end of class ShieldCore

}//end of namespace
