/*
 * Moves an enemy each update by subtracting its velocity from its position.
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
    public class MoveForwardBehavior : Behavior
    {
        public MoveForwardBehavior(Enemy enemy) : base(enemy)
        {

        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // For example, a velocity of (2,0) moves the enemy 2 pixels toward smaller X on each
            // update.
            enemy.position -= enemy.velocity;
        }

    }
}
