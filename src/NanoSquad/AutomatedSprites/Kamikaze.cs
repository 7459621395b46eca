/*
 * Defines a homing shot with an attack power of 1,000,000 that spawns at the right edge, turns
 * toward the nearest player aircraft and speeds up every frame. It locates targets through an
 * SREnemy it creates as its Owner, and it steers with AutoTargetSprite before moving along its
 * current rotation. When no player remains, it flies left at a constant speed. GenerateEnemyUnits
 * queues five-shot formations with a texture chosen by stage, and Fire and EnemyFire are empty.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.ControlledSprites;
using NanoSquad.AI;

namespace NanoSquad.AutomatedSprites
{
    public class Kamikaze : Shots
    {
        
        public Kamikaze(Texture2D texture) 
            : base(10000,texture) {

            position.X = 1280;
            // Random.Next excludes 900, so Y is in -100..899 until a spawner overwrites it.
            position.Y = new Random().Next(-100, 900);

            rotation = (float)Math.PI;
            velocity.X = -1;
            scale = 1.0f;
            alive = true;
            AttackMultiplier = 1f;
            // With the multiplier at 1, the attack power is 1,000,000.
            AttackPower = (int)(1000000 * AttackMultiplier);

            rotationSpeed = 0.03f;

            // Each shot gets its own SREnemy built from the same texture, and Update queries it
            // for the nearest aircraft.
            Owner = new SREnemy(texture);

            Vector2[] TriangleRelativePointSet = { new Vector2(55, 0), new Vector2(-55, 45), new Vector2(-55, -45) };
            Vector2[] TrianglePointSet = { Vector2.Zero, Vector2.Zero, Vector2.Zero };

            listOfRelativeTriangles.Add(TriangleRelativePointSet);
            listOfTriangles.Add(TrianglePointSet);
        }

        //clones this object and 
        //and returns the clone
        public override Sprite Clone()
        {
            return new Kamikaze(this.texture);
        }

        public override void Update(GameTime gameTime, 
            SpriteManager.SpriteManager spriteManager,
            SoundManager.SoundManager soundManager)
        {
            // The cast lets the owner be read as an Enemy.
            PlayerAircraft nearestAir = ((Enemy)Owner).GetTheNearestAircraft(spriteManager.PlayerSprites);

            // Speed is counter/100 along the heading. At counter 50 each step is 0.5 units, five
            // times what a Cell gets from the same counter with its /500. Position advances here
            // and again after the branch, and counter rises twice per frame.
            if (nearestAir != null)
            {
                float distanceFromNearestAir =
                    Vector2.Distance(position, nearestAir.position);
                AutoTargetSprite(nearestAir, distanceFromNearestAir);

                velocity = nearestAir.position - this.position;

                this.velocity = new Vector2((float)Math.Cos(rotation),
                (float)Math.Sin(rotation)) * ((float)counter/100);
                position += velocity;
                counter++;
            }
            else
            {
                // With no target, the shot moves left 10 units per frame and turns back toward π.
                this.velocity = new Vector2(-10, 0);
                this.SetTargetRotation((float)Math.PI);
            }

            position += velocity; 
            counter++;
            base.Update(gameTime, 
                spriteManager, soundManager);
        }

        /// <summary>
        /// The texture follows the same stage mapping as FollowerEnemy. Only types 1 and 2 add
        /// shots.
        /// </summary>
        public static void GenerateEnemyUnits(SpriteManager.SpriteManager spriteManager, int type,int level)
        {
            Texture2D texture;
            if (GameData.stage == Stages.NanoSquadStages.One)
            {
                texture = spriteManager.spriteTexture.T_EnemyAircraft4;
            }
            else if (GameData.stage == Stages.NanoSquadStages.Two)
            {
                texture = spriteManager.spriteTexture.T_EnemyAircraft3;
            }
            else if (GameData.stage == Stages.NanoSquadStages.Three)
            {
                texture = spriteManager.spriteTexture.T_EnemyAircraft2;
            }
            else
            {
                texture = spriteManager.spriteTexture.T_EnemyAircraft1;
            }

            if (type == 1)
            {
                // Type 1 places a column of three at x 1300 (y 260, 360 and 460) and two behind at
                // x 1500 (y 310 and 410).
                Shots newEnemy = new Kamikaze(texture);
                newEnemy.position.X = 1300;
                newEnemy.position.Y = 360;
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new Kamikaze(texture);
                newEnemy.position.X = 1300;
                newEnemy.position.Y = 260;
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new Kamikaze(texture);
                newEnemy.position.X = 1300;
                newEnemy.position.Y = 460;
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new Kamikaze(texture);
                newEnemy.position.X = 1500;
                newEnemy.position.Y = 410;
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new Kamikaze(texture);
                newEnemy.position.X = 1500;
                newEnemy.position.Y = 310;
                spriteManager.ToBeAddedSprites.Add(newEnemy);
            }
            if (type == 2)
            {
                // Type 2 is a wedge: its tip is at (1300, 360), a pair sits at x 1400 and a wider
                // pair at x 1500 (y 160 and 560).
                Shots newEnemy = new Kamikaze(texture);
                newEnemy.position.X = 1300;
                newEnemy.position.Y = 360;
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new Kamikaze(texture);
                newEnemy.position.X = 1400;
                newEnemy.position.Y = 260;
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new Kamikaze(texture);
                newEnemy.position.X = 1400;
                newEnemy.position.Y = 460;
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new Kamikaze(texture);
                newEnemy.position.X = 1500;
                newEnemy.position.Y = 160;
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new Kamikaze(texture);
                newEnemy.position.X = 1500;
                newEnemy.position.Y = 560;
                spriteManager.ToBeAddedSprites.Add(newEnemy);
            }
        }

        /// <summary>
        /// Empty overrides, so a Kamikaze never spawns shots of its own.
        /// </summary>
        public override void Fire(SpriteManager.SpriteManager spriteManager,
            SoundManager.SoundManager soundManager)
        {
        }

        public override void EnemyFire(SpriteManager.SpriteManager spriteManager,
            SoundManager.SoundManager soundManager)
        {
        }
    }
}
