/*
 * Three enemy types, each advanced once per frame through an Update override that moves the
 * sprite, queues helper sprites on the sprite manager's ToBeAddedSprites list, advances a frame
 * counter and calls the base Enemy update. Fentelor slides in from the right edge, fires one
 * reusable missile on a fixed period and raises a merge flag inside a middle health band.
 * MonsterTank drifts left trailing smoke, with a cannon pinned to its hull. BossCell steers along
 * its rotation, kills the nearest player aircraft on contact and pulses its scale. The static
 * GenerateEnemyUnits methods queue preset formations chosen by a type number.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

using NanoSquad.SpriteManager;
using NanoSquad.GameElements;
using NanoSquad.ControlledSprites;
using NanoSquad.SoundManager;

namespace NanoSquad.AutomatedSprites
{
    /// <summary>
    /// Large enemy with a separate wing sprite and one missile object. The missile is created on
    /// the first Update because its texture comes from the sprite manager, which the constructor
    /// does not receive.
    /// </summary>
    public class Fentelor : Enemy
    {
        public Wings wings;
        /// <summary>
        /// Null until the first Update has run.
        /// </summary>
        public AutoFollowMissile missle;
        bool loaded, smokeOnce;
        public bool requestMerge;

        /// <summary>
        /// Called once from Update under the loaded flag; calling it again would replace the
        /// missile instance.
        /// </summary>
        public void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
            missle= new AutoFollowMissile(Attack, spriteManager.spriteTexture.rocket());
            missle.Owner = this;
        }



        public Selnetec selnetec;
        public Fentelor(Texture2D texture, Texture2D rotateWing, Selnetec selnetec)
            : base(texture)
        {
            this.selnetec = selnetec;
            
            wings = new Wings(rotateWing);
            wings.scale = 0.3f;
            // Starts 10 pixels inside the 1280-wide right edge, with the wings placed 10 pixels
            // further left.
            position.X = 1280 - 10;
            position.Y = 200;
            wings.position.X = position.X - 10;
            wings.position.Y = position.Y;
            rotation = MathHelper.Pi;
            velocity.X = 5;
            velocity.Y = 2;
            scale = 0.2f;
            alive = true;
            // Both values start at 720000, so the merge thresholds in Update work out to 360000
            // (50%) and 108000 (15%).
            HealthPoints = MaxHealthPoints=720000;
            Attack = 700;
            smokeOnce = loaded = false;
            rotationSpeed = 0.05f;
            counter = 1;
            Score = 10000;
            // Two mirrored triangles, one pointing each way along X. Each relative triangle is
            // added with a zero-filled array at the same index, so the two lists must stay equal
            // in length and order.
            Vector2[] relativeTriangle1 = new Vector2[3] { new Vector2(560, 0), new Vector2(-560, 150), new Vector2(-560, -150) },
                  relativeTriangle2 = new Vector2[3] { new Vector2(-560, 0), new Vector2(560, 150), new Vector2(560, -150) },
                triangle1 = new Vector2[3] { Vector2.Zero, Vector2.Zero, Vector2.Zero },
                   triangle2 = new Vector2[3] { Vector2.Zero, Vector2.Zero, Vector2.Zero };

                listOfRelativeTriangles.Add(relativeTriangle1);
                listOfTriangles.Add(triangle1);
                listOfRelativeTriangles.Add(relativeTriangle2);
                listOfTriangles.Add(triangle2);
        }


       
        
        /// <summary>
        /// Builds a fresh instance from the same textures and selnetec, so health, counter,
        /// position and the loaded missile are not carried over.
        /// </summary>
        public override Sprite Clone()
        {
            return new Fentelor(texture, wings.texture, selnetec);
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            if (!loaded)
            {
                LoadShotsOnce(spriteManager);
                loaded = true;
            }
            // The counter starts at 1, so the entrance runs for 99 updates at 5 pixels each: X
            // goes from 1270 to 775, then horizontal movement stops.
            if (counter < 100)
            {
                position.X -= velocity.X;
                wings.position.X = position.X - 10;
                wings.position.Y = position.Y;
            }
            // First volley on the update where counter reaches 180, then every 180 updates, each
            // time through the same missile object.
            if (counter % 180 == 0)
            {
                missle.EnemyFire(spriteManager, soundManager);
            }

            // Only health strictly inside the band sets the flag. At or above 50% neither branch
            // runs, so once set the flag stays true until health reaches 15% or less. Example:
            // 300000 sets it, and 100000 clears it.
            if (HealthPoints < MaxHealthPoints * 0.5 && HealthPoints > MaxHealthPoints*0.15)
            {
                requestMerge = true;
            }
            if (HealthPoints <= MaxHealthPoints*0.15)
            {
                requestMerge = false;
            }

            // The counter advances after the base call, so the checks above and the base update
            // see the same value within one frame.
            base.Update(gameTime, spriteManager, soundManager);
            counter++;
        }
    }
    /// <summary>
    /// Ground enemy moving left at 2 pixels per frame. It repositions, updates and draws its own
    /// cannon sprite.
    /// </summary>
    public class MonsterTank : Enemy
    {
        MonsterTankCannon monsterTankCannon;

        public MonsterTank(Texture2D texture, Texture2D cannonTexture)
            : base(texture)
        {
            position.X = 1280;
            // Random.Next excludes its upper bound, so Y falls in -100..899. The formation code
            // below overwrites it.
            position.Y = new Random().Next(-100,900);
            rotation = MathHelper.Pi;
            velocity.X = -2;
            alive = true;
            HealthPoints = 7250;
            Attack = 500;

            rotationSpeed = 0.05f;
            Score = 350;
            monsterTankCannon = new MonsterTankCannon(cannonTexture);
            monsterTankCannon.position = position + new Vector2(10, 0);

            // special collision triangle settings:
            Vector2[] relativeTriangle1 = new Vector2[3] { new Vector2(58, 0), new Vector2(-58, 35), new Vector2(-58, -35) },
                      relativeTriangle2 = new Vector2[3] { new Vector2(-58, 0), new Vector2(58, 35), new Vector2(58, -35) },
                    triangle1 = new Vector2[3] { Vector2.Zero, Vector2.Zero, Vector2.Zero },
                       triangle2 = new Vector2[3] { Vector2.Zero, Vector2.Zero, Vector2.Zero };
            // Same mirrored two-triangle layout as Fentelor, at 116 by 70 units, each relative
            // triangle paired at the same index with a zero-filled array.
            listOfRelativeTriangles.Add(relativeTriangle1);
            listOfTriangles.Add(triangle1);
            listOfRelativeTriangles.Add(relativeTriangle2);
            listOfTriangles.Add(triangle2);
            
        }

        public override Sprite Clone()
        {
            return new MonsterTank(texture, monsterTankCannon.texture);
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Every 15th update, two smoke puffs are queued at mirrored points: X offset Width/2 -
            // 20, and Y offsets -(Height/2) + 7 and Height/2 - 7.
            if (counter % 15 == 0)
            {
                SmallSmoke smoke = new SmallSmoke(spriteManager.spriteTexture.T_SmallSmoke);
                smoke.position = position + new Vector2(texture.Width / 2 - 20, -1 * texture.Height / 2+7);
                spriteManager.ToBeAddedSprites.Add(smoke);


                smoke = new SmallSmoke(spriteManager.spriteTexture.T_SmallSmoke);
                smoke.position = position + new Vector2(texture.Width / 2 - 20, texture.Height / 2-7);
                spriteManager.ToBeAddedSprites.Add(smoke);
            }

            
            // The hull moves first and the cannon is then pinned to the new position before its
            // own Update, so it does not trail the hull by a frame.
            position += velocity;
            monsterTankCannon.position = position+new Vector2(10,0);

            monsterTankCannon.Update(gameTime, spriteManager, soundManager);
            base.Update(gameTime, spriteManager, soundManager);
            counter++;
        }

        /// <summary>
        /// The cannon is drawn after the hull in the same batch.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            base.Draw(spriteBatch, gameTime);
            monsterTankCannon.Draw(spriteBatch, gameTime);

        }

        /// <summary>
        /// Only type 1 produces units; any other value queues nothing. It queues six tanks in a 3
        /// by 2 grid, with rows at Y 260, 360 and 460 and columns at X 1280 and 1580. Each tank is
        /// levelled up before it is queued.
        /// </summary>
        public static void GenerateEnemyUnits(SpriteManager.SpriteManager spriteManager, int type,int level)
        {

            if (type == 1)
            {
                 // Regular mode easy
                 Enemy tank = new MonsterTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                 tank.position.Y = 360;
                 tank.position.X = 1280;
                 tank.LevelUp(level);
                 spriteManager.ToBeAddedSprites.Add(tank);

                 tank = new MonsterTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                 tank.position.Y = 360;
                 tank.position.X = 1280 + 300;
                 tank.LevelUp(level);
                 spriteManager.ToBeAddedSprites.Add(tank);


                 tank = new MonsterTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                 tank.position.Y = 260;
                 tank.position.X = 1280;
                 tank.LevelUp(level);
                 spriteManager.ToBeAddedSprites.Add(tank);

                 tank = new MonsterTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                 tank.position.Y = 260;
                 tank.position.X = 1280 + 300;
                 tank.LevelUp(level);
                 spriteManager.ToBeAddedSprites.Add(tank);


                 tank = new MonsterTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                 tank.position.Y = 460;
                 tank.position.X = 1280;
                 tank.LevelUp(level);
                 spriteManager.ToBeAddedSprites.Add(tank);

                 tank = new MonsterTank(spriteManager.spriteTexture.T_EnemyTankLight, spriteManager.spriteTexture.T_EnemyTankHeavyCannon);
                 tank.position.Y = 460;
                 tank.position.X = 1280 + 300;
                 tank.LevelUp(level);
                 spriteManager.ToBeAddedSprites.Add(tank);
            }

        }
    }
    /// <summary>
    /// Cell enemy that moves along its rotation, kills a player aircraft on contact and pulses its
    /// scale between 0.75 and 1.
    /// </summary>
    public class BossCell : Enemy
    {
        /// <summary>
        /// Starts false, so the first pulse shrinks from the initial scale of 1.0.
        /// </summary>
        bool scaleUp;

        public BossCell(Texture2D texture)
            : base(texture)
        {
            position.X = 1280;
            position.Y = new Random().Next(-100, 900);
            rotation = MathHelper.Pi;
            velocity.X = -1;
            scale = 1.0f;
            alive = true;
            HealthPoints = 20000;
            Attack = 600;
            Score = 250;
            rotationSpeed = 0.01f;
            

            // special collision triangle settings:
            Vector2[] relativeTriangle = new Vector2[3] { new Vector2(55, 0), new Vector2(-55, 45), new Vector2(-55, -45) },
                      triangle = new Vector2[3] { Vector2.Zero, Vector2.Zero, Vector2.Zero };

            // A single triangle reaching 55 units forward, the same reach as the contact distance
            // checked in Update.
            listOfRelativeTriangles.Add(relativeTriangle);
            listOfTriangles.Add(triangle);
        }
        public override Sprite Clone()
        {
            return new BossCell(texture);
        }
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // When this returns null, the else branch keeps the cell on its previous heading.
            PlayerAircraft target = GetTheNearestAircraft(spriteManager.PlayerSprites);
            if (target != null)
            {

                float distance = Vector2.Distance(position, target.position);

                AutoTargetSprite(target, distance);
                velocity = target.position - position;
                // Speed is fixed at 2 pixels per frame along the current rotation, read after
                // AutoTargetSprite has run with this frame's target and distance.
                velocity = new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * 2;

                // A contact kill needs the target within 55 units and not dashing, shielded,
                // freshly spawned or dead. The target's HP is set with -100, and it is passed to
                // KillPlayer along with a new Cell built from this texture.
                if (distance < 55 && !target.isDashed && !target.isShield && !target.JustSpawned && target.alive)
                {
                    target.SetHP(-100);
                    spriteManager.KillPlayer(target, new Cell(texture));
                    target = null;
                }
            }
            else
            {
                // With no target, the existing velocity is scaled to length 1, so the cell slows
                // from 2 to 1 pixel per frame along its last heading.
                velocity.Normalize();
            }

            position += velocity;

            // The scale changes by 0.01 per update between 0.75 and 1, about 25 updates each way.
            // A scale set above 1, such as the 5 in formation type 1, only shrinks, taking about
            // 425 updates to reach 0.75.
            if (scaleUp == true)
            {
                scale += 0.01f;
                if (scale >= 1)
                {
                    scaleUp = false;
                }
            }
            else
            {
                scale -= 0.01f;
                if (scale <= 0.75)
                {
                    scaleUp = true;
                }
            }
            counter++;
            base.Update(gameTime, spriteManager, soundManager);
        }

        /// <summary>
        /// Type 1 queues five BossCells, type 2 five Cell shots, and type 3 a boss-mode grid; other
        /// values queue nothing. Unlike MonsterTank, level is not applied here.
        /// </summary>
        public static void GenerateEnemyUnits(SpriteManager.SpriteManager spriteManager, int type,int level)
        {

            Texture2D texture = spriteManager.spriteTexture.T_Cell;
            if (type == 1)
            {
                // Regular mode easy
                Enemy Cell = new BossCell(texture);
                Cell.position.X = 1280+20;
                Cell.position.Y = 360;
                spriteManager.ToBeAddedSprites.Add(Cell);

                Cell = new BossCell(texture);
                Cell.position.X = 1280 + 20;
                Cell.position.Y = 360-100;
                spriteManager.ToBeAddedSprites.Add(Cell);

                Cell = new BossCell(texture);
                Cell.position.X = 1280 + 20;
                Cell.position.Y = 360 + 100;
                spriteManager.ToBeAddedSprites.Add(Cell);

                Cell = new BossCell(texture);
                Cell.position.X = 1280 + 220;
                Cell.position.Y = 360 + 50;
                spriteManager.ToBeAddedSprites.Add(Cell);

                Cell = new BossCell(texture);
                Cell.position.X = 1280 + 220;
                Cell.position.Y = 360 - 50;
                // This cell starts five times larger and shrinks through the pulse in Update until
                // it reaches 0.75.
                Cell.scale = 5;
                spriteManager.ToBeAddedSprites.Add(Cell);

            }
            // Plain Cell shots in a chevron: one at X 1300, two at X 1400 (Y 360 ± 100) and two at
            // X 1500 (Y 360 ± 200).
            if (type ==2)
            {
                Shots Cell = new Cell(texture);
                Cell.position.X = 1280 + 20;
                Cell.position.Y = 360;
                spriteManager.ToBeAddedSprites.Add(Cell);

                Cell = new Cell(texture);
                Cell.position.X = 1280 + 20 + 100;
                Cell.position.Y = 360-100;
                spriteManager.ToBeAddedSprites.Add(Cell);

                Cell = new Cell(texture);
                Cell.position.X = 1280 + 20 + 100;
                Cell.position.Y = 360 + 100;
                spriteManager.ToBeAddedSprites.Add(Cell);

                Cell = new Cell(texture);
                Cell.position.X = 1280 + 20 + 200;
                Cell.position.Y = 360 - 200;
                spriteManager.ToBeAddedSprites.Add(Cell);

                Cell = new Cell(texture);
                Cell.position.X = 1280 + 20 + 200;
                Cell.position.Y = 360 + 200;
                spriteManager.ToBeAddedSprites.Add(Cell);
            }
            if (type == 3) // boss mode
            {
                float rotate = 0;
                int targetOne = 0;
                int add = 70;
                // Spacing is 70, or 140 on Xbox. At 70, columns X 1350..1630 (5) by rows Y
                // -100..880 (15) give 75 cells per block and 150 in total. At 140 the grid is 3 by
                // 8, giving 24 per block and 48 in total.
                if (GameData.forXbox == true)
                {
                    add = 140;
                }
                for (int r = 1280+70; r < 1280+70+300+10; r += add)
                {
                    for (int c = -100; c < 920; c += add)
                    {
                        BossCell Cell = new BossCell(texture);
                        Cell.position.X = r;
                        Cell.position.Y = c;
                        // A random facing plus an offset that grows by 0.53 radians per cell, so
                        // each cell's starting direction is shifted from the previous one.
                        Cell.rotation = (float)(new Random().NextDouble()) * MathHelper.TwoPi + rotate;
                        rotate += 0.53f;
                        if (spriteManager.PlayerSprites.Count > 0)
                        {
                            targetOne = (1 + targetOne) % spriteManager.PlayerSprites.Count;
                        }
                        spriteManager.ToBeAddedSprites.Add(Cell);
                    }
                }
                // The second block spawns off the left edge, from X -300 to -20, with the same row
                // spacing.
                for (int r = -300; r < 0; r += add)
                {
                    for (int c = -100; c < 920; c += add)
                    {
                        BossCell Cell = new BossCell(texture);
                        Cell.position.X = r;
                        Cell.position.Y = c;
                        Cell.rotation = (float)(new Random().NextDouble()) * MathHelper.TwoPi + rotate;
                        rotate += 0.53f;
                        if (spriteManager.PlayerSprites.Count > 0)
                        {
                            targetOne = (1 + targetOne) % spriteManager.PlayerSprites.Count;
                        }
                        spriteManager.ToBeAddedSprites.Add(Cell);
                    }
                }
            }
        }
    }
}
