/*
 * Base class for weapon sprites, holding attack figures, nano cost, owner and HUD avatar.
 * Subclasses override Fire for players and EnemyFire for enemies; the defaults throw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
namespace NanoSquad.ControlledSprites
{
    public abstract class Shots : Sprite
    {
        public int AttackPower;
        public int Level;
        /// <summary>
        /// The attack argument is not stored here; each subclass sets AttackMultiplier and computes
        /// AttackPower itself.
        /// </summary>
        public Shots(int PlayerAttackPower, Texture2D texture) : base(texture) { Removeable = true;}
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
           
            base.Update(gameTime, spriteManager, soundManager);
        }
      
           public float AttackMultiplier;
        public int NanoCost;
        public int Price;
        public float ShotVelocity;
        public Sprite Owner;
        public bool Removeable;
        public Sprite ShieldOwner;
        public Texture2D HudAvatar;
        

        public virtual void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager) { throw new System.NotSupportedException(); }

        public virtual void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager) { throw new System.NotSupportedException(); }

        /// <summary>
        /// Recomputes AttackPower from a new attack with the existing multiplier, truncating:
        /// attack 7 with multiplier 30 gives 210.
        /// </summary>
        public void ReassignAttackPower(int attack)
        {
            this.AttackPower = (int)(attack * this.AttackMultiplier);
        }

       
    }
}
