/*
 * Defines a homing shot that starts at the right edge facing left, steers toward the nearest
 * player aircraft with a speed that grows each frame, and pulses its scale between 0.75 and 1.0.
 * It finds its target through an SREnemy created as its Owner, so the cast to Enemy in Update
 * depends on Owner staying an Enemy. The static GenerateEnemyUnits queues five-cell formations
 * into the sprite manager's ToBeAddedSprites list. Fire and EnemyFire are empty, so a cell never
 * shoots.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.ControlledSprites;
using NanoSquad.AI;
using NanoSquad.Particles;
using Microsoft.Xna.Framework.Media;

namespace NanoSquad.AutomatedSprites
{
    public class Cell : Kamikaze
    {

        public Cell(Texture2D texture)
            : base(texture)
        {

            position.X = 1280;
            // Random.Next excludes its upper bound, so Y falls in -100..899. The spawner below
            // overwrites both coordinates afterward.
            position.Y = new Random().Next(-100, 900);

            rotation = (float)Math.PI;
            velocity.X = -1;
            scale = 1.0f;
            alive = true;
            AttackMultiplier = 1f;
            // With the multiplier at 1, the attack power is 1,000,000.
            AttackPower = (int)(1000000 * AttackMultiplier);

            rotationSpeed = 0.01f;

            Owner = new SREnemy(texture);

            // Defines one collision triangle pointing along +X, 110 units long and 90 wide at its
            // base. It is paired with a three-point array whose points start at zero.
            Vector2[] TriangleRelativePointSet = { new Vector2(55, 0), new Vector2(-55, 45), new Vector2(-55, -45) };
            Vector2[] TrianglePointSet = { Vector2.Zero, Vector2.Zero, Vector2.Zero };

            listOfRelativeTriangles.Add(TriangleRelativePointSet);
            listOfTriangles.Add(TrianglePointSet);
        }

        //clones this object and 
        //and returns the clone
        public override Sprite Clone()
        {
            return new Cell(this.texture);
        }

        bool scaleUp;
        public override void Update(GameTime gameTime, 
            SpriteManager.SpriteManager spriteManager,
            SoundManager.SoundManager soundManager)
        {

            PlayerAircraft nearestAir = ((Enemy)Owner).GetTheNearestAircraft(spriteManager.PlayerSprites);

            // While a player exists, the speed comes from the heading and counter alone. At
            // counter 250 each step is 0.5 units, and position is advanced here and again after
            // the branch, so the cell covers 1 unit that frame while counter rises by 2.
            if (nearestAir != null)
            {
                float distanceFromNearestAir =
                    Vector2.Distance(position, nearestAir.position);
                AutoTargetSprite(nearestAir, distanceFromNearestAir);

                velocity = nearestAir.position - this.position;

                this.velocity = new Vector2((float)Math.Cos(rotation),
                (float)Math.Sin(rotation)) * ((float)counter/500);
                position += velocity;
                counter++;
            }
            else
            {
                // With no player left, the cell flies straight left at 10 units per frame and
                // turns back toward π.
                this.velocity = new Vector2(-10, 0);
                this.SetTargetRotation((float)Math.PI);
            }

            position += velocity; 
            // scaleUp starts false, so the pulse first shrinks from 1.0 by 0.01 per frame to 0.75,
            // about 25 frames. It then grows back to 1.0 and repeats.
            if (scaleUp)
            {
                scale+=0.01f;
                if (scale >= 1.0f)
                { 
                    scaleUp=false;
                }
            }
            else
            {
                scale -= 0.01f;
                if (scale <= 0.75f)
                {
                    scaleUp = true;
                }
            }

            counter++;
            base.Update(gameTime,
                spriteManager, soundManager);
        }

        /// <summary>
        /// Both formations use the T_Cell texture whatever the stage. A type other than 1 or 2 adds
        /// nothing.
        /// </summary>
        public static void GenerateEnemyUnits(SpriteManager.SpriteManager spriteManager, int type,int level)
        {
            Texture2D texture;
            texture = spriteManager.spriteTexture.T_Cell;

            if (type == 1)
            {
                // Type 1 places three cells in a column at x 1300 (y 260, 360 and 460), with two
                // more behind at x 1500 (y 310 and 410). All of them start right of the 1280 spawn
                // edge.
                Shots newEnemy = new Cell(texture);
                newEnemy.position.X = 1300;
                newEnemy.position.Y = 360;
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new Cell(texture);
                newEnemy.position.X = 1300;
                newEnemy.position.Y = 260;
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new Cell(texture);
                newEnemy.position.X = 1300;
                newEnemy.position.Y = 460;
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new Cell(texture);
                newEnemy.position.X = 1500;
                newEnemy.position.Y = 410;
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new Cell(texture);
                newEnemy.position.X = 1500;
                newEnemy.position.Y = 310;
                spriteManager.ToBeAddedSprites.Add(newEnemy);
            }
            if (type == 2)
            {
                // Type 2 is a wedge: its tip is at (1300, 360), one pair sits at x 1400 (y 260 and
                // 460) and a wider pair at x 1500 (y 160 and 560).
                Shots newEnemy = new Cell(texture);
                newEnemy.position.X = 1300;
                newEnemy.position.Y = 360;
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new Cell(texture);
                newEnemy.position.X = 1400;
                newEnemy.position.Y = 260;
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new Cell(texture);
                newEnemy.position.X = 1400;
                newEnemy.position.Y = 460;
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new Cell(texture);
                newEnemy.position.X = 1500;
                newEnemy.position.Y = 160;
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new Cell(texture);
                newEnemy.position.X = 1500;
                newEnemy.position.Y = 560;
                spriteManager.ToBeAddedSprites.Add(newEnemy);
            }
        }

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
