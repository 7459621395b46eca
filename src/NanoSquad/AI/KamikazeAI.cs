/*
 * Enemy AI that sets up a KamikazeBehavior for its enemy and passes each Update, with its sprite
 * and sound managers, straight to it.
 */
using Microsoft.Xna.Framework;
using NanoSquad.AutomatedSprites;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;

namespace NanoSquad.AI
{
    public class KamikazeAI : AI
    {

        public KamikazeAI(Enemy enemy):base(enemy)
        {
            behavior = new KamikazeBehavior(enemy);
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            behavior.Update(gameTime,spriteManager,soundManager);
        }


    }
}
