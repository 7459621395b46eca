/*
 * Behavior is the base for enemy movement: it holds the controlled enemy and does nothing on
 * Update until a subclass overrides it. KamikazeBehavior steers the enemy straight at the nearest
 * player aircraft, with a speed that grows with the enemy's counter.
 */
using System;
using Microsoft.Xna.Framework;
using NanoSquad.AutomatedSprites;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;

namespace NanoSquad.AI
{
    public class Behavior
    {
        public Enemy enemy;
        public Behavior(Enemy enemy)
        {
            this.enemy = enemy;
        }
        public virtual void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
        }
    }

    public class KamikazeBehavior : Behavior
    {
        public KamikazeBehavior(Enemy enemy)
            : base(enemy)
        {
        }
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {

            var target = enemy.GetTheNearestAircraft(spriteManager.PlayerSprites);
            if (target != null)
            {
                float distance = Vector2.Distance(enemy.position, target.position);
                enemy.AutoTargetSprite(target, distance);
                
                //now the seek

                enemy.velocity = target.position - enemy.position;
                enemy.velocity.Normalize();

                // Speed is counter to the power 1.1, divided by 60. Counter 60 gives about 1.5
                // units per update and counter 600 about 19.
                var speed = (float)(Math.Pow(enemy.counter, 1.1) / 60);
                enemy.velocity *= speed;    
            }
            else
            {
                // With no player aircraft found, the enemy heads left at 10 units per update.
                enemy.velocity.X = -10;
                enemy.SetTargetRotation( MathHelper.Pi );
            }
            enemy.position += enemy.velocity;
            enemy.counter++;
        }
    }
}
