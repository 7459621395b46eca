/*
 * Saber segment shot that stays attached to its owner. It copies the owner's rotation on every
 * update, is marked not Removeable, and queues itself for removal once the owner dies. Its Fire
 * and EnemyFire overrides do nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.GameElements;
using NanoSquad.AutomatedSprites;

namespace NanoSquad.ControlledSprites
{
    public class SaberParts : Shots
    {
        public SaberParts(int attackPower, Texture2D loadedTexture)
            : base(attackPower, loadedTexture)
        {


            scale = 5;
            rotationSpeed = 0.05f;
            counter = 400;
            ShotVelocity = 3;
            // Deals half the attack value given; for example, 100 becomes 50.
            AttackMultiplier = 0.5f;
            AttackPower = (int)(attackPower * AttackMultiplier);
            NanoCost = 2;

            // The pivot sits at the middle of the left edge, so rotating turns the blade around
            // one end.
            center = new Vector2(0, texture.Height / 2);

            Removeable = false;
            spriteEffect = SpriteEffects.FlipHorizontally;

            listOfRelativeTriangles.Add(new Vector2[] {new Vector2(12,0), new Vector2(0,6), new Vector2(0,-6) });
            listOfTriangles.Add(new Vector2[] { Vector2.Zero, Vector2.Zero, Vector2.Zero });
            

        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Removal is only queued, so this Update still runs to the end.
            if (!Owner.alive)
            {
                spriteManager.ToBeRemovedSprites.Add(this);
            }

            base.Update(gameTime, spriteManager, soundManager);
            // Assigned after base.Update, so the owner's rotation overrides any rotation change
            // the base applies.
            this.rotation = Owner.rotation;
           
        }

        public override void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
               
        }
        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
         

        }

    }
}
