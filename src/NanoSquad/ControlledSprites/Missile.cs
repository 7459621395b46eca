/*
 * Provides a homing missile that picks a target again at random intervals of 100 to 199 of its own
 * update counts. Between those points it keeps steering toward the last targetRotation through
 * SetTargetRotation. EnemyFire spawns a copy at the owner's position, and a static counter spaces
 * out launch sounds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.AutomatedSprites;
using NanoSquad.GameElements;
using NanoSquad.SoundManager;
using NanoSquad.SpriteManager;
using System;

namespace NanoSquad.ControlledSprites
{
    public class Missile : Shots
    {
        Sprite target;
        private int stallCounter;
        private int smokeCounter;
        Random random = new Random();
        /// <summary>
        /// Shared by all Missile instances. A launch sound plays only at 0 and then sets it to 4,
        /// and every live missile's update takes one off, so many missiles drain it faster.
        /// </summary>
        static int numberOfSounds = 0;

        public Missile(int attackPower, Texture2D loadedTexture)
            : base(attackPower, loadedTexture)
        {
            scale = 0.6f;
            rotationSpeed = 0.03f;

            ShotVelocity = 10;
            AttackMultiplier = 1;
            AttackPower = (int)(attackPower * AttackMultiplier);
            circleRange = 20;
            smokeCounter = 0;
            // Random.Next excludes its upper bound, so the interval is 100 to 199.
            stallCounter = random.Next(100, 200);


        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {

            base.Update(gameTime, spriteManager, soundManager);

            if (numberOfSounds > 0)
            {
                numberOfSounds--;
            }
            if (smokeCounter % 10 == 0)
            {
                SmallSmoke smallSmoke = new SmallSmoke(spriteManager.spriteTexture.T_SmallSmoke);
                smallSmoke.position = position;
                smallSmoke.rotation = this.rotation;
                spriteManager.ToBeAddedSprites.Add(smallSmoke);
            }
            smokeCounter++;
            // Retargets when counter is a multiple of stallCounter. Example: with stallCounter 150
            // it fires at counter 150, then counter is reset to 0 and incremented to 1 at the end
            // of this update.
            if (counter % (stallCounter) == 0 && counter != 1)
            {
                // An existing target is kept while it is alive; only a missing or dead one is
                // replaced.
                if (target == null || !target.alive)
                {
                    if (Owner is Enemy)
                    {
                        target = ((Enemy)Owner).GetTheNearestAircraft(spriteManager.PlayerSprites);
                    }
                    else if (Owner is PlayerAircraft)
                    {
                        target = ((PlayerAircraft)Owner).GetTheNearestEnemy(spriteManager.EnemySprites);
                    }
                }
                // With no target found, counter is not reset, so the next try comes at the next
                // multiple of the same stallCounter.
                if (target != null)
                {
                    float distanceFromTarget = Vector2.Distance(position, target.position);
                    AutoTargetSprite(target, distanceFromTarget);
                    stallCounter = random.Next(100, 200);
                    counter = 0;
                }
            }
            else
            {
                SetTargetRotation(targetRotation);
            }

            // Movement follows the current rotation, not targetRotation.
            velocity = new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * ShotVelocity;
            position += velocity;
            this.counter++;
        }

        public void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager, float rotate)
        {
            Missile missile = new Missile(((Enemy)Owner).Attack, spriteManager.spriteTexture.T_rocket);
            // Rotation and targetRotation both start at the launch angle, so the missile flies
            // straight until its first retarget.
            missile.rotation = missile.targetRotation = rotate;

            missile.velocity = new Vector2((float)Math.Cos(missile.rotation), (float)Math.Sin(missile.rotation)) * ShotVelocity;

            missile.position = Owner.position;
            missile.Owner = Owner;
            // The copy takes this missile's scale rather than the 0.6 from its constructor.
            missile.scale = scale;

            spriteManager.EnemyShots.Add(missile);
            if (numberOfSounds == 0)
            {
                soundManager.PlaySound("usr_sg_hmis");
                numberOfSounds += 4;
            }
        }
    }
}
