/*
 * Defines an enemy that starts facing π with velocity (3, 2), rotation speed 0.9 and counter 1. On
 * every Update it spins by lowering its rotation 0.1 radians before handing off to the base Enemy
 * update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.AI;
using Microsoft.Xna.Framework.Media;

namespace NanoSquad.AutomatedSprites
{
    public class Wings : Enemy
    {
        public Wings(Texture2D texture) : base(texture) { 
            rotation = (float)Math.PI;
            velocity.X = 3;
            velocity.Y = 2;
            scale = 1.0f;
            alive = true;

            rotationSpeed = 0.9f;
            counter = 1;
        }

        //clones this object and 
        //and returns the clone
        public override Sprite Clone()
        {
            return new Wings(this.texture);
        }

        public void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
        }

        public override void Update(GameTime gameTime, 
            SpriteManager.SpriteManager spriteManager,
            SoundManager.SoundManager soundManager)
        {
            // At 0.1 radians per call, a full turn takes about 63 updates.
            rotation -= 0.1f;
            base.Update(gameTime, 
                spriteManager, soundManager);
        }
    }
}
