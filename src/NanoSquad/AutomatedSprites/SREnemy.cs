/*
 * An enemy aircraft that drifts left in a sine wave while firing cannonballs, plus a static helper
 * that spawns whole waves of it. The constructor places a unit at the right edge at a random
 * height. GenerateEnemyUnits then overrides those positions to build fixed formations, levels each
 * unit, and queues it in ToBeAddedSprites rather than adding it directly. The texture for a wave
 * is picked from the current GameData.stage, so every unit in one call shares it.
 */
namespace NanoSquad.AutomatedSprites
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using NanoSquad.SoundManager;
    using NanoSquad.SpriteManager;
    using NanoSquad.Stages;

    public class SREnemy : Enemy
    {
        public SREnemy(Texture2D texture)
            : base(texture)
        {
            this.position.X = 1280;
            // Random.Next excludes its upper bound, so the start height lies from 150 to 569.
            this.position.Y = new Random().Next(150, 570);
            this.rotation = (float)Math.PI;
            this.velocity.X = -2;
            this.scale = 1;
            this.rotationSpeed = 0.05f;
            this.alive = true;
            this.HealthPoints = 10000;
            this.Attack = 600;
            this.Score = 250;
            Vector2[] relativeTriangle, triangle;
            relativeTriangle = new Vector2[3] { new Vector2(55, 0), new Vector2(-55, 45), new Vector2(-55, -45) };
            triangle = new Vector2[3] { Vector2.Zero, Vector2.Zero, Vector2.Zero };
            this.listOfRelativeTriangles.Add(relativeTriangle);
            this.listOfTriangles.Add(triangle);
        }

        public override Sprite Clone()
        {
            return new SREnemy(texture);
        }

        public override void Update(GameTime gameTime, SpriteManager spriteManager, SoundManager soundManager)
        {
            this.SetTargetRotation((float)Math.PI);

            // Each update moves 2 left and adds a vertical step of 2 times the sine of X taken in
            // degrees. Since X falls by 2 per update, the step runs through a full cycle every 180
            // updates; for example, at X = 1170, which is 90 degrees past three full turns, the
            // step is +2.
            this.position += this.velocity + new Vector2(0, 2 * (float)Math.Sin(MathHelper.ToRadians(position.X)));
            // Fires whenever counter is a multiple of 30, and counter advances once per Update.
            if (this.counter % 30 == 0)
            {
                this.FireCannonBall(spriteManager, soundManager, false, 5);
            }
            this.counter++;
            base.Update(gameTime, spriteManager, soundManager);
        }

        public static void GenerateEnemyUnits(SpriteManager spriteManager, int type, int level)
        {
            Texture2D texture;
            // Stages One to Three map to aircraft textures 4, 3 and 2. Any other stage, the
            // tutorial included, falls through to texture 1.
            if (GameData.stage == Stages.NanoSquadStages.One)
                texture = spriteManager.spriteTexture.T_EnemyAircraft4;
            else if (GameData.stage == Stages.NanoSquadStages.Two)
                texture = spriteManager.spriteTexture.T_EnemyAircraft3;
            else if (GameData.stage == Stages.NanoSquadStages.Three)
                texture = spriteManager.spriteTexture.T_EnemyAircraft2;
            else
                texture = spriteManager.spriteTexture.T_EnemyAircraft1;


            // Type 1 is a two-column block of six, with columns at X 1340 and 1700 and rows at Y
            // 210, 360 and 510, all starting beyond the X of 1280 the constructor would give them.
            if (type == 1)
            {
                int YSpawn = 360;
                Enemy sprite = new SREnemy(texture);
                sprite.position.X = 1700;
                sprite.position.Y = YSpawn;
                sprite.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(sprite);
                sprite = new SREnemy(texture);
                sprite.position.X = 1340;
                sprite.position.Y = YSpawn;
                sprite.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(sprite);
                sprite = new SREnemy(texture);
                sprite.position.X = 1700;
                sprite.position.Y = YSpawn + 150;
                sprite.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(sprite);
                sprite = new SREnemy(texture);
                sprite.position.X = 1340;
                sprite.position.Y = YSpawn + 150;
                sprite.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(sprite);
                sprite = new SREnemy(texture);
                sprite.position.X = 1700;
                sprite.position.Y = YSpawn - 150;
                sprite.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(sprite);
                sprite = new SREnemy(texture);
                sprite.position.X = 1340;
                sprite.position.Y = YSpawn - 150;
                sprite.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(sprite);
            }
            // Type 2 is a single column of four at X 1300, at Y 200, 300, 400 and 500.
            if (type == 2)
            {
                Enemy sprite = new SREnemy(texture);
                sprite.position.X = 1300;
                sprite.position.Y = 200;
                sprite.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(sprite);
                sprite = new SREnemy(texture);
                sprite.position.X = 1300;
                sprite.position.Y = 300;
                sprite.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(sprite);
                sprite = new SREnemy(texture);
                sprite.position.X = 1300;
                sprite.position.Y = 400;
                sprite.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(sprite);
                sprite = new SREnemy(texture);
                sprite.position.X = 1300;
                sprite.position.Y = 500;
                sprite.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(sprite);
            }
            // Type 3 pairs a FollowerEnemy with one SREnemy. Types other than 1 to 3 spawn
            // nothing.
            if (type == 3)
            {
                Enemy sprite = new FollowerEnemy(texture);
                sprite.LevelUp(level);
                // Half the time, outside the tutorial and stage one, the follower is mirrored to
                // enter from the left facing the other way, to the right (rotation 0).
                if (new Random().Next(0, 2) == 0 && GameData.stage != NanoSquadStages.Tutorial && GameData.stage != NanoSquadStages.One && GameData.Difficulity2!=24)
                {
                    // Random.Next(0, 2) yields 0 or 1, and the mirror is also skipped when
                    // GameData.Difficulity2 is 24. The new X reflects the old one about 1280 and
                    // shifts it 150 further left, so a follower at X 1400 would land at -270.
                    sprite.position.X =  -(sprite.position.X-1280) -150;
                    sprite.rotation = 0;
                }
                spriteManager.ToBeAddedSprites.Add(sprite);
                sprite = new SREnemy(texture);
                // The constructor put this unit at X 1280, so it starts at 1580, at the random
                // height the constructor chose.
                sprite.position.X += 300;
                sprite.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(sprite);
            }
        }
    }
}
