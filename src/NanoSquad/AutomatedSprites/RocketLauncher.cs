/*
 * An enemy with one triangular hit shape that fires an AutoFollowMissile on a fixed beat. The
 * missile is built lazily on the first Update, where the sprite manager and its textures are first
 * passed in. After that it is fired every 300 updates for as long as the enemy is alive.
 */
#region Using Statements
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
using NanoSquad;
using NanoSquad.ControlledSprites;
using Microsoft.Xna.Framework.Input.Touch;
#endregion

namespace NanoSquad.AutomatedSprites
{
    public class RocketLauncher : Enemy
    {
        private AutoFollowMissile missile;
        bool loaded;

        public RocketLauncher(Texture2D texture) : base(texture)
        {
            rotation = (float)Math.PI;
            scale = 0.75f;
            alive = true;
            MaxHealthPoints = HealthPoints = 60000;
            Attack = 700;
            // counter starts at 1 and Update tests it before incrementing, so the n-th Update sees
            // counter n. The first shot therefore comes on the 300th Update, then every 300
            // updates after that.
            counter = 1;

            Score = 10000;
          
            Vector2[] relativeTriangle = { new Vector2(95, 0), new Vector2(-95, 55), new Vector2(-95, -55) };
            Vector2[] triangle = { Vector2.Zero, Vector2.Zero, Vector2.Zero };
            listOfRelativeTriangles.Add(relativeTriangle);
            listOfTriangles.Add(triangle);
        }

        public override Sprite Clone()
        {
            // A clone is a new instance, so it starts with fresh health and counter and builds its
            // own missile on its first Update.
            return new RocketLauncher(texture);
        }
        public void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
            missile = new AutoFollowMissile(Attack, spriteManager.spriteTexture.T_rocket);
            missile.scale = 2;
            missile.Owner = this;
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {

            

            if (!loaded)
            {
                LoadShotsOnce(spriteManager);
                loaded = true;
            }

            base.Update(gameTime, spriteManager, soundManager);
            

            if (counter % 300 == 0 && alive)
                missile.RocketLAuncherFire(spriteManager, soundManager);
            counter++;
        } 

       
    }
}
