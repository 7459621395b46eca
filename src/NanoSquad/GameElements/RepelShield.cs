/*
 * Shield that sits on its Owner, fades in, and turns incoming shots away through Redirect. Each
 * Update raises its opacity, enables its collision circle once opacity reaches 0.2, follows and
 * spins with the owner, and animates a reflection overlay that is drawn beneath the base sprite.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.ControlledSprites;

namespace NanoSquad.GameElements
{
    public class RepelShield : GameElement
    {
        Texture2D reflection;
        bool reflectionLoaded;


        Vector2 reflectionScale;
        bool reflectionWidening;

        public RepelShield(Texture2D texture)
            : base(texture)
        {
            reflectionLoaded = reflectionWidening = false;
            reflectionScale = Vector2.One;
            HealthPoints = 100;
            this.circleRange = (int)((texture.Width / 2) * scale);
        }



        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // While opacity is below 1 the circle is zeroed, but the next check restores it once
            // opacity is 0.2 or more, so collisions start only past that point; a 128-pixel-wide
            // texture at scale 1 gives a range of 64.
            if (opacity < 1)
            {
                opacity += 0.02f;
                circleRange = 0;
            }
            if (opacity >= 0.2f)
            {
                Owner.isShield = true;
                circleRange = (int)((texture.Width / 2) * scale);
            }
            if (!reflectionLoaded)
            {
                reflection = spriteManager.spriteTexture.T_Reflection;
                reflectionLoaded = true;
            }


            this.position = Owner.position;
            this.rotation += 0.01f;


            if (Owner is PlayerAircraft)
            {
                if (!Owner.alive || !Owner.isActive)

                    spriteManager.ToBeRemovedSprites.Add(this);


            }

            // The overlay's width scale moves by 0.005 per frame between 0 and 1, so each
            // narrowing or widening takes about 200 frames, while Y stays at 1.
            if (reflectionWidening == false)
            {
                reflectionScale.X -= 0.005f;
                if (reflectionScale.X <= 0)
                {
                    reflectionWidening = true;

                }
            }
            else if (reflectionWidening == true)
            {
                reflectionScale.X += 0.005f;
                if (reflectionScale.X >= 1)
                {
                    reflectionWidening = false;

                }

            }

           
            base.Update(gameTime, spriteManager, soundManager);
        }

        public void Redirect(Shots shot)
        {

            // The normal points from the shield centre to the shot, and Reflect mirrors the
            // velocity across it; a shot just below the centre moving at (0,5) leaves at (0,-5).
            Vector2 faceDirection = new Vector2(1 * (shot.position.X - this.position.X), 1 * (shot.position.Y - this.position.Y));
            faceDirection.Normalize();
            shot.velocity = Vector2.Reflect(shot.velocity, faceDirection);
        }


        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            if (reflectionLoaded)
            {
                spriteBatch.Draw(reflection, position, null,new Color(255,255,0) * opacity, rotation, center, scale * reflectionScale, spriteEffect, 0);
            }


            base.Draw(spriteBatch, gameTime);
        }
    }
}
