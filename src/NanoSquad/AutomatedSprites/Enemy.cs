/*
 * Base type for enemy sprites. It holds the shared combat stats, picks targets from a list of
 * player sprites, fires cannonballs along its facing and scales stats by level. Update and Draw
 * pass straight to Sprite, so subclasses add their own behaviour and call back into the base.
 * FireCannonBall shares a shot-sound counter with the sprite manager, and only plays the sound
 * when that counter is zero.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.ControlledSprites;
using NanoSquad.AI;

namespace NanoSquad.AutomatedSprites
{
    public class Enemy : Sprite
    {
        public int Level, HealthPoints, MaxHealthPoints, NanoPoints, Attack, Defense, machinegunCounter, Score, ExpAmount;
        public AI.AI ai;

        #region HighLevel functions

        /// <summary>
        /// Starts alive with an experience reward of 1000, which LevelUp can later multiply.
        /// </summary>
        public Enemy(Texture2D texture) : base(texture) { alive = true; ExpAmount = 1000; } 
        #region collision

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            base.Update(gameTime, spriteManager, soundManager);
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            base.Draw(spriteBatch, gameTime);
        }

        /// <summary>
        /// Linear scan that keeps the first aircraft and replaces it only when a later one is
        /// strictly closer, so ties keep the earlier entry. The foreach casts every element to
        /// PlayerAircraft, so each entry must be one. An empty list returns null.
        /// </summary>
        public PlayerAircraft GetTheNearestAircraft(List<SpriteManager.Sprite> list)
        {
            var nearestAircraft = default(PlayerAircraft);
            var count = 0;
            foreach (PlayerAircraft a in list)
            {
                if (count == 0)
                {
                    count++;
                    nearestAircraft = a;
                }
                else
                {
                    var distanceB = Vector2.Distance(position, a.position);
                    var distanceA = Vector2.Distance(position, nearestAircraft.position);
                    if (distanceB < distanceA)
                    {
                        nearestAircraft = a;
                    }
                }

            }
            return nearestAircraft;
        }

        /// <summary>
        /// Same scan keyed on HealthPoints: the lowest health wins, ties keep the earlier entry,
        /// and an empty list returns null.
        /// </summary>
        public PlayerAircraft GetTheWeakestAircraft(List<SpriteManager.Sprite> list)
        {
            var weakestAircraft = default(PlayerAircraft);
            var count = 0;
            foreach (PlayerAircraft a in list)
            {
                if (count == 0)
                {
                    count++;
                    weakestAircraft = a;
                }
                else
                {
                    if (a.HealthPoints < weakestAircraft.HealthPoints)
                        weakestAircraft = a;
                }
            }
            return weakestAircraft;
        }

        #endregion


        #endregion

        #region clone

        public override Sprite Clone()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Firing

        /// <summary>
        /// Spawns a Cannonball carrying this enemy's Attack, aimed along rotation at ShotVelocity.
        /// velocityMultiplier is the scaled center X divided by the speed, so velocity times the
        /// multiplier pushes the shot center.X * scale pixels forward. For example, center X 40,
        /// scale 0.5 and speed 10 give multiplier 2 and a 20 pixel offset.
        /// </summary>
        public void FireCannonBall(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager,
            bool SoundEnabled, float ShotVelocity)
        {
            var velocityMultiplier = Math.Abs((center.X * scale) / (ShotVelocity));

            var cannonBall = new Cannonball(Attack, spriteManager.spriteTexture.T_smallLaser);
            cannonBall.alive = true;
            cannonBall.position = position;
            cannonBall.rotation = rotation;
            
            // velocity in the direction of rotation.
            cannonBall.velocity = new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * ShotVelocity ;
           
            // for the centres of sprites to be in line.
            cannonBall.position += cannonBall.velocity * velocityMultiplier;
            
            // i know what i shoot.
            cannonBall.Owner = this;

            spriteManager.ToBeAddedSprites.Add(cannonBall);

            // Throttle the enemy shot sound.

            if (SoundEnabled && spriteManager.numberOfEnemyShots == 0)
            {
                // Plays only when enabled and the shared counter has reached zero; setting it to 10
                // mutes further shot sounds until whatever lowers it brings it back to zero.
                soundManager.PlaySound("enm_shot_simple");
                spriteManager.numberOfEnemyShots = 10;
            }
        }

        #endregion

        #region Generating Enemy Units

        public static void GenerateEnemyUnits(SpriteManager.SpriteManager spriteManager, int type, int level)
        {
       }

        #endregion

        #region LevelUp

        /// <summary>
        /// Multiplies health, experience, score and attack by level, so level 2 doubles them and
        /// level 0 sets them to zero. MaxHealthPoints and Defense are left unchanged.
        /// </summary>
        public virtual void LevelUp(int level)
        {
            HealthPoints *= level;
            ExpAmount *= level;
            Score *= level;
            Attack *= level;
            Level = level;
        }

        #endregion
    }
}
