using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using NanoSquad.SpriteManager;
using NanoSquad.AutomatedSprites;
using NanoSquad.ControlledSprites;
using NanoSquad.SoundManager;

namespace NanoSquad.AutomatedSprites
{
    /// <summary>
    /// Helicopter enemy that slides in from the right, fires missiles in a sweeping fan during
    /// alternating bursts, and is bound to a separate fan-blade sprite. On its first Update it
    /// builds its missile and blade and queues the blade with the sprite manager. After that the
    /// frame counter drives firing phases and how long it moves. The helicopter queues itself for
    /// removal once the blade is no longer alive. GenerateEnemyUnits spawns fixed formations of
    /// these by type and level.
    /// </summary>
    public class Helicopter : Enemy
    {
        bool firePhase;
        float rotationCounter;
        Missile missile;
        public Fanblade fanblade;
        bool load;
        Texture2D fan;

        /// <summary>
        /// Default spawn is x = 1280 at a random height from 100 to 599 (Next excludes its upper
        /// bound), moving left 2 pixels per step. GenerateEnemyUnits overwrites this position.
        /// </summary>
        public Helicopter(Texture2D texture, Texture2D fan)
            : base(texture)
        {
            position.X = 1280;
            position.Y = new Random().Next(100, 600);
            rotation = MathHelper.Pi;

            velocity.X = -2;

            alive = true;
         
            HealthPoints = 1250;
            Attack = 50;
            this.Score = 500;
            scale = 0.5f;
            this.fan = fan;

            load = false;
            rotationCounter = 0;

            Vector2[] relativeTriangle = { new Vector2(95, 0), new Vector2(-95, 55), new Vector2(-95, -55) };
            Vector2[] triangle = { new Vector2(0, 0), new Vector2(0, 0), new Vector2(0, 0) };

            listOfRelativeTriangles.Add(relativeTriangle);
            listOfTriangles.Add(triangle);
              
        }

        public override Sprite Clone()
        {
            return new Helicopter(texture, fan);
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Setup runs on the first Update because the missile texture comes from the sprite
            // manager. The blade is queued through ToBeAddedSprites rather than added directly.
            if (load == false)  // preperation
            {
                missile = new Missile(Attack, spriteManager.spriteTexture.T_rocket);
                missile.Owner = this;

                fanblade = new Fanblade(Attack, fan);
                fanblade.Owner = this;
                spriteManager.ToBeAddedSprites.Add(fanblade);

                load = true;
            }



            // Flipping every 30 counts gives alternating 30-count firing and resting phases.
            if (counter % 30 == 0)
                firePhase = !firePhase;

            // Inside a firing phase, a shot goes out on every third count, giving 10 shots per
            // phase.
            if (counter%3==0 && firePhase)
            {
                // The aim offset cycles through rotationCounter mod 10 minus 5, that is -5 to 4,
                // times 0.1. So the shots sweep from rotation - 0.5 to rotation + 0.4 radians in
                // 0.1 steps and then restart.
                missile.EnemyFire(spriteManager, soundManager, rotation + 0.1f*((rotationCounter++) % 10 - 5));
            }

            // Moves only while counter is below 300, then holds position. The blade is kept 30
            // pixels to the left of the body each step it moves.
            if (counter < 300)
            {
                position += velocity;
                fanblade.position = position + new Vector2(-30, 0);
                
            }

            // The helicopter's life is tied to its blade: once the blade sprite dies, the body is
            // queued for removal as well.
            if (fanblade.alive == false)
            {
                spriteManager.ToBeRemovedSprites.Add(this);
            }
           

            base.Update(gameTime, spriteManager, soundManager);

            counter++;
        }

        /// <summary>
        /// The blade is drawn after the body so it appears on top. It is skipped before the first
        /// Update, when it has not been created yet.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            base.Draw(spriteBatch, gameTime);

            if (fanblade != null)
                fanblade.Draw(spriteBatch, gameTime);

        }

        /// <summary>
        /// Queues a formation scaled by level. Type 1 gives three units at (1300, 360), (1500, 160)
        /// and (1500, 560); type 2 gives two at (1300, 260) and (1300, 460). Any other type adds
        /// nothing.
        /// </summary>
        public static void GenerateEnemyUnits(SpriteManager.SpriteManager spriteManager, int type, int level)
        {

            if (type == 1)
            {
                Enemy h = new Helicopter(spriteManager.spriteTexture.T_EnemyHeli1, spriteManager.spriteTexture.T_EnemyHeli1Blades);

                h.position.X = 1300;
                h.position.Y = 360;
                h.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(h);

                h = new Helicopter(spriteManager.spriteTexture.T_EnemyHeli1, spriteManager.spriteTexture.T_EnemyHeli1Blades);

                h.position.X = 1500;
                h.position.Y = 160;
                h.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(h);

                h = new Helicopter(spriteManager.spriteTexture.T_EnemyHeli1, spriteManager.spriteTexture.T_EnemyHeli1Blades);

                h.position.X = 1500;
                h.position.Y = 560;
                h.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(h);
            }

            if (type == 2)
            {
                Enemy h = new Helicopter(spriteManager.spriteTexture.T_EnemyHeli2, spriteManager.spriteTexture.T_EnemyHeli2Blades);
                h.position.X = 1300;
                h.position.Y = 260;
                h.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(h);

                h = new Helicopter(spriteManager.spriteTexture.T_EnemyHeli2, spriteManager.spriteTexture.T_EnemyHeli2Blades);
                h.position.X = 1300;
                h.position.Y = 460;
                h.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(h);
            }
        }


        
    }
}
