using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;

namespace NanoSquad.ControlledSprites
{
    /// <summary>
    /// Straight shot of the machine guns and cannons. The shooter sets its position, rotation,
    /// velocity and Owner; it flies on that velocity until it hits something or SpriteManager
    /// culls it off screen. The hit test treats it as a point, so it has no triangles.
    /// </summary>
    public class Cannonball : Shots
    {
        public Cannonball(int attack, Texture2D texture)
            : base(attack, texture)
        {
            AttackMultiplier = 1;
            AttackPower = (int)(attack * AttackMultiplier);
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            base.Update(gameTime, spriteManager, soundManager);
            position += velocity;
        }
    }
}
