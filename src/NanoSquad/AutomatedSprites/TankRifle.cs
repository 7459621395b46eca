/*
 * Tank gun enemy that sweeps its aim back and forth around π, fires cannon balls every fourth
 * update and drifts by its velocity. GenerateEnemyUnits spawns a pair of these for a level and
 * queues them on the sprite manager's ToBeAddedSprites list.
 */
using System;

using NanoSquad.ControlledSprites;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.GameElements;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NanoSquad.AutomatedSprites
{
    public class TankRifle : Enemy
    {
        /// <summary>
        /// Sweep direction; it starts false, so the first sweep lowers rotation.
        /// </summary>
        bool clockWise;
        public TankRifle(Texture2D texture)
            : base(texture)
        {
            center.X = texture.Width / 2;
            rotation = (float)Math.PI;
            rotationSpeed = 0.01f;
            scale = 0.75f;
            alive = true;
            MaxHealthPoints =HealthPoints = 100000;
            Attack = 700;
            counter = 1;
            Score = 10000;
            
            listOfRelativeTriangles.Add(new Vector2[] {new Vector2(95,0), new Vector2(-95,55), new Vector2(-95,-55) });
            listOfTriangles.Add(new Vector2[] { Vector2.Zero, Vector2.Zero, Vector2.Zero });
            
        }

        public override Sprite Clone()
        {
            return new TankRifle(texture);
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Rotation swings between 3π/4 and 5π/4 in steps of 0.05. Starting from π, it takes 16
            // updates to reach the lower bound, then about 32 more to cross the π/2 span to the
            // upper bound.
            if (clockWise)
            {
                rotation += 0.05f;
                if (rotation >= (float)Math.PI * 5 / 4)
                {
                    clockWise = false;
                }

            }
            else
            {
                rotation -= 0.05f;
                if (rotation <= (float)Math.PI * 3 / 4)
                {
                    clockWise = true;
                }
            }

            // counter starts at 1, so shots go out on updates 4, 8, 12 and so on.
            if (counter % 4 == 0)
            {
              this.FireCannonBall(spriteManager, soundManager, true, 10);
            }

            // Velocity is added here, so units spawned with velocity.X = -1 travel one pixel per
            // update toward smaller X.
            position += velocity;
            base.Update(gameTime, spriteManager, soundManager);
            counter++;
        }

        public static void GenerateEnemyUnits(SpriteManager.SpriteManager spriteManager, int type, int level)
        {
            // Only type 1 spawns anything; other types add no units.
            if (type == 1)
            {
            	{
	                // Two units at x=1400, y=260 and y=460, with starting rotations at opposite
	                // ends of the sweep range.
	                Enemy tankRifle = new TankRifle(spriteManager.spriteTexture.T_TankRifleStationary);
	                tankRifle.position = new Vector2(1400, 260);
	                tankRifle.velocity.X = -1;
	                // Health is set to 200000 before LevelUp is called, so any health change
	                // LevelUp makes starts from that value rather than the constructor's 100000.
	                tankRifle.MaxHealthPoints = tankRifle.HealthPoints = 200000;
	                tankRifle.rotation = (float)Math.PI * 5 / 4;
	                tankRifle.LevelUp(level);
	
	                spriteManager.ToBeAddedSprites.Add(tankRifle);
	                
	                tankRifle = new TankRifle(spriteManager.spriteTexture.T_TankRifleStationary);
	                tankRifle.position = new Vector2(1400, 460);
	                tankRifle.velocity.X = -1;
	                tankRifle.MaxHealthPoints = tankRifle.HealthPoints = 200000;
	                tankRifle.rotation = (float)Math.PI * 3 / 4;
	                tankRifle.LevelUp(level);
	
	                spriteManager.ToBeAddedSprites.Add(tankRifle);
                }
            }
        }

    }

}
