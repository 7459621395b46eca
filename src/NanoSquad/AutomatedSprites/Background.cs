/*
 * A sprite whose own Update does nothing, drawn with its top-left corner at position because its
 * origin is zero, and tinted and faded by the base colour and opacity fields.
 */
using NanoSquad.SpriteManager;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;



namespace NanoSquad.AutomatedSprites
{
    public class Background : Sprite
    {
        public Background(Texture2D texture)
            : base(texture)
        {
            velocity.X = 1;
            center = Vector2.Zero;
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, NanoSquad.SoundManager.SoundManager soundManager)
        {
           
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            spriteBatch.Draw(texture, position, null, new Color(red, green, blue) * opacity, rotation, center, scale * vectorScale, spriteEffect, 0f);

        }

        /// <summary>
        /// Clone rebuilds from the texture alone, so position, tint, scale and opacity go back to
        /// their constructor values.
        /// </summary>
        public override Sprite Clone()
        {
            return new Background(texture);
        }
    }
}
