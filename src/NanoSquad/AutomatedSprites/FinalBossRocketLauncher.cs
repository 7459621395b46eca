/*
 * Final-boss enemy part with 60000 health that fires a homing AutoFollowMissile every 120 updates.
 * The missile is built on the first Update, once a sprite manager is available to supply its
 * texture. The same missile object then has EnemyFire called on it for every volley.
 */
using System;

using NanoSquad.ControlledSprites;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NanoSquad.AutomatedSprites
{
    public class FinalBossRocketLauncher : Enemy
    {
        AutoFollowMissile missile;
        bool loaded;
        public FinalBossRocketLauncher(Texture2D texture)
            : base(texture)
        {
            rotation = (float)Math.PI;
            scale = 0.2f;
            alive = true;
            MaxHealthPoints = HealthPoints = 60000;
            Attack = 700;
            counter = 1;
            Score = 10000;
            
            // Two collision triangles in local coordinates, each paired with a zero-filled entry
            // in listOfTriangles.
            listOfRelativeTriangles.Add(new Vector2[] {new Vector2(100,0), new Vector2(100,40), new Vector2(-100,40) });
            listOfTriangles.Add(new Vector2[] { Vector2.Zero, Vector2.Zero, Vector2.Zero });
            listOfRelativeTriangles.Add(new Vector2[] {new Vector2(-100,0), new Vector2(-100,40), new Vector2(100,-40) });
            listOfTriangles.Add(new Vector2[] { Vector2.Zero, Vector2.Zero, Vector2.Zero });
            
        }

        public override Sprite Clone()
        {
            return new FinalBossRocketLauncher(texture);
        }
        
        public void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
            missile = new AutoFollowMissile(Attack, spriteManager.spriteTexture.T_rocket);

            missile.scale = 2;
        	missile.Owner = this;
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {

            // The loaded flag limits missile creation to the first Update. A Clone starts with
            // loaded false and builds its own missile.
            if (!loaded)
            {
            	LoadShotsOnce(spriteManager);
            	loaded = true;
            }
            base.Update(gameTime, spriteManager, soundManager);

            // counter starts at 1, so the first volley comes on the 120th update and then every
            // 120 updates after that.
            if (counter % 120 == 0)
            {
                missile.EnemyFire(spriteManager, soundManager);
            }
            

            counter++;

        }

    }

}
