/*
 * Drives an enemy that, for its first 600 updates, holds a band of 150 to 200 units from the
 * nearest player aircraft and fires every 20 updates. After that, or when no aircraft is found, it
 * flies off to the left. The enemy's counter counts updates, and velocity is added to position
 * once per update.
 */
using System;
using Microsoft.Xna.Framework;
using NanoSquad.AutomatedSprites;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;

namespace NanoSquad.AI
{
    public class FollowBehavior : Behavior
    {
        public FollowBehavior(Enemy enemy)
            : base(enemy)
        {
        }
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            if (enemy.counter < 600)
            {

                var target = enemy.GetTheNearestAircraft(spriteManager.PlayerSprites);
                if (target != null)
                {
                    float distance = Vector2.Distance(enemy.position, target.position);
                    enemy.AutoTargetSprite(target, distance);

                    // Far targets are approached at 2 units per update and the 150 to 200 band
                    // holds still. Closer targets are fled at 4 units per update: a target 100
                    // units away pushes the enemy directly away from it.
                    if (distance > 200)
                    {
                        enemy.velocity = target.position - enemy.position;
                        enemy.velocity.Normalize();

                        enemy.velocity *= 2;

                    }
                    else if (distance >= 150)
                    {
                        enemy.velocity = Vector2.Zero;

                    }
                    else if (distance < 150)
                    {
                        enemy.velocity = target.position - enemy.position;
                        enemy.velocity.Normalize();

                        
                        enemy.velocity *= -4;
                    }
                    // Fires on counter values divisible by 20, the last being 580, since this
                    // branch ends at 600.
                    if (enemy.counter % 20 == 0)
                    {
                        enemy.FireCannonBall(spriteManager, soundManager, false, 10);
                    }


                }
                else
                {
                    enemy.velocity.X = -10;
                    enemy.SetTargetRotation( MathHelper.Pi );
                }
            }
            else
            {
                enemy.velocity.X = -10;
                enemy.SetTargetRotation( MathHelper.Pi );
            }
            enemy.position += enemy.velocity;
            enemy.counter++;
        }
    }
}
