/*
 * Base enemy controller that keeps the enemy it drives and a behavior slot for subclasses to fill.
 * Its Update does nothing until a subclass overrides it.
 */
using Microsoft.Xna.Framework;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.AutomatedSprites;

namespace NanoSquad.AI
{
    public class AI
    {
        public Enemy enemy;
        public Behavior behavior;

        public AI(Enemy enemy)
        {
            this.enemy = enemy;
        }

        public virtual void Update(GameTime gameTime,
            SpriteManager.SpriteManager spriteManager,
            SoundManager.SoundManager soundManager)
        {
        }
    }
}
