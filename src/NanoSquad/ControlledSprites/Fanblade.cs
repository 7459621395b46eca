/*
 * Implements a spinning blade projectile. It turns by rotationSpeed every frame but moves only
 * once it is fired. A player-owned blade fires straight to the right. Any blade whose owner dies
 * before firing launches itself toward the nearest opposing sprite.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.AutomatedSprites;

namespace NanoSquad.ControlledSprites
{
    public class Fanblade : Shots
    {
        public bool isFired;
       
        public Fanblade(int attackPower, Texture2D loadedTexture)
            : base(attackPower, loadedTexture)
        {
            isFired = false ; //DEFAULT
            rotationSpeed = 0.6f;
            ShotVelocity = 5;

            scale = 0.5f;
            AttackMultiplier = 100;
            // Damage is the given power times 100, so an attackPower of 3 gives 300.
            AttackPower = (int)(attackPower * AttackMultiplier) ;
            circleRange = 80;

        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            base.Update(gameTime, spriteManager, soundManager);

            rotation += rotationSpeed;

            // counter counts only the frames spent in flight.
            if (isFired)
            {
                position += velocity;
                counter++;
            }

            // An unfired blade whose owner has died launches itself once; isFired then blocks any
            // further launch.
            if (!Owner.alive && !isFired)
            {
                EnemyFire(spriteManager);
            }

            // This check runs after the move step, so a player blade first moves on its second
            // update, at 20 pixels per frame along +X.
            if (Owner is PlayerAircraft)
            {
                isFired = true;
                velocity = new Vector2(1, 0) * 20;
            }

        }

        public override void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Aims the launch: an Enemy owner targets the nearest player aircraft, and any other owner
        /// is cast to PlayerAircraft and targets the nearest enemy.
        /// </summary>
        public void EnemyFire(SpriteManager.SpriteManager spriteManager)
        {
            isFired = true;
            Sprite target;
            if (Owner is Enemy)
            {
                target = ((Enemy)Owner).GetTheNearestAircraft(spriteManager.PlayerSprites);
            }
            else
            {
                target = ((PlayerAircraft)Owner).GetTheNearestEnemy(spriteManager.EnemySprites);
            }

            if (target != null)
            {
                AutoTargetSprite(target, Vector2.Distance(position, target.position));
                rotation = targetRotation;
            }
            // With no target, the current spin angle sets the heading. For example, rotation 0
            // gives velocity (20, 0).
            velocity = new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 20;
        }


        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            throw new NotImplementedException();
        }

        public override Sprite Clone()
        {
            throw new NotImplementedException();
        }

    }
}
