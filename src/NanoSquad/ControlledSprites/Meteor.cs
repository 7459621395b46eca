/*
 * A falling hazard modelled as a shot. GenerateEnemyUnits ignores its type and level arguments and
 * queues a single meteor with a base power of 100000. The meteor starts at a random X on the top
 * edge and flies in a straight line at 20 pixels per update along its rotation, dropping a small
 * smoke puff at its position every fourth update. Fire and EnemyFire do nothing, so meteors are
 * not launched through them.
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
using NanoSquad.AutomatedSprites;
using NanoSquad.SoundManager;
using NanoSquad.SpriteManager;
using NanoSquad.GameElements;

#endregion


namespace NanoSquad.ControlledSprites
{
    public class Meteor : Shots
    {
        float velocityAmount;

        public Meteor(int attackPower, Texture2D texture)
            : base(attackPower, texture)
        {
            position.X = new Random().Next(0, SystemSetting.WIDTH_RES);
            position.Y = 0;
            // Next(0, 314)/100 gives 0 to 3.13 radians, so the sine of the heading is never
            // negative and each step's Y part points down the screen. A value of 1.57 heads almost
            // straight down.
            rotation = new Random().Next(0, 314) /  100.0f;
            velocityAmount = 20f;
            
            AttackMultiplier = 10.0f;
            Owner = new SREnemy(texture);
            // Power is stored multiplied by 10, so the 100000 from GenerateEnemyUnits becomes
            // 1000000. Clone divides by the multiplier to pass the original base power to the new
            // meteor.
            AttackPower = (int)(attackPower * AttackMultiplier);
            
            scale = 0.4f;
            alive = true;
            circleRange = 30;

        }

        public override Sprite Clone()
        {
            return new Meteor((int)(AttackPower / AttackMultiplier), texture);
        }

        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
        }

        public override void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            position += new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * velocityAmount;
 
            counter++;
            if (counter % 4 == 0)
            {
                SmallSmoke smoke = new SmallSmoke(spriteManager.spriteTexture.T_SmallSmoke);
                smoke.position = position;
                smoke.rotation = rotation;
                smoke.scale = 0.3f;
                spriteManager.ToBeAddedSprites.Add(smoke);
            }

            base.Update(gameTime, spriteManager, soundManager);
        }

        public static void GenerateEnemyUnits(SpriteManager.SpriteManager spriteManager, int type, int level)
        {
            Meteor meteor = new Meteor(100000, spriteManager.spriteTexture.T_Meteor);
            spriteManager.ToBeAddedSprites.Add(meteor);
        }
    }    
}
