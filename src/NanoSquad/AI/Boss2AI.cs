/*
 * Drives an enemy by giving it a MoveForwardBehavior at construction. Each Update call is
 * forwarded to that behavior with the same game time, sprite manager and sound manager.
 */
using Microsoft.Xna.Framework;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.AutomatedSprites;
using NanoSquad.Particles;

namespace NanoSquad.AI
{
    public class Boss2AI : AI
    {
        public Boss2AI(Enemy enemy)
            : base(enemy)
        {
            behavior = new MoveForwardBehavior(enemy);
        }

        bool loaded;
        bool smokeOnce;
        public override void Update(GameTime gameTime,
            SpriteManager.SpriteManager spriteManager,
            SoundManager.SoundManager soundManager)
        {
            behavior.Update(gameTime,
            spriteManager, soundManager);
        }
    }
}
