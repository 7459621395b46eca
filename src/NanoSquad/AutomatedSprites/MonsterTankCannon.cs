using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;



using System.Xml.Serialization;

// for access to the data members inside
using NanoSquad.SpriteManager;

using NanoSquad.ControlledSprites;
namespace NanoSquad.AutomatedSprites
{
    /// <summary>
    /// Health is not set here, so it comes from the base class defaults.
    /// </summary>
    public class MonsterTankCannon : Enemy
    {

        #region Constructor
        public MonsterTankCannon(Texture2D texture)
            : base(texture)
        {
            rotation = MathHelper.Pi;
            alive = true;
            Attack = 500;
            rotationSpeed = 0.01f;
            // Pivot sits a quarter of the texture width in, so the cannon turns around its back
            // end.
            center = new Vector2(texture.Width / 4, texture.Height / 2);
        }
        #endregion

        #region Class Methods

        /// <summary>
        /// Clone this instance and return it
        /// </summary>
        /// <returns>EnemyFigher - return the new cloned boss sprite</returns>
        public override Sprite Clone()
        {
            return new MonsterTankCannon(texture);
        }

        /// <summary>
        /// Empty; this cannon fires with the base FireCannonBall, so it has no weapon to build.
        /// </summary>
        public void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
            
        }
        /// <summary>
        /// Update Boss
        /// </summary>
        /// <param name="gameTime">T - how much time has passed</param>
        /// <param name="spriteManager">ref- for the Sprites on the other layers </param>
        /// <param name="soundManager">ref- for the SFX on the other layers </param>
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager,
            NanoSquad.SoundManager.SoundManager soundManager)
        {
            PlayerAircraft planeTarget;

            planeTarget = GetTheNearestAircraft(spriteManager.PlayerSprites);
            // With no player alive, aiming is skipped and the last rotation stays.
            if (planeTarget != null)
            {
                float distanceToTarget;

                // calculate the distance to the target
                distanceToTarget = Vector2.Distance(position, planeTarget.position);
                AutoTargetSprite(planeTarget, distanceToTarget);
            }


            // fire cannon ball every 100 frames
            if (counter % 100 == 0)
            {
                FireCannonBall(spriteManager, soundManager,false, 10);
            }
            counter++;
            // call base class
            base.Update(gameTime, spriteManager,
                soundManager);
        }
        #endregion

    }//end class

}//end namespace
