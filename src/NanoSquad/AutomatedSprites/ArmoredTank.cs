/*
 * Defines a slow enemy tank that enters from the right and drifts left at a fixed speed while
 * carrying a separate cannon sprite. The constructor sets its stats and registers two collision
 * triangles. Update moves the hull, then snaps the cannon to a fixed offset before updating it,
 * and Draw paints the hull and then the cannon. Exhaust smoke and new tanks are never added
 * directly but queued in the sprite manager's ToBeAddedSprites list. GenerateEnemyUnits builds
 * fixed formations of these tanks for a wave type and level.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;

namespace NanoSquad.AutomatedSprites
{
    public class ArmoredTank : Enemy
    {
        /// <summary>
        /// Turret carried by the hull; it has no movement of its own here and is repositioned from
        /// the hull on every Update.
        /// </summary>
        private ArmoredTankCannon cannon;

        public ArmoredTank(Texture2D texture, Texture2D cannonTexture)
            : base(texture)
        {
            // Starts at x 1280 facing left (rotation of pi). Random.Next excludes its upper bound,
            // so the spawn Y is -100 through 899; GenerateEnemyUnits overwrites it.
            this.position.X = 1280;
            this.position.Y = new Random().Next(-100,900);
            this.rotation = (float)Math.PI;
            // Moves 2 pixels left per Update, with no vertical drift.
            this.velocity.X = -2;
            this.alive = true;
            this.HealthPoints = 14250;
            this.Attack = 500;
            this.rotationSpeed = 0.05f;
            this.Score = 350;
            this.cannon = new ArmoredTankCannon(cannonTexture);
            // Cannon sits 10 pixels to the right of the hull centre; Update reapplies this same
            // offset each frame.
            this.cannon.position = position + new Vector2(10, 0);

            // Define target lines
            Vector2[] tempTargetLine = { new Vector2(58, 0),
                                         new Vector2(-58, 35),
                                         new Vector2(-58, -35) }; 

            // Mirrors the first triangle along x: the first has its apex at +58 and the second at
            // -58, and each spans 70 pixels of height, so together they cover a 116 by 70 region.
            Vector2[] tempTargetLine2 = { new Vector2(-58, 0),
                                          new Vector2(58, 35),
                                          new Vector2(58, -35) }; 

            Vector2[] tempTargetLineCollided = { Vector2.Zero,
                                                 Vector2.Zero,
                                                 Vector2.Zero };

            Vector2[] tempTargetLineCollided2 = { Vector2.Zero,
                                                  Vector2.Zero,
                                                  Vector2.Zero };

            // Add target lines
            this.listOfRelativeTriangles.Add(tempTargetLine);
            // Adding to both lists in step keeps each relative triangle at the same index as its
            // zero-filled partner.
            this.listOfTriangles.Add(tempTargetLineCollided);

            this.listOfRelativeTriangles.Add(tempTargetLine2);
            this.listOfTriangles.Add(tempTargetLineCollided2);
        }

        /// <summary>
        /// Only the two textures carry over; the clone gets fresh stats, a new random Y and no
        /// level applied.
        /// </summary>
        public override SpriteManager.Sprite Clone()
        {
            return new ArmoredTank(this.texture, this.cannon.texture);
        }


        public override void Update(GameTime gameTime,
                                    SpriteManager.SpriteManager spriteManager,
                                    SoundManager.SoundManager soundManager)
        {
            // Create smoke particles for the exhaust
            if (this.counter % 10 == 0)
            {
                // Create Smoke sprites
                GameElements.SmallSmoke SmallSmoke1 = new NanoSquad.GameElements.SmallSmoke(spriteManager.spriteTexture.T_SmallSmoke);
                // Every tenth counter value spawns one puff above and one below. Integer division
                // applies: for a 200 by 100 texture the puffs land at (-20, -43) and (-20, 43)
                // relative to the centre.
                SmallSmoke1.position = this.position + new Vector2(texture.Width / 2 - 120, (-1 * texture.Height / 2 + 7));
                spriteManager.ToBeAddedSprites.Add(SmallSmoke1);

                // Create Smoke sprites
                GameElements.SmallSmoke SmallSmoke2 = new NanoSquad.GameElements.SmallSmoke(spriteManager.spriteTexture.T_SmallSmoke);
                SmallSmoke2.position = this.position + new Vector2(texture.Width / 2 - 120, (texture.Height / 2 - 7));
                spriteManager.ToBeAddedSprites.Add(SmallSmoke2);
            }  
                       
            this.position += this.velocity;
            // The cannon is re-anchored after the hull moves and before its own Update, so it
            // works from this frame's position rather than last frame's.
            this.cannon.position = this.position + new Vector2(10, 0);
            this.cannon.Update(gameTime, spriteManager, soundManager);

            base.Update(gameTime, spriteManager, soundManager); 

            // The counter advances after the smoke check, so puffs appear when it is a multiple of
            // 10.
            this.counter++;
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            base.Draw(spriteBatch, gameTime);
            // The cannon is drawn after the hull so it layers over it when the batch draws in call
            // order.
            this.cannon.Draw(spriteBatch, gameTime);
        }

        /// <summary>
        /// Type 1 queues six tanks and type 2 queues five; any other type queues nothing. Each
        /// tank's position is overwritten after construction, and its cannon follows once Update
        /// re-anchors it.
        /// </summary>
        public static void GenerateEnemyUnits(SpriteManager.SpriteManager spriteManager, int type, int level)
        {
            if (type == 1)
            {
                ArmoredTank Enemy1 = new ArmoredTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                Enemy1.position.Y = 350;
                // Tanks spawn at x 1280 or further right; at 2 pixels per update, a tank at 1680
                // reaches 1280 after 200 updates.
                Enemy1.position.X = 1580;
                Enemy1.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(Enemy1);

                ArmoredTank Enemy2 = new ArmoredTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                Enemy2.position.Y = 450;
                Enemy2.position.X = 1680;
                Enemy2.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(Enemy2);

                ArmoredTank Enemy3 = new ArmoredTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                Enemy3.position.Y = 150;
                Enemy3.position.X = 1480;
                Enemy3.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(Enemy3);

                ArmoredTank Enemy4 = new ArmoredTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                Enemy4.position.Y = 250;
                Enemy4.position.X = 1380;
                Enemy4.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(Enemy4);

                ArmoredTank Enemy5 = new ArmoredTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                Enemy5.position.Y = 350;
                Enemy5.position.X = 1280;
                Enemy5.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(Enemy5);

                ArmoredTank Enemy6 = new ArmoredTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                Enemy6.position.Y = 250;
                Enemy6.position.X = 1680;
                Enemy6.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(Enemy6);
            }
            else if (type == 2)
            {
                // Three tanks in a row along y 360, 200 pixels apart, then two flanking tanks at x
                // 1680 on y 210 and 510.
                ArmoredTank Enemy7 = new ArmoredTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                Enemy7.position.Y = 360;
                Enemy7.position.X = 1280;
                Enemy7.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(Enemy7);

                ArmoredTank Enemy8 = new ArmoredTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                Enemy8.position.Y = 360;
                Enemy8.position.X = 1480;
                Enemy8.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(Enemy8);

                ArmoredTank Enemy9 = new ArmoredTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                Enemy9.position.Y = 360;
                Enemy9.position.X = 1680;
                Enemy9.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(Enemy9);

                ArmoredTank Enemy10 = new ArmoredTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                Enemy10.position.Y = 210;
                Enemy10.position.X = 1680;
                Enemy10.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(Enemy10);

                ArmoredTank Enemy11 = new ArmoredTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                Enemy11.position.Y = 510;
                Enemy11.position.X = 1680;
                Enemy11.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(Enemy11);
            }
        }
    }
}
