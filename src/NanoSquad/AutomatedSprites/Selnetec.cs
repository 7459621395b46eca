/*
 * A large enemy with a separate Wings sprite and a QuadSuperWeapon fired every 240 updates. For
 * its first 49 updates it slides left with its wings held 10 pixels behind it; after that, this
 * Update stops moving either of them. It also raises requestMerge while its health sits in a
 * middle band, for other code to read.
 */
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
using NanoSquad.ControlledSprites;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
#endregion

namespace NanoSquad.AutomatedSprites
{
    public class Selnetec : Enemy
    {

        /// <summary>
        /// Null until the first Update, which builds it through LoadShotsOnce.
        /// </summary>
        public QuadSuperWeapon blades;
        public Wings wings;
        Texture2D blade;
        bool loaded;
        bool smokeOnce;

        /// <summary>
        /// Set true while health is strictly between 15% and 50% of the maximum, cleared at 15% or
        /// below, and left unchanged above 50%, so once raised it stays set until health reaches
        /// 15%.
        /// </summary>
        public bool requestMerge;


        public Selnetec(Texture2D texture, Texture2D blade, Texture2D rotateWing)
            : base(texture)
        {
            this.blade = blade;
            wings = new Wings(rotateWing);
            wings.scale = 0.3f;
            position.X = 1270;
            position.Y = 500;

            wings.position.X = position.X - 10;
            wings.position.Y = position.Y;
            
            rotation = (float)Math.PI;
            velocity.X = 5;
            velocity.Y = 2;

            scale = 0.2f;
            alive = true;
            MaxHealthPoints = HealthPoints = 720000;
            Attack = 700;
            smokeOnce = loaded = false;

            rotationSpeed = 0.05f;
            counter = 1;


            Score = 10000;

            // Two mirrored triangles, one with its tip 440 ahead and one with its tip 440 behind,
            // so the hit shape covers both the front and the rear of the body.
            Vector2[] relativeTriangle0 = { new Vector2(440, 0), new Vector2(-440, 300), new Vector2(-440, -300) };
            Vector2[] triangle0 = { Vector2.Zero, Vector2.Zero, Vector2.Zero };
            Vector2[] relativeTriangle1 = { new Vector2(-440, 0), new Vector2(440, 300), new Vector2(440, -300) };
            Vector2[] triangle1 = { Vector2.Zero, Vector2.Zero, Vector2.Zero };
            listOfRelativeTriangles.Add(relativeTriangle0);
            listOfTriangles.Add(triangle0);
            listOfRelativeTriangles.Add(relativeTriangle1);
            listOfTriangles.Add(triangle1);

        }

        public override Sprite Clone()
        {
            return new Selnetec(texture, blade, wings.texture);
        }

        public void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
            blades = new QuadSuperWeapon(Attack, blade);
            blades.Owner = this;
            blades.scale = 0.5f;
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            if (!loaded)
            {
                LoadShotsOnce(spriteManager);
                loaded = true;
            }

            // counter starts at 1, so this runs for counter values 1 to 49, and 49 steps of 5 take
            // X from 1270 to 1025.
            if (counter < 50)
            {
                position.X -= velocity.X;
                wings.position.X = position.X - 10;
                wings.position.Y = position.Y;
            }
                
            
            if (counter % 240 == 0)
                blades.EnemyFire(spriteManager, soundManager);

            // With MaxHealthPoints at 720000, the band is 108000 < HP < 360000.
            if (HealthPoints < MaxHealthPoints * 0.50 && HealthPoints > MaxHealthPoints * 0.15)
            {
                requestMerge = true;
            }
            else
            {
                if(HealthPoints <= MaxHealthPoints *0.15)
                    requestMerge = false;
            }
            base.Update(gameTime, spriteManager, soundManager);

           
            counter++;

            
        } 
    }
}
