/*
 * Defines a left-facing enemy with 7250 health, 500 attack and a score of 350, whose per-frame
 * movement comes from a FollowerEnemyAI bound to it at construction. Update runs the AI before the
 * base Enemy update, so the AI's changes are in place when the base update runs. The static
 * GenerateEnemyUnits picks a texture from the current GameData.stage and queues one of four
 * five-unit formations into ToBeAddedSprites. Each FollowerEnemy is raised to the requested level
 * with LevelUp; two formations mix in Kamikaze shots that share the texture but get no LevelUp
 * call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.ControlledSprites;
using NanoSquad.AI;
using NanoSquad.Particles;
using Microsoft.Xna.Framework.Audio;

namespace NanoSquad.AutomatedSprites
{
    public class FollowerEnemy : Enemy
    {
        public FollowerEnemy(Texture2D texture) 
            : base(texture) {

            position.X = 1280;
            // Random.Next excludes 900, so Y is in -100..899. The spawner overwrites this
            // position.
            position.Y = new Random().Next(-100, 900);

            rotation = (float)Math.PI;
            velocity.X = -1;
            scale = 1.0f;
            alive = true;
            //Health and Attack
            HealthPoints = 7250;
            Attack = 500;

            // The AI is set here and nowhere else in this class, and Update calls it on every
            // frame.
            ai = new FollowerEnemyAI(this);

            // This turn rate is above the 0.03 used by Kamikaze and the 0.01 used by Cell.
            rotationSpeed = 0.05f;
            Score = 350;

            // Uses the same single collision triangle as Cell and Kamikaze: tip at +55 on X, base
            // 90 wide at -55.
            Vector2[] TriangleRelativePointSet = { new Vector2(55, 0), new Vector2(-55, 45), new Vector2(-55, -45) };
            Vector2[] TrianglePointSet = { Vector2.Zero, Vector2.Zero, Vector2.Zero };

            listOfRelativeTriangles.Add(TriangleRelativePointSet);
            listOfTriangles.Add(TrianglePointSet);
        }

        //clones this object and 
        //and returns the clone
        public override Sprite Clone()
        {
            return new FollowerEnemy(this.texture);
        }

        public override void Update(GameTime gameTime, 
            SpriteManager.SpriteManager spriteManager,
            SoundManager.SoundManager soundManager)
        {
            //Add this to the enemy's AI and keep updating
            ai.Update(gameTime,
            spriteManager, soundManager);
            base.Update(gameTime, 
                spriteManager, soundManager);
        }

        /// <summary>
        /// Stage One maps to T_EnemyAircraft4, Two to 3 and Three to 2, and any other stage falls
        /// to 1. Every unit in the wave gets the same texture, and types outside 1 to 4 add
        /// nothing.
        /// </summary>
        public static void GenerateEnemyUnits(SpriteManager.SpriteManager spriteManager,int type,int level)
        {
            Texture2D texture;
            if (GameData.stage == Stages.NanoSquadStages.One){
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

                // Type 1 is the same layout as Cell's type 1: a column of three at x 1300 and two
                // behind at x 1500.
                Enemy newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1300;
                newEnemy.position.Y = 360;
                // LevelUp is applied before queuing, so the enemy enters the pending list already
                // levelled.
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1300;
                newEnemy.position.Y = 260;
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1300;
                newEnemy.position.Y = 460;
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1500;
                newEnemy.position.Y = 410;
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1500;
                newEnemy.position.Y = 310;
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);
            }
            if (type == 2)
            {
                // Type 2 is a wedge with its tip at (1300, 360), a pair at x 1400 and a wider pair
                // at x 1500.
                Enemy newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1300;
                newEnemy.position.Y = 360;
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1400;
                newEnemy.position.Y = 260;
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1400;
                newEnemy.position.Y = 460;
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1500;
                newEnemy.position.Y = 160;
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1500;
                newEnemy.position.Y = 560;
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);
            }
            if (type == 3)
            {
                // Type 3 puts one Kamikaze at the tip (1300, 360), ahead of four followers at x
                // 1400 and 1500. No LevelUp call is made on the Kamikaze.
                Shots newEnemy2 = new Kamikaze(texture);
                newEnemy2.position.X = 1300;
                newEnemy2.position.Y = 360;
                spriteManager.ToBeAddedSprites.Add(newEnemy2);

                Enemy newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1400;
                newEnemy.position.Y = 260;
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1400;
                newEnemy.position.Y = 460;
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1500;
                newEnemy.position.Y = 160;
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1500;
                newEnemy.position.Y = 560;
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);
            }
            if (type == 4)
            {
                // Type 4 places three followers in a column at x 1300, with two Kamikaze behind at
                // x 1500 (y 310 and 410).
                Enemy newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1300;
                newEnemy.position.Y = 360;
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1300;
                newEnemy.position.Y = 260;
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                newEnemy = new FollowerEnemy(texture);
                newEnemy.position.X = 1300;
                newEnemy.position.Y = 460;
                newEnemy.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(newEnemy);

                // The Kamikaze constructor builds its own SREnemy owner, so the spawner only has
                // to set a position.
                Shots newEnemy2 = new Kamikaze(texture);
                newEnemy2.position.X = 1500;
                newEnemy2.position.Y = 410;
                spriteManager.ToBeAddedSprites.Add(newEnemy2);

                newEnemy2 = new Kamikaze(texture);
                newEnemy2.position.X = 1500;
                newEnemy2.position.Y = 310;
                spriteManager.ToBeAddedSprites.Add(newEnemy2);
            }
                
        }
    }
}
