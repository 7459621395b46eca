/*
 * Provides a short-lived shot carrying one collision triangle that fades out by 50 opacity per
 * update and then queues itself for removal.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using NanoSquad.AutomatedSprites;
using NanoSquad.SpriteManager;
using NanoSquad.GameElements;
using NanoSquad.SoundManager;

namespace NanoSquad.ControlledSprites
{
    public class DashShadow : Shots
    {
        #region Initialization
        /// <summary>
        /// The attack multiplier of 1 keeps AttackPower equal to the given attack power.
        /// </summary>
        public DashShadow(int attackPower,Texture2D loadedTexture)
            :base(attackPower, loadedTexture)
        {
            texture = loadedTexture;
            scale = 1f;
            AttackMultiplier = 1;
            AttackPower = (int)(attackPower * AttackMultiplier);
            // The relative triangle points from a tip 200 units ahead back to a base at -95, 80
            // units wide; the zeroed array at the same list index receives the placed points.
            Vector2[] relativeTriangle = { new Vector2(200, 0),new Vector2(-95, 40),new Vector2(-95, -40)};
            Vector2[] triangle = { Vector2.Zero, Vector2.Zero, Vector2.Zero };
            listOfRelativeTriangles.Add(relativeTriangle);
            listOfTriangles.Add(triangle);
        }

        /// <summary>
        /// Overridden as empty so no content is loaded here; the texture is the one passed to the
        /// constructor.
        /// </summary>
        public override void LoadContent()
        {
        }
        #endregion

        #region Methods
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Fades by 50 per update: from 255 it steps 205, 155, 105, 55, 5, and at 5 removal is
            // queued. Base Update still runs every call.
            if (opacity > 6)
                opacity -= 50f;
            else spriteManager.ToBeRemovedSprites.Add(this);
            base.Update(gameTime, spriteManager,soundManager);
        }
        #endregion
    }
}
