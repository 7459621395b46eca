/*
 * Defines a player special weapon that dashes the owning aircraft forward and leaves a damaging
 * DashShadow along its path. Fire reads the owner's input and nano points. Each successful dash
 * spends 1200 points, queues one shadow sprite with the sprite manager, moves the owner 394 units
 * along its facing and plays sounds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
namespace NanoSquad.ControlledSprites
{
    public class DashAttack : Shots
    {
        private float distance;

        /// <summary>
        /// AttackPower is the given attack times 30, truncated: an attack of 10 gives 300.
        /// </summary>
        public DashAttack(int attackPower, Texture2D loadedTexture) : base (attackPower, loadedTexture)
        {
             NanoCost = 1200;
            this.texture = loadedTexture;
            distance = 394;
            this.AttackMultiplier = 30;
            this.AttackPower = (int)(attackPower * this.AttackMultiplier);
            
        }

        public override void LoadContent()
        {
        }
        
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            base.Update(gameTime, spriteManager, soundManager);
        }

        public override Sprite Clone()
        {
            throw new NotSupportedException();
        }
     
        /// <summary>
        /// Owner must be a PlayerAircraft, since every input and nano-point read casts it; any
        /// other owner throws InvalidCastException.
        /// </summary>
        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            bool specialWeaponPressed = NanoControls.SpecialWeapon(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).previousGamePadState, ((PlayerAircraft)Owner).keyboardState, ((PlayerAircraft)Owner).previousKeyboardState);

            if (specialWeaponPressed && ((PlayerAircraft)Owner).NanoPoints >= NanoCost) // Special weapon on (press Special button)
            {
                
                    ((PlayerAircraft)Owner).isFiring = true;

                     if (((PlayerAircraft)Owner).NanoPoints >= NanoCost)
                    {
                        // Shadow power comes from the owner's current Attack, not from the
                        // AttackPower set at construction. ScoreLevel 2 doubles it with scale 1.5,
                        // and ScoreLevel 4 or more quadruples it with scale 2; levels below 2 and
                        // level 3 keep the base. Example: Attack 5 gives 150, then 300 at level 2
                        // and 600 at level 4.
                        int shadowAttackPower = (int)(((PlayerAircraft)Owner).Attack * AttackMultiplier);
                        float shadowScale = 1f;
                        if (((PlayerAircraft)Owner).ScoreLevel == 2)
                        {
                            shadowAttackPower = shadowAttackPower * 2;
                            shadowScale = 1.5f;
                        }
                        else if (((PlayerAircraft)Owner).ScoreLevel >= 4)
                        {
                            shadowAttackPower = shadowAttackPower * 4;
                            shadowScale = 2f;
                        }
                   

                        DashShadow shadow = new DashShadow(shadowAttackPower, texture);
                        shadow.Owner = this.Owner;
                        // 197 units is half the 394-unit dash, so the shadow is centred midway
                        // between the start and end points of the jump.
                        shadow.position = this.Owner.position + new Vector2(197 * (float)Math.Cos(this.Owner.rotation), 197 * (float)Math.Sin(this.Owner.rotation));
                        shadow.rotation = this.Owner.rotation;
                        shadow.scale = shadowScale;
                        spriteManager.ToBeAddedSprites.Add(shadow);

                        ((PlayerAircraft)Owner).position += new Vector2(distance * (float)Math.Cos(((PlayerAircraft)Owner).rotation), distance * (float)Math.Sin(((PlayerAircraft)Owner).rotation));
                        ((PlayerAircraft)Owner).SetNP(((PlayerAircraft)Owner).NanoPoints - this.NanoCost);
                        ((PlayerAircraft)Owner).PlaySoundChat(soundManager, 0);

                        //Play SFX
                        soundManager.PlaySound("bon_money");
                        
                    }
        
            } 
           
        }

        /// <summary>
        /// Enemies cannot use the dash; calling this throws.
        /// </summary>
        public override void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            throw new NotSupportedException();
        }
    }
}
