/*
 * Shows a bubble shield that fades in over its owner, follows it while spinning slowly, and draws
 * a reflection overlay whose horizontal scale swings between 1 and 0. The collision radius stays
 * zero until opacity reaches 0.2. From that point on, every update sets the owner's isShield and
 * restores the radius to half the texture width times scale. Player-owned bubbles queue their own
 * removal once the owner is dead or inactive.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using NanoSquad.SpriteManager;
using NanoSquad.ControlledSprites;
using NanoSquad.SoundManager;

namespace NanoSquad.GameElements
{
    public class BubbleShield : GameElement
    {
        Texture2D reflection;
        bool reflectionLoaded;
        Vector2 reflectionScale;
        bool reflectionWidening;
        public BubbleShield(Texture2D texture)
            : base(texture)
        {
            HealthPoints = 100;
            reflectionLoaded = reflectionWidening = false;
            reflectionScale = Vector2.One;
            // The starting radius is half the texture width times the current scale; Update zeroes
            // it during the early fade-in.
            circleRange = (int)((texture.Width / 2) * scale);
        }
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Both checks can pass in the same call: for opacity from 0.2 up to 1, the first
            // zeroes circleRange and the second restores it. Starting at 0, the radius stays zero
            // for about 10 updates at 0.02 each.
            if (opacity < 1)
            {
                opacity += .02f;
                circleRange = 0;
            }
            if (opacity >= .2f)
            {
                Owner.isShield = true;
                circleRange = (int)((texture.Width / 2) * scale);
            }
            // The reflection texture is fetched from the sprite manager on the first Update,
            // because the constructor has no sprite manager to take it from.
            if (!reflectionLoaded)
            {
                reflection = spriteManager.spriteTexture.T_Reflection;
                reflectionLoaded = true;
            }
            #region Adjust Settings
            position = Owner.position;
            rotation += .01f;
            // Only player owners trigger self-removal here; a bubble on any other owner keeps
            // following it.
            if (Owner is PlayerAircraft)
            {
                if (!Owner.alive || !Owner.isActive)
                    spriteManager.ToBeRemovedSprites.Add(this);
            }
            #endregion
            // The reflection narrows by 0.005 per update from 1 to 0 over 200 updates, then widens
            // back over another 200, a full cycle of about 400 updates.
            if (!reflectionWidening)
            {
                reflectionScale.X -= .005f;
                if (reflectionScale.X <= 0)
                {
                    reflectionWidening = true;
                }
            }
            else if (reflectionWidening)
            {
                reflectionScale.X += .005f;
                if (reflectionScale.X >= 1)
                {
                    reflectionWidening = false;
                }
            }
            base.Update(gameTime, spriteManager,soundManager);
        }
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // The reflection is skipped until Update has loaded it. It uses the shield's own tint,
            // opacity and rotation, but a scale stretched only on X, and it is drawn before the
            // base sprite.
            if (reflectionLoaded)
                spriteBatch.Draw(reflection, position, null, new Color((int)red, (int)green, (int)blue) * opacity, rotation, center, scale * reflectionScale, spriteEffect, 0f);
            base.Draw(spriteBatch, gameTime);
        }
    }
}
