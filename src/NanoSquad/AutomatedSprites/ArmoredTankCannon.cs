/*
 * Drives a turret enemy that turns toward the nearest player aircraft and fires pairs of laser
 * shots in a rhythm set by its own frame counter. Each Update aims first. On firing frames it
 * queues two Cannonball sprites on the sprite manager's pending-add list and limits the shot sound
 * through a counter shared on the sprite manager. It then advances its counter and hands off to
 * the Enemy base update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
using System;
using NanoSquad.ControlledSprites;

namespace NanoSquad.AutomatedSprites
{
    public class ArmoredTankCannon : Enemy
    {
        public ArmoredTankCannon(Texture2D texture)
            : base(texture)
        {
            // A rotation of PI makes the firing direction (cos, sin) come out as (-1, 0), so shots
            // travel left until targeting turns the barrel.
            this.rotation = (float)Math.PI;
            alive = true;
            Attack = 500;
            rotationSpeed = .01f;
            // The pivot sits a quarter of the way across the texture rather than at its middle,
            // and Update uses center.X to find the muzzle.
            center = new Vector2(texture.Width / 4, texture.Height / 2);
        }
        /// <summary>
        /// Clone a cannon to be a base for any further cannon.
        /// </summary>
        public override Sprite Clone()
        {
            return new ArmoredTankCannon(texture);
        }

        public void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            NanoSquad.ControlledSprites.PlayerAircraft theNearestPlayer = GetTheNearestAircraft(spriteManager.PlayerSprites);
            if (theNearestPlayer != null)
            {
                float distanceNPlayer = Vector2.Distance(this.position, theNearestPlayer.position);
                AutoTargetSprite(theNearestPlayer, distanceNPlayer);
            }
            //SHoot!!
            if (counter % 100 == 0 || counter % 110 == 0 || counter % 120 == 0)
            {
                // Bursts fire at counter 100, 110 and 120. At 120 the counter resets to 1 and is
                // then incremented to 2, so after the first cycle the pattern repeats every 119
                // frames. Velocity has length 10, so adding velocity * distanceShot moves a shot
                // center.X * scale along the barrel: a texture 80 wide at scale 1 gives center.X
                // 20, distanceShot 2, and a start 20 units ahead.
                float distanceShot = Math.Abs(this.center.X * this.scale / 10);

                NanoSquad.ControlledSprites.Cannonball cannonball = new NanoSquad.ControlledSprites.Cannonball(this.Attack,spriteManager.spriteTexture.T_smallLaser);
                cannonball.alive = true;
                // The two shots are offset 10 units to either side of the centre, across the
                // barrel (-sin, cos), so they leave as a side-by-side pair.
                cannonball.position = position + new Vector2(-(float)Math.Sin(rotation), (float)Math.Cos(rotation)) * 10;
                cannonball.rotation = rotation;
                cannonball.velocity = new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 10;
                cannonball.position += cannonball.velocity * distanceShot;
                cannonball.Owner = this;
                spriteManager.ToBeAddedSprites.Add(cannonball);

                cannonball = new NanoSquad.ControlledSprites.Cannonball(this.Attack,spriteManager.spriteTexture.T_smallLaser);
                cannonball.alive = true;
                // Subtracting the same sideways offset mirrors the first shot onto the other side
                // of the barrel.
                cannonball.position = position - new Vector2(-(float)Math.Sin(rotation), (float)Math.Cos(rotation)) * 10;
                cannonball.rotation = rotation;
                cannonball.velocity = new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 10;
                cannonball.position += cannonball.velocity * distanceShot;
                cannonball.Owner = this;
                spriteManager.ToBeAddedSprites.Add(cannonball);
                // The sound plays only while the shared counter is zero. Setting it to 10 keeps
                // this cannon, and any other shooter that checks the same counter, from replaying
                // the sound until something brings it back to zero.
                if (spriteManager.numberOfEnemyShots == 0)
                {
                    soundManager.PlaySound("enm_shot_simple");
                    spriteManager.numberOfEnemyShots = 10;
                }
                if (counter % 120 == 0)
                    counter = 1;
            }
            counter++;
            base.Update(gameTime, spriteManager, soundManager);
        }

    }
}
