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
    public class TankCannon : Enemy
    {
        private ChargingRifle chargingRifle;
        private bool loaded;
        public bool loadTri;
        private bool triLoaded;
        public bool fire;

        #region Constructor
        public TankCannon(Texture2D texture)
            : base(texture)
        {
            // Pivot is moved 30 pixels left of the texture centre, so the barrel turns around the
            // tank body.
            center.X = (texture.Width / 2) - 30;
            rotation = MathHelper.Pi;
            rotationSpeed = 0.02f;
            scale = 0.75f;
            alive = true;
            MaxHealthPoints = HealthPoints = 500000;
            Attack = 700;
            counter = 1;
            
            this.Score = 10000;
            // Starts invisible; it only shows once loadTri is set and the collision triangle is
            // added.
            opacity = 0x00;

            triLoaded = false;

        }
        #endregion

        #region Class Methods

        /// <summary>
        /// Clone this instance and return it
        /// </summary>
        /// <returns>EnemyFigher - return the new cloned boss sprite</returns>
        public override Sprite Clone()
        {
            return new TankCannon(texture);
        }
        public void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
            
            chargingRifle = new ChargingRifle(Attack, spriteManager.spriteTexture.T_cannonball);
            chargingRifle.ShotVelocity = 15f;
            chargingRifle.Owner = this;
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
            #region make big tri
            
            // triLoaded makes this run once, whenever loadTri is first set. Until then the cannon
            // has no hitbox.
            if (loadTri && !triLoaded)
            {
                Vector2[] tri;
                Vector2[] triA;

                tri = new Vector2[]
            {
                new Vector2(50,0),
                new Vector2(-50,35),
                new Vector2(-50,-35),
            };

                triA = new Vector2[]
            {
                Vector2.Zero,
                Vector2.Zero,
                Vector2.Zero
            };

                // Add this triangles section to the same indexed list
                listOfRelativeTriangles.Add(tri);
                // Absolute triangle is added at the same index as its relative one.
                listOfTriangles.Add(triA);
                triLoaded = true;
                opacity = 255f;
                spriteManager.smoke.AddParticles(this.position);
            }
            #endregion
            PlayerAircraft planeTarget;

            planeTarget = GetTheNearestAircraft(spriteManager.PlayerSprites);
            if (planeTarget != null)
            {
                float distanceToTarget;

                // calculate the distance to the target
                distanceToTarget = Vector2.Distance(position, planeTarget.position);
                AutoTargetSprite(planeTarget, distanceToTarget);
            }
            // The rifle needs a texture from the sprite manager, so it is built on the first
            // Update.
            if (!loaded)
            {
                LoadShotsOnce(spriteManager);
                loaded = true;
            }
            // call base class
            base.Update(gameTime, spriteManager,
                soundManager);

            // fire rifle every 60 frames
            if (counter % 60 == 0 && fire)
            {
                chargingRifle.EnemyFire(spriteManager, soundManager);
            }
            counter++;
        }
        #endregion

    }//end class

}//end namespace
