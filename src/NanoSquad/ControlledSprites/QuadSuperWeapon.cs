/*
 * Implements a large triangular super weapon shot. When an Enemy owns it, it homes on the nearest
 * player aircraft and speeds up as it ages. Under any other owner it stays on the owner's position
 * and is removed once the owner dies. EnemyFire spawns a copy of it into the enemy shot list. Its
 * drawn spin (fanrotation) is kept separate from its heading (rotation).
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
    public class QuadSuperWeapon : Shots
    {
        public bool charged = false;
        public bool fired = false;
        private Texture2D loadedTexture;

        /// <summary>
        /// Holds only the most recently spawned copy; each EnemyFire call overwrites it.
        /// </summary>
        private QuadSuperWeapon blade;

        private PlayerAircraft target;
        public float fanrotation;

        public QuadSuperWeapon(int attackPower, Texture2D loadedTexture)
            : base(attackPower, loadedTexture)
        {
            this.loadedTexture = loadedTexture;
            rotationSpeed = 0.05f;
            AttackMultiplier = 1;
            // This starting leftward velocity of 5 pixels per frame stays in use until a target is
            // found.
            velocity.X = -5;
            velocity.Y = 0;
            scale = 1f;

            ShotVelocity = 5;

            // Both multipliers are 1, so damage equals the given power; 7 gives 7.
            AttackPower = (int)(attackPower * 1 * AttackMultiplier);

            // The local hit triangle has its tip 50 pixels ahead and a base at x = -40 that spans
            // 540 pixels vertically; its global copy starts at zero.
            Vector2[] aLocalTriangle = { new Vector2(50, 0), new Vector2(-40, 270), new Vector2(-40, -270) }; //RELATIVE cause local.
            Vector2[] aGlobalTriangle = { Vector2.Zero, Vector2.Zero, Vector2.Zero };

            listOfRelativeTriangles.Add(aLocalTriangle);
            listOfTriangles.Add(aGlobalTriangle);
            Removeable = false; // this is just here to show that you can override sprite behavior. Since Shots class causes every shot to Removeable=true.

        }

        public override void LoadContent()
        {

        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            base.Update(gameTime, spriteManager, soundManager);

            if (Owner is Enemy)
            {
                target = ((Enemy)Owner).GetTheNearestAircraft(spriteManager.PlayerSprites);

                if (target != null)
                {
                    float distanceToTarget = Vector2.Distance(position, target.position);
                    AutoTargetSprite(target, distanceToTarget);
                    // Speed is counter / 10, so it grows with age: at counter 50 the speed is 5,
                    // and at counter 200 it is 20.
                    velocity = new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * counter / 10;
                }
                // With no target this frame, the previous velocity is reused.
                position += velocity;
                // The visual spin turns 0.2 radians per frame in the negative direction,
                // independent of the heading.
                fanrotation -= 0.2f;
            }
            else
            {
                // A non-enemy owner pins the shot to itself, and the shot is queued for removal as
                // soon as that owner is no longer alive.
                position = Owner.position;
                fanrotation -= 0.2f;
                if (!Owner.alive)
                {
                    spriteManager.ToBeRemovedSprites.Add(this);
                }

            }
            
            counter++;
        }

   
        public override Sprite Clone()
        {
            throw new NotImplementedException();
        }


        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {

        }

        public override void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Owner is cast to Enemy to read Attack, so this throws if the owner is any other
            // type.
            blade = new QuadSuperWeapon(((Enemy)Owner).Attack, loadedTexture);
            blade.Owner = Owner;
            blade.fanrotation = fanrotation;
            blade.scale = scale;
            // The copy starts at the owner's position with the same owner, spin angle, scale and
            // turn rate, and is added to EnemyShots.
            blade.position = Owner.position;
            blade.rotationSpeed = rotationSpeed;
            spriteManager.EnemyShots.Add(blade);
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            spriteBatch.Draw(texture,
            position + Shake.shakeAmount, // this is a way to put the drawing in a different position. It will not affect the collisions. This is useful when making it shake, or sometimes the background, by changing the zoom factor. 
            null,
            new Color((float)red, (float)green, (float)blue, opacity),
             fanrotation,
            center,
            scale * vectorScale,
            spriteEffect,
             0
             );
           
        }

    }
}
