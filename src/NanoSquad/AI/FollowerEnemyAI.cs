/*
 * Drives an enemy by passing every update to a FollowBehavior that the constructor builds for that
 * enemy.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using NanoSquad.SpriteManager;
using NanoSquad.GameElements;
using NanoSquad.AutomatedSprites;
using NanoSquad.SoundManager;

namespace NanoSquad.AI
{
    public class FollowerEnemyAI : AI
    {
        public FollowerEnemyAI(Enemy enemy)
            : base(enemy)
        {

            behavior = new FollowBehavior(enemy);
            
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
         // This AI adds no logic of its own; both managers go straight through to the behavior.
         behavior.Update(gameTime, spriteManager, soundManager);
        }
    }
}
