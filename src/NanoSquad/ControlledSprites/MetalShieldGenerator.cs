/*
 * Provides a shield weapon usable by both players and enemies. For an enemy, EnemyFire spawns a
 * bubble shield whose health equals the enemy's maximum health. For a player, Fire reads the
 * owner's input each call and runs a small state machine. Pressing the special button spends 50
 * nano points and spawns a metal shield, and holding it spends 10 per call. Releasing, deselecting
 * the weapon or dropping below 50 points removes the shield stored in the shield field.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;
using NanoSquad.GameElements;
using NanoSquad.SoundManager;
using NanoSquad.SpriteManager;
namespace NanoSquad.ControlledSprites
{
    public class MetalShieldGenerator : Shots
    {
        /// <summary>
        /// Holds the last shield created; the player removal paths remove this instance, so each
        /// new spawn replaces the reference.
        /// </summary>
        public MetalShield shield;
        /// <summary>
        /// NanoCost 10 is the per-call holding cost; the press cost and the minimum needed to keep
        /// the shield up are five times that, 50.
        /// </summary>
        public MetalShieldGenerator(int attackPower, Texture2D loadedTexture) : base(attackPower, loadedTexture)
        {
            scale = 0.75f;
            this.NanoCost = 10;
            this.AttackMultiplier = 1f;
            this.AttackPower = (int)(attackPower * this.AttackMultiplier);
            
        }
        
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            this.position = this.Owner.position;
            // Spins the generator 0.01 radians per update, about 628 updates per full turn, while
            // it stays centred on its owner.
            this.rotation += 0.01f;
            
            base.Update(gameTime, spriteManager, soundManager);

        }

        public override void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            this.shield = new MetalShield(spriteManager.spriteTexture.T_bubbleShield);
            shield.alive = true;
            shield.position = this.Owner.position;
            shield.scale = 1.25f;
            shield.Owner = this.Owner;
            // Owner must be an Enemy here. With multiplier 1, an enemy with MaxHealthPoints 200
            // gets a 200-point shield.
            shield.HealthPoints = (int)(((AutomatedSprites.Enemy)this.Owner).MaxHealthPoints * this.AttackMultiplier);
            spriteManager.ToBeAddedSprites.Add(shield);
            
        }

        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            
            bool specialWeaponPressed = NanoControls.SpecialWeapon(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).previousGamePadState, ((PlayerAircraft)Owner).keyboardState, ((PlayerAircraft)Owner).previousKeyboardState);
            bool weaponSwitcherUp = NanoControls.WeaponSwitcherIsUp(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).keyboardState);
            bool specialWeaponStillPressed = NanoControls.SpecialWeaponIsStillPressed(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).keyboardState);
            bool specialWeaponUpNow = NanoControls.SpecialWeaponEndTrigger(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).previousGamePadState, ((PlayerAircraft)Owner).keyboardState, ((PlayerAircraft)Owner).previousKeyboardState);


          
            // Both pressing and holding require 50 points. Example with 120 points: a press leaves
            // 70, holding then gives 60, 50 and 40, and at 40 this check fails and the else branch
            // removes the shield.
            if (weaponSwitcherUp && ((PlayerAircraft)Owner).NanoPoints >= NanoCost * 5)
            {

                if (specialWeaponPressed) // Special weapon on (press Special button)
                {
                
                    ((PlayerAircraft)Owner).isFiring = true;
                    //Create the Shield and set its parameters
                    this.shield = new MetalShield(spriteManager.spriteTexture.T_metalShield);
                    shield.alive = true;
                    // Spawned with opacity 0; Sprite.Draw multiplies the tint by opacity, so it
                    // draws invisible unless MetalShield changes this.
                    shield.opacity = 0;
                    shield.position = this.Owner.position;
                    shield.rotation = this.Owner.rotation;
                    shield.scale = 1f;
                    shield.HealthPoints = 99999999;
                    shield.Owner = this.Owner;

                    //Add the shield in the to be updated list 
                    spriteManager.ToBeAddedSprites.Add(shield);
                    ((PlayerAircraft)Owner).SetNP(((PlayerAircraft)Owner).NanoPoints - NanoCost * 5); //Reduce Nanopoints
                    //Play SFX
                    soundManager.PlaySound("bon_shield");


                 

                }
                else if (specialWeaponStillPressed) //Special weapon on but hold Special button
                {

                    ((PlayerAircraft)Owner).SetNP(((PlayerAircraft)Owner).NanoPoints - NanoCost);//Reduce Nanopoints
                    ((PlayerAircraft)Owner).isFiring = true;
                    
                }
                else if (specialWeaponUpNow) //Special weapon off (release Special button)
                {             
                    // Removal goes straight to GameElements, unlike spawning, which queues in
                    // ToBeAddedSprites.
                    spriteManager.GameElements.Remove(this.shield);
                    Owner.isShield = false;
                }
            }
            else
            {

                spriteManager.GameElements.Remove(this.shield);
                Owner.isShield = false;
            }
        
   
        }

        public override Sprite Clone()
        {
            throw new NotSupportedException();
        }
    }
}
