#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using NanoSquad.GameElements;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.ControlledSprites;
using Microsoft.Xna.Framework.Net;

#endregion

namespace NanoSquad.AutomatedSprites
{
    /// <summary>
    /// A basic enemy that flies left at 5 pixels a frame and fires missiles every 80 frames while
    /// alive.
    /// </summary>
    public class SREnemy : Enemy
    {
        private Missiles missiles;

        bool loaded;
        int numberOfShots;



        public SREnemy(Texture2D texture) : base(texture)
        {
            // Two separate Random instances created close together can share a seed, so Y and X
            // may come from the same sequence.
            position.Y = new Random().Next(300, 350);
            // Spawns 220 to 720 pixels past a 1280 wide screen, so it arrives after a delay.
            position.X = new Random().Next(1500, 2000);
            rotation = (float)Math.PI;
            velocity.X = 5;
            velocity.Y = 0;

            scale = 0.2f;
            alive = true;
            MaxHealthPoints = HealthPoints = 20000;
            Attack = 700;
            numberOfShots = 0;
            loaded = false;

            rotationSpeed = 0.05f;
            counter = 1;

            Score = 10000;
            Vector2[] triangle0 = { new Vector2(90, 0), new Vector2(-90, 55), new Vector2(-90, -55) };
            Vector2[] triangle0relative = { Vector2.Zero, Vector2.Zero, Vector2.Zero };
            listOfRelativeTriangles.Add(triangle0);
            listOfTriangles.Add(triangle0relative);
            
        }

        public override Sprite Clone()
        {
            return new SREnemy(texture);
        }

        public void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
            missiles = new Missiles(Attack, spriteManager.spriteTexture.T_Missile, 2);
            missiles.Owner = this;
            // The upgraded missile variant is always used by this enemy.
            missiles.equippedUpgrade = true;
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            
            if (!loaded)
            {
                LoadShotsOnce(spriteManager);
                loaded = true;
            }
            
            position.X -= velocity.X;

            if (counter % 80 == 0 && alive)
                missiles.EnemyFire(spriteManager, soundManager);
            base.Update(gameTime, spriteManager, soundManager);
            
            counter++;
        } 
    }
}
